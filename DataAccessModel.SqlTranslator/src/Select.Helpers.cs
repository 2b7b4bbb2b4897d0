using System;
using System.Collections;
using System.Text;

namespace DataAccessModel.SqlTranslator
{
	/// <summary>
	/// Select 的摘要说明
	/// </summary>
	public partial class Select
	{
		/// <summary>
		/// 将在on里面的+处理
		/// </summary>
		/// <param name="OracleTranSql">Oracle</param>
		/// <param name="stckJn">Join类型</param>
		protected void HandlePlus(ref Stack OracleTranSql,ref Stack stckJn)
		{
			//小+就是弹出一个小者sOperC  " = " sOperFPlus " column" 例如 = table.column+   MySql    a=b  ==> a = b(+)
			//弹出小者
			object sTab=OracleTranSql.Pop();
			// On a reduce the lookahead token is on top, just above the column: it is popped, "(+)"
			// is pushed after the column and the token is pushed back, so a = b becomes a = b (+).
			// One join type is consumed per call.
			OracleTranSql.Push("(+)");
			OracleTranSql.Push(sTab);
			//弹出Join类型
			stckJn.Pop();
		}
		/// <summary>
		/// 处理Mysql 的"," Join Oracle
		/// </summary>
		/// <param name="OracleTranSql">Oracle</param>
		/// <param name="stckJn">Join类型</param>
		/// <param name="stok"> Join,left,right,inner</param>
		protected void MarkJoin(ref Stack OracleTranSql,ref Stack stckJn,string stok)
		{
			//弹出逗号，包括逗号的位置，followpos集
			OracleTranSql.Pop();
			// The comma replaces the popped join keyword so Oracle sees a plain table list; the
			// join kind is kept on stckJn instead.
			OracleTranSql.Push(",");
			
			// A token other than the five listed pushes nothing onto stckJn.
			switch(stok)
			{
				case "JOIN" :
					//把Jon类型压进Join 栈中
					stckJn.Push(JOIN);
					break;
				case "INNER" :
					//把Jon类型压进Join 栈中
					stckJn.Push(INNER);
					break;
				case "LEFT" :
					//把Jon类型压进Join 栈中
					stckJn.Push(LEFT);
					break;
				case "RIGHT" :
					//把Jon类型压进Join 栈中
					stckJn.Push(RIGHT);
					break;
				case "FULL" :
					//把Jon类型压进Join 栈中
					stckJn.Push(FULL);
					break;
			}
		}

		/// <summary>
		/// 处理Mysql 的"," Join Oracle
		/// </summary>
		/// <param name="OracleTranSql">Oracle</param>
		/// <param name="stckJn">Join类型</param>
		/// <param name="listOnEle">Oracle On类型</param>
		protected void MarkJoinPlus(ref Stack OracleTranSql,ref Stack stckJn,ref ArrayList listOnEle,string stok)
		{
			//弹出逗号，包括逗号的位置，followpos集
			OracleTranSql.Pop();
            
			//把ON中的字符 连接起来添加
			Stack stackOn=new Stack();
			// Throws if no "ON" token is on the stack; every token above "ON" moves to stackOn, so
			// the ON condition ends up in its original order with "AND" pushed on top as its
			// leading connector.
			while(OracleTranSql.Peek().ToString()!="ON")
			{
				stackOn.Push(OracleTranSql.Pop());
			}
			stackOn.Push("AND");
			//弹出ON
			OracleTranSql.Pop();

			//把，加上
			OracleTranSql.Push(",");
			// Each join with an ON clause adds one stack to listOnEle, in the order the joins are
			// marked.
			listOnEle.Add(stackOn);
		
            switch(stok)
			{
				case "JOIN" :
					//把Jon类型压进Join 栈中
					stckJn.Push(JOIN);
					break;
				case "INNER" :
					//把Jon类型压进Join 栈中
					stckJn.Push(INNER);
					break;
				case "LEFT" :
					//把Jon类型压进Join 栈中
					stckJn.Push(LEFT);
					break;
				case "RIGHT" :
					//把Jon类型压进Join 栈中
					stckJn.Push(RIGHT);
					break;
				case "FULL" :
					//把Jon类型压进Join 栈中
					stckJn.Push(FULL);
					break;
			}
		}


