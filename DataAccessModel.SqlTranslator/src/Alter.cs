namespace DataAccessModel.SqlTranslator
{
    public partial class Alter
    {
        public string SourceSql
        {
            get { return this._srcSql; }
        }

        /// <summary>
        /// The four TRAN flags share the single _dbType string, so at most one reads true at a
        /// time; setting one true replaces any other selection.
        /// </summary>
        public bool TRANSQLSERVER
        {
            get { return this._dbType == "sqlserver" ? true : false; }
            // Assigning false clears _dbType whatever it held, so setting TRANORACLE false while
            // SQL Server is selected also makes TRANSQLSERVER read false.
            set { this._dbType = value == true ? "sqlserver" : ""; }
        }

        public bool TRANORACLE
        {
            get { return this._dbType == "oracle" ? true : false; }
            set { this._dbType = value == true ? "oracle" : ""; }
        }

        public bool TRANDB2
        {
            get { return this._dbType == "db2" ? true : false; }
            set { this._dbType = value == true ? "db2" : ""; }
        }

        public bool TRANSYBASE
        {
            get { return this._dbType == "sybase" ? true : false; }
            set { this._dbType = value == true ? "sybase" : ""; }
        }

        /// <summary>
        /// These four getters return the matching Tran...Sql members as they are, without checking
        /// which target _dbType selects.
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
