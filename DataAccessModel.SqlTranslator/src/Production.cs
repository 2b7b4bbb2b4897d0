/*
 * Holds one string and two string arrays, all set together by the constructor.
 */
namespace DataAccessModel.SqlTranslator
{
	public struct Production
	{
		public Production(string lPro, string [] rPro, string [] sSymbol)
		{
			this.lPro = lPro;
			// Arrays are stored by reference, so later changes by the caller show here.
			this.rPro = rPro;
			this.sSymbol = sSymbol;
		}
		public string lPro;
		public string[] rPro;
		public string[] sSymbol;
	}
}
