/*
 * Turns grammar production tables into a flat list of production records and assembles the
 * translated SQL text for each dialect once parsing has finished. Each Yield method takes its
 * result from one of three sources, checked in order. It uses the dialect's own parse result when
 * that dialect's flag is off, the general ParseResult when ParseFlag is off, and otherwise the
 * dialect's collected symbols joined with spaces. Its symbol collection is cleared in every
 * branch, so the next statement starts empty. The remaining methods write parser trace text to the
 * console: they look up the ACTION table by the top state and the token's position in sTerColl,
 * and they print productions by their flat index.
 */
using System.Collections;
using System;
namespace DataAccessModel.SqlTranslator
{
    public partial class Alter
    {
        /// <summary>
        /// Flattens every table in pro_Arr in order, so a production's index in the result counts
        /// across all tables. Each row holds the left side in column 0 and the right side in column
        /// 1.
        /// </summary>
        [CLSCompliant(false)]
        protected System.Collections.ArrayList BuildProductionList(string[][,] pro_Arr)
        {

            System.Collections.ArrayList rePro_Arr = new System.Collections.ArrayList();
            for (int i = 0; i < pro_Arr.Length; i++)
            {
                // Length divided by Rank gives the row count only when each table has two columns;
                // for example, a 3-by-2 table has Length 6 and Rank 2, giving 3 rows.
                for (int j = 0; j < pro_Arr[i].Length / pro_Arr[i].Rank; j++)
                {
                    string l_pro = pro_Arr[i][j, 0];
                    string rpro = pro_Arr[i][j, 1];
                    char[] ch = { ' ' };
                    // The right side is split on single spaces, so "a b c" gives three symbols,
                    // and two adjacent spaces give an empty symbol.
                    sProduc sp = new sProduc(l_pro, rpro.Split(ch));
                    rePro_Arr.Add(sp);
                }
            }
            return rePro_Arr;
        }

        /*函数功能：提取SqlServer转换结果
         * 形 参：void
         * 返 回：void
         * 调 用：YieldSqlServerResult();
         * 创建时间：2004年12月06日
         * **/
        protected void YieldSqlServerResult()
        {
            //如果不是SqlServer类型的SQL语句
            if (!this.ParseSqlServerFlag)
            {
                this.TranSqlServerSql = this.ParseSqlServerResult;
                this.SqlServerTranSql.Clear();
            }
            else if (!this.ParseFlag)	//如果不能转换
            {
                this.TranSqlServerSql = this.ParseResult;
                this.SqlServerTranSql.Clear();
            }
            else
            {
                string tempStr = "";
                object[] objAr = this.SqlServerTranSql.ToArray();
                // Elements are read from the last index down to index 1, each followed by a space;
                // for collected entries x, y, z this yields "z y ", leaving out index 0 and ending
                // with a space.
                for (int i = objAr.Length - 1; i > 0; i--)
                    tempStr += objAr[i].ToString() + " ";
                this.TranSqlServerSql = tempStr;
                // Clearing here, as in the other branches, leaves the collection empty for the
                // next translation.
                this.SqlServerTranSql.Clear();
            }
        }
        /*函数功能：提取Oracle转换结果
         * 形 参：void
         * 返 回：void
         * 调 用：YieldOracleResult();
         * 创建时间：2004年12月06日
         * **/
        protected void YieldOracleResult()
        {
            //如果不是Oracle类型的SQL语句
            if (!this.ParseOracleFlag)
            {
                this.TranOracleSql = this.ParseOracleResult;
                this.OracleTranSql.Clear();
            }
            else if (!this.ParseFlag)	//如果不能转换
            {
                this.TranOracleSql = this.ParseResult;
                this.OracleTranSql.Clear();
            }
            else
            {
                string tempStr = "";
                object[] objAr = this.OracleTranSql.ToArray();
                // Uses the same reverse join as the SQL Server result, leaving out element 0.
                for (int i = objAr.Length - 1; i > 0; i--)
                    tempStr += objAr[i].ToString() + " ";
                this.TranOracleSql = tempStr;
                this.OracleTranSql.Clear();
            }
        }

