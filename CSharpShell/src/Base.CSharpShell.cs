using System;
namespace Kingdee.BOS.SystemFramework.CSharpShell
{
	/// <summary>
	/// Together with the protected SerializationInfo constructor, this lets the exception be
	/// serialized, for example when crossing application domain boundaries.
	/// </summary>
	[System.Serializable]
	public class CSharpShellException : System.ApplicationException
	{
		/// <summary>
		/// Stays null until the Expression setter is called, because no constructor takes an
		/// expression.
		/// </summary>
		private string _expr = null;
		/// <summary>
		/// Construct exception 
		/// </summary>
		public CSharpShellException () : base ()
		{
		}
		/// <summary>
		/// Construct exception 
		/// </summary>
		public CSharpShellException (string message) : base (message)
		{
		}
		/// <summary>
		/// Construct exception 
		/// </summary>
		public CSharpShellException (string message, Exception innerException) : base (message, innerException)
		{
		}
		/// <summary>
		/// Construct exception from a Serializable object 
		/// </summary>
		protected CSharpShellException (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		/// <summary>
		/// Get/set the expression causing the problem 
		/// </summary>
		public string Expression
		{
			get
			{
				return _expr;
			}
			// Any value is accepted, including null or empty.
			set
			{
				_expr = value;
			}
		}
	}
}
