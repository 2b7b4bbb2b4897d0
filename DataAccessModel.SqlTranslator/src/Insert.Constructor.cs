using System.Collections;
using System.Collections.Specialized;

namespace DataAccessModel.SqlTranslator
{
	/// Main class for conversion of query to required 
	/// For example if the input query in translated to oracle query and the corresponding output query
	/// is displayed
	/// This was done earlier now we need to parse and check whether the output query is appropriate
	/// These classes are intended to serve this purpose 
	public partial class Insert
	{
		protected int IterCount = 0;
		protected bool bDebug = false;
		private object JOIN = 0,
			INNER = 1,
			LEFT = 2,
			RIGHT = 3,
			FULL = 4;

		public Insert()
		{
			m_Tok = new Tokenizer("");
			sTerColl = new StringCollection();
			sNonTerColl = new StringCollection();
			// Each target product gets its own output stack, which stays empty until a statement
			// is parsed.
			SqlServerTranSql = new Stack();
			OracleTranSql = new Stack();
			DB2TranSql = new Stack();
			SybaseTranSql = new Stack();

			// The symbol collections are filled only after they have been created above.
			sTerColl.AddRange(TerminalSymbol_Arr);
			sNonTerColl.AddRange(nonTerminalSymbol_Arr);
			Production = BuildProductionList(Production_Arr);
			ParseSqlServerFlag = true;
			ParseOracleFlag = true;
			ParseDB2Flag = true;
		}
	}
}