        /*函数功能：提取DB2转换结果
         * 形 参：void
         * 返 回：void
         * 调 用：YieldDB2Result();
         * 创建时间：2004年12月06日
         * **/
        protected void YieldDB2Result()
        {
            //不是DB2类型的SQL语句
            if (!this.ParseDB2Flag)
            {
                this.TranDB2Sql = this.ParseDB2Result;
                this.DB2TranSql.Clear();
            }
            else if (!this.ParseFlag)	//不能转换
            {
                this.TranDB2Sql = this.ParseResult;
                this.DB2TranSql.Clear();
            }
            else
            {
                string tempStr = "";
                object[] objAr = this.DB2TranSql.ToArray();
                // Uses the same reverse join as the SQL Server result, leaving out element 0.
                for (int i = objAr.Length - 1; i > 0; i--)
                    tempStr += objAr[i].ToString() + " ";
                this.TranDB2Sql = tempStr;
                this.DB2TranSql.Clear();
            }
        }

        /*函数功能：提取Sybase转换结果
         * 形 参：void
         * 返 回：void
         * 调 用：专门为Sybase写的Sql要专门写转换代码
         * 创建时间：2004年12月06日
         * **/
        protected void YieldSybaseResult()
        {
            //不是Sybase类型的SQL语句
            if (!this.ParseSybaseFlag)
            {
                this.TranSybaseSql = this.ParseSybaseResult;
                this.SybaseTranSql.Clear();
            }
            else if (!this.ParseFlag)	//不能转换
            {
                this.TranSybaseSql = this.ParseResult;
                this.SybaseTranSql.Clear();
            }
            else
            {
                string tempStr = "";
                // The symbols are read from the Sybase list.
                object[] objAr = this.SybaseTranSql.ToArray();
                // Uses the same reverse join as the SQL Server result, leaving out element 0.
                for (int i = objAr.Length - 1; i > 0; i--)
                    tempStr += objAr[i].ToString() + " ";
                this.TranSybaseSql = tempStr;
                this.SybaseTranSql.Clear();
            }
        }

        /*********************用于测试**************************/
        protected void TestInput(System.Collections.ArrayList topState, string sLex)
        {
            // Ends the trace line, whereas TestReduction leaves it open with " => " so further
            // output continues on the same line.
            PInputAndReduction(topState, sLex);
            System.Console.WriteLine();
        }

        protected void PInputAndReduction(System.Collections.ArrayList topState, string sLex)
        {
            // Prints the state stack from bottom to top as comma-separated numbers, followed by
            // the token and its column index.
            foreach (int i in topState)
            {
                System.Console.Write(i);
                System.Console.Write(",");
            }
            System.Console.Write(" => ");
            System.Console.Write(sLex);
            System.Console.Write(" _index:{0}", sTerColl.IndexOf(sLex));
            System.Console.Write(" => ");

            // The ACTION row is the state on top of the stack; an empty topState makes the index
            // -1, and the ArrayList indexer then throws.
            System.Console.Write(ACTION[(int)topState[topState.Count - 1], sTerColl.IndexOf(sLex)]);
        }

        protected void TestReduction(System.Collections.ArrayList topState, string sLex)
        {
            PInputAndReduction(topState, sLex);
            System.Console.Write(" => ");
        }

        protected void OutProduction(int i)
        {
            // The production list is rebuilt from Production_Arr on every call, so i is the flat
            // index across all of its tables.
            System.Collections.ArrayList rePro_Arr = BuildProductionList(Production_Arr);

            System.Collections.ArrayList reduct = new System.Collections.ArrayList();
            reduct.Add(i);
            // reduct only ever holds i here, so the loop runs once and prints the production as
            // its left side, "=>", the space-separated right-side symbols, and a closing "=>".
            for (int j = 0; j < reduct.Count; j++)
            {
                System.Console.Write(((sProduc)rePro_Arr[(int)reduct[j]]).lPro);
                System.Console.Write("=>");

                foreach (string s in ((sProduc)rePro_Arr[(int)reduct[j]]).rPro)
                {
                    System.Console.Write(s);
                    System.Console.Write(" ");
                }
                System.Console.Write("=>");
            }
            reduct.Clear();
        }
    }

}
