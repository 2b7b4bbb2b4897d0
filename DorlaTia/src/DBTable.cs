/*
 * Reads the definition of an existing table from a live database and builds an in-memory DBTable
 * with its columns, primary key, indexes and foreign keys. GetTable picks a reader by the
 * connection's database type: SQL Server, Oracle, DB2 or Sybase. Each reader first confirms the
 * table exists. It then runs catalog queries in a fixed order: columns, then the primary key, then
 * indexes, then foreign keys; the Sybase reader stops after indexes. Column types are translated
 * through the shared static map from a database type name to an OleDbType. Every query goes
 * through GetDataTable with literals passed through EscapeSql, and GetString and GetInt read row
 * values with DBNull turned into null or 0.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Kingdee.BOS.SystemFramework;

namespace DorlaTia
{
    /// <summary>
    /// 
    /// 数据库表对象
    /// 
    /// </summary>
    public class DBTable
    {
        /// <summary>
        /// 
        /// 数据类型-&gt;数据库数据类型
        /// 注意：
        /// OleDbType.guid在sqlserver中时指定义的是字符字段，保证能插入指定的guid
        /// 
        /// </summary>
        private static System.Collections.Hashtable m_SqlDataTypeMap;

        /// <summary>
        /// Fills the type-name map once for the whole class, before any reader can run. The
        /// Hashtable uses its default case-sensitive comparison, so "char" and "CHAR" are separate
        /// entries and each reader must look up the exact spelling its catalog returns. Adding the
        /// same key twice would throw ArgumentException when the class is first touched, so every
        /// new key must be distinct in exact case.
        /// </summary>
        static DBTable()
        {
            m_SqlDataTypeMap = null;
            m_SqlDataTypeMap = new System.Collections.Hashtable();
            m_SqlDataTypeMap.Add("char", OleDbType.Char);
            m_SqlDataTypeMap.Add("nchar", OleDbType.WChar);
            m_SqlDataTypeMap.Add("varchar", OleDbType.VarChar);
            m_SqlDataTypeMap.Add("nvarchar", OleDbType.VarWChar);
            m_SqlDataTypeMap.Add("text", OleDbType.LongVarChar);
            m_SqlDataTypeMap.Add("ntext", OleDbType.LongVarWChar);
            m_SqlDataTypeMap.Add("sysname", OleDbType.VarWChar);
            m_SqlDataTypeMap.Add("binary", OleDbType.Binary);
            m_SqlDataTypeMap.Add("varbinary", OleDbType.VarBinary);
            m_SqlDataTypeMap.Add("image", OleDbType.LongVarBinary);
            m_SqlDataTypeMap.Add("bigint", OleDbType.BigInt);
            m_SqlDataTypeMap.Add("int", OleDbType.Integer);
            m_SqlDataTypeMap.Add("smallint", OleDbType.SmallInt);
            m_SqlDataTypeMap.Add("tinyint", OleDbType.TinyInt);
            m_SqlDataTypeMap.Add("bit", OleDbType.Boolean);
            m_SqlDataTypeMap.Add("real", OleDbType.Single);
            m_SqlDataTypeMap.Add("float", OleDbType.Double);
            m_SqlDataTypeMap.Add("money", OleDbType.Decimal);
            m_SqlDataTypeMap.Add("smallmoney", OleDbType.Decimal);
            m_SqlDataTypeMap.Add("numeric", OleDbType.Decimal);
            m_SqlDataTypeMap.Add("decimal", OleDbType.Decimal);
            m_SqlDataTypeMap.Add("datetime", OleDbType.Date);
            m_SqlDataTypeMap.Add("smalldatetime", OleDbType.Date);
            m_SqlDataTypeMap.Add("timestamp", OleDbType.Date);
            m_SqlDataTypeMap.Add("GUID", OleDbType.Guid);
            // uniqueidentifier maps to VarChar rather than Guid, so SQL Server GUID columns are
            // described as character columns; only the separate "GUID" key yields OleDbType.Guid.
            m_SqlDataTypeMap.Add("uniqueidentifier", OleDbType.VarChar);
            m_SqlDataTypeMap.Add("VARCHAR2", OleDbType.VarChar);
            m_SqlDataTypeMap.Add("NVARCHAR2", OleDbType.VarWChar);
            m_SqlDataTypeMap.Add("NUMBER", OleDbType.Decimal);
            // The Oracle reader also substitutes this key for NUMBER columns whose scale is 0, so
            // those columns come out as Integer instead of Decimal.
            m_SqlDataTypeMap.Add("LONG", OleDbType.Integer);
            m_SqlDataTypeMap.Add("DATE", OleDbType.Date);
            m_SqlDataTypeMap.Add("CHAR", OleDbType.Char);
            m_SqlDataTypeMap.Add("NCHAR", OleDbType.WChar);
            m_SqlDataTypeMap.Add("CLOB", OleDbType.LongVarChar);
            m_SqlDataTypeMap.Add("NCLOB", OleDbType.LongVarWChar);
            m_SqlDataTypeMap.Add("BLOB", OleDbType.LongVarBinary);
            m_SqlDataTypeMap.Add("RAW", OleDbType.VarBinary);
            m_SqlDataTypeMap.Add("LONG RAW", OleDbType.LongVarBinary);
			m_SqlDataTypeMap.Add("TIME", OleDbType.Date);
			m_SqlDataTypeMap.Add("TIMESTMP", OleDbType.Date);
            m_SqlDataTypeMap.Add("INTEGER", OleDbType.Integer);
            m_SqlDataTypeMap.Add("SMALLINT", OleDbType.SmallInt);
            m_SqlDataTypeMap.Add("FLOAT", OleDbType.Double);
            m_SqlDataTypeMap.Add("VARCHAR", OleDbType.VarChar);
            m_SqlDataTypeMap.Add("LONGVAR", OleDbType.LongVarChar);
            m_SqlDataTypeMap.Add("DECIMAL", OleDbType.Decimal);
            m_SqlDataTypeMap.Add("GRAPHIC", OleDbType.WChar);
            m_SqlDataTypeMap.Add("VARGRAPH", OleDbType.VarWChar);
            m_SqlDataTypeMap.Add("VARG", OleDbType.VarWChar);
            m_SqlDataTypeMap.Add("LONGVARG", OleDbType.LongVarWChar);
            m_SqlDataTypeMap.Add("BIGINT", OleDbType.BigInt);
            m_SqlDataTypeMap.Add("DOUBLE", OleDbType.Double);
           
		}

        /// <summary>
        /// 
        /// 字段集合
        /// 
        /// </summary>
        private DBColumnCollection m_Columns = new DBColumnCollection();

        /// <summary>
        /// 
        /// 索引集合
        /// 
        /// </summary>
        private DBIndexCollection m_Indexes = new DBIndexCollection();

        /// <summary>
        /// 
        /// 外键集合
        /// 
        /// </summary>
        private DBForeignKeyCollection m_ForeignKeys = new DBForeignKeyCollection();

        /// <summary>
        /// 
        /// 连接信息
        /// 
        /// </summary>
        private KDConnectionInfo m_ConnInfo = null;

        /// <summary>
        /// 
        /// 表名
        /// 
        /// </summary>
        public string Name = string.Empty;

        /// <summary>
        /// 
        /// 主键
        /// 
        /// </summary>
        public DBPrimaryKey PrimaryKey = null;

        /// <summary>
        /// 
        /// 构造函数
        /// 
        /// </summary>
        /// <param name="connInfo">连接信息</param>
        public DBTable(KDConnectionInfo connInfo)
        {
            // The readers build the table with the same connection info they pass to GetDataTable
            // for every catalog query.
            m_ConnInfo = connInfo;
        }

        /// <summary>
        /// 
        /// 字段集合
        /// 
        /// </summary>
        public DBColumnCollection Columns
        {
            get
            {
                // Returns the table's own collection, not a copy, so the readers and any caller
                // fill it in place.
                return m_Columns;
            }
        }

        /// <summary>
        /// 
        /// 索引集合
        /// 
        /// </summary>
        public DBIndexCollection Indexes
        {
            get
            {
                // Same live-collection rule as Columns: the readers add indexes directly to this
                // instance.
                return m_Indexes;
            }
        }

        /// <summary>
        /// 
        /// 外键集合
        /// 
        /// </summary>
        public DBForeignKeyCollection ForeignKeys
        {
            get
            {
                // Same live-collection rule as Columns: the readers add foreign keys directly to
                // this instance.
                return m_ForeignKeys;
            }
        }

        /// <summary>
        /// 
        /// 创建数据库表
        /// 
        /// </summary>
        public void Create()
        {
        }

        /// <summary>
        /// 
        /// 删除数据库表
        /// 
        /// </summary>
        public void Delete()
        {
        }

        /// <summary>
        /// 
        /// 根据连接信息返回数据库表
        /// 
        /// </summary>
        /// <param name="connInfo">连接信息</param>
        /// <param name="tableName">表名</param>
        /// <returns>返回数据库表</returns>
        public static DBTable GetTable(KDConnectionInfo connInfo, string tableName)
        {
            // GetTable never returns null: each branch either assigns a reader's result, and every
            // reader returns a new table or throws, or the default branch throws.
            DBTable table = null;
            switch (connInfo.DataBaseType)
            {
                case DB.SQLServer:
                    table = GetSQLTable(connInfo, tableName);
                    break;
                case DB.Oracle:
                    table = GetOracleTable(connInfo, tableName);
                    break;
                case DB.DB2:
                    table = GetDB2Table(connInfo, tableName);
                    break;
                case DB.Sybase:
                    table = GetSybaseTable(connInfo, tableName);
                    break;
                default:
                    // Any database type other than the four listed is rejected with an exception.
                    throw (new Exception("unexcept db type"));
            }
            return table;
        }

        /// <summary>
        /// 
        /// 返回Oracle数据库表定义
        /// 
        /// </summary>
        /// <param name="connInfo">连接信息</param>
        /// <param name="tableName">表名</param>
        /// <returns>返回Oracle数据库表定义</returns>
        static DBTable GetOracleTable(KDConnectionInfo connInfo, string tableName)
        {
            // These asserts run only in debug builds; in release a null tableName fails at the
            // first ToUpper call with NullReferenceException.
            System.Diagnostics.Debug.Assert(tableName != null, "tableName can't be null");
            System.Diagnostics.Debug.Assert(connInfo != null, "connInfo can't be null");
            //检查表是否存在
            DataTable dt = GetDataTable(connInfo, "Select TABLE_NAME FROM USER_TABLES WHERE TABLE_NAME ='" + EscapeSql(tableName.ToUpper()) + "'");
            // USER_TABLES holds at most one row per table name, so the count is 0, which leads to
            // the "hasn't this table" exception below, or 1.
            System.Diagnostics.Debug.Assert(dt.Rows.Count <= 1);
            if (dt.Rows.Count == 1)
            {
                //创建DBTable对象
                DBTable table = new DBTable(connInfo);
                // Name keeps the caller's spelling, while every catalog lookup uses the
                // upper-cased form, because Oracle stores unquoted names in uppercase.
                table.Name = tableName;
                //返回所有列属性
                dt = GetDataTable(connInfo, "SELECT * FROM USER_TAB_COLUMNS WHERE TABLE_NAME='" + EscapeSql(tableName.ToUpper()) + "'");
                foreach (DataRow dr in dt.Rows)
                {
                    DBColumn col = new DBColumn();
                    col.Name = GetString(dr, "COLUMN_NAME");
                    //数据类型 转换
                    string sqlType = GetString(dr, "DATA_TYPE");
                    // These prefix checks collapse DATA_TYPE variants onto the map keys: any name
                    // starting "DAT" becomes DATE, and any starting "VARCH" becomes VARCHAR2.
                    // "NVARCHAR2" does not start with "VARCH", so it still reaches the NVARCH
                    // check.
                    if (sqlType.StartsWith("NUMB"))
                    {
                        sqlType = "NUMBER";
                    }
                    if (sqlType.StartsWith("VARCH"))
                    {
                        sqlType = "VARCHAR2";
                    }
                    if (sqlType.StartsWith("NVARCH"))
                    {
                        sqlType = "NVARCHAR2";
                    }
                    if (sqlType.StartsWith("DAT"))
                    {
                        sqlType = "DATE";
                    }
                    //long
                    if (sqlType == "NUMBER" && GetInt(dr, "DATA_SCALE") == 0)
                    {
                        // A NUMBER whose DATA_SCALE is 0, or null because GetInt turns null into
                        // 0, is treated as a whole number and mapped through LONG to Integer. For
                        // example, NUMBER(10,0) becomes Integer, while NUMBER(10,2) stays NUMBER
                        // and becomes Decimal.
                        sqlType = "LONG";
                    }
                    // Any type still not in the map stops the whole read with an exception naming
                    // both the type and the column.
                    if (!m_SqlDataTypeMap.ContainsKey(sqlType))
                    {
                        throw (new Exception("unexcept data type:" + sqlType + " in col:" + col.Name));
                    }
                    col.DataType = (OleDbType)m_SqlDataTypeMap[sqlType];
                    // GetString gives null for a column without a default, and that null is stored
                    // unchanged as DefaultValue.
                    string defaultValue = GetString(dr, "DATA_DEFAULT");
                    //如果没有初始值为DBNull
                    if (defaultValue != null && defaultValue != string.Empty)
                    {
                        defaultValue = defaultValue.Trim();
                        // Only a default wrapped as "( x )", with a space inside each parenthesis,
                        // is tightened. For example, "( 0 )" has length 5, Substring(2, 1) gives
                        // "0", and the result is "(0)". Other defaults are only trimmed.
                        if (defaultValue.StartsWith("( ") && defaultValue.EndsWith(" )"))
                        {
                            defaultValue = "(" + defaultValue.Substring(2, defaultValue.Length - 4) + ")";
                        }
                    }
                    col.DefaultValue = defaultValue;
                    // DATA_LENGTH, DATA_PRECISION and DATA_SCALE all go through GetInt, so a null
                    // precision or scale is stored as 0.
                    col.DataLength = GetInt(dr, "DATA_LENGTH");
                    col.IsAllowNull = GetString(dr, "NULLABLE") == "Y";
                    col.Precision = GetInt(dr, "DATA_PRECISION");
                    col.Scale = GetInt(dr, "DATA_SCALE");
                    table.Columns.Add(col);
                }
                //主键
                string sql = "SELECT t1.* FROM USER_CONS_COLUMNS t1,USER_CONSTRAINTS t2 "
                                + " WHERE t1.CONSTRAINT_NAME=t2.CONSTRAINT_NAME "
                                + " AND t1.TABLE_NAME=t2.TABLE_NAME "
                                + " AND t2.CONSTRAINT_TYPE ='P' AND t1.TABLE_NAME='" + EscapeSql(tableName.ToUpper())
                                + "' ORDER BY t1.POSITION ";
                dt = GetDataTable(connInfo, sql);
                // With no primary-key constraint the query returns no rows and PrimaryKey stays
                // null, which the index loop below checks for.
                if (dt.Rows.Count > 0)
                {
                    DBPrimaryKey key = new DBPrimaryKey();
                    table.PrimaryKey = key;
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Every row carries the same constraint name, so overwriting it per row
                        // leaves the single key name; ORDER BY POSITION adds the columns in key
                        // order.
                        key.Name = GetString(dr, "CONSTRAINT_NAME");
                        // Looks the column up among those loaded above, so columns must be read
                        // before the key. The same DBColumn object is flagged and then shared by
                        // Columns and the key.
                        DBColumn col = table.Columns[GetString(dr, "COLUMN_NAME")];
                        col.IsPrimaryKey = true;
                        key.Columns.Add(col);
                    }
                }
                //索引
                dt = GetDataTable(connInfo, "SELECT INDEX_NAME,UNIQUENESS FROM USER_INDEXES WHERE INDEX_TYPE<>'LOB' AND TABLE_NAME='" + EscapeSql(tableName.ToUpper()) + "'");
                foreach (DataRow dr in dt.Rows)
                {
                    string indexName = GetString(dr, "INDEX_NAME");
                    // The index that backs the primary key carries the constraint's name and is
                    // skipped, so Indexes holds only the other indexes. The query already leaves
                    // out LOB indexes.
                    if (table.PrimaryKey == null || !table.PrimaryKey.Name.Equals(indexName))
                    {
                        DBIndex index = new DBIndex();
                        index.Name = GetString(dr, "INDEX_NAME");
                        index.Unique = GetString(dr, "UNIQUENESS").Equals("UNIQUE") ? true : false;
                        // Runs one extra query per index to fetch its columns. A DESCEND value of
                        // "DESC" marks a descending column; other columns keep DBIndexColumn's
                        // default sort.
                        DataTable tempDt = GetDataTable(connInfo, "SELECT COLUMN_NAME,DESCEND FROM USER_IND_COLUMNS WHERE TABLE_NAME='" + EscapeSql(tableName.ToUpper()) + "' AND INDEX_NAME='" + EscapeSql(index.Name.ToUpper()) + "'");
                        foreach (DataRow tdr in tempDt.Rows)
                        {
                            DBIndexColumn col = new DBIndexColumn();
                            col.Name = GetString(tdr, "COLUMN_NAME");
                            if (GetString(tdr, "DESCEND").Equals("DESC"))
                            {
                                col.SortType = SortType.DESC;
                            }
                            index.Columns.Add(col);
                        }
                        table.Indexes.Add(index);
                    }
                }
                //外键
                sql = "SELECT t1.CONSTRAINT_NAME AS FK_Name,t2.TABLE_NAME AS PKTable_Name,t3.COLUMN_NAME AS FKColumn_Name,t4.COLUMN_NAME AS PKColumn_Name "
                        + " FROM USER_CONSTRAINTS t1,USER_CONSTRAINTS t2,USER_CONS_COLUMNS t3,USER_CONS_COLUMNS t4 "
                        + " WHERE t1.CONSTRAINT_TYPE='R' AND t2.CONSTRAINT_TYPE='P' AND t1.R_CONSTRAINT_NAME=t2.CONSTRAINT_NAME "
                        + " AND t1.CONSTRAINT_NAME=t3.CONSTRAINT_NAME AND t2.CONSTRAINT_NAME=t4.CONSTRAINT_NAME "
                        + " AND t3.POSITION=t4.POSITION AND t1.TABLE_NAME='" + EscapeSql(tableName.ToUpper()) + "'";
                // The query joins each referencing constraint (R) to the primary key it names (P)
                // and pairs their columns by equal POSITION, giving one row per column pair.
                dt = GetDataTable(connInfo, sql);
                DBForeignKey fk = null;

                foreach (DataRow dr in dt.Rows)
                {
                    string name = GetString(dr, "FK_Name");
                    DBFKColumn column = new DBFKColumn();
                    column.Name = GetString(dr, "FKColumn_Name");
                    column.ReferColumnName = GetString(dr, "PKColumn_Name");

                    // Rows are merged into one foreign key only while they arrive consecutively: a
                    // row with the previous key's FK_Name adds a column, and any other name starts
                    // a new key. For example, rows FK1/A, FK1/B, FK2/C give FK1(A,B) and FK2(C).
                    if (fk != null && fk.Name.Equals(name))
                    {
                        fk.Columns.Add(column);
                    }
                    else
                    {
                        fk = new DBForeignKey();
                        fk.ReferTableName = GetString(dr, "PKTable_Name");
                        fk.Name = name;

                        fk.Columns.Add(column);
                        table.ForeignKeys.Add(fk);
                    }
                }
                //返回定义
                return table;
            }
            else
            {
                // A missing table always ends in an exception, never a null result.
                throw (new Exception("hasn't this table:" + tableName));
            }
        }

        /// <summary>
        /// 
        /// 返回Sql数据库表定义
        /// 
        /// </summary>
        /// <param name="connInfo">连接信息</param>
        /// <param name="tableName">表名</param>
        /// <returns>返回Sql数据库表定义</returns>
        static DBTable GetSQLTable(KDConnectionInfo connInfo, string tableName)
        {
            System.Diagnostics.Debug.Assert(tableName != null, "tableName can't be null");
            System.Diagnostics.Debug.Assert(connInfo != null, "connInfo can't be null");
            //检查表是否存在
            DataTable dt = GetDataTable(connInfo, "sp_tables '" + EscapeSql(tableName) + "'");
            // sp_tables is called with the bare name as its pattern; the reader expects at most
            // one match and takes TABLE_OWNER from it for the owner-qualified calls below.
            System.Diagnostics.Debug.Assert(dt.Rows.Count <= 1);
            if (dt.Rows.Count == 1)
            {
                // The existence result is kept as tablesDt because dt is reused for each later
                // query; it is disposed only at the end.
                DataTable tablesDt = dt;
                //得到拥有者
                string dbOwner = dt.Rows[0]["TABLE_OWNER"].ToString();
                //创建DBTable对象
                DBTable table = new DBTable(connInfo);
                table.Name = tableName;
                //返回所有列属性
                dt = GetDataTable(connInfo, "sp_columns '" + EscapeSql(tableName) + "','" + EscapeSql(dbOwner) + "'");
                foreach (DataRow dr in dt.Rows)
                {
                    DBColumn col = new DBColumn();
                    col.Name = GetString(dr, "Column_Name");
                    //数据类型 转换
                    string sqlType = GetString(dr, "Type_Name");
                    // sp_columns reports identity columns with the word appended, e.g. "int
                    // identity"; removing it and trimming gives "int", which is a map key.
                    sqlType = sqlType.Replace("identity", "").Trim();
                    // A name missing from the map is treated as a user-defined type. systypes is
                    // searched for a type whose xusertype equals the named type's xtype, and the
                    // first match's name replaces sqlType; no match throws.
                    if (!m_SqlDataTypeMap.ContainsKey(sqlType))
                    {
                        //将用户自定义类型转为系统类型
                        DataTable systypesTable = GetDataTable(connInfo,
                                                    "select t1.name from systypes t1,systypes t2 where t1.xusertype = t2.xtype and t2.name = '"
                                                        + EscapeSql(sqlType) + "'");
                        if (systypesTable.Rows.Count == 0)
                            throw (new Exception("unexcept data type:" + sqlType + " in col:" + col.Name));
                        sqlType = systypesTable.Rows[0]["name"].ToString();
                        if (systypesTable != null)
                        {
                            systypesTable.Dispose();
                        }
                    }
                    // If even the substituted name is absent from the map, the lookup yields null
                    // and unboxing it to OleDbType throws.
                    col.DataType = (OleDbType)m_SqlDataTypeMap[sqlType];
                    col.DefaultValue = GetString(dr, "Column_Def");
                    // For nchar and nvarchar, the character count in Precision is used as the
                    // length instead of the Length column.
                    if (sqlType.ToLower().Equals("nchar") || sqlType.ToLower().Equals("nvarchar"))
                    {
                        col.DataLength = GetInt(dr, "Precision"); ;
                    }
                    else
                    {
                        col.DataLength = GetInt(dr, "Length"); ;
                    }
                    // Lengths above 1073741824 are capped at that value; for example, a reported
                    // 2147483647 is stored as 1073741824.
                    if (col.DataLength > 1073741824)
                        col.DataLength = 1073741824;
                    // A Nullable value of 1 means nullable; any other value, including a null read
                    // as 0, means NOT NULL.
                    col.IsAllowNull = GetInt(dr, "Nullable") == 1;
                    col.Precision = GetInt(dr, "Precision");
                    col.Scale = GetInt(dr, "Scale");
                    table.Columns.Add(col);
                }
                // Each intermediate result is disposed before dt is reassigned to the next query's
                // table.
                if (dt != null)
                {
                    dt.Dispose();
                }
                //主键
                dt = GetDataTable(connInfo, "sp_pkeys '" + EscapeSql(tableName) + "','" + EscapeSql(dbOwner) + "'");
                // sp_pkeys returns one row per key column with PK_Name; no rows leaves PrimaryKey
                // null.
                if (dt.Rows.Count > 0)
                {
                    DBPrimaryKey key = new DBPrimaryKey();
                    table.PrimaryKey = key;
                    foreach (DataRow dr in dt.Rows)
                    {
                        key.Name = GetString(dr, "PK_Name");
                        // Key columns are found among the columns loaded above, and the same
                        // objects are flagged and shared with the key.
                        DBColumn col = table.Columns[GetString(dr, "Column_Name")];
                        col.IsPrimaryKey = true;
                        key.Columns.Add(col);
                    }
                }
                if (dt != null)
                {
                    dt.Dispose();
                }
                //索引
                dt = GetDataTable(connInfo, "sp_helpindex '" + EscapeSql(dbOwner) + "." + EscapeSql(tableName) + "'");
                foreach (DataRow dr in dt.Rows)
                {
                    string indexName = GetString(dr, "Index_Name");
                    // The index that enforces the primary key has the key's name and is left out
                    // of Indexes.
                    if (table.PrimaryKey == null || !table.PrimaryKey.Name.Equals(indexName))
                    {
                        DBIndex index = new DBIndex();
                        index.Name = GetString(dr, "Index_Name");
                        // Unique is set when the upper-cased index_description contains "UNIQUE"
                        // at a position after its first character. IsKey is set by the same test
                        // for "UNIQUE KEY".
                        index.Unique = GetString(dr, "index_description").ToUpper().IndexOf("UNIQUE") > 0 ? true : false;
                        index.IsKey = GetString(dr, "index_description").ToUpper().IndexOf("UNIQUE KEY") > 0 ? true : false;
                        // Index_Keys is a comma-separated list in which descending columns end in
                        // "(-)", e.g. "Code, Date(-)".
                        string[] columnNames = GetString(dr, "Index_Keys").Split(new char[] { ',' });
                        for (int i = 0; i < columnNames.Length; i++)
                        {
                            DBIndexColumn col = new DBIndexColumn();
                            // TrimEnd strips trailing '(', '-' and ')' characters, so " Date(-)"
                            // becomes " Date". A changed string marks the column DESC, and Trim
                            // then removes the blank left after the comma. "Code" is unchanged and
                            // keeps the default sort.
                            string tempString = columnNames[i].TrimEnd(new char[] { '(', '-', ')' });
                            if (tempString.Equals(columnNames[i]))
                                col.Name = tempString.Trim();
                            else
                            {
                                col.Name = tempString.Trim();
                                col.SortType = SortType.DESC;
                            }
                            index.Columns.Add(col);
                        }
                        table.Indexes.Add(index);
                    }
                }
                if (dt != null)
                {
                    dt.Dispose();
                }
                //外键
                dt = GetDataTable(connInfo, "sp_fkeys @fktable_name = '" + EscapeSql(tableName) + "',@fktable_owner='" + EscapeSql(dbOwner) + "'");
                // sp_fkeys is filtered to this table as the referencing side, giving one row per
                // column pair. These rows are grouped into keys by the same consecutive-name rule
                // as in the Oracle reader.
                DBForeignKey fk = null;

                foreach (DataRow dr in dt.Rows)
                {
                    string name = GetString(dr, "FK_Name");
                    DBFKColumn column = new DBFKColumn();
                    column.Name = GetString(dr, "FKColumn_Name");
                    column.ReferColumnName = GetString(dr, "PKColumn_Name");

                    // A row with the previous key's FK_Name adds a column to that key; any other
                    // name starts and registers a new DBForeignKey.
                    if (fk != null && fk.Name.Equals(name))
                    {
                        fk.Columns.Add(column);
                    }
                    else
                    {
                        fk = new DBForeignKey();
                        fk.ReferTableName = GetString(dr, "PKTable_Name");
                        fk.Name = name;

                        fk.Columns.Add(column);
                        table.ForeignKeys.Add(fk);
                    }
                }
                if (dt != null)
                {
                    dt.Dispose();
                }
                // The sp_tables result is released last, because it was kept for its owner value.
                if (tablesDt != null)
                {
                    tablesDt.Dispose();
                }
                //返回定义
                return table;
            }
            else
            {
                throw (new Exception("hasn't this table:" + tableName));
            }
        }

        /// <summary>
        /// 
        /// 返回Db2数据库表定义
        /// 
        /// </summary>
        /// <param name="connInfo">连接信息</param>
        /// <param name="tableName">表名</param>
        /// <returns>返回Db2数据库表定义</returns>
        static DBTable GetDB2Table(KDConnectionInfo connInfo, string tableName)
        {
            // These checks run only in debug builds; in release a null tableName fails at its
            // first ToUpper call.
            System.Diagnostics.Debug.Assert(tableName != null, "tableName can't be null");
            System.Diagnostics.Debug.Assert(connInfo != null, "connInfo can't be null");
            //检查表是否存在
            DataTable dt = GetDataTable(connInfo, "SELECT NAME FROM SYSIBM.SYSTABLES WHERE TYPE='T' AND NAME='" + EscapeSql(tableName.ToUpper()) + "'");
            // TYPE='T' restricts the match to real tables, and the name is compared in uppercase,
            // so the count is 0 or 1.
            System.Diagnostics.Debug.Assert(dt.Rows.Count <= 1);
            if (dt.Rows.Count == 1)
            {
                //创建DBTable对象
                DBTable table = new DBTable(connInfo);
                table.Name = tableName;
                //返回所有列属性
                dt = GetDataTable(connInfo, "SELECT * FROM SYSIBM.SYSCOLUMNS WHERE TBNAME='" + EscapeSql(tableName.ToUpper()) + "'");
                foreach (DataRow dr in dt.Rows)
                {
                    DBColumn col = new DBColumn();
                    // NAME and COLTYPE are trimmed of padding. After trimming, COLTYPE must equal
                    // a map key such as VARCHAR or INTEGER, or the read stops.
                    col.Name = GetString(dr, "NAME").Trim();
                    //数据类型 转换
                    string sqlType = GetString(dr, "COLTYPE").Trim();
                    if (!m_SqlDataTypeMap.ContainsKey(sqlType))
                    {
                        throw (new Exception("unexcept data type:" + sqlType + " in col:" + col.Name));
                    }
                    col.DataType = (OleDbType)m_SqlDataTypeMap[sqlType];
                    //二进制字段
                    if (GetInt(dr, "CODEPAGE") == 0)
                    {
                        // A CODEPAGE of 0 on a character column marks it as holding binary data,
                        // so its type is swapped: Char or WChar becomes Binary, VarChar or
                        // VarWChar becomes VarBinary, and LongVarChar or LongVarWChar becomes
                        // LongVarBinary. Non-character types are left as mapped, even with
                        // CODEPAGE 0.
                        if (col.DataType == OleDbType.Char || col.DataType == OleDbType.WChar)
                            col.DataType = OleDbType.Binary;
                        else if (col.DataType == OleDbType.VarChar || col.DataType == OleDbType.VarWChar)
                            col.DataType = OleDbType.VarBinary;
                        else if (col.DataType == OleDbType.LongVarChar || col.DataType == OleDbType.LongVarWChar)
                            col.DataType = OleDbType.LongVarBinary;
                    }
                    col.DefaultValue = GetString(dr, "DEFAULT");
                    // Both DataLength and Precision are taken from LONGLENGTH.
                    col.DataLength = GetInt(dr, "LONGLENGTH");
                    col.IsAllowNull = GetString(dr, "NULLS") == "Y";
                    col.Precision = GetInt(dr, "LONGLENGTH");
                    col.Scale = GetInt(dr, "SCALE");
                    table.Columns.Add(col);
                }
                //主键
                string sql = "SELECT NAME,COLNAMES FROM SYSIBM.SYSINDEXES WHERE UNIQUERULE ='P' AND NAME NOT LIKE 'SQL%' AND TBNAME='" + EscapeSql(tableName.ToUpper()) + "'";
                // The primary key is read from SYSINDEXES rows with UNIQUERULE 'P', excluding
                // index names that begin with "SQL".
                dt = GetDataTable(connInfo, sql);
                if (dt.Rows.Count > 0)
                {
                    DBPrimaryKey key = new DBPrimaryKey();
                    table.PrimaryKey = key;
                    // Only the first returned row is used for the key name and its columns.
                    key.Name = GetString(dt.Rows[0], "NAME");
                    string tempCol = GetString(dt.Rows[0], "COLNAMES");
                    tempCol = tempCol.Replace("+", ",");
                    tempCol = tempCol.Replace("-", ",");
                    // COLNAMES prefixes each column with + or -, e.g. "+ID-CODE". Replacing both
                    // signs with commas gives ",ID,CODE", and Substring(1) drops the leading
                    // comma, leaving "ID,CODE". An empty COLNAMES would make Substring(1) throw.
                    tempCol = tempCol.Substring(1);
                    string[] colNames = tempCol.Split(new char[] { ',' });
                    for (int i = 0; i < colNames.Length; i++)
                    {
                        // Key columns are looked up among the columns loaded above and flagged in
                        // place.
                        DBColumn col = table.Columns[colNames[i]];
                        col.IsPrimaryKey = true;
                        key.Columns.Add(col);
                    }
                }
                //索引
                dt = GetDataTable(connInfo, "SELECT NAME,COLNAMES,UNIQUERULE FROM SYSIBM.SYSINDEXES WHERE NAME NOT LIKE 'SQL%' AND TBNAME='" + EscapeSql(tableName.ToUpper()) + "'");
                foreach (DataRow dr in dt.Rows)
                {
                    string indexName = GetString(dr, "NAME");
                    // Skips the index carrying the primary key's name, so it is not listed twice.
                    if (table.PrimaryKey == null || !table.PrimaryKey.Name.Equals(indexName))
                    {
                        DBIndex index = new DBIndex();
                        index.Name = GetString(dr, "NAME");
                        // A UNIQUERULE of "U" gives a unique index; any other value gives a
                        // non-unique one.
                        index.Unique = GetString(dr, "UNIQUERULE").Equals("U") ? true : false;
                        string tempCol = GetString(dr, "COLNAMES");
                        tempCol = tempCol.Replace("+", ",+");
                        tempCol = tempCol.Replace("-", ",-");
                        // Here the signs are kept. "+ID-CODE" becomes ",+ID,-CODE", then
                        // "+ID,-CODE", which splits into "+ID" and "-CODE". Each part's first
                        // character gives the sort and the rest gives the name, so CODE is DESC
                        // and ID keeps the default.
                        tempCol = tempCol.Substring(1);
                        string[] colNames = tempCol.Split(new char[] { ',' });
                        for (int i = 0; i < colNames.Length; i++)
                        {
                            DBIndexColumn col = new DBIndexColumn();
                            col.Name = colNames[i].Substring(1).Trim();
                            if (colNames[i].Substring(0, 1).Equals("-"))
                                col.SortType = SortType.DESC;
                            index.Columns.Add(col);
                        }
                        table.Indexes.Add(index);
                    }
                }
                //外键
                dt = GetDataTable(connInfo, "SELECT * FROM SYSIBM.SYSRELS WHERE RELNAME NOT LIKE 'SQL%' AND TBNAME='" + EscapeSql(tableName.ToUpper()) + "'");
                foreach (DataRow dr in dt.Rows)
                {
                    // Each SYSRELS row describes one whole foreign key, so no grouping across rows
                    // is needed here.
                    DBForeignKey fk = new DBForeignKey();
                    fk.ReferTableName = GetString(dr, "REFTBNAME");
                    fk.Name = GetString(dr, "RELNAME");

                    // The two lists hold blank-separated names paired by position. Each pass takes
                    // the text up to the next blank from both lists; for example, "A B" with "X Y"
                    // gives A→X, then B→Y. The loop stops as soon as either list is empty.
                    string fkcolNames = GetString(dr, "FKCOLNAMES").Trim();
                    string pkcolNames = GetString(dr, "PKCOLNAMES").Trim();
                    while (fkcolNames != string.Empty && pkcolNames != string.Empty)
                    {
                        DBFKColumn col = new DBFKColumn();
                        int tempInt = fkcolNames.IndexOf(" ");
                        string colName;
                        // After Trim the text cannot start with a blank, so a positive index means
                        // another name follows; otherwise the remaining text is the last name and
                        // the list is emptied.
                        if (tempInt > 0)
                        {
                            colName = fkcolNames.Substring(0, tempInt);
                            col.Name = colName;
                            fkcolNames = fkcolNames.Substring(tempInt).Trim();
                        }
                        else
                        {
                            colName = fkcolNames;
                            col.Name = colName;
                            fkcolNames = string.Empty;
                        }
                        tempInt = pkcolNames.IndexOf(" ");
                        if (tempInt > 0)
                        {
                            colName = pkcolNames.Substring(0, tempInt);
                            col.ReferColumnName = colName;
                            pkcolNames = pkcolNames.Substring(tempInt).Trim();
                        }
                        else
                        {
                            colName = pkcolNames;
                            col.ReferColumnName = colName;
                            pkcolNames = string.Empty;
                        }
                        fk.Columns.Add(col);
                    }
                    table.ForeignKeys.Add(fk);
                }
                //返回定义
                return table;
            }
            else
            {
                throw (new Exception("hasn't this table:" + tableName));
            }
        }

        /// <summary>
        /// 
        /// 返回Sybase数据库表定义
        /// 
        /// </summary>
        /// <param name="connInfo">连接信息</param>
        /// <param name="tableName">表名</param>
        /// <returns>返回Sybase数据库表定义</returns>
        static DBTable GetSybaseTable(KDConnectionInfo connInfo, string tableName)
        {
            // Debug-only checks; a null tableName in release fails later, when the query text is
            // built and the first results are read.
            System.Diagnostics.Debug.Assert(tableName != null, "tableName can't be null");
            System.Diagnostics.Debug.Assert(connInfo != null, "connInfo can't be null");
            //检查表是否存在
            DataTable dt = GetDataTable(connInfo, "sp_tables '" + EscapeSql(tableName) + "'");
            // As in the SQL Server reader, sp_tables is called with the bare name, and anything
            // other than exactly one match is reported as a missing table.
            System.Diagnostics.Debug.Assert(dt.Rows.Count <= 1);
            if (dt.Rows.Count == 1)
            {
                //创建DBTable对象
                DBTable table = new DBTable(connInfo);
                table.Name = tableName;
                //返回所有列属性
                dt = GetDataTable(connInfo, "sp_columns '" + EscapeSql(tableName) + "'");
                // sp_columns is called with the name alone; unlike the SQL Server reader, no owner
                // is passed.
                foreach (DataRow dr in dt.Rows)
                {
                    DBColumn col = new DBColumn();
                    col.Name = GetString(dr, "Column_Name");
                    //数据类型 转换
                    string sqlType = GetString(dr, "Type_Name");
                    // Strips the "identity" suffix so that, for example, "numeric identity" looks
                    // up as "numeric".
                    sqlType = sqlType.Replace("identity", "").Trim();
                    // This reader has no user-defined-type fallback, so an unmapped name always
                    // throws.
                    if (!m_SqlDataTypeMap.ContainsKey(sqlType))
                    {
                        throw (new Exception("unexcept data type:" + sqlType + " in col:" + col.Name));
                    }
                    col.DataType = (OleDbType)m_SqlDataTypeMap[sqlType];
                    // The default text is fetched with one query per column, joining
                    // syscolumns.cdefault to syscomments. The stored text contains the word
                    // DEFAULT, which is removed and trimmed, e.g. "DEFAULT 0" becomes "0". With no
                    // row, DefaultValue is an empty string rather than null.
                    string tempSql = "select t2.text as Column_Def from syscolumns t1,syscomments t2,sysobjects t3 "
                                        + " where t1.cdefault=t2.id and t1.id=t3.id "
                                        + " and t3.name='" + EscapeSql(tableName) + "' and t1.name='" + EscapeSql(col.Name) + "'";
                    DataTable dt1 = GetDataTable(connInfo, tempSql);
                    if (dt1.Rows.Count > 0)
                        col.DefaultValue = GetString(dt1.Rows[0], "Column_Def").Replace("DEFAULT", "").Trim();
                    else
                        col.DefaultValue = string.Empty;
                    // nchar and nvarchar take their length from Precision, as in the SQL Server
                    // reader.
                    if (sqlType.ToLower().Equals("nchar") || sqlType.ToLower().Equals("nvarchar"))
                    {
                        col.DataLength = GetInt(dr, "Precision");
                    }
                    else
                    {
                        col.DataLength = GetInt(dr, "Length");
                    }
                    col.IsAllowNull = GetInt(dr, "Nullable") == 1;
                    col.Precision = GetInt(dr, "Precision");
                    col.Scale = GetInt(dr, "Scale");
                    table.Columns.Add(col);
                }
                //主键
                dt = GetDataTable(connInfo, "sp_pkeys '" + EscapeSql(tableName) + "'");
                if (dt.Rows.Count > 0)
                {
                    DBPrimaryKey key = new DBPrimaryKey();
                    table.PrimaryKey = key;

                    // The key name is not taken from sp_pkeys. It comes from the first sysindexes
                    // row on this table with status2=2, and Rows[0] throws if that query returns
                    // nothing.
                    DataTable keyDt = GetDataTable(connInfo, "select t1.name as PK_Name from sysindexes t1, sysobjects t2  where t1.id=t2.id and t1.status2=2 and t2.name='" + EscapeSql(tableName) + "'");
                    key.Name = GetString(keyDt.Rows[0], "PK_Name").Trim();
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Key columns come from the sp_pkeys rows and must already exist in
                        // Columns.
                        DBColumn col = table.Columns[GetString(dr, "Column_Name")];
                        col.IsPrimaryKey = true;
                        key.Columns.Add(col);
                    }
                }
                // Index reading sits in a try whose empty catch discards any exception, so a
                // failure leaves Indexes partly filled and the table is still returned. This
                // reader reads no foreign keys.
                try
                {
                    //索引
                    dt = GetDataTable(connInfo, "sp_helpindex '" + EscapeSql(tableName) + "'");
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Index names are trimmed so they compare equal to the trimmed primary-key
                        // name.
                        string indexName = GetString(dr, "Index_Name").Trim();
                        if (table.PrimaryKey == null || !table.PrimaryKey.Name.Equals(indexName))
                        {
                            DBIndex index = new DBIndex();
                            index.Name = GetString(dr, "Index_Name").Trim();
                            string[] columnNames = GetString(dr, "Index_Keys").Split(new char[] { ',' });
                            for (int i = 0; i < columnNames.Length; i++)
                            {
                                DBIndexColumn col = new DBIndexColumn();
                                // A " DESC" suffix marks a descending column and is removed, e.g.
                                // "Date DESC" becomes "Date" with SortType DESC. Unique is never
                                // set by this reader.
                                string tempString = columnNames[i].Replace(" DESC", "");
                                if (tempString.Equals(columnNames[i]))
                                    col.Name = tempString;
                                else
                                {
                                    col.Name = tempString;
                                    col.SortType = SortType.DESC;
                                }
                                index.Columns.Add(col);
                            }
                            table.Indexes.Add(index);
                        }
                    }
                }
                catch
                {
                }
                //返回定义
                return table;
            }
            else
            {
                throw (new Exception("hasn't this table:" + tableName));
            }
        }

        /// <summary>
        /// 
        /// 转义SQL字符串常量中的单引号
        /// 
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>返回转义后的字符串</returns>
        static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside the quoted literal it is pasted
            // into, e.g. A'B becomes 'A''B'. A null value returns null, which string concatenation
            // turns into an empty literal.
            if (value == null)
                return null;
            else
                return value.Replace("'", "''");
        }

        /// <summary>
        /// 
        /// 获得字段值
        /// 
        /// </summary>
        /// <param name="dr">行</param>
        /// <param name="fieldName">字段名</param>
        /// <returns>返回字段字符串</returns>
        static string GetString(DataRow dr, string fieldName)
        {
            // DBNull gives null; any other value is cast rather than converted, so a non-string
            // column throws InvalidCastException. Callers that call Trim or Equals on the result
            // fail on null.
            if (dr.IsNull(fieldName))
                return null;
            else
                return (string)dr[fieldName];
        }

        /// <summary>
        /// 
        /// 获得字段值
        /// 
        /// </summary>
        /// <param name="dr">行</param>
        /// <param name="fieldName">字段名</param>
        /// <returns>返回字段整型</returns>
        static int GetInt(DataRow dr, string fieldName)
        {
            // DBNull gives 0, so a missing length, precision or scale reads as 0. Other values go
            // through Convert.ToInt32, which accepts numeric types such as decimal or short and
            // throws OverflowException outside the int range.
            if (dr.IsNull(fieldName))
                return 0;
            else
                return Convert.ToInt32(dr[fieldName]);
        }

        /// <summary>
        /// 
        /// 获得数据表
        /// 
        /// </summary>
        /// <param name="connInfo">连接信息</param>
        /// <param name="sql">SQL查询语句</param>
        /// <returns>返回数据表</returns>
        private static DataTable GetDataTable(KDConnectionInfo connInfo, string sql)
        {
            // Each call creates its own connection, command and adapter; nothing is shared between
            // queries.
            KDDataAdapter adp = null;
            KDConnection conn = null;
            KDCommand cmd = null;
            System.Data.DataTable dt = null;
            try
            {
                dt = new DataTable();
                conn = new KDConnection(connInfo.ConnectionString, connInfo.DataBaseType);
                cmd = new KDCommand(connInfo.DataBaseType);
                cmd.Connection = conn;
                // IsTranslateSql is set to false before the dialect-specific text is assigned to
                // CommandText.
                cmd.IsTranslateSql = false;
                cmd.CommandText = sql;
                adp = new KDDataAdapter(connInfo.DataBaseType);
                adp.SelectCommand = cmd;
                // Fill loads every result row of the query into dt.
                adp.Fill(dt);
            }
            finally
            {
                // The finally block runs on success and on failure; any exception still
                // propagates, ending the whole table read. It disposes the connection, command and
                // adapter, and calls Dispose on dt before dt is returned.
                if (conn != null)
                {
                    conn.Dispose();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (adp != null)
                {
                    adp.Dispose();
                }
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
            return dt;
        }
    }
}
