/*
 * Evaluates expressions against a Hashtable of named values and checks the results. The
 * expressions cover decimal and int arithmetic, instance and static calls, iif, the sum and avg
 * aggregates with a field name and a filter string, short-circuit null checks, DateTime plus
 * TimeSpan, is and as, array creation, indexing, and assignment back into the table. The
 * interpreted path is checked throughout and the compiled path (third argument true) once. An
 * unbalanced parenthesis must raise CSharpShellException.
 */
using System.Collections;
using Kingdee.BOS.SystemFramework.CSharpShell;
using Xunit;

namespace Tests
{
    public class CSharpShellTests
    {
        /// <summary>
        /// Row type for the aggregates: sum and avg reach its Qty property through the field name
        /// passed as a string.
        /// </summary>
        public class Line
        {
            public Line(int qty) { Qty = qty; }
            public int Qty { get; set; }
        }

        [Fact]
        public void EvaluatesExpressionsWithVariables_InterpretedAndCompiled()
        {
            Interpreter interpreter = new Interpreter();
            Hashtable context = new Hashtable();
            context["price"] = 2.5m;
            context["qty"] = 4;
            context["name"] = "abc";
            context["lines"] = new ArrayList { new Line(1), new Line(5), new Line(10) };

            // 2.5m * 4 + 1 = 11.0m, so the int operand is combined with the decimal and the result
            // stays decimal.
            Assert.Equal(11.0m, interpreter.Eval("price * qty + 1", context));
            Assert.Equal("ABC", interpreter.Eval("name.ToUpper()", context));
            Assert.Equal(3, interpreter.Eval("Math.Max(qty, 3) - 1", context));
            Assert.Equal("big", interpreter.Eval("iif(qty > 3 && name != \"x\", \"big\", \"small\")", context));
            // Only rows with Qty above 2 count, so 5 + 10 = 15; the next filter also drops 10 and
            // leaves 5.
            Assert.Equal(15, interpreter.Eval("sum(lines, \"Qty\", \"Qty > 2\")", context));
            Assert.Equal(5, interpreter.Eval("sum(lines, \"Qty\", \"Qty > 2 && Qty < 10\")", context));
            context["pair"] = new ArrayList { 1, 2 };
            // Without a field name, avg averages the items themselves: (1 + 2) / 2 = 1.5, returned
            // as decimal. A filter that matches no row makes avg return null.
            Assert.Equal(1.5m, interpreter.Eval("avg(pair)", context));
            Assert.Null(interpreter.Eval("avg(lines, \"Qty\", \"Qty > 20\")", context));
            context["none"] = null;
            // The && must short-circuit: none is null, so none.Length is never evaluated.
            Assert.Equal(false, interpreter.Eval("none != null && none.Length > 0", context));
            context["start"] = new System.DateTime(2010, 3, 1);
            context["day"] = System.TimeSpan.FromDays(1);
            Assert.Equal(new System.DateTime(2010, 3, 2), interpreter.Eval("start + day", context));

            Hashtable compiled = new Hashtable();
            compiled["qty"] = 4;
            // Passing true takes the compiled path: 4 * 3 + 2 = 14.
            Assert.Equal(14, interpreter.Eval("qty * 3 + 2", compiled, true));
        }

        [Fact]
        public void ParserKeepsPrecedenceTypesAndAssignment_SyntaxErrorThrows()
        {
            Interpreter interpreter = new Interpreter();
            Hashtable context = new Hashtable();
            context["s"] = "text";
            context["list"] = new ArrayList { "a", "b" };
            context["a"] = 1;
            // Precedence: (2 + 3) * 4 = 20, minus 2 * 3 = 6, gives 14.
            Assert.Equal(14, interpreter.Eval("(2 + 3) * 4 - 2 * 3", context));
            Assert.Equal(true, interpreter.Eval("s is string", context));
            Assert.Null(interpreter.Eval("s as System.Text.StringBuilder", context));
            Assert.Equal(3, ((int[])interpreter.Eval("new int[3]", context)).Length);
            Assert.Equal("b", interpreter.Eval("list[1]", context));
            Assert.Equal(System.DateTime.Today, interpreter.Eval("DateTime.Today", context));
            // Assignment yields the new value, 1 + 5 = 6, and writes it back into the Hashtable,
            // as the next assert checks.
            Assert.Equal(6, interpreter.Eval("a = a + 5", context));
            Assert.Equal(6, context["a"]);
            Assert.Throws<CSharpShellException>(() => interpreter.Eval("(a + 1", context));
        }
    }
}
