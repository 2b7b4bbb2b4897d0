// SQL Server stand-in: runs one T-SQL batch. ScriptDom splits it into statements. IF, WHILE,
// BEGIN..END, DECLARE, SET @v, SELECT @v = .., EXEC(string) and procedure calls run here; every
// other statement goes to PostgreSQL after the rewrites that the program's T-SQL needs (Rewriter,
// then Catalog.Translate). Variables reach PostgreSQL as parameters; temporary tables live on the
// session's own PostgreSQL connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;

namespace SqlServerStandIn
{
    public class Batch
    {
        private readonly NpgsqlConnection m_Pg;
        private readonly TokenWriter m_Tokens;
        /// <summary>Each variable's PostgreSQL type (null for a parameter of the call) and value.</summary>
        private readonly Dictionary<string, KeyValuePair<string, object>> m_Variables = new Dictionary<string, KeyValuePair<string, object>>(StringComparer.OrdinalIgnoreCase);

        public Batch(NpgsqlConnection pg, TokenWriter tokens, List<KeyValuePair<string, object>> parameters)
        {
            m_Pg = pg;
            m_Tokens = tokens;
            if (parameters != null)
                foreach (KeyValuePair<string, object> p in parameters)
                    m_Variables[p.Key] = new KeyValuePair<string, object>(null, p.Value);
        }

        /// <summary>Runs the batch; a batch that ScriptDom can't read goes to PostgreSQL as written.</summary>
        public void Run(string sql)
        {
            IList<ParseError> errors;
            TSqlScript script = (TSqlScript)new TSql160Parser(true).Parse(new StringReader(sql), out errors);
            if (errors.Count > 0)
            {
                // SQL Server rejects such a batch with a syntax error and runs none of it; here
                // PostgreSQL gets it and may run it.
                Query(new List<object>(), Catalog.Translate(sql), null);
                return;
            }
            foreach (TSqlBatch batch in script.Batches)
                foreach (TSqlStatement statement in batch.Statements)
                    Run(statement);
        }

        private void Run(TSqlStatement statement)
        {
            switch (statement)
            {
                // SET options such as NOCOUNT have no effect here, so row counts are still sent;
                // SQL Server applies them to the session.
                case PredicateSetStatement _:
                    return;
                case BeginEndBlockStatement block:
                    foreach (TSqlStatement inner in block.StatementList.Statements)
                        Run(inner);
                    return;
                case IfStatement branch:
                    if (Test(branch.Predicate))
                        Run(branch.ThenStatement);
                    else if (branch.ElseStatement != null)
                        Run(branch.ElseStatement);
                    return;
                case WhileStatement loop:
                    // BREAK and CONTINUE have no case of their own and reach PostgreSQL like any
                    // other statement, while SQL Server leaves or restarts the loop with them.
                    while (Test(loop.Predicate))
                        Run(loop.Statement);
                    return;
            }
            Rewriter sql = new Rewriter(this, statement);
            switch (statement)
            {
                case DeclareVariableStatement declare:
                    foreach (DeclareVariableElement element in declare.Declarations)
                    {
                        m_Variables[element.VariableName.Value] = new KeyValuePair<string, object>(sql.Emit(element.DataType), null);
                        if (element.Value != null)
                            Set(sql, element.VariableName.Value, element.Value);
                    }
                    return;
                case SetVariableStatement set:
                    Set(sql, set.Variable.Name, set.Expression);
                    return;
                case ExecuteStatement execute:
                    Execute(sql, execute.ExecuteSpecification.ExecutableEntity);
                    return;
                case SelectStatement select when select.QueryExpression is QuerySpecification spec && spec.SelectElements[0] is SelectSetVariable:
                    SelectIntoVariables(sql, spec);
                    return;
                case SelectStatement select when select.Into != null && select.QueryExpression is QuerySpecification spec && IdentityColumn(spec) != null:
                    SelectIntoWithIdentity(sql, select);
                    return;
                case InsertStatement insert:
                    AddIdentityInsertColumns(sql, insert.InsertSpecification);
                    break;
                case UpdateStatement update when update.UpdateSpecification.FromClause != null:
                    Query(sql, () => FromJoins(sql, statement, update.UpdateSpecification, update.UpdateSpecification.SetClauses), null);
                    return;
                case DeleteStatement delete when delete.DeleteSpecification.FromClause != null:
                    Query(sql, () => FromJoins(sql, statement, delete.DeleteSpecification, null), null);
                    return;
            }
            Query(sql, () => sql.Emit(statement), ResultNames(statement));
        }

