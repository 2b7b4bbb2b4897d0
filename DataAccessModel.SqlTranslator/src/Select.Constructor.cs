using System.Collections;
using System.Collections.Specialized;

namespace DataAccessModel.SqlTranslator
{
	/// <summary>
	/// 该类处理Select语句的转换
	/// </summary>
	/// 
	public partial class Select
	{
		#region Property

		protected int IterCount=0;	// 记录循环次数
		protected bool bDebug=false;//TRUE的时候输出循环信息		

		#endregion

		#region Constructor

		public Select()
		{
#region	Init

			//初始化Tokenizer类
			m_Tok = new Tokenizer("");

			//赋值终结符号集合
			sTerColl = new StringCollection();
			sNonTerColl = new StringCollection();

			// Each dialect has its own result stack, so one parse can build every translation side
			// by side.
			SqlServerTranSql = new Stack();
			OracleTranSql = new Stack();
			DB2TranSql = new Stack();
			SybaseTranSql = new Stack();

			sTerColl.AddRange(TerminalSymbol_Arr);

			sNonTerColl.AddRange(nonTerminalSymbol_Arr);
			// The grammar rules are built once per instance, after both symbol sets are filled.
			this.Production = YieldPro_Fun(Production_Arr);
#endregion

			ParseSqlServerFlag = true;
			ParseOracleFlag = true;
			ParseDB2Flag = true;
		}

		#endregion

		private object JOIN=0;
		private object INNER=1;
		private object LEFT=2;
		private object RIGHT=3;
		private object FULL=4;
	}

	/// <summary>
	/// 输入规则的结构体
	/// </summary>
	public struct sProduc
	{
		public string lPro;
		public string[] rPro;
		/// <summary>
		/// Copies of this struct share one rPro array, so changing its elements changes every
		/// copy.
		/// </summary>
		public sProduc(string lPro,string[] rPro)
		{
			this.lPro=lPro;
			this.rPro=rPro;
		}
	}
}
