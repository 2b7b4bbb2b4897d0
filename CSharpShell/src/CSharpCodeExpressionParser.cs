/*
 * Turns expression text into a CodeDom tree in two passes. GetTokenArray scans the characters into
 * Token objects and retypes some names by their neighbours. A recursive-descent parser then walks
 * that array through the shared _tokens and _pos fields. Parse must be the entry point, because it
 * fills both fields before the Parse* chain runs from assignment down through precedence levels to
 * unary, primary and postfix forms. Whether a dotted name becomes a type reference or a variable
 * with member reads depends on which prefixes the shared engine resolves as types, and every
 * syntax problem surfaces as a CSharpShellException built by Error.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Text;
using Kingdee.BOS.SystemFramework.CSharpShell.CodeDom;

namespace Kingdee.BOS.SystemFramework.CSharpShell
{
	/// <summary>
	/// Parses a C# expression into the CodeDom nodes that InterpreteExecuteEngine evaluates:
	/// literals, variable and type references, property reads, method calls, indexers, object and
	/// array creation, typeof, is/as, bare calls such as iif(..) as CodeSpecialFunctionExpression,
	/// binary operators by C# precedence, parentheses and assignment.
	/// </summary>
	public class CSharpCodeExpressionParser : ICodeExpressionParser
	{
		/// <summary>
		/// Shared by every parser instance and used here only through GetTypeByName, to decide
		/// whether a dotted name is a type.
		/// </summary>
		private static readonly InterpreteExecuteEngine TypeResolver = new InterpreteExecuteEngine();

		/// <summary>
		/// Keys are only the lower-case aliases, e.g. int maps to System.Int32; Int32 itself is not
		/// a key and is looked up unchanged.
		/// </summary>
		private static readonly Hashtable Keywords = new Hashtable();

		/// <summary>
		/// Binary operators from the lowest precedence to the highest. "!=" becomes (a == b) == false.
		/// </summary>
		private static readonly string[][] Levels = new string[][] {
			new string[] { "||" }, new string[] { "&&" }, new string[] { "|" }, new string[] { "&" },
			new string[] { "==", "!=" }, new string[] { "<", ">", "<=", ">=", "is", "as" },
			new string[] { "+", "-" }, new string[] { "*", "/", "%" } };

		/// <summary>
		/// Holds no entry for !=, is or as, because ParseBinary builds those itself before any
		/// lookup.
		/// </summary>
		private static readonly Hashtable Operators = new Hashtable();

		/// <summary>
		/// Parse fills this; _pos indexes the next unconsumed token and is advanced only by Next
		/// and Accept, so one instance parses one expression at a time.
		/// </summary>
		private Token[] _tokens;
		private int _pos;

		static CSharpCodeExpressionParser()
		{
			// Alias and CLR name alternate, and the loop steps by two, so the order inside each
			// pair matters.
			string[] names = { "bool", "Boolean", "byte", "Byte", "char", "Char", "decimal", "Decimal", "double", "Double",
				"float", "Single", "int", "Int32", "long", "Int64", "object", "Object", "short", "Int16", "string", "String" };
			for (int i = 0; i < names.Length; i += 2)
				Keywords[names[i]] = "System." + names[i + 1];
			Operators["||"] = CodeBinaryOperatorType.BooleanOr;
			Operators["&&"] = CodeBinaryOperatorType.BooleanAnd;
			Operators["|"] = CodeBinaryOperatorType.BitwiseOr;
			Operators["&"] = CodeBinaryOperatorType.BitwiseAnd;
			Operators["=="] = CodeBinaryOperatorType.ValueEquality;
			Operators["<"] = CodeBinaryOperatorType.LessThan;
			Operators[">"] = CodeBinaryOperatorType.GreaterThan;
			Operators["<="] = CodeBinaryOperatorType.LessThanOrEqual;
			Operators[">="] = CodeBinaryOperatorType.GreaterThanOrEqual;
			Operators["+"] = CodeBinaryOperatorType.Add;
			Operators["-"] = CodeBinaryOperatorType.Subtract;
			Operators["*"] = CodeBinaryOperatorType.Multiply;
			Operators["/"] = CodeBinaryOperatorType.Divide;
			Operators["%"] = CodeBinaryOperatorType.Modulus;
		}

		/// <summary>
		/// Leftover tokens fail, so "a b" raises unexpected 'b' instead of being ignored.
		/// </summary>
		public CodeExpression Parse(string text)
		{
			_tokens = GetTokenArray(text);
			_pos = 0;
			CodeExpression expr = ParseAssignment();
			if (_pos < _tokens.Length)
				throw Error("unexpected '" + _tokens[_pos].Name + "'");
			return expr;
		}

		public Token[] GetTokenArray(string text)
		{
			ArrayList tokens = new ArrayList();
			int i = 0;
			while (i < text.Length)
			{
				char c = text[i];
				int start = i;
				if (char.IsWhiteSpace(c))
				{
					i++;
				}
				else if (char.IsDigit(c))
				{
					while (i < text.Length && char.IsDigit(text[i])) i++;
					// A dot makes a real literal only when a digit follows it, so 3.5 is one token
					// while 3.ToString() gives 3, '.', ToString.
					bool real = i + 1 < text.Length && text[i] == '.' && char.IsDigit(text[i + 1]);
					if (real)
						for (i++; i < text.Length && char.IsDigit(text[i]); i++) ;
					tokens.Add(new Token(text.Substring(start, i - start), real ? TokenType.RealLiteral : TokenType.IntegerLiteral));
				}
				else if (c == '"' || c == '\'')
				{
					// Collects the unescaped value: \n, \r, \t and \0 become control characters,
					// and any other escaped character is kept as itself, so \" gives a quote
					// without ending the literal.
					StringBuilder value = new StringBuilder();
					for (i++; i < text.Length && text[i] != c; i++)
					{
						if (text[i] == '\\' && i + 1 < text.Length)
						{
							i++;
							int escape = "nrt0".IndexOf(text[i]);
							value.Append(escape >= 0 ? "\n\r\t\0"[escape] : text[i]);
						}
						else
							value.Append(text[i]);
					}
					// Running out of text before the closing quote fails, reporting the literal's
					// starting index.
					if (i >= text.Length)
						throw Error("unterminated literal at " + start);
					i++;
					tokens.Add(new Token(value.ToString(), c == '"' ? TokenType.StringLiteral : TokenType.CharacterLiteral));
				}
				else if (char.IsLetter(c) || c == '_' || c == '@')
				{
					for (i++; i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_'); i++) ;
					// The leading @ is stripped before WordType classifies the word, so @value
					// yields the identifier value.
					string word = text.Substring(start, i - start).TrimStart('@');
					tokens.Add(new Token(word, WordType(word)));
				}
				else
				{
					// Two-character operators are tried first, so <= becomes one token rather than
					// < followed by =.
					string two = i + 1 < text.Length ? text.Substring(i, 2) : null;
					TokenType type;
					if (two != null && OperatorType(two, out type))
						i += 2;
					else if (OperatorType(c.ToString(), out type))
						i++;
					else
						throw Error("unexpected character '" + c + "' at " + i);
					tokens.Add(new Token(text.Substring(start, i - start), type));
				}
			}
			// Names after '.' are properties or methods; names after new, is, as and typeof( are types.
			for (int k = 1; k < tokens.Count; k++)
			{
				Token token = (Token)tokens[k];
				if (token.Type != TokenType.Identifier)
					continue;
				// The typeof( case needs two predecessors, hence the k > 1 check.
				Token previous = (Token)tokens[k - 1];
				// In a.b(1).c, b becomes MethodToken and c PropertyToken; ParsePrimary starts only
				// on a plain Identifier, while IsName accepts all four name kinds.
				if (previous.Type == TokenType.MemberAccessOperator)
					token.Type = k + 1 < tokens.Count && ((Token)tokens[k + 1]).Type == TokenType.LeftBlacket ? TokenType.MethodToken : TokenType.PropertyToken;
				else if (previous.Type == TokenType.NewOperator || previous.Type == TokenType.IsOperator || previous.Type == TokenType.AsOperator
					|| (k > 1 && previous.Type == TokenType.LeftBlacket && ((Token)tokens[k - 2]).Type == TokenType.TypeInfoOperator))
					token.Type = TokenType.TypeToken;
			}
			return (Token[])tokens.ToArray(typeof(Token));
		}

		/// <summary>
		/// Only these seven words are reserved; aliases such as int stay Identifier and are mapped
		/// later through Keywords.
		/// </summary>
		private static TokenType WordType(string word)
		{
			switch (word)
			{
				case "true": case "false": return TokenType.BooleanLiteral;
				case "null": return TokenType.NullLiteral;
				case "is": return TokenType.IsOperator;
				case "as": return TokenType.AsOperator;
				case "new": return TokenType.NewOperator;
				case "typeof": return TokenType.TypeInfoOperator;
				default: return TokenType.Identifier;
			}
		}

		/// <summary>
		/// ++ and -- become tokens, but no parse step accepts them, so --x fails with unexpected
		/// '--' rather than reading as two minus signs.
		/// </summary>
		private static bool OperatorType(string op, out TokenType type)
		{
			switch (op)
			{
				case "+": case "-": case "*": case "/": case "%": type = TokenType.ArithmeticOperator; return true;
				case "&": case "|": type = TokenType.LogicalBitwiseOperator; return true;
				case "&&": case "||": case "!": type = TokenType.LogicalBooleanOperator; return true;
				case "==": case "!=": case "<": case ">": case "<=": case ">=": type = TokenType.RelationalOperator; return true;
				case "=": type = TokenType.AssignmentOperator; return true;
				case "++": type = TokenType.IncrementOperator; return true;
				case "--": type = TokenType.DecrementOperator; return true;
				case ".": type = TokenType.MemberAccessOperator; return true;
				case "[": case "]": type = TokenType.IndexingOperator; return true;
				case "(": type = TokenType.LeftBlacket; return true;
				case ")": type = TokenType.RightBlacket; return true;
				case ",": type = TokenType.Comma; return true;
				default: type = TokenType.Identifier; return false;
			}
		}

		/// <summary>
		/// Right-associative: a = b = 1 parses as a = (b = 1); only variable and property targets
		/// pass, so x[0] = 1 fails.
		/// </summary>
		private CodeExpression ParseAssignment()
		{
			CodeExpression left = ParseBinary(0);
			if (!Accept("="))
				return left;
			if (!(left is CodeVariableReferenceExpression || left is CodePropertyReferenceExpression))
				throw Error("cannot assign to this expression");
			return new CodeBinaryOperatorExpression(left, CodeBinaryOperatorType.Assign, ParseAssignment());
		}

		/// <summary>
		/// Each level parses operands at the next higher level and folds its own operators left to
		/// right: 1 - 2 + 3 yields (1 - 2) + 3, while in 1 + 2 * 3 the higher level binds 2 * 3
		/// first.
		/// </summary>
		private CodeExpression ParseBinary(int level)
		{
			if (level == Levels.Length)
				return ParseUnary();
			CodeExpression left = ParseBinary(level + 1);
			string op;
			while ((op = AcceptAny(Levels[level])) != null)
			{
				// The right side here is a type name read by ParseType, not an expression, so in x
				// is int the int maps to System.Int32.
				if (op == "is" || op == "as")
				{
					CodeTypeReferenceExpression type = new CodeTypeReferenceExpression(ParseType());
					left = op == "is" ? (CodeExpression)new CodeIsTypeExpression(left, type) : new CodeAsTypeExpression(left, type);
				}
				else if (op == "!=")
					left = Not(new CodeBinaryOperatorExpression(left, CodeBinaryOperatorType.ValueEquality, ParseBinary(level + 1)));
				else
					left = new CodeBinaryOperatorExpression(left, (CodeBinaryOperatorType)Operators[op], ParseBinary(level + 1));
			}
			return left;
		}

		/// <summary>
		/// Prefix operators recurse, so !!x nests; unary minus is built as 0 - x and ! through Not.
		/// </summary>
		private CodeExpression ParseUnary()
		{
			if (Accept("-"))
				return new CodeBinaryOperatorExpression(new CodePrimitiveExpression(0), CodeBinaryOperatorType.Subtract, ParseUnary());
			if (Accept("!"))
				return Not(ParseUnary());
			if (Accept("+"))
				return ParseUnary();
			// Member access and indexing bind tighter than any prefix, so -a.b negates a.b.
			return ParsePostfix(ParsePrimary());
		}

		/// <summary>
		/// !x becomes x == false.
		/// </summary>
		private static CodeExpression Not(CodeExpression expr)
		{
			return new CodeBinaryOperatorExpression(expr, CodeBinaryOperatorType.ValueEquality, new CodePrimitiveExpression(false));
		}

		private CodeExpression ParsePrimary()
		{
			Token token = Next();
			switch (token.Type)
			{
				case TokenType.BooleanLiteral:
				case TokenType.IntegerLiteral:
				case TokenType.RealLiteral:
				case TokenType.StringLiteral:
				case TokenType.CharacterLiteral:
				case TokenType.NullLiteral:
					return new CodePrimitiveExpression(token.Value);
				case TokenType.LeftBlacket:
					// Parentheses only group: no node of their own is added, and the inner
					// expression may be an assignment.
					CodeExpression inner = ParseAssignment();
					Expect(")");
					return inner;
				case TokenType.NewOperator:
					CodeTypeReference created = ParseType();
					// new T[n] takes one size expression; otherwise parenthesized arguments must
					// follow, so new T without () fails.
					if (Accept("["))
					{
						CodeExpression size = ParseAssignment();
						Expect("]");
						return new CodeArrayCreateExpression(created, size);
					}
					Expect("(");
					return new CodeObjectCreateExpression(created, ParseArguments(")"));
				case TokenType.TypeInfoOperator:
					Expect("(");
					CodeTypeReference typeOf = ParseType();
					Expect(")");
					return new CodeTypeOfExpression(typeOf);
				case TokenType.Identifier:
					// A name directly followed by ( is a targetless call passed on by name;
					// otherwise ParseName chooses between type and variable.
					if (Accept("("))
						return new CodeSpecialFunctionExpression(token.Name, ParseArguments(")"));
					return ParseName(token.Name);
				default:
					throw Error("unexpected '" + token.Name + "'");
			}
		}

		/// <summary>
		/// A name, or the longest dotted name that is a type, becomes a type reference; otherwise
		/// the first name is a variable.
		/// </summary>
		private CodeExpression ParseName(string first)
		{
			string name = first;
			int end = _pos;
			Type type = ResolveType(name);
			// Looks ahead without consuming, keeping in end the position after the longest
			// resolving prefix: if System.Math resolves but System.Math.Abs does not, _pos moves
			// past Math and ParsePostfix reads .Abs(x) as a call.
			for (int k = _pos; k + 1 < _tokens.Length && _tokens[k].Name == "." && IsName(_tokens[k + 1]); k += 2)
			{
				name += "." + _tokens[k + 1].Name;
				Type longer = ResolveType(name);
				if (longer != null)
				{
					type = longer;
					end = k + 2;
				}
			}
			// No prefix resolved, so only the first name is consumed and later dots are left to
			// ParsePostfix.
			if (type == null)
				return new CodeVariableReferenceExpression(first);
			_pos = end;
			return new CodeTypeReferenceExpression(type.FullName);
		}

		/// <summary>
		/// Wraps the target until neither '.' nor '[' follows, so a.b[0].c(1) nests from left to
		/// right.
		/// </summary>
		private CodeExpression ParsePostfix(CodeExpression target)
		{
			while (true)
			{
				if (Accept("."))
				{
					Token member = Next();
					// Any name kind is accepted because GetTokenArray has already retyped names
					// after '.'.
					if (!IsName(member))
						throw Error("member name expected after '.'");
					if (Accept("("))
						target = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(target, member.Name), ParseArguments(")"));
					else
						target = new CodePropertyReferenceExpression(target, member.Name);
				}
				else if (Accept("["))
					target = new CodeIndexerExpression(target, ParseArguments("]"));
				else
					return target;
			}
		}

		/// <summary>
		/// An immediate close gives an empty array; f(1,) fails on the missing operand after the
		/// comma.
		/// </summary>
		private CodeExpression[] ParseArguments(string close)
		{
			ArrayList args = new ArrayList();
			if (!Accept(close))
			{
				do
					args.Add(ParseAssignment());
				while (Accept(","));
				Expect(close);
			}
			return (CodeExpression[])args.ToArray(typeof(CodeExpression));
		}

		/// <summary>
		/// Unlike ParseName, consumes every following dotted name without checking resolution, then
		/// maps an alias through Keywords.
		/// </summary>
		private CodeTypeReference ParseType()
		{
			Token token = Next();
			if (!IsName(token))
				throw Error("type name expected");
			string name = token.Name;
			while (_pos + 1 < _tokens.Length && _tokens[_pos].Name == "." && IsName(_tokens[_pos + 1]))
			{
				name += "." + _tokens[_pos + 1].Name;
				_pos += 2;
			}
			return new CodeTypeReference(Keywords.ContainsKey(name) ? (string)Keywords[name] : name);
		}

		/// <summary>
		/// ParseName treats a null result as not a type.
		/// </summary>
		private static Type ResolveType(string name)
		{
			return TypeResolver.GetTypeByName(Keywords.ContainsKey(name) ? (string)Keywords[name] : name);
		}

		private static bool IsName(Token token)
		{
			return token.Type == TokenType.Identifier || token.Type == TokenType.PropertyToken
				|| token.Type == TokenType.MethodToken || token.Type == TokenType.TypeToken;
		}

		/// <summary>
		/// Running out mid-expression, as in "1 +", fails here.
		/// </summary>
		private Token Next()
		{
			if (_pos >= _tokens.Length)
				throw Error("unexpected end of expression");
			return _tokens[_pos++];
		}

		/// <summary>
		/// Matches token text but never a literal, so a string literal "(" cannot pass as
		/// punctuation.
		/// </summary>
		private bool Accept(string name)
		{
			if (_pos < _tokens.Length && _tokens[_pos].Name == name && !IsLiteral(_tokens[_pos]))
			{
				_pos++;
				return true;
			}
			return false;
		}

		private string AcceptAny(string[] names)
		{
			foreach (string name in names)
				if (Accept(name))
					return name;
			return null;
		}

		private void Expect(string name)
		{
			if (!Accept(name))
				throw Error("'" + name + "' expected");
		}

		/// <summary>
		/// Relies on TokenType declaring every literal kind at or before NullLiteral; reordering
		/// that enum changes what Accept skips.
		/// </summary>
		private static bool IsLiteral(Token token)
		{
			return token.Type <= TokenType.NullLiteral;
		}

		/// <summary>
		/// Returns rather than throws, so callers write throw Error(...).
		/// </summary>
		private static CSharpShellException Error(string message)
		{
			return new CSharpShellException("syntax error: " + message);
		}
	}
}
