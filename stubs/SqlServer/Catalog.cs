// SQL Server stand-in: the SQL Server catalog names the program queries, over PostgreSQL's
// catalog, and the few rewrites of T-SQL that most of the program's SQL needs.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public static class Catalog
    {
        public const string Setup = @"
create extension if not exists citext;
create or replace view public.sysobjects as
  select c.relname::citext as name, c.oid::int as id,
         (case c.relkind when 'v' then 'V' else 'U' end)::citext as xtype,
         (case c.relkind when 'v' then 'V' else 'U' end)::citext as type
  from pg_class c join pg_namespace n on n.oid = c.relnamespace
  where n.nspname = current_schema() and c.relkind in ('r', 'v', 'p');
create or replace view public.syscolumns as
  select a.attname::citext as name, a.attrelid::int as id, a.attnum::int as colid,
         format_type(a.atttypid, a.atttypmod)::citext as type_name
  from pg_attribute a join sysobjects o on o.id = a.attrelid
  where a.attnum > 0 and not a.attisdropped;
create or replace function public.object_id(name text) returns int language sql stable as
  $$ select id from sysobjects where name = regexp_replace(replace(replace($1, '[', ''), ']', ''), '^.*\.', '') $$;";

        private static readonly Regex Strings = new Regex("('(?:[^']|'')*')");
        private static readonly Regex Brackets = new Regex(@"\[([^\]]*)\]");
        private static readonly Regex Simple = new Regex(@"^[A-Za-z_][A-Za-z0-9_#@$]*$");
        private static readonly Regex IsNull = new Regex(@"\bisnull\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex ThreePart = new Regex(@"\b(\w+)\s*\.\s*(?:dbo\s*)?\.\s*(\w+)", RegexOptions.IgnoreCase);
        private static readonly Regex Owner = new Regex(@"(?<![\w.])dbo\s*\.\s*(?=\w)", RegexOptions.IgnoreCase);

        /// <summary>Rewrites what lies outside string literals: [quoting], isnull, db..table, dbo.</summary>
        public static string Translate(string sql)
        {
            StringBuilder result = new StringBuilder();
            foreach (string part in Strings.Split(sql))
            {
                if (part.StartsWith("'"))
                {
                    result.Append(part);
                    continue;
                }
                string text = Brackets.Replace(part, m => Simple.IsMatch(m.Groups[1].Value)
                    ? m.Groups[1].Value : "\"" + m.Groups[1].Value.ToLowerInvariant() + "\"");
                text = IsNull.Replace(text, "coalesce(");
                text = Owner.Replace(text, "");
                text = ThreePart.Replace(text, m => m.Groups[1].Value + "." + m.Groups[2].Value);
                result.Append(text);
            }
            return result.ToString();
        }

        /// <summary>The schema that stands for a catalog.</summary>
        public static string Schema(string catalog)
        {
            return "\"" + (string.IsNullOrEmpty(catalog) ? "master" : catalog.ToLowerInvariant()).Replace("\"", "") + "\"";
        }
    }
}
