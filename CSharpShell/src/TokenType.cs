/*
 * Token categories: literal kinds, brackets, identifiers, keyword operators, and operator families
 * grouped by role rather than by symbol.
 */
namespace Kingdee.BOS.SystemFramework.CSharpShell
{
	public enum TokenType
	{
		/// <summary>
		/// The first six members are the literal kinds Token.Value converts; any later member makes
		/// Value throw.
		/// </summary>
		BooleanLiteral,
		IntegerLiteral,
		RealLiteral,
		StringLiteral,
		CharacterLiteral,
		NullLiteral,
		LeftBlacket,
		RightBlacket,
		Identifier,
		Comma,
		IsOperator,
		AsOperator,
		NewOperator,
		PropertyToken,
		MethodToken,
		TypeToken,
		ArithmeticOperator,
		LogicalBitwiseOperator,
		LogicalBooleanOperator,
		StringConcatenationOperator,
		IncrementOperator,
		DecrementOperator,
		ShiftOperator,
		RelationalOperator,
		AssignmentOperator,
		MemberAccessOperator,
		IndexingOperator,
		CastOperator,
		ConditionalOperator,
		DelegateConcatenationOperator,
		ObjectCreationOperator,
		TypeInfoOperator,
		OverflowExceptionOperator,
		IndirectOrAddressOperator
	}

}