		/// <summary>
		///
		/// </summary>
		/// <param name="pro_Arr">产生式</param>
		/// <returns>返回产生式列表</returns>
		[CLSCompliant(false)]
		protected ArrayList YieldPro_Fun(string [][,] pro_Arr)
		{
			ArrayList arrProlist=new ArrayList();
			foreach(string[,] str1 in pro_Arr)
			{
				// Length divided by Rank gives the row count for a two-column table, e.g. 6
				// elements, rank 2, 3 rows.
				for(int i=0;i<str1.Length/str1.Rank;i++)
				{
					string x1=str1[i,0];
					string x2=str1[i,1];
					// The right-hand side is split on single spaces into its symbols.
					sProduc sPro=new sProduc(x1,x2.Split(' '));
					arrProlist.Add(sPro);
				}
			}
			return arrProlist;
		}
		protected void YieldSqlServerResult()
		{

			// If this dialect's own parse did not succeed, its own result string is used;
			// otherwise, if the general parse did not succeed, the general result is used; only
			// when both succeeded is the token stack joined.
			if(!ParseSqlServerFlag)
			{
				TranSqlServerSql=ParseSqlServerResult;
				SqlServerTranSql.Clear();
			}
			else
			{
				if(!ParseFlag)
				{
					TranSqlServerSql=ParseResult;
					SqlServerTranSql.Clear();
				}
				else
				{
					StringBuilder sbSqlResult=new StringBuilder();
					object[] objSqlServer=SqlServerTranSql.ToArray();
					// ToArray lists the stack top first, so walking from the last index down emits
					// tokens in push order; the loop stops before index 0, so the most recently
					// pushed token is never emitted.
					for(int i=objSqlServer.Length-1;i>0;i--)
						sbSqlResult.Append(objSqlServer[i]+" ");
					TranSqlServerSql=sbSqlResult.ToString();
					SqlServerTranSql.Clear();
				}
			}
		}
		protected void YieldOracleResult()
		{
			if(!ParseOracleFlag)
			{
				TranOracleSql=ParseOracleResult;
				OracleTranSql.Clear();
			}
			else
			{
				if(!ParseFlag)
				{
					TranOracleSql=ParseResult;
					OracleTranSql.Clear();
				}
				else
				{
					StringBuilder sbSqlResult=new StringBuilder();
					object[] objArr=OracleTranSql.ToArray();
					try
					{
						// Tokens come out in push order and the top-of-stack element at index 0 is
						// left out; an "ON" token becomes "WHERE " and a "JOIN" token becomes a
						// single space, so joins read as comma-separated tables with WHERE
						// conditions.
						for(int i=objArr.Length-1;i>0;i--)
						{
							string temp=objArr[i].ToString();
							if(temp=="ON")
								sbSqlResult.Append("WHERE ");
							else
							{
								if(temp=="JOIN")
									sbSqlResult.Append(" ");
								else
									sbSqlResult.Append(objArr[i]+" ");
							}
						}

						TranOracleSql=sbSqlResult.ToString();
						OracleTranSql.Clear();
					}
					catch(Exception)
					{
						throw;
					}

				

				}
			}
		}
		protected void YieldDB2Result()
		{
			if(!ParseDB2Flag)
			{
				TranDB2Sql=ParseDB2Result;
				DB2TranSql.Clear();
			}
			else
			{
				if(!ParseFlag)
				{
			
					TranDB2Sql=ParseResult;
					DB2TranSql.Clear();
				}
				else
				{
					StringBuilder sbSqlResult=new StringBuilder();
					object[] objDB2=DB2TranSql.ToArray();
					for(int i=objDB2.Length-1;i>0;i--)
						sbSqlResult.Append(objDB2[i]+" ");
					TranDB2Sql=sbSqlResult.ToString();
					DB2TranSql.Clear();
				}
			}
		}
		protected void YieldSybaseResult()
		{
			if(!this.ParseSybaseFlag)
			{
				TranSybaseSql=ParseSybaseResult;
				SybaseTranSql.Clear();
			}
			else
			{
				if(!ParseFlag)
				{
					TranSybaseSql=ParseResult;
					SybaseTranSql.Clear();
				}
				else
				{
					StringBuilder sbSqlResult=new StringBuilder();
					object[] objSybase=SybaseTranSql.ToArray();
					for(int i=objSybase.Length-1;i>0;i--)
						sbSqlResult.Append(objSybase[i]+" ");
					TranSybaseSql=sbSqlResult.ToString();
					SybaseTranSql.Clear();
				}
			}
		}
		protected void TestInput(ArrayList topState,string sLex)
		{
			PInputAndReduction(topState,sLex);
			Console.WriteLine();
		}
		/// <summary>
		/// 格式化输入LR自动机的语法单元
		/// </summary>
		protected void PInputAndReduction(ArrayList topState,string sLex)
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
			// The row comes from the state on top of topState and the column from the token's
			// index in sTerColl; an unknown token gives index -1.
			Console.Write(ACTION[(int)topState[topState.Count-1],sTerColl.IndexOf(sLex)]);
			
		
		}








		/// <summary>
		/// 格式化输入规约的语法单元
		/// </summary>
		protected void TestReduction(ArrayList topState,string sLex)
		{
			PInputAndReduction(topState,sLex);
			Console.Write(" => ");
		}
		/// <summary>
		/// 输出规约时产生式的变化情况
		/// </summary>
		protected void OutProduction(int i)
		{
			//集合中条目
			ArrayList arrPro=YieldPro_Fun(Production_Arr);
			//待输出的条目index
			ArrayList arrIndex=new ArrayList();
			//add enter index
			arrIndex.Add(i);
			// arrIndex holds only the entry index, so this loop prints that single production.
			for(int j=0;j<arrIndex.Count;j++)
			{
				
				{
					Console.Write(((sProduc)arrPro[(int)arrIndex[j]]).lPro);
					Console.Write("=>");
					foreach(string y in ((sProduc)arrPro[(int)arrIndex[j]]).rPro)
					{
						Console.Write(y);
						Console.Write(" ");
					}
					Console.Write("=>");
		}
			}
			arrIndex.Clear();
		}
	}
}
