// SQL Server stand-in: the SQL Server catalog names and procedures the program queries, over
// PostgreSQL's catalog; the T-SQL functions and operator that PostgreSQL can simply be given; and
// the few rewrites of T-SQL names that every statement needs.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>
    /// Imitates SQL Server catalog views, system procedures and T-SQL functions over PostgreSQL's
    /// catalog: Setup is SQL that creates them in the public schema, and Translate rewrites bracket
    /// quoting outside string literals. The imitations return fewer columns and object kinds than
    /// SQL Server's own.
    /// </summary>
    public static class Catalog
    {
        /// <summary>
        /// The sp_tables here returns only a TABLE_OWNER column, always 'dbo', and ignores its
        /// owner, qualifier and type arguments. SQL Server's sp_tables returns qualifier, owner,
        /// name, type and remarks for each table. The sp_columns here ignores owner and qualifier
        /// and returns seven columns, with no DATA_TYPE or RADIX. The sp_pkeys here gives only
        /// COLUMN_NAME and PK_NAME, with no KEY_SEQ. The sysobjects view lists only tables and
        /// views, with xtype 'U' or 'V'. SQL Server's sysobjects also lists procedures and
        /// constraints.
        /// </summary>
        public const string Setup = @"
create extension if not exists citext;
drop view if exists public.syscolumns, public.sysobjects;
drop function if exists public.sp_tables, public.sp_columns, public.sp_pkeys, public.sp_fkeys;
create or replace view public.sysobjects as
  select c.relname::citext as name, c.oid::int as id,
         (case c.relkind when 'v' then 'V' else 'U' end)::citext as xtype
  from pg_class c join pg_namespace n on n.oid = c.relnamespace
  where n.nspname = current_schema() and c.relkind in ('r', 'v', 'p');
create or replace view public.syscolumns as
  select a.attname::citext as name, a.attrelid::int as id
  from pg_attribute a join sysobjects o on o.id = a.attrelid
  where a.attnum > 0 and not a.attisdropped;
create or replace function public.object_id(name text) returns int language sql stable as
  $$ select id from sysobjects where name = regexp_replace(replace(replace($1, '[', ''), ']', ''), '^.*\.', '')::citext $$;
create or replace function public.len(text) returns int language sql immutable as $$ select length(rtrim($1)) $$;
create or replace function public.space(int) returns text language sql immutable as $$ select repeat(' ', $1) $$;
create or replace function public.tsql_empty(anyelement) returns anyelement language plpgsql immutable as
  $$ declare result alias for $0; begin result := ''; return result; exception when others then
       if pg_typeof($1) = 'numeric'::regtype then raise; end if; result := 0; return result; end $$;
create or replace function public.month(timestamp) returns int language sql immutable as $$ select extract(month from $1)::int $$;
drop operator if exists public.+ (text, text);
create operator public.+ (leftarg = text, rightarg = text, function = textcat);
do $$ declare t text; op text; convert text; n int := 0; begin
  foreach t in array array['timestamp', 'integer', 'numeric'] loop
    convert := case t when 'integer' then 'coalesce(nullif(btrim(%s), ''''), ''0'')::integer' else '%s::' || t end;
    foreach op in array array['=', '<>', '<', '>', '<=', '>='] loop
      n := n + 1;
      execute format('create or replace function public.tsql_compare%s(%s, text) returns bool language sql immutable as %L', n, t, 'select $1 ' || op || ' ' || format(convert, '$2'));
      execute format('create or replace function public.tsql_compare%s(text, %s) returns bool language sql immutable as %L', n, t, 'select ' || format(convert, '$1') || ' ' || op || ' $2');
      execute format('drop operator if exists public.%s (%s, text); drop operator if exists public.%s (text, %s)', op, t, op, t);
      execute format('create operator public.%s (leftarg = %s, rightarg = text, function = public.tsql_compare%s)', op, t, n);
      execute format('create operator public.%s (leftarg = text, rightarg = %s, function = public.tsql_compare%s)', op, t, n);
    end loop;
  end loop;
end $$;

create or replace function public.ss_type_name(oid) returns text language sql stable as
  $$ select case typname when 'int4' then 'int' when 'int2' then 'smallint' when 'int8' then 'bigint' when 'bpchar' then 'char'
       when 'citext' then 'varchar' when 'float8' then 'float' when 'float4' then 'real' when 'bool' then 'bit' when 'timestamp' then 'datetime'
       when 'timestamptz' then 'datetime' when 'date' then 'datetime' when 'bytea' then 'varbinary' when 'uuid' then 'uniqueidentifier'
       else typname::text end from pg_type where oid = $1 $$;
create or replace view public.systypes as
  select ss_type_name(oid)::citext as name, (case when typtype = 'd' then typbasetype else oid end)::int as xtype, oid::int as xusertype
  from pg_type where typtype in ('b', 'd');
create or replace function public.sp_tables(table_name text default null, table_owner text default null, table_qualifier text default null, table_type text default null)
  returns table(""TABLE_OWNER"" text) language sql stable as
  $$ select 'dbo'::text from pg_class
     where relnamespace = current_schema()::regnamespace and relkind in ('r', 'v', 'p') and relname ilike coalesce($1, '%') order by relname $$;
create or replace function public.sp_columns(table_name text, table_owner text default null, table_qualifier text default null, column_name text default null)
  returns table(""COLUMN_NAME"" text, ""TYPE_NAME"" text, ""PRECISION"" int, ""LENGTH"" int, ""SCALE"" int, ""NULLABLE"" int, ""COLUMN_DEF"" text) language sql stable as
  $$ select a.attname::text, ss_type_name(a.atttypid) || case when a.attidentity <> '' then ' identity' else '' end,
       case when t.typname in ('varchar', 'bpchar') and a.atttypmod > 0 then a.atttypmod - 4 when t.typname = 'numeric' and a.atttypmod > 0 then (a.atttypmod - 4) >> 16
            when t.typname = 'numeric' then 38 when t.typname = 'int4' then 10 when t.typname = 'int2' then 5 when t.typname = 'int8' then 19
            when t.typname = 'float8' then 15 when t.typname = 'float4' then 7 when t.typname in ('timestamp', 'date') then 23 when t.typname = 'bool' then 1 else 2147483647 end,
       case when t.typname in ('varchar', 'bpchar') and a.atttypmod > 0 then a.atttypmod - 4 when t.typname = 'numeric' and a.atttypmod > 0 then ((a.atttypmod - 4) >> 16) + 2
            when t.typname = 'timestamp' then 16 when t.typlen > 0 then t.typlen else 2147483647 end,
       case when t.typname = 'numeric' and a.atttypmod > 0 then (a.atttypmod - 4) & 65535 when t.typname in ('int4', 'int2', 'int8', 'bool') then 0 end,
       case when a.attnotnull then 0 else 1 end, pg_get_expr(d.adbin, d.adrelid)
     from pg_class c join pg_attribute a on a.attrelid = c.oid join pg_type t on t.oid = a.atttypid left join pg_attrdef d on d.adrelid = c.oid and d.adnum = a.attnum
     where c.relnamespace = current_schema()::regnamespace and lower(c.relname) = lower($1) and a.attnum > 0 and not a.attisdropped and a.attname ilike coalesce($4, '%')
     order by a.attnum $$;
create or replace function public.sp_pkeys(table_name text, table_owner text default null, table_qualifier text default null)
  returns table(""COLUMN_NAME"" text, ""PK_NAME"" text) language sql stable as
  $$ select a.attname::text, con.conname::text
     from pg_constraint con join pg_class c on c.oid = con.conrelid cross join unnest(con.conkey) with ordinality as k(attnum, n)
     join pg_attribute a on a.attrelid = c.oid and a.attnum = k.attnum
     where con.contype = 'p' and c.relnamespace = current_schema()::regnamespace and lower(c.relname) = lower($1) order by k.n $$;
create or replace function public.sp_helpindex(objname text) returns table(index_name text, index_description text, index_keys text) language sql stable as
  $$ select i.relname::text,
       case when x.indisprimary then 'clustered, unique, primary key located on PRIMARY' when con.contype = 'u' then 'nonclustered, unique, unique key located on PRIMARY'
            when x.indisunique then 'nonclustered, unique located on PRIMARY' else 'nonclustered located on PRIMARY' end,
       (select string_agg(a.attname || case when x.indoption[k.n - 1] & 1 = 1 then '(-)' else '' end, ', ' order by k.n)
        from unnest(x.indkey::int2[]) with ordinality as k(attnum, n) join pg_attribute a on a.attrelid = c.oid and a.attnum = k.attnum)
     from pg_index x join pg_class c on c.oid = x.indrelid join pg_class i on i.oid = x.indexrelid
     left join pg_constraint con on con.conindid = x.indexrelid and con.conrelid = c.oid and con.contype = 'u'
     where c.relnamespace = current_schema()::regnamespace and lower(c.relname) = lower(regexp_replace($1, '^.*\.', '')) order by i.relname $$;
create or replace function public.sp_fkeys(pktable_name text default null, pktable_owner text default null, pktable_qualifier text default null,
    fktable_name text default null, fktable_owner text default null, fktable_qualifier text default null)
  returns table(""PKTABLE_NAME"" text, ""PKCOLUMN_NAME"" text, ""FKCOLUMN_NAME"" text, ""FK_NAME"" text) language sql stable as
  $$ select p.relname::text, pa.attname::text, fa.attname::text, con.conname::text
     from pg_constraint con join pg_class f on f.oid = con.conrelid join pg_class p on p.oid = con.confrelid
     cross join unnest(con.conkey, con.confkey) with ordinality as k(fk, pk, n)
     join pg_attribute fa on fa.attrelid = f.oid and fa.attnum = k.fk join pg_attribute pa on pa.attrelid = p.oid and pa.attnum = k.pk
     where con.contype = 'f' and f.relnamespace = current_schema()::regnamespace
       and lower(p.relname) = lower(coalesce($1, p.relname)) and lower(f.relname) = lower(coalesce($4, f.relname))
     order by f.relname, con.conname, k.n $$;";

        private static readonly Regex Strings = new Regex("('(?:[^']|'')*')");
        private static readonly Regex Brackets = new Regex(@"\[([^\]]*)\]");
        private static readonly Regex Simple = new Regex(@"^[A-Za-z_][A-Za-z0-9_#@$]*$");

        /// <summary>Rewrites what lies outside string literals: [quoting].</summary>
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
                // A bracketed name that is not a simple identifier is lowercased inside double
                // quotes, so [Order Details] becomes "order details". SQL Server keeps the text of
                // a bracketed name as written.
                result.Append(Brackets.Replace(part, m => Simple.IsMatch(m.Groups[1].Value)
                    ? m.Groups[1].Value : "\"" + m.Groups[1].Value.ToLowerInvariant() + "\""));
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
