/*
 * Copies every table of an OLE DB source into the SQL Server database dstdb, naming each copy KIS_
 * plus the source name and adding an FK3InterID column set to 0. A table that fails is recorded
 * and exported to Excel instead of stopping the run, and one LogInfo reports the result.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Kingdee.VALDEZA.Solution;

public static class KisDB
{
    public static LogInfoCollection TranKisDB(string srcdb, string dstdb,string logFilePath)
    {
        OleDbConnection conn = new OleDbConnection();
        LogInfoCollection logs=new LogInfoCollection();
        LogInfo log=new LogInfo();
        log.TableName = "KIS_K3数据表传输...";
        DataTable errord = new DataTable();
        errord.Columns.Add("表名");
        errord.Columns.Add("错误信息");
        try
        {
            //根据字符生成SOURCE
            conn.ConnectionString = srcdb;
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            // The restriction array (catalog, schema, name, type) keeps only TABLE rows, so views
            // and system tables are not copied.
            DataTable dtTables = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            foreach (DataRow dr in dtTables.Rows)
            {
                // Blank names and the literal text NULL are skipped.
                if (dr["Table_Name"].ToString().Trim().Equals(string.Empty)) continue;
                if (dr["Table_Name"].ToString().Trim().ToUpper().Equals("NULL")) continue;
                string error = TransTable(srcdb, dstdb, dr["Table_Name"].ToString());
                // A failed table adds a row to errord, and the loop goes on with the next table.
                if (error.Length != 0)
                {
                    DataRow er = errord.NewRow();
                    er["表名"] = dr["Table_Name"].ToString();
                    er["错误信息"] = error;
                    errord.Rows.Add(er);
                }

            }
            // Any failed table marks the whole transfer Error with Termination.
            if(errord.Rows.Count>0)
            {
                string tmpFileName = "KIS_K3数据表传输";
                LogExcel.ExportExcel(logFilePath, tmpFileName, errord);
                log.Type =LogType.Error;
                log.FailStatus = OnFailStauts.Termination;

                log.Description = "传输出现错误,具体请查看日志文件:";
                log.LogFile = tmpFileName;
            } 
            else
            {
                log.Description = "传输完成.";
                log.Type = LogType.CorrectionOK;
                log.FailStatus = OnFailStauts.Continue;
                log.LogFile = string.Empty;
            }
            logs.Add(log);
            return logs;

        }
        catch (Exception ex)
        {
            
            // Only errors in opening the connection or reading the schema reach here, since
            // TransTable catches its own.
            log.Type = LogType.Error;
            log.Description = "传输出现异常错误:" + ex.Message;
            logs.Add(log);
            return logs;
        }
        finally
        {
            if (conn.State != ConnectionState.Closed)
                conn.Close();
        }

    }

    /// <summary>
    /// Returns an empty string on success or the exception message on failure. Completed steps are
    /// not undone, so if the copy fails after the drop, the destination has no KIS_ table for that
    /// name.
    /// </summary>
    private static string TransTable(string srcdb, string dstdb, string TableName)
    {
        try
        {
            // Single quotes are doubled for string literals and ] is doubled for bracketed names,
            // so a]b becomes [KIS_a]]b].
            string quotedName = TableName.Replace("'", "''");
            string bracketName = TableName.Replace("]", "]]");
            string strSql = "if exists (select * from dbo.sysobjects where id = object_id(N'KIS_" + quotedName + "') and OBJECTPROPERTY(id, N'IsUserTable') = 1)";
            strSql = strSql + System.Environment.NewLine + "drop table [KIS_" + bracketName + "]";
            OperateData.ExecuteSqlScript(dstdb, strSql);
            strSql = "SELECT * INTO [KIS_" + bracketName + "]" + System.Environment.NewLine;
            // srcdb, the same string used for the OleDbConnection, becomes OpenDataSource's init
            // string for the Jet 4.0 provider; the empty catalog and schema in ...[name] address
            // the table by name alone.
            strSql = strSql + "FROM OpenDataSource('Microsoft.Jet.OLEDB.4.0', '"+ srcdb.Replace("'", "''") + "')" + System.Environment.NewLine;
            strSql = strSql + "...[" + bracketName + "]";
            OperateData.ExecuteSqlScript(dstdb, strSql);
            strSql = "IF NOT EXISTS(SELECT 1 FROM sysobjects t1 INNER JOIN syscolumns t2 ON t1.id = t2.id WHERE (t1.name = 'KIS_" + quotedName + "') AND (t2.name = 'FK3InterID'))";
            // WITH VALUES writes the default 0 into the rows just copied, because the new column
            // is nullable.
            strSql = strSql + "ALTER TABLE [KIS_" + bracketName + "] ADD FK3InterID INT default(0) WITH VALUES";
            OperateData.ExecuteSqlScript(dstdb, strSql);
            return "";
        }
        catch (Exception ex)
        {
         
            return ex.Message;
        }
        
    }

}
