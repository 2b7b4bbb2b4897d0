/*
 * Turns grammar rule tables into production objects, builds each target dialect's final SQL text,
 * and writes LR parser trace lines to the console. Each Yield…Result method picks one of three
 * sources, and always empties its dialect's token collection afterwards so the next statement
 * starts clean. The trace methods read the state stack, the terminal list sTerColl and the ACTION
 * table, and OutProduction rebuilds the production list from Production_Arr on every call.
 */
using System;
using System.Collections;

namespace DataAccessModel.SqlTranslator
{
    public partial class Create
    {
        /// <summary>
        /// Flattens every two-column rule table into one list of sProduc entries, keeping table
        /// order and then row order, so a rule's index in the list depends on that order.
        /// </summary>
        [CLSCompliant(false)]
        protected ArrayList YieldPro_Fun(String[][,] pro_Arr)
        {
            ArrayList aLsProducls = new ArrayList();
            foreach (string[,] pro_String in pro_Arr)
            {
                // Length divided by Rank gives the row count only when each row has exactly two
                // columns: a 3×2 table has Length 6 and Rank 2, so 3 rows.
                for (int j = 0; j < pro_String.Length/pro_String.Rank; j++)
                {
                    string s1 = pro_String[j, 0];
                    string s2 = pro_String[j, 1];
                    // Column 0 is the left-hand symbol and column 1 the right-hand side, split on
                    // single spaces, so {"S", "A B"} becomes sProduc("S", ["A", "B"]).
                    sProduc acProduc = new sProduc(s1, s2.Split(' '));
                    aLsProducls.Add(acProduc);
                }
            }
            return aLsProducls;
        }

        /// <summary>
        /// Uses the dialect-specific parse result if ParseSqlServerFlag is false. Otherwise it uses
        /// the general ParseResult if ParseFlag is false, and only when both flags are true does it
        /// rebuild the text from the collected tokens.
        /// </summary>
        protected void YieldSqlServerResult()
        {
            object[] sqlTemp;
            if (ParseSqlServerFlag == false)
            {
                TranSqlServerSql = ParseSqlServerResult;
                SqlServerTranSql.Clear();
            }
            else
            {
                if (ParseFlag == false)
                {
                    TranSqlServerSql = ParseResult;
                    SqlServerTranSql.Clear();
                }
                else
                {
                    TranSqlServerSql = "";
                    sqlTemp = SqlServerTranSql.ToArray();
                    // Walks from the last element down to index 1, so index 0 is left out and each
                    // token gets a trailing space: ["a","b","c"] gives "c b ".
                    for (int i = sqlTemp.Length - 1; i > 0; i--)
                    {
                        TranSqlServerSql += sqlTemp[i] + " ";
                    }
                    SqlServerTranSql.Clear();
                }
            }
        }

        /// <summary>
        /// Same three-way choice as the SQL Server method, using the Oracle flag, result and token
        /// collection.
        /// </summary>
        protected void YieldOracleResult()
        {
            object[] oracleTemp;
            if (ParseOracleFlag == false)
            {
                TranOracleSql = ParseOracleResult;
                OracleTranSql.Clear();
            }
            else
            {
                if (ParseFlag == false)
                {
                    TranOracleSql = ParseResult;
                    OracleTranSql.Clear();
                }
                else
                {
                    TranOracleSql = "";
                    oracleTemp = OracleTranSql.ToArray();
                    for (int i = oracleTemp.Length - 1; i > 0; i--)
                    {
                        TranOracleSql += oracleTemp[i] + " ";
                    }
                    OracleTranSql.Clear();
                }

            }
        }

        /// <summary>
        /// Same three-way choice, applied to the DB2 flag, result and token collection.
        /// </summary>
        protected void YieldDB2Result()
        {
            object[] db2Temp;
            if (ParseDB2Flag == false)
            {
                TranDB2Sql = ParseDB2Result;
                DB2TranSql.Clear();
            }
            else
            {
                if (ParseFlag == false)
                {
                    TranDB2Sql = ParseResult;
                    DB2TranSql.Clear();
                }
                else
                {
                    TranDB2Sql = "";
                    db2Temp = DB2TranSql.ToArray();
                    for (int i = db2Temp.Length - 1; i > 0; i--)
                    {
                        TranDB2Sql += db2Temp[i] + " ";
                    }
                    DB2TranSql.Clear();
                }

            }
        }
        /// <summary>
        /// Same three-way choice, applied to the Sybase flag, result and token collection.
        /// </summary>
        protected void YieldSybaseResult()
        {
            object[] sybaseTemp;
            if (ParseSybaseFlag == false)
            {
                TranSybaseSql = ParseSybaseResult;
                SybaseTranSql.Clear();
            }
            else
            {
                if (ParseFlag == false)
                {
                    TranSybaseSql = ParseResult;
                    SybaseTranSql.Clear();
                }
                else
                {
                    TranSybaseSql = "";
                    sybaseTemp = SybaseTranSql.ToArray();
                    for (int i = sybaseTemp.Length - 1; i > 0; i--)
                    {
                        TranSybaseSql += sybaseTemp[i] + " ";
                    }
                    SybaseTranSql.Clear();
                }

            }
        }
        // 输出解析情况
        protected void TestInput(ArrayList topState, string sLex)
        {
            PInputAndReduction(topState, sLex);
            Console.WriteLine();
        }

        /// <summary>
        /// Prints the state stack as "s1,s2,", the lexeme, its terminal index, and the ACTION entry
        /// for the top state and that terminal.
        /// </summary>
        protected void PInputAndReduction(ArrayList topState, string sLex)
        {
            foreach (int i in topState)
            {
                Console.Write(i);
                Console.Write(",");
            }
            Console.Write(" => ");
            Console.Write(sLex);
            Console.Write(" _index:{0}", sTerColl.IndexOf(sLex));

            Console.Write(" => ");
            // The top state is the last element of topState, so the stack must not be empty.
            Console.Write(ACTION[Convert.ToInt32(topState[topState.Count - 1]), sTerColl.IndexOf(sLex)]);
        }

        /// <summary>
        /// Leaves the line open after " =&gt; " so output written next, such as a production from
        /// OutProduction, continues on the same line.
        /// </summary>
        protected void TestReduction(ArrayList topState, string sLex)
        {
            PInputAndReduction(topState, sLex);
            Console.Write(" => ");
        }

        /// <summary>
        /// Prints production i as its left symbol, "=&gt;", its right-hand symbols each followed by
        /// a space, then a closing "=&gt;".
        /// </summary>
        protected void OutProduction(int i)
        {
            ArrayList AlsProducts = YieldPro_Fun(Production_Arr);
            ArrayList alStack = new ArrayList();
            alStack.Add(i);
            // alStack only ever holds i, so this loop runs exactly once.
            for (int j = 0; j < alStack.Count; j++)
            {
                Console.Write(((sProduc) AlsProducts[Convert.ToInt32(alStack[j])]).lPro);
                Console.Write("=>");
                foreach (string s1 in ((sProduc) AlsProducts[Convert.ToInt32(alStack[j])]).rPro)
                {
                    Console.Write(s1);
                    Console.Write(" ");
                }
                Console.Write("=>");
            }
            alStack.Clear();
        }
    } //Create类结束
}
