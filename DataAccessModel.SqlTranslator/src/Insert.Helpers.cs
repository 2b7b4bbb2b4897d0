/*
 * Turns SQL token stacks into final output strings for SQL Server, Oracle, DB2 and Sybase, and
 * prints parser state and productions to the console for testing. HandlePlus, MarkJoin and
 * MarkJoinPlus edit the Oracle token stack and the join stack while joins are parsed, rewriting
 * ANSI join syntax toward comma-separated tables. Each Yield method then picks its result from a
 * flag: the dialect's own result, the shared ParseResult, or the joined stack contents. Each Yield
 * method clears its stack afterwards.
 */
namespace DataAccessModel.SqlTranslator
{
	using System;
	using System.Collections;
	using System.Reflection.Emit;

	public partial class Insert
	{
		#region Metheds
		// HandelPlus: add (+)
		protected void HandlePlus(ref Stack OracleTranSql, ref Stack stckJn)
		{	
			// Slips "(+)" beneath the current top token, so the top token stays on top.
			object o=OracleTranSql.Pop();
			OracleTranSql.Push("(+)");
			// Drops the join kind that the matching Mark method pushed.
			OracleTranSql.Push(o);
			stckJn.Pop();	
		}

		// MarJoin: for outer join
		protected void MarkJoin(ref Stack OracleTranSql, ref Stack stckJn, string stok)
		{
			// The join keyword on top is replaced by a comma, giving the comma-separated table
			// list.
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
				// Unknown tokens push nothing, so a later HandlePlus would pop an older entry.
				default:
					break;

			}		
		}

