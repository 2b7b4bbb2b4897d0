/*
 * A lexer token holding raw text and its kind; Value converts the text of a literal into a runtime
 * value.
 */
namespace Kingdee.BOS.SystemFramework.CSharpShell
{
	public class Token
	{
		public string Name;
		public TokenType Type;

		public Token(string name, TokenType type)
		{
			Name = name;
			Type = type;
		}

		public object Value {

			get {

				switch (Type) {

					case TokenType.IntegerLiteral:
						return int.Parse(Name);

					case TokenType.RealLiteral:
						// Parsed as decimal with the invariant culture, so "1.5" reads the same
						// under any locale.
						return decimal.Parse(Name, System.Globalization.CultureInfo.InvariantCulture);

					case TokenType.StringLiteral:
						return Name;

					case TokenType.CharacterLiteral:
						// Only the first character is taken, so Name must already be unquoted and
						// non-empty.
						return Name[0];

					case TokenType.NullLiteral:
						return null;

					case TokenType.BooleanLiteral:
						return Name=="true";

					default:
						throw new System.Exception("TODO");
				}
			}
		}
	}

}
