/*
 * Sets up an Update instance with an empty tokenizer, terminal and nonterminal symbol collections
 * filled from their arrays, and one empty stack for each of four target dialects. It then builds
 * the production set from the production array and turns on three parse flags.
 */
using System.Collections;
using System.Collections.Specialized;

namespace DataAccessModel.SqlTranslator {
    public partial class Update {
        #region Globals
        protected int IterCount = 0;
        protected bool bDebug = false;

        /// <summary>
        /// Join kinds are stored as boxed ints, numbered 0 through 4.
        /// </summary>
        private object JOIN = 0, INNER = 1, LEFT = 2, RIGHT = 3, FULL = 4;
        #endregion        

        #region Initialization: constructor, etc.        

        public Update() {
            m_Tok = new Tokenizer("");

            sTerColl = new StringCollection();
            sNonTerColl = new StringCollection();
            
            SqlServerTranSql = new Stack();
            OracleTranSql = new Stack();
            DB2TranSql = new Stack();
            SybaseTranSql = new Stack();

            sTerColl.AddRange(TerminalSymbol_Arr);
            sNonTerColl.AddRange(nonTerminalSymbol_Arr);

            this.Production = YieldProductions(Production_Arr);

            ParseSqlServerFlag = true;
            ParseOracleFlag = true;
            ParseDB2Flag = true;
        }
        #endregion
   }
}