        /// <summary>The predicate, evaluated by PostgreSQL; unknown is false.</summary>
        private bool Test(BooleanExpression predicate)
        {
            Rewriter sql = new Rewriter(this, predicate);
            // ScriptDom's EXISTS predicate starts at its parenthesis, after the keyword.
            string text = (predicate is ExistsPredicate ? "exists" : "") + sql.Emit(predicate);
            return Convert.ToInt32(LastRow(sql.Parameters, "select case when " + text + " then 1 else 0 end")[0]) == 1;
        }

        private void Set(Rewriter sql, string name, ScalarExpression value)
        {
            sql.Parameters.Clear();
            object[] row = LastRow(sql.Parameters, "select " + CastTo(name, sql.Emit(value)));
            Assign(name, row == null ? null : row[0]);
        }

        private void Assign(string name, object value)
        {
            m_Variables[name] = new KeyValuePair<string, object>(m_Variables[name].Key, value);
        }

        private string CastTo(string variable, string expression)
        {
            string type = m_Variables[variable].Key;
            return type == null ? expression : "cast((" + expression + ") as " + type + ")";
        }

        /// <summary>SELECT @a = x, @b = y FROM ..: the variables take the last row's values, and keep theirs when there is no row.</summary>
        private void SelectIntoVariables(Rewriter sql, QuerySpecification spec)
        {
            // The variables reach PostgreSQL as parameters that hold their values from before the
            // query, so SELECT @s = @s + name FROM t gives the old @s plus the last row's name;
            // SQL Server assigns row by row, so @s builds up over all the rows.
            sql.Parameters.Clear();
            StringBuilder text = new StringBuilder("select ");
            foreach (SelectSetVariable element in spec.SelectElements)
                text.Append(text.Length > 7 ? ", " : "").Append(CastTo(element.Variable.Name, sql.Emit(element.Expression)));
            text.Append(sql.Emit(spec.SelectElements[spec.SelectElements.Count - 1].LastTokenIndex + 1, spec.LastTokenIndex));
            object[] row = LastRow(sql.Parameters, text.ToString());
            for (int i = 0; row != null && i < row.Length; i++)
                Assign(((SelectSetVariable)spec.SelectElements[i]).Variable.Name, row[i]);
        }

        private static SelectScalarExpression IdentityColumn(QuerySpecification spec)
        {
            foreach (SelectElement element in spec.SelectElements)
                if (element is SelectScalarExpression scalar && scalar.Expression is IdentityFunctionCall)
                    return scalar;
            return null;
        }

        /// <summary>
        /// SELECT IDENTITY(type, seed, step) AS c, .. INTO t FROM ..: t is created with c first as an
        /// identity column, then filled in the query's order.
        /// </summary>
        private void SelectIntoWithIdentity(Rewriter sql, SelectStatement select)
        {
            QuerySpecification spec = (QuerySpecification)select.QueryExpression;
            SelectScalarExpression identity = IdentityColumn(spec);
            IdentityFunctionCall call = (IdentityFunctionCall)identity.Expression;
            string name = Rewriter.Name(identity.ColumnName.Value);
            string table = sql.Emit(select.Into);
            List<string> columns = new List<string>();
            foreach (SelectElement element in spec.SelectElements)
            {
                SelectScalarExpression scalar = (SelectScalarExpression)element;
                MultiPartIdentifier column = scalar.ColumnName == null ? ((ColumnReferenceExpression)scalar.Expression).MultiPartIdentifier : null;
                if (element != identity)
                    columns.Add(Rewriter.Name(column == null ? scalar.ColumnName.Value : column.Identifiers[column.Count - 1].Value));
            }
            Func<string> others = () =>
            {
                StringBuilder text = new StringBuilder();
                foreach (SelectElement element in spec.SelectElements)
                    if (element != identity)
                        text.Append(text.Length > 0 ? ", " : "").Append(sql.Emit(element));
                return text.Append(sql.Emit(select.Into.LastTokenIndex + 1, spec.LastTokenIndex)).ToString();
            };
            Query(sql, () => "create table " + table + " as select cast(null as " + sql.Emit(call.DataType) + ") as " + name + ", " + others() + " with no data", null);
            Query(sql, () => "alter table " + table + " alter column " + name + " set not null, alter column " + name + " add generated by default as identity (start with "
                + (call.Seed == null ? "1" : sql.Emit(call.Seed)) + " increment by " + (call.Increment == null ? "1" : sql.Emit(call.Increment)) + ")", null);
            Query(sql, () => "insert into " + table + " (" + string.Join(", ", columns) + ") select " + others(), null);
        }

