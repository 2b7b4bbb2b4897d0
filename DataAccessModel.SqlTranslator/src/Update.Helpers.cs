/*
 * Helpers for a table-driven SQL translator. They rewrite a token stack into Oracle-style comma
 * joins, build production objects from a grammar table, and join each dialect's token stack into
 * its translated SQL string. Each Yield*Result method first checks its own dialect flag and then
 * the shared ParseFlag, falling back to a stored parse result when either is false, and it clears
 * its stack on every path. The rest write parser states, the lookahead and ACTION entries to the
 * console for tracing.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using DataAccessModel.BusDomain;
using DataAccessModel.Common;

namespace DataAccessModel.SqlTranslator
{
  public partial class Update
  {
    #region Sql Server translation's method
    protected void HandlePlus(ref Stack OracleTranSql, ref Stack stckJn)
    {
      // Lifts the top token, pushes "(+)" under it and puts it back, so "(+)" reads just before
      // that token; the matching join kind is then dropped from stckJn.
      Object o = OracleTranSql.Pop();
      OracleTranSql.Push("(+)");
      OracleTranSql.Push(o);
      stckJn.Pop();//WHERE ,INNER,LEFT,
    }

    ///得到where join 产生的条件
    protected void MarkJoin(ref Stack OracleTranSql, ref Stack stckJn, string stok)
    {
      // The top token is replaced by a comma, turning the join into a comma-separated table list;
      // the join kind is kept on stckJn, and an unmatched stok pushes nothing.
      OracleTranSql.Pop();
      OracleTranSql.Push(",");

      switch (stok)
      {
        case "JOIN":
          stckJn.Push(JOIN);
          break;
        case "INNER":
          stckJn.Push(INNER);
          break;
        case "LEFT":
          stckJn.Push(LEFT);
          break;
        case "RIGHT":
          stckJn.Push(RIGHT);
          break;
        case "FULL":
          stckJn.Push(FULL);
          break;
      }
    }

    protected void MarkJoinPlus(ref Stack OracleTranSql, ref Stack stckJn, ref ArrayList listOnEle, string stok)
    {
      // Tokens above "ON" move to tempstack in reverse order; if no "ON" is on the stack, Peek
      // eventually runs on an empty Stack and throws InvalidOperationException.
      OracleTranSql.Pop();

      Stack tempstack = new Stack();
      while (OracleTranSql.Peek().ToString() != "ON")
        tempstack.Push(OracleTranSql.Pop());

      // "AND" goes on top so the saved condition pops out starting with AND, ready to be appended
      // to a WHERE clause.
      tempstack.Push("AND");
      // Removes "ON" itself and leaves a comma in place of the join.
      OracleTranSql.Pop();
      OracleTranSql.Push(",");

      listOnEle.Add(tempstack);

      switch (stok)
      {
        case "JOIN":
          stckJn.Push(JOIN);
          break;
        case "INNER":
          stckJn.Push(INNER);
          break;
        case "LEFT":
          stckJn.Push(LEFT);
          break;
        case "RIGHT":
          stckJn.Push(RIGHT);
          break;
        case "FULL":
          stckJn.Push(FULL);
          break;
      }
    }

    [CLSCompliant(false)] 
    protected ArrayList YieldProductions(string[][,] pro_Arr)
    {
      ArrayList list_ProAct=new ArrayList();

      sProduc newProduc;
      foreach (string[,] aa in pro_Arr)
      {
        // Length divided by Rank gives the row count only for two-column tables, e.g. 3 rows give
        // 6 / 2 = 3.
        for (int index = 0; index < aa.Length / aa.Rank; index++)
        {
          string s_ = aa[index, 0];
          string s_RightString = aa[index, 1];
          // Splitting on single spaces means a double space yields an empty symbol.
          string[] ss_Arr = s_RightString.Split(' ');//返回一个产生式右侧的数组

          newProduc = new sProduc(s_, ss_Arr);
          list_ProAct.Add(newProduc);
        }
      }
      return list_ProAct;
    }

    protected void YieldSqlServerResult()
    {
      if (!ParseSqlServerFlag)
      {
        TranSqlServerSql = ParseSqlServerResult;
        SqlServerTranSql.Clear();
        return;
      }

      if (!ParseFlag)
      {
        TranSqlServerSql = ParseResult;
        SqlServerTranSql.Clear();
        return;
      }
      else
      {
        string tempSql = "";
        Object[] oTempArray = SqlServerTranSql.ToArray();
        // ToArray lists the top first, so counting down walks from the bottom up; stopping at i >
        // 0 leaves out the top element, e.g. A, B, C pushed in that order yield "A B ".
        for (int i = oTempArray.Length - 1; i > 0; i--)
        {
          tempSql = tempSql + oTempArray[i].ToString() + " ";
        }

        TranSqlServerSql = tempSql;
        SqlServerTranSql.Clear();
      }
    }

    protected void YieldOracleResult()
    {
      if (!ParseOracleFlag)
      {
        TranOracleSql = ParseOracleResult;
        OracleTranSql.Clear();
        return;
      }

      if (!ParseFlag)
      {
        TranOracleSql = ParseResult;
        OracleTranSql.Clear();
        return;
      }
      else
      {
        string tempSql = "";
        Object[] oTempArray = OracleTranSql.ToArray();
        for (int i = oTempArray.Length - 1; i > 0; i--)
        {
          string strTemp = oTempArray[i].ToString();
          // For Oracle, "ON" is written as "WHERE" and "JOIN" as a bare space, so any leftover ON
          // condition becomes a WHERE filter.
          if (strTemp == "ON")
          {
            tempSql += "WHERE ";
          }
          else if (strTemp == "JOIN")
          {
            tempSql += " ";
          }
          else
          {
            tempSql = tempSql + oTempArray[i].ToString() + " ";
          }
        }
        TranOracleSql = tempSql;
        OracleTranSql.Clear();
      }
    }

    protected void YieldDB2Result()
    {
      if (!ParseDB2Flag)
      {
        TranDB2Sql = ParseDB2Result;
        DB2TranSql.Clear();
        return;
      }

      if (!ParseFlag)
      {
        TranDB2Sql = ParseResult;
        DB2TranSql.Clear();
        return;
      }
      else
      {
        string tempSql = "";
        Object[] oTempArray = DB2TranSql.ToArray();
        for (int i = oTempArray.Length - 1; i > 0; i--)
        {
          tempSql = tempSql + oTempArray[i].ToString() + " ";
        }

        TranDB2Sql = tempSql;
        DB2TranSql.Clear();
      }
    }

    protected void YieldSybaseResult()
    {
      if (!ParseSybaseFlag)
      {
        TranSybaseSql = ParseSybaseResult;
        SybaseTranSql.Clear();
        return;
      }

      if (!ParseFlag)
      {
        TranSybaseSql = ParseResult;
        SybaseTranSql.Clear();
        return;
      }
      else
      {
        string tempSql = "";
        Object[] oTempArray = SybaseTranSql.ToArray();
        for (int i = oTempArray.Length - 1; i > 0; i--)
        {
          tempSql = tempSql + oTempArray[i].ToString() + " ";
        }

        TranSybaseSql = tempSql;
        SybaseTranSql.Clear();
      }
    }

    protected void TestInput(ArrayList topState, string sLex)
    {
      PInputAndReduction(topState, sLex);
      Console.WriteLine();
    }

    protected void PInputAndReduction(ArrayList topState, string sLex)
    {
      foreach (int iState in topState)
      {
        Console.Write(iState);
        Console.Write(",");
      }

      Console.Write(" => ");
      Console.Write(sLex);
      Console.Write(" _index:{0}", sTerColl.IndexOf(sLex));
      Console.Write(" => ");
      // Looks up ACTION using the state on top of topState and the lookahead's index in sTerColl.
      Console.Write(ACTION[(int)topState[topState.Count - 1], sTerColl.IndexOf(sLex)]);
    }

    protected void TestReduction(ArrayList topState, string sLex)
    {
      PInputAndReduction(topState, sLex);
      Console.Write(" => ");
    }

    protected void OutProduction(int i)
    {
      // The whole production list is rebuilt on every call; ln holds only i, so the loop prints
      // one production as "left=>right ... =>".
      ArrayList li = YieldProductions(Update.Production_Arr);
      ArrayList ln = new ArrayList();
      ln.Add(i);

      for (int j = 0; j < ln.Count; j++)
      {
        Console.Write(((sProduc)li[(int)ln[j]]).lPro);
        Console.Write("=>");
        foreach (string qq in ((sProduc)li[(int)ln[j]]).rPro)
        {
          Console.Write(qq);
          Console.Write(" ");
        }
        Console.Write("=>");
      }

      ln.Clear();
    }
    #endregion
  }

}
