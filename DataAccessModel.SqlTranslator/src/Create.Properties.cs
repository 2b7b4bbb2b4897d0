/*
 * Exposes the source SQL, a single-choice target database selector, and read-only access to each
 * target's translated SQL.
 */
namespace DataAccessModel.SqlTranslator
{
    public partial class Create
    {
        public string SourceSql
        {
            get { return sourceSql; }
        }

        /// <summary>
        /// All four flags share _dbType, so at most one reads true. Setting any flag false clears
        /// the choice outright: after TRANORACLE = true, setting TRANDB2 = false leaves every flag
        /// false.
        /// </summary>
        public bool TRANSQLSERVER
        {
            get { return _dbType == "sqlserver"; }
            set { _dbType = value ? "sqlserver" : ""; }
        }
        public bool TRANORACLE
        {
            get { return _dbType == "oracle"; }
            set { _dbType = value ? "oracle" : ""; }
        }
        public bool TRANDB2
        {
            get { return _dbType == "db2"; }
            set { _dbType = value ? "db2" : ""; }
        }
        public bool TRANSYBASE
        {
            get { return _dbType == "sybase"; }
            set { _dbType = value ? "sybase" : ""; }
        }

        /// <summary>
        /// These four are read-only pass-throughs to the matching per-target SQL members.
        /// </summary>
        public string TRAN_SQLSERVER_SQL
        {
            get { return this.TranSqlServerSql; }
        }
        public string TRAN_ORACLE_SQL
        {
            get { return this.TranOracleSql; }
        }
        public string TRAN_DB2_SQL
        {
            get { return this.TranDB2Sql; }
        }
        public string TRAN_SYBASE_SQL
        {
            get { return this.TranSybaseSql; }
        }
    }
}