        /// <summary>INSERT INTO t SELECT/VALUES without columns leaves out t's identity columns, as SQL Server does.</summary>
        private void AddIdentityInsertColumns(Rewriter sql, InsertSpecification insert)
        {
            NamedTableReference target = insert.Target as NamedTableReference;
            if (insert.Columns.Count > 0 || target == null)
                return;
            object[] row = LastRow(new List<object> { Catalog.Translate(sql.Emit(target.SchemaObject)) },
                "select string_agg(quote_ident(attname), ', ' order by attnum) filter (where attidentity = ''), bool_or(attidentity <> '')"
                + " from pg_attribute where attrelid = to_regclass($1) and attnum > 0 and not attisdropped");
            if (row != null && true.Equals(row[1]))
                sql.Add(target, () => sql.Emit(target) + " (" + row[0] + ")");
        }

        /// <summary>
        /// UPDATE/DELETE t .. FROM .. JOIN ..: the target takes an alias of its own and is matched
        /// by row to its entry in the FROM clause, which PostgreSQL then reads as written.
        /// </summary>
        private static string FromJoins(Rewriter sql, TSqlStatement statement, UpdateDeleteSpecificationBase spec, IList<SetClause> setClauses)
        {
            NamedTableReference target = spec.Target as NamedTableReference;
            NamedTableReference own = target == null ? null : Find(spec.FromClause.TableReferences, target.SchemaObject.BaseIdentifier.Value);
            if (own == null)
                return sql.Emit(statement);
            StringBuilder text = new StringBuilder(setClauses != null ? "update " : "delete from ").Append(sql.Emit(own.SchemaObject)).Append(" as standin_target");
            for (int i = 0; setClauses != null && i < setClauses.Count; i++)
                text.Append(i > 0 ? ", " : " set ").Append(sql.Emit(setClauses[i]));
            IList<TableReference> tables = spec.FromClause.TableReferences;
            text.Append(setClauses != null ? " from " : " using ").Append(sql.Emit(tables[0].FirstTokenIndex, tables[tables.Count - 1].LastTokenIndex));
            text.Append(" where standin_target.ctid = ").Append(own.Alias != null ? sql.Emit(own.Alias) : sql.Emit(own.SchemaObject)).Append(".ctid");
            if (spec.WhereClause != null)
                text.Append(" and (").Append(sql.Emit(spec.WhereClause.SearchCondition)).Append(")");
            return text.ToString();
        }

