/*
 * Helpers for the Delete translator: they rewrite tokens on the Oracle output stack during
 * parsing, build the grammar's production list, assemble the finished SQL text for each dialect
 * and print parser traces to the console. HandlePlus, MarkJoin and MarkJoinPlus turn explicit join
 * syntax into Oracle's comma-listed tables. They push join kinds onto stckJn and pull ON
 * conditions aside into listOnEle. The Yield methods read the per-dialect token stacks, flags and
 * error results. They run once parsing has finished, and every one of them clears its stack on
 * each path.
 */
using System;
using System.Collections;


namespace DataAccessModel.SqlTranslator
{
	/// <summary>
	/// 方法类
	/// </summary>
	public partial class Delete
	{
		//定义不同文法负责翻译的语句块
		protected void HandlePlus(ref Stack OracleTranSql,ref Stack stckJn)
		{
			// Puts "(+)" just beneath the top token, so the output reads "(+)" and then that
			// token. It also drops one join kind from stckJn.
			object tmpOb = OracleTranSql.Pop();
			OracleTranSql.Push("(+)");
			OracleTranSql.Push(tmpOb);
			stckJn.Pop();
		}

		protected void MarkJoin(ref Stack OracleTranSql, ref Stack stckJn, string stok)
		{
			// Replaces the topmost token with a comma and records the join kind. A stok outside
			// the five listed pushes nothing.
			OracleTranSql.Pop();
			OracleTranSql.Push(",");
		
			switch(stok)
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
			OracleTranSql.Pop();
			Stack stckTemp = new Stack();

			// Moves every token above the most recent "ON" into stckTemp, so stckTemp pops the
			// condition's first token first. Peek throws if no "ON" is on the stack.
			while (OracleTranSql.Peek ().ToString() != "ON")
				stckTemp.Push(OracleTranSql.Pop());
				  
			// Topping the saved condition with "AND" lets it pop out as "AND cond…", ready to
			// append to a later condition.
			stckTemp.Push("AND");
			OracleTranSql.Pop();

			OracleTranSql.Push(",");

			listOnEle.Add(stckTemp);

			switch(stok)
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

		//把文法结构的数组，分解成一个集合
		[CLSCompliant(false)]
		protected ArrayList BuildProductions(string[][,] pro_Arr)
		{
			ArrayList col = new ArrayList();
			foreach(string[,] outer_Arr in pro_Arr)
			{
				// Rank is 2 for these arrays, so Length / 2 counts rows only when each row has two
				// columns. For example, a 3x2 table gives 6 / 2 = 3 productions. Column 0 is the
				// left side, and column 1 is split on spaces into the right-side symbols.
				for(int index = 0; index < (outer_Arr.Length / outer_Arr.Rank); index++)
				{
					string lProduc = (string)outer_Arr.GetValue(index,0);
					string rProduc = (string)outer_Arr.GetValue(index,1);
					sProduc sPro = new sProduc(lProduc,rProduc.Split(' '));
					col.Add(sPro);
				}
			}
			return col;
		}

		//输出sqlserver SQL语句
		protected void  YieldSqlServerResult()
		{
			
			// A dialect-specific error result wins over the general ParseResult.
			if(!ParseSqlServerFlag)
			{
				TranSqlServerSql = ParseSqlServerResult;			
				SqlServerTranSql.Clear();
				return;
			}

			if(!ParseFlag)
			{

				TranSqlServerSql = ParseResult;
				SqlServerTranSql.Clear();
				return;
			}

			string strResult = "";

           
			Object [] tmpArr = SqlServerTranSql.ToArray();
			// ToArray lists the top first, so walking down from the last index emits the tokens
			// bottom to top, each followed by a space. The topmost entry at index 0 is left out.
			for(int index = tmpArr.Length - 1; index > 0;index--)
			{
				strResult += (tmpArr[index] + " ");
			}

			TranSqlServerSql = strResult;
			SqlServerTranSql.Clear();
		}

		//输出oracle SQL语句
		protected void  YieldOracleResult()
		{
			
			if(!ParseOracleFlag)
			{
				TranOracleSql = ParseOracleResult ;
				OracleTranSql.Clear();
				return;			
			}

			if(!ParseFlag)
			{
				TranOracleSql = ParseResult;
				OracleTranSql.Clear();

				return;
			}

			string strResult = "";


			Object [] tmpArr = OracleTranSql.ToArray();
			for(int index = tmpArr.Length - 1; index > 0;index--)
			{
				string s = tmpArr[index].ToString();
				// "ON" becomes "WHERE" and "JOIN" becomes a bare space. Combined with the commas
				// from MarkJoin, this produces a comma join with a WHERE condition.
				if (s == "ON")
				{
					strResult += "WHERE ";
					continue;
				}
				if (s == "JOIN")
				{
					strResult += " ";
					continue;
				}
				strResult += (tmpArr[index] + " ");
			}
            
			TranOracleSql = strResult;
			OracleTranSql.Clear();
		}

		//输出db2 SQL语句
		protected void YieldDB2Result()
		{
			
			if(!ParseDB2Flag)
			{
				TranDB2Sql = ParseDB2Result;
				DB2TranSql.Clear();
				return;
			}

			if(!ParseFlag)
			{

				TranDB2Sql = ParseResult;
				DB2TranSql.Clear();
				return;
			}

			string strResult = "";

           
			Object [] tmpArr = DB2TranSql.ToArray();
			for(int index = tmpArr.Length - 1; index > 0;index--)
			{
				strResult += (tmpArr[index] + " ");
			}

			TranDB2Sql = strResult;
			DB2TranSql.Clear();
		}


		//输出sysbase SQL语句
		protected void  YieldSybaseResult()
		{
			
			if(!ParseSybaseFlag)
			{
				TranSybaseSql = ParseSybaseResult;
				SybaseTranSql.Clear();
				return;
			}

			if(!ParseFlag)
			{

				TranSybaseSql = ParseResult;
				SybaseTranSql.Clear();
				return;
			}

			string strResult = "";

           
			Object [] tmpArr = SybaseTranSql.ToArray();
			for(int index = tmpArr.Length - 1; index > 0;index--)
			{
				strResult += (tmpArr[index] + " ");
			}

			TranSybaseSql = strResult;
			SybaseTranSql.Clear();
		}

		//分析LR1项目集和语法规约方法
		protected void TestInput(ArrayList topState,string sLex)
		{
			PInputAndReduction(topState,sLex);
			Console.WriteLine();
		}
		protected void PInputAndReduction(ArrayList topState, string sLex)
		{
			foreach(int i in topState)
			{
				Console.Write(i);
				Console.Write(",");
			}
			Console.Write(" => ");
			Console.Write(sLex);
			Console.Write(" _index:{0}",sTerColl.IndexOf(sLex));
			Console.Write(" => ");
			// Looks up ACTION using the current state, which is the last entry of topState, and
			// the column of sLex among the terminals.
			Console.Write(ACTION[(int)topState[topState.Count - 1],sTerColl.IndexOf(sLex)]);
		}
		protected void TestReduction(ArrayList topState, string sLex)
		{
			PInputAndReduction(topState,sLex);
			Console.Write(" => ");
		}

		//测试用的代码
		protected void OutProduction(int i)
		{
			// Rebuilds the whole production list on every call, then prints production i as
			// "left=>symbols =>".
			ArrayList col = BuildProductions(Production_Arr);
			ArrayList arrInt = new ArrayList();
			arrInt.Add(i);

			for(int p = 0;p < arrInt.Count;p++)
			{
				Console.Write(((sProduc)col[(int)arrInt[p]]).lPro);
				Console.Write("=>");
				foreach(string s in ((sProduc)col[(int)arrInt[p]]).rPro)
				{
					Console.Write(s);
					Console.Write(" ");
				}
				Console.Write("=>");
			}
			arrInt.Clear();

		}
	}
}