		// MarkJoinPlus
		protected void MarkJoinPlus(ref Stack OracleTranSql, ref Stack stckJn, ref ArrayList listOnEle ,string stok)
		{	
			// Needs an "ON" entry somewhere below; Peek on an empty Stack throws
			// InvalidOperationException.
			OracleTranSql.Pop();
			Stack tmpStk = new Stack();
			// Moving the entries by pop and push reverses them, so the entry nearest "ON" ends up
			// at the bottom of tmpStk.
			while(OracleTranSql.Peek().ToString()!= "ON")
				tmpStk.Push(OracleTranSql.Pop());		
			// Left on top of tmpStk, "AND" comes out first when the saved condition is later
			// joined to others.
			tmpStk.Push("AND");
			// Removes "ON" itself, which the loop left on the stack.
			OracleTranSql.Pop();
			OracleTranSql.Push(",");

			listOnEle.Add(tmpStk);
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
				default:
					break;
			}			
		}

		// yields ArrayList consists of structure sProduc as the result;
		[System.CLSCompliant(false)]
		protected ArrayList BuildProductionList(string[][,] pro_Arr)
		{
			ArrayList producs_Arr = new ArrayList();
			sProduc tmpSpro;

			foreach (string[,] temaryArr in pro_Arr)
			{	
				// (temaryArr.Length/temaryArr.Rank) is the row of array ,Length is total num of element;
				for (int i = 0;i<(temaryArr.Length/temaryArr.Rank);i++)
				{
					string tmprconst = temaryArr[i,0];
					string tmplconst = temaryArr[i,1];

					// Column 1 is split on single spaces into the symbol array.
					tmpSpro =new sProduc(tmprconst, tmplconst.Split(' '));
					producs_Arr.Add(tmpSpro);
				}
			}

			return producs_Arr; 
		}

		// YieldSqlServerResult: Concat SqlServerTranSql into string TranSqlServerSql
		protected void YieldSqlServerResult()
		{
			// The dialect flag is checked before ParseFlag, so ParseSqlServerResult wins whenever
			// ParseSqlServerFlag is false.
			if(!this.ParseSqlServerFlag)
			{
				this.TranSqlServerSql = this.ParseSqlServerResult;
				this.SqlServerTranSql.Clear();
				return;
			}
				
			if(!this.ParseFlag)	// primitively parse
			{
				this.TranSqlServerSql = this.ParseResult;
				this.SqlServerTranSql.Clear();
				return;
			}

			string ty = "";
			Object [] tmp_Object=SqlServerTranSql.ToArray();
			// ToArray lists the top of the stack first, so walking down from the end emits the
			// entries bottom to top; index 0, the top entry, is never emitted. With A, B, C pushed
			// in that order, the array is [C,B,A] and the result is "A B ".
			for(int i =tmp_Object.Length-1 ; i >0;i--)
				ty += tmp_Object[i].ToString()+" ";
			this.TranSqlServerSql =ty;
			this.SqlServerTranSql.Clear();
		}

		// YieldOracleResult: Concat OracleTranSql into string TranOracleSql
		protected void YieldOracleResult()
		{
			if(!this.ParseOracleFlag)
			{		
				this.TranOracleSql = this.ParseOracleResult;
				this.OracleTranSql.Clear();
				return;
			}

			// parse && ParseOracleFlag
			if(!this.ParseFlag)
			{	// primitively parse
				this.TranOracleSql = this.ParseResult;
				this.OracleTranSql.Clear();
				return;
			}

			// ParseFlag&&ParseOracleFlag
			// Join to Oracle
			string ty = "";
			Object [] tmp_Object=OracleTranSql.ToArray();
			for(int i =tmp_Object.Length-1 ; i > 0;i--)
			{
				string ch;
				ch = tmp_Object[i].ToString();

				// "ON" becomes "WHERE " and "JOIN" becomes a bare space; all other tokens are
				// copied with a trailing space.
				if(ch == "ON")
					ty += "WHERE ";
				else if (ch == "JOIN")
					ty += " ";
				else
					ty += tmp_Object[i].ToString()+" ";
			}

			this.TranOracleSql =ty;
			this.OracleTranSql.Clear();
		}

		//	YieldDB2Result: Concat DB2TranSql into string TranDB2Sql
		protected void YieldDB2Result()
		{
			if(!this.ParseDB2Flag)
			{		
				this.TranDB2Sql = this.ParseDB2Result;
				this.DB2TranSql.Clear();
				return;
			}

			// parse && ParseDB2Flag
			if(!this.ParseFlag)
			{	// primitively parse
				this.TranDB2Sql = this.ParseResult;
				this.DB2TranSql.Clear();
				return;
			}

			// ParseFlag&&ParseDB2Flag
			string ty = "";
			Object [] tmp_Object=DB2TranSql.ToArray();
			// Skips index 0 (the top entry) as in the SQL Server version.
			for(int i =tmp_Object.Length-1 ; i > 0;i--)
			{
				ty += tmp_Object[i].ToString()+" ";
			}

			this.TranDB2Sql =ty;
			this.DB2TranSql.Clear();
		}

		//	YieldSybaseResult: Concat SybaseTranSql into string TranSybaseSql
		protected void YieldSybaseResult()
		{
			if(!this.ParseSybaseFlag)
			{		
				this.TranSybaseSql = this.ParseSybaseResult;
				this.SybaseTranSql.Clear();
				return;
			}

			// parse && ParseSybaseFlag
			if(!this.ParseFlag)
			{	// primitively parse
				this.TranSybaseSql = this.ParseResult;
				this.SybaseTranSql.Clear();
				return;
			}

			// ParseFlag&&ParseSybaseFlag
			string ty = "";
			Object [] tmp_Object=SybaseTranSql.ToArray();
			// Same bottom-to-top walk as the DB2 version, again without the top entry.
			for(int i =tmp_Object.Length-1 ; i > 0;i--)
			{
				ty += tmp_Object[i].ToString()+" ";
			}

			this.TranSybaseSql =ty;
			this.SybaseTranSql.Clear();
		}


		//	TestInput: print input line information to console
		protected void TestInput(ArrayList topState, string sLex)
		{
			this.PInputAndReduction(topState , sLex);
			System.Console.WriteLine();
		}

		// PInputAndReduction: print Input  to console; 
		protected void PInputAndReduction(ArrayList topState,string sLex)
		{
			foreach(int i in topState)
			{
				System.Console.Write(i);
				System.Console.Write(",");
			}		

			System.Console.Write(" => ");
			System.Console.Write(sLex);
			System.Console.Write(" _index:{0}",sTerColl.IndexOf(sLex));

			System.Console.Write(" => ");
			// topState must be non-empty: its last entry chooses the ACTION row, and the lexeme's
			// position in sTerColl chooses the column.
			System.Console.Write(ACTION[(int)topState[topState.Count-1],sTerColl.IndexOf(sLex)]) ;
		}

		// TestReduction : test Reduction function;
		protected void TestReduction(ArrayList topState, string sLex)
		{
			// print input character first !!!!
			this.PInputAndReduction(topState , sLex);
			
			System.Console.Write(" => ");
		}

		// OutProduction: out put production to console;
		protected void OutProduction(int i)
		{
			// The whole production list is rebuilt from Production_Arr on every call.
			ArrayList Producs_Arr = BuildProductionList(Production_Arr);
			ArrayList productions = new ArrayList();
			
			productions.Add(i);
			
			// productions holds only i, so this loop prints a single production as
			// lPro=>symbols=>.
			for(int count = 0;count< productions.Count; count++)
			{
				System.Console.Write(((sProduc)Producs_Arr[(int)productions[count]]).lPro);
				System.Console.Write("=>");
				foreach( string sConst in ((sProduc)Producs_Arr[(int)productions[count]]).rPro)
				{
					System.Console.Write(sConst);
					System.Console.Write(" ");
				}
				
				// separator
				System.Console.Write("=>");
			}
			productions.Clear();
		}
		#endregion
	}
}