        /// <summary>The FROM entry that is the table or alias of this name.</summary>
        private static NamedTableReference Find(IList<TableReference> references, string name)
        {
            foreach (TableReference reference in references)
            {
                NamedTableReference named = reference as NamedTableReference;
                JoinTableReference join = reference as JoinTableReference;
                NamedTableReference found = named != null && ((named.Alias != null ? named.Alias.Value : named.SchemaObject.BaseIdentifier.Value).Equals(name, StringComparison.OrdinalIgnoreCase)
                    || named.SchemaObject.BaseIdentifier.Value.Equals(name, StringComparison.OrdinalIgnoreCase)) ? named
                    : join != null ? Find(new[] { join.FirstTableReference, join.SecondTableReference }, name) : null;
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>EXEC(string ..) runs the string as a batch; EXEC procedure .. queries the catalog function of that name.</summary>
        private void Execute(Rewriter sql, ExecutableEntity entity)
        {
            if (entity is ExecutableStringList list)
            {
                StringBuilder text = new StringBuilder();
                foreach (ValueExpression part in list.Strings)
                    text.Append(part is StringLiteral literal ? literal.Value : m_Variables[((VariableReference)part).Name].Value);
                // The string runs with this batch's own variables, so it can read and change them
                // and its DECLAREs outlive it; in SQL Server, dynamic SQL runs in a scope of its
                // own that sees none of the caller's variables.
                Run(text.ToString());
                return;
            }
            ExecutableProcedureReference procedure = (ExecutableProcedureReference)entity;
            // OUTPUT parameters and EXEC @r = .. get nothing back here, since no variable is
            // assigned; SQL Server writes the procedure's output values and return code into them.
            Query(sql, () =>
            {
                StringBuilder text = new StringBuilder("select * from ").Append(procedure.ProcedureReference.ProcedureReference.Name.BaseIdentifier.Value).Append("(");
                for (int i = 0; i < procedure.Parameters.Count; i++)
                {
                    ExecuteParameter parameter = procedure.Parameters[i];
                    if (i > 0)
                        text.Append(", ");
                    if (parameter.Variable != null)
                        text.Append(parameter.Variable.Name.Substring(1)).Append(" => ");
                    text.Append(sql.Emit(parameter.ParameterValue));
                }
                return text.Append(")").ToString();
            }, null);
        }

        /// <summary>The result columns as the statement spells them, where it names them.</summary>
        private static List<string> ResultNames(TSqlStatement statement)
        {
            SelectStatement select = statement as SelectStatement;
            return select == null || select.Into != null ? null : ResultNames(select.QueryExpression);
        }

        private static List<string> ResultNames(QueryExpression query)
        {
            while (query is BinaryQueryExpression || query is QueryParenthesisExpression)
                query = query is BinaryQueryExpression ? ((BinaryQueryExpression)query).FirstQueryExpression : ((QueryParenthesisExpression)query).QueryExpression;
            QuerySpecification spec = query as QuerySpecification;
            if (spec == null)
                return null;
            List<string> names = new List<string>();
            foreach (SelectElement element in spec.SelectElements)
            {
                SelectScalarExpression scalar = element as SelectScalarExpression;
                if (scalar == null)
                    return null;
                ColumnReferenceExpression column = scalar.Expression as ColumnReferenceExpression;
                names.Add(scalar.ColumnName != null ? scalar.ColumnName.Value
                    : column != null && column.MultiPartIdentifier != null ? column.MultiPartIdentifier.Identifiers[column.MultiPartIdentifier.Count - 1].Value : null);
            }
            return names;
        }

        private void Query(Rewriter sql, Func<string> compose, List<string> names)
        {
            sql.Parameters.Clear();
            Query(sql.Parameters, Catalog.Translate(compose()), names);
        }

        /// <summary>Runs one statement on PostgreSQL and writes its result sets and row count.</summary>
        private void Query(List<object> parameters, string text, List<string> names)
        {
            using (NpgsqlCommand cmd = Command(parameters, text))
            using (NpgsqlDataReader reader = cmd.ExecuteReader())
            {
                bool rows = false;
                do
                {
                    if (reader.FieldCount > 0)
                    {
                        m_Tokens.ResultSet(reader, names);
                        rows = true;
                    }
                } while (reader.NextResult());
                if (!rows && reader.RecordsAffected >= 0)
                    m_Tokens.Done(0x11, 0, reader.RecordsAffected);
            }
        }

        /// <summary>The values of the last row of a query, or null when it has none.</summary>
        private object[] LastRow(List<object> parameters, string text)
        {
            object[] last = null;
            using (NpgsqlCommand cmd = Command(parameters, Catalog.Translate(text)))
            using (NpgsqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    last = new object[reader.FieldCount];
                    for (int i = 0; i < last.Length; i++)
                        last[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                }
            }
            return last;
        }

        private NpgsqlCommand Command(List<object> parameters, string text)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(text, m_Pg);
            foreach (object value in parameters)
                cmd.Parameters.Add(new NpgsqlParameter { Value = value ?? DBNull.Value });
            return cmd;
        }

        /// <summary>
        /// The text of a statement, or of a part of it, for PostgreSQL: variables become positional
        /// parameters, #temp names are quoted, N'..' is '..', and the T-SQL forms below are written
        /// as PostgreSQL writes them. A rewrite is an edit of the tokens of one part of the
        /// statement; an edit that emits its own part again gets the edits inside it.
        /// </summary>
        private class Rewriter : TSqlFragmentVisitor
        {
            private class Edit
            {
                public int Last;
                public Func<string> Text;
            }

            private static readonly Regex Simple = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");
            private readonly Batch m_Batch;
            private readonly IList<TSqlParserToken> m_Tokens;
            private readonly Dictionary<int, List<Edit>> m_Edits = new Dictionary<int, List<Edit>>();
            private readonly HashSet<Edit> m_Active = new HashSet<Edit>();
            public readonly List<object> Parameters = new List<object>();

            public Rewriter(Batch batch, TSqlFragment fragment)
            {
                m_Batch = batch;
                m_Tokens = fragment.ScriptTokenStream;
                fragment.Accept(this);
            }

            /// <summary>A column or alias name: plain when it is a simple name, else quoted as the [brackets] rewrite quotes.</summary>
            public static string Name(string name)
            {
                return Simple.IsMatch(name) ? name : "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
            }

            public void Add(TSqlFragment fragment, Func<string> text)
            {
                List<Edit> edits;
                if (!m_Edits.TryGetValue(fragment.FirstTokenIndex, out edits))
                    m_Edits[fragment.FirstTokenIndex] = edits = new List<Edit>();
                edits.Add(new Edit { Last = fragment.LastTokenIndex, Text = text });
            }

            public string Emit(TSqlFragment fragment)
            {
                return Emit(fragment.FirstTokenIndex, fragment.LastTokenIndex);
            }

            public string Emit(int first, int last)
            {
                StringBuilder text = new StringBuilder();
                for (int i = first; i <= last; i++)
                {
                    Edit edit = null;
                    List<Edit> edits;
                    if (m_Edits.TryGetValue(i, out edits))
                        foreach (Edit candidate in edits)
                            if (candidate.Last <= last && !m_Active.Contains(candidate) && (edit == null || candidate.Last > edit.Last))
                                edit = candidate;
                    string piece;
                    if (edit != null)
                    {
                        m_Active.Add(edit);
                        piece = edit.Text();
                        m_Active.Remove(edit);
                        i = edit.Last;
                    }
                    else
                        piece = Token(m_Tokens[i]);
                    // Two words that touch (=3Union) are kept apart.
                    if (text.Length > 0 && piece.Length > 0 && IsWord(text[text.Length - 1]) && IsWord(piece[0]))
                        text.Append(' ');
                    text.Append(piece);
                }
                return text.ToString();
            }

            private static bool IsWord(char c)
            {
                return char.IsLetterOrDigit(c) || c == '_';
            }

            private string Token(TSqlParserToken token)
            {
                // A variable that was never declared or passed in stays in the text as written,
                // where SQL Server stops the batch with an error that it must be declared.
                if (token.TokenType == TSqlTokenType.Variable && m_Batch.m_Variables.ContainsKey(token.Text))
                {
                    Parameters.Add(m_Batch.m_Variables[token.Text].Value);
                    return m_Batch.CastTo(token.Text, "$" + Parameters.Count);
                }
                if (token.TokenType == TSqlTokenType.Identifier && token.Text.StartsWith("#"))
                    return Name(token.Text);
                // N'..' is PostgreSQL's fixed-width char, which drops trailing spaces; its strings are Unicode anyway.
                if (token.TokenType == TSqlTokenType.UnicodeStringLiteral)
                    return token.Text.Substring(1);
                return token.Text;
            }

            /// <summary>T-SQL type names as PostgreSQL's.</summary>
            public override void Visit(SqlDataTypeReference node)
            {
                string size = "";
                for (int i = 0; i < node.Parameters.Count; i++)
                    size += (i == 0 ? "(" : ", ") + node.Parameters[i].Value + (i == node.Parameters.Count - 1 ? ")" : "");
                string type;
                switch (node.SqlDataTypeOption)
                {
                    // A varchar or nvarchar without a length has no limit in PostgreSQL; SQL
                    // Server takes a length of 1 in a declaration and 30 in CAST and CONVERT, and
                    // cuts values to fit.
                    case SqlDataTypeOption.VarChar: case SqlDataTypeOption.NVarChar: type = "varchar" + size; break;
                    case SqlDataTypeOption.Int: type = "integer"; break;
                    // PostgreSQL's timestamp keeps microseconds, while SQL Server's datetime
                    // rounds to steps of about 3 ms.
                    case SqlDataTypeOption.DateTime: type = "timestamp"; break;
                    case SqlDataTypeOption.Money: type = "numeric(19, 4)"; break;
                    case SqlDataTypeOption.Decimal: type = "numeric" + size; break;
                    // The size is dropped, so float(n) is always double precision; SQL Server
                    // makes float(1) to float(24) a four-byte real.
                    case SqlDataTypeOption.Float: type = "double precision"; break;
                    default: return;
                }
                Add(node, () => type);
            }

            /// <summary>CONVERT(type, x[, style]) as CAST(x AS type).</summary>
            public override void Visit(ConvertCall node)
            {
                // The style argument is dropped, so dates and numbers are not converted into SQL
                // Server's styled formats.
                Add(node, () => "cast(" + Emit(node.Parameter) + " as " + Emit(node.DataType) + ")");
            }

            /// <summary>alias = x, x 'alias' and x AS alias as x AS alias.</summary>
            public override void Visit(SelectScalarExpression node)
            {
                if (node.ColumnName != null)
                    Add(node, () => Emit(node.Expression) + " AS " + Name(node.ColumnName.Value));
            }

            /// <summary>
            /// T-SQL functions that PostgreSQL names otherwise. ISNULL(x, 0) takes x's type, so its
            /// number is written as a literal that PostgreSQL types after x, and its '' as tsql_empty(x).
            /// </summary>
            public override void Visit(FunctionCall node)
            {
                string name = node.FunctionName.Value.ToLowerInvariant();
                if (name == "isnull")
                {
                    Add(node.FunctionName, () => "coalesce");
                    if (node.Parameters.Count == 2 && (node.Parameters[1] is IntegerLiteral || node.Parameters[1] is NumericLiteral))
                        Add(node.Parameters[1], () => "'" + ((Literal)node.Parameters[1]).Value + "'");
                    else if (node.Parameters.Count == 2 && node.Parameters[1] is StringLiteral && ((StringLiteral)node.Parameters[1]).Value.Length == 0)
                        Add(node.Parameters[1], () => "tsql_empty(" + Emit(node.Parameters[0]) + ")");
                }
                else if (name == "char")
                    Add(node.FunctionName, () => "chr");
            }

            /// <summary>SELECT TOP n .. as SELECT .. LIMIT n.</summary>
            public override void Visit(QuerySpecification node)
            {
                if (node.TopRowFilter == null)
                    return;
                // PERCENT and WITH TIES are dropped: TOP 10 PERCENT gives 10 rows here, and no
                // tied rows are added beyond n.
                Add(node.TopRowFilter, () => "");
                Add(node, () => Emit(node) + " limit " + Emit(node.TopRowFilter.Expression));
            }

            /// <summary>
            /// ORDER BY of a UNION naming a column that its first query renames (c AS n): SQL Server
            /// takes c for n, PostgreSQL only n.
            /// </summary>
            public override void Visit(BinaryQueryExpression node)
            {
                QueryExpression first = node;
                while (first is BinaryQueryExpression)
                    first = ((BinaryQueryExpression)first).FirstQueryExpression;
                QuerySpecification spec = first as QuerySpecification;
                if (node.OrderByClause == null || spec == null)
                    return;
                foreach (ExpressionWithSortOrder order in node.OrderByClause.OrderByElements)
                {
                    ColumnReferenceExpression column = order.Expression as ColumnReferenceExpression;
                    if (column == null || column.MultiPartIdentifier.Count != 1 || ResultNames(spec).Exists(n => column.MultiPartIdentifier.Identifiers[0].Value.Equals(n, StringComparison.OrdinalIgnoreCase)))
                        continue;
                    foreach (SelectElement element in spec.SelectElements)
                    {
                        SelectScalarExpression scalar = element as SelectScalarExpression;
                        ColumnReferenceExpression source = scalar == null ? null : scalar.Expression as ColumnReferenceExpression;
                        if (source != null && scalar.ColumnName != null && source.MultiPartIdentifier.Identifiers[source.MultiPartIdentifier.Count - 1].Value.Equals(column.MultiPartIdentifier.Identifiers[0].Value, StringComparison.OrdinalIgnoreCase))
                            Add(order.Expression, () => Name(scalar.ColumnName.Value));
                    }
                }
            }

            /// <summary>SELECT .. INTO #t as SELECT .. INTO TEMP "#t".</summary>
            public override void Visit(SelectStatement node)
            {
                if (node.Into != null && node.Into.BaseIdentifier.Value.StartsWith("#"))
                    Add(node.Into, () => "temp " + Emit(node.Into));
            }

            /// <summary>UPDATE .. SET a.c = .. as SET c = ..: PostgreSQL takes no qualifier there.</summary>
            public override void Visit(AssignmentSetClause node)
            {
                if (node.Column != null && node.Column.MultiPartIdentifier.Count > 1)
                    Add(node.Column, () => Emit(node.Column.MultiPartIdentifier.Identifiers[node.Column.MultiPartIdentifier.Count - 1]));
            }

            /// <summary>x = '': text, so that a number compared with it converts '' as SQL Server does (to 0).</summary>
            public override void Visit(BooleanComparisonExpression node)
            {
                foreach (ScalarExpression side in new[] { node.FirstExpression, node.SecondExpression })
                    if (side is StringLiteral && ((StringLiteral)side).Value.Length == 0)
                        Add(side, () => "''::text");
            }

            /// <summary>
            /// CASE .. THEN x ELSE '' END: SQL Server gives '' the CASE's type, so a number gets 0;
            /// tsql_empty(x) is '' or 0 in x's type.
            /// </summary>
            public override void Visit(CaseExpression node)
            {
                List<ScalarExpression> results = new List<ScalarExpression> { node.ElseExpression };
                if (node is SearchedCaseExpression)
                    foreach (WhenClause clause in ((SearchedCaseExpression)node).WhenClauses)
                        results.Add(clause.ThenExpression);
                else
                    foreach (WhenClause clause in ((SimpleCaseExpression)node).WhenClauses)
                        results.Add(clause.ThenExpression);
                ScalarExpression typed = results.Find(r => r != null && !(r is StringLiteral) && !(r is NullLiteral));
                foreach (ScalarExpression result in results)
                    if (typed != null && result is StringLiteral && ((StringLiteral)result).Value.Length == 0)
                        Add(result, () => "tsql_empty(" + Emit(typed) + ")");
            }

            /// <summary>LIKE with a [character class] as SIMILAR TO, which reads % _ and [..] as LIKE does.</summary>
            public override void Visit(LikePredicate node)
            {
                StringLiteral pattern = node.SecondExpression as StringLiteral;
                if (pattern == null || node.EscapeExpression != null || !pattern.Value.Contains("["))
                    return;
                string similar = Regex.Replace(pattern.Value, @"[\\|*+?{}()]", @"\$0").Replace("'", "''");
                Add(node, () => Emit(node.FirstExpression) + (node.NotDefined ? " not" : "") + " similar to '" + similar + "'");
            }
        }
    }
}
