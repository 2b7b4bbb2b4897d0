/*
 * Copies every user table of a source SQL Server database into a destination database as a table
 * named with a KIS_ prefix, and reports the outcome as one log entry. TranKisDB reads the source
 * server's major version, and for versions above 8 switches on ad hoc distributed queries on the
 * destination before the copy and off again after it. It lists the source tables through the OLE
 * DB schema, and TransTable drops, recreates and extends each copy in turn. Tables that fail are
 * gathered into an error table that is exported through LogExcel, and the destination is then
 * shrunk with ShrinkDatabase. Each helper reads the database or server name out of the connection
 * string text on its own.
 */
using Kingdee.VALDEZA.Solution;
using System;
using System.Data.OleDb;
using System.Data;

/// <summary>
/// KIS 所有数据库中的原始数据库转出
/// </summary>
//申明公共类
 public static class KISV10DB
    {
        /// <summary>
        /// 数据表结构
        /// </summary>
        public static LogInfoCollection TranKisDB(string srcdb, string dstdb, string logFilePath)
        {
            OleDbConnection myConnection = new OleDbConnection();
            LogInfoCollection logCollection = new LogInfoCollection();
            LogInfo log = new LogInfo();
            log.TableName = "KIS_K3数据表传输...";
            DataTable dtTableInError = new DataTable();
            dtTableInError.Columns.Add("表名");
            dtTableInError.Columns.Add("错误信息");
            try
            {
                string script = "SELECT SERVERPROPERTY('ProductVersion') AS SqlVersion";
                DataTable tmpTable = OperateData.GetDataTable(srcdb, script);
                // The major version is the text before the first dot, so "10.50.1600.1" gives
                // "10". If there is no dot, IndexOf returns -1, Substring throws, and the catch
                // below reports it.
                string SqlVersion = tmpTable.Rows[0]["SqlVersion"].ToString().Trim().Substring(0, tmpTable.Rows[0]["SqlVersion"].ToString().Trim().IndexOf("."));
                if (Convert.ToInt32(SqlVersion) > 8)
                {
                    script = "";
                    // Advanced options must be shown before 'Ad Hoc Distributed Queries' can be
                    // set, and each change is applied with reconfigure. It runs on dstdb because
                    // the OpenDataSource copies execute there.
                    script = " exec sp_configure 'show advanced options',1  " + Environment.NewLine;
                    script = script + " reconfigure WITH OVERRIDE " + Environment.NewLine;
                    script = script + " exec sp_configure 'Ad Hoc Distributed Queries',1  " + Environment.NewLine;
                    script = script + " reconfigure WITH OVERRIDE " + Environment.NewLine;
                    OperateData.ExecuteSqlScript(dstdb, script);
                }
                // The same srcdb text is used both to open this OLE DB connection and by
                // TransTable for name parsing, so it must suit both uses.
                myConnection.ConnectionString = srcdb;
                if (myConnection.State == ConnectionState.Closed)
                {
                    myConnection.Open();
                }
                // The restriction array keeps only schema rows whose type is "TABLE", so views are
                // not copied.
                DataTable table1 = myConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
                foreach (DataRow dr1 in table1.Rows)
                {
                    // Blank names and the literal text NULL are skipped.
                    if (!(dr1["Table_Name"].ToString().Trim().Equals(string.Empty) || dr1["Table_Name"].ToString().Trim().ToUpper().Equals("NULL")))
                    {
                        string TransInfo = TransTable(srcdb, dstdb, dr1["Table_Name"].ToString());
                        // TransTable returns an empty string on success and the exception message
                        // on failure, so one bad table is recorded and the loop goes on.
                        if (TransInfo.Length != 0)
                        {
                            DataRow drInError = dtTableInError.NewRow();
                            drInError["表名"] = dr1["Table_Name"].ToString();
                            drInError["错误信息"] = TransInfo;
                            dtTableInError.Rows.Add(drInError);
                        }
                    }
                }
                // ShrinkDatabase catches its own errors and returns true, so it cannot end the
                // transfer.
                ShrinkDatabase(dstdb);
                if (Convert.ToInt32(SqlVersion) > 8)
                {
                    // The settings are undone in reverse order: ad hoc queries first, then
                    // advanced options.
                    script = " exec sp_configure 'Ad Hoc Distributed Queries',0  " + Environment.NewLine;
                    script = script + " reconfigure WITH OVERRIDE  " + Environment.NewLine;
                    script = script + " exec sp_configure 'show advanced options',0  " + Environment.NewLine;
                    script = script + " reconfigure WITH OVERRIDE " + Environment.NewLine;
                    OperateData.ExecuteSqlScript(dstdb, script);
                }
                //错误信息写入日志文件
                #region
                if (dtTableInError.Rows.Count > 0)
                {
                    string FileName = "KIS_K3数据表传输";

                    // The workbook goes under logFilePath, while log.LogFile holds only the file
                    // name.
                    LogExcel.ExportExcel(logFilePath, FileName, dtTableInError);
                    log.Type = LogType.LogTypeError;
                    log.FailStatus = OnFailStauts.OnFailStatusStopAndDelete;
                    log.Description = "传输出现错误,具体请查看日志文件:";
                    log.LogFile = FileName;
                }
                else
                {
                    log.Description = "传输完成.";
                    log.Type = LogType.LogTypeSuccess;
                    log.FailStatus = OnFailStauts.OnFailStatusNone;
                    log.LogFile = string.Empty;
                }
                #endregion
                logCollection.Add(log);
                return logCollection;
            }
            catch (Exception ex)
            {
                // Reached when the version query, the connection or the schema read throws. Rows
                // already in dtTableInError are not exported, and the disable script is not run on
                // this path.
                log.Type = LogType.LogTypeError;
                log.Description = "传输出现异常错误:" + ex.Message;
                logCollection.Add(log);
                return logCollection;
            }
            finally
            {
                // Closes the schema connection on both the success and the exception return.
                if (!(myConnection.State == ConnectionState.Closed))
                    myConnection.Close();
            }
        }
        /// <summary>
        ///修改日志文件的大小
        /// </summary>
        /// <param name="dstdb"></param>
        /// <returns></returns>
        private static bool ModifyLogSize(string dstdb)
        {
            string dstDBName = "";
            int tInt;
            int sInt;
            try
            {
                //获取连接的数据中的目标数据库名
                tInt = dstdb.IndexOf("Initial Catalog=", 0, dstdb.Length, StringComparison.OrdinalIgnoreCase);
                // The test is tInt > 0, so a connection string that begins with Initial Catalog=
                // leaves dstDBName empty and nothing runs.
                if (tInt > 0)
                {
                    sInt = dstdb.IndexOf(";", tInt + 1);
                    // 16 is the length of "Initial Catalog=". With no semicolon after it, sInt is
                    // -1, Substring throws, and the catch still returns true.
                    dstDBName = dstdb.Substring(tInt + 16, sInt - tInt - 16);
                }
                if (dstDBName != "")
                {
                    // The logical log file name and the sizes are fixed here, whatever database is
                    // named.
                    string tempSQL = "Alter DATABASE " + dstDBName + " MODIFY FILE (NAME = SCM102SP2_log,SIZE = 300MB,MAXSIZE = 1024MB,FILEGROWTH = 10MB)";
                    OperateData.ExecuteSqlScript(dstdb, tempSQL);
                }
                return true;
            }
            catch
            {
                // Success and failure both return true, so the result carries no information.
                return true;
            }

        }
        /// <summary>
        /// 压缩数据库的日志文件
        /// </summary>
        /// <param name="dstdb"></param>
        /// <returns></returns>
        public static bool ShrinkDatabase(string dstdb)
        {
            string dstDBName = "";
            int tInt;
            int sInt;
            try
            {
                //获取连接的数据中的目标数据库名
                tInt = dstdb.IndexOf("Initial Catalog=", 0, dstdb.Length, StringComparison.OrdinalIgnoreCase);
                if (tInt > 0)
                {
                    sInt = dstdb.IndexOf(";", tInt + 1);
                    if (sInt < 0) sInt = dstdb.Length;
                    dstDBName = dstdb.Substring(tInt + 16, sInt - tInt - 16);
                }
                // The catalog runs to the end when no semicolon follows, and true is returned on
                // every path.
                if (dstDBName != "")
                {
                    // TRUNCATEONLY releases only the free space at the end of the files, without
                    // moving pages.
                    string tempSQL = " DBCC SHRINKDATABASE(" + dstDBName + ",TRUNCATEONLY)";
                    OperateData.ExecuteSqlScript(dstdb, tempSQL);
                }
                return true;
            }
            catch
            {
                return true;
            }
        }
        /// <summary>
        /// 转出每个表
        /// </summary>
        /// <param name="srcdb"></param>
        /// <param name="dstdb"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private static string TransTable(string srcdb, string dstdb, string TableName)
        {
            string dstDBName = "";
            string srcDBName = "";
            int tInt;
            int sInt;
            try
            {
                // Closing brackets are doubled so the name can sit inside [ ] delimiters. Single
                // quotes are doubled separately for the N'...' literals.
                string quotedName = TableName.Replace("]", "]]");
                string literalName = TableName.Replace("'", "''");

                // An existing KIS_ copy is dropped first because SELECT INTO needs a target that
                // does not yet exist, which lets the transfer be run again.
                string tempSQL = "if exists (select * from dbo.sysobjects where id = object_id(N'KIS_" + literalName + "') and OBJECTPROPERTY(id, N'IsUserTable') = 1)" + Environment.NewLine + "drop table [KIS_" + quotedName + "]";
                OperateData.ExecuteSqlScript(dstdb, tempSQL);
                //获取源连接中的数据库名
                tInt = srcdb.IndexOf("Initial Catalog=", 0, srcdb.Length, StringComparison.OrdinalIgnoreCase);
                if (tInt > 0)
                {
                    sInt = srcdb.IndexOf(";", tInt + 1);
                    if (sInt < 0) sInt = srcdb.Length;
                    // The source catalog is stored in dstDBName and later serves as the database
                    // part of the three-part source name.
                    dstDBName = srcdb.Substring(tInt + 16, sInt - tInt - 16);
                }
                //获取源连接中的服务器名
                tInt = srcdb.IndexOf("data source=", 0, srcdb.Length, StringComparison.OrdinalIgnoreCase);
                // 12 is the length of "data source=". For "Data Source=.;" srcDBName becomes ".".
                // With no semicolon after it, Substring throws and this table is reported as
                // failed.
                if (tInt > 0)
                {
                    sInt = srcdb.IndexOf(";", tInt + 1);
                    srcDBName = srcdb.Substring(tInt + 12, sInt - tInt - 12);
                }
                tempSQL = "SELECT * INTO [KIS_" + quotedName + "]" + Environment.NewLine;
                // A server given as "." or as one of this machine's IP addresses is read directly
                // on the destination server. Any other server is reached through OpenDataSource,
                // with the whole source string embedded and its quotes doubled. A host name is
                // never matched by IsHostMachine, so it always takes the OpenDataSource path.
                if (srcDBName == "." || IsHostMachine(srcDBName))
                {
                    tempSQL = tempSQL + "FROM " + dstDBName + ".dbo.[" + quotedName + "]";
                }
                else
                {
                    tempSQL = tempSQL + "FROM OpenDataSource('SQLOLEDB', '" + srcdb.Replace("'", "''") + "')." + dstDBName + ".dbo.[" + quotedName + "]";
                }
                OperateData.ExecuteSqlScript(dstdb, tempSQL);
                //增加一列FK3InterID
                tempSQL = "IF NOT EXISTS(SELECT 1 FROM sysobjects t1 INNER JOIN syscolumns t2 ON t1.id = t2.id WHERE (t1.name = 'KIS_" + literalName + "') AND (t2.name = 'FK3InterID'))";
                // WITH VALUES fills the new column with 0 in rows that already exist.
                tempSQL = tempSQL + "ALTER TABLE [KIS_" + quotedName + "] ADD FK3InterID INT default(0) WITH VALUES";
                OperateData.ExecuteSqlScript(dstdb, tempSQL);
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// 判断是否是本机
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private static bool IsHostMachine(string strValue)
        {
            bool result = false;
            try
            {
                // Only the textual IP addresses of the local host are compared, and any DNS
                // exception leaves the result false.
                string strHostName = System.Net.Dns.GetHostName();

                System.Net.IPAddress[] ipList = System.Net.Dns.GetHostAddresses(strHostName);

                for (int i = 0; i < ipList.Length; i++)
                {
                    if (ipList[i].ToString() == strValue)
                    {
                        result = true;
                    }
                }
                return result;
            }
            catch
            {
                return result;
            }
        }



    }
