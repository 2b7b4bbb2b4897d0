/*
 * Initializes the translator: an empty tokenizer, terminal and nonterminal symbol collections
 * copied from their arrays, one translation stack per SQL dialect, and the production table built
 * by YieldPro_Fun.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace DataAccessModel.SqlTranslator
{
    public partial class Create
    {
        protected int IterCount=0;
        protected Boolean bDebug = false;

        public Create()
        {
            tokenizer = new Tokenizer("");
            sTerColl = new StringCollection();
            sNonTerColl = new StringCollection();
            SqlServerTranSql=new Stack();
            OracleTranSql=new Stack();
            DB2TranSql=new Stack();
            SybaseTranSql=new Stack();
            sTerColl.AddRange(TerminalSymbol_Arr);
            sNonTerColl.AddRange(nonTerminalSymbol_Arr);
		
            this.Production=YieldPro_Fun(Production_Arr);

            // A new instance starts with parsing for SQL Server, Oracle and DB2 switched on.
            ParseSqlServerFlag=true;
            ParseOracleFlag=true;
            ParseDB2Flag=true;
        }
    }
}
