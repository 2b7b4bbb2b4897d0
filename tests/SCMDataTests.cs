/*
 * Exercises check and conversion methods of the SCMData assembly against databases reached through
 * Db, seeding tables with SQL before each call and asserting on the LogInfo returned. Run loads a
 * type by name from that assembly, creates it even when it is not public, invokes one method and
 * returns the last log entry. The currency tests instead pass Ui.Drive an action that edits the
 * form's grid and clicks OK, plus the check call; Ui.Drive returns the messages shown along the
 * way. All tests share the scm_src database, so each one drops and recreates the tables it relies
 * on.
 */
extern alias SCMData;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;
using Xunit;

namespace Tests
{
    /// <summary>The 004 and 005 plug-ins, called as an action of the solution calls them.</summary>
    public class SCMDataTests
    {
        /// <summary>
        /// Read once, when the class is first used; Src is the ledger the checks read and the
        /// currency dialog writes, while Dst is only passed through.
        /// </summary>
        private static readonly string Src = Db.Connection("scm_src");
        private static readonly string Dst = Db.Connection("scm_dst");

        /// <summary>Calls a plug-in method of 005 by name, as the solution's actions do; its classes may be internal.</summary>
        private static LogInfo Run(string typeName, string method, params object[] args)
        {
            // The true argument makes a wrong type name fail the test at once instead of returning
            // null; names are looked up as full names, so "BaseDataInfo" resolves only as a type
            // outside any namespace.
            Type type = typeof(SCMData::BaseDataComm).Assembly.GetType(typeName, true);
            // Passing true for nonPublic allows a non-public parameterless constructor to be used.
            object target = Activator.CreateInstance(type, true);
            LogInfoCollection logs = (LogInfoCollection)type.GetMethod(method).Invoke(target, args);
            // The collection is indexed through IList and the last entry is taken; an empty result
            // gives index -1 and fails here.
            return (LogInfo)((System.Collections.IList)logs)[logs.Count - 1];
        }

        [Fact]
        public void RepairChecksTheDatabaseFiles()
        {
            // Both temp files exist but are empty; they serve as the data and system database
            // files.
            string data = Path.GetTempFileName(), system = Path.GetTempFileName();
            LogInfo repaired = (LogInfo)Assert.Single(KISDB.RepairDB("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + data + ";Jet OLEDB:System database=" + system));
            Assert.Equal("修复完毕", repaired.Description);
            Assert.Equal(OnFailStauts.StopAndRestore, repaired.FailStatus);

            // This string names only the data file, with a lower-case key, and the single entry
            // comes back as an error.
            LogInfo missing = (LogInfo)Assert.Single(KISDB.RepairDB("Provider=Microsoft.Jet.OLEDB.4.0;data source=" + data));
            Assert.Equal(LogType.Error, missing.Type);
        }

        [Fact]
        public void VirtualStockBillsAreWarnedAndTheRunGoesOn()
        {
            // Stock 7 has FTypeID 502, but no bill exists yet, so CheckCGRK reports that none is
            // found.
            Db.Run("scm_src", "drop table if exists ICStockBill", "drop table if exists ICStockBillEntry", "drop table if exists t_Stock",
                "create table ICStockBill (FInterID int, FTranType int)", "create table ICStockBillEntry (FInterID int, FDCStockID int)",
                "create table t_Stock (FItemID int, FTypeID int)", "insert into t_Stock values (7, 502)");
            Assert.Equal("源帐套中不存在虚仓的采购入库单", Run("SCMData.SCMData", "CheckCGRK", Src, Dst, "").Description);

            // Bill 1 with FTranType 1 now has an entry on stock 7; the check warns and returns
            // Continue, so the run is not stopped.
            Db.Run("scm_src", "insert into ICStockBill values (1, 1)", "insert into ICStockBillEntry values (1, 7)");
            LogInfo warned = Run("SCMData.SCMData", "CheckCGRK", Src, Dst, "");
            Assert.Equal(LogType.Warning, warned.Type);
            Assert.Equal(OnFailStauts.Continue, warned.FailStatus);

            Db.Run("scm_src", "drop table if exists t_SystemProfile", "create table t_SystemProfile (FCategory varchar(20), FKey varchar(20), FValue varchar(20))",
                "insert into t_SystemProfile values ('IC', 'StartYear', '2010'), ('IC', 'StartPeriod', '3')",
                "alter table ICStockBill add FDate datetime", "update ICStockBill set FDate = '2010-03-01'");
            Assert.Equal("源帐套中不存在虚仓的启用期前的暂估入库单", Run("SCMData.SCMData", "CheckZGRK", Src, Dst, "").Description);
            Db.Run("scm_src", "update ICStockBill set FDate = '2010-02-28'");
            Assert.Equal("KIS帐套中存在虚仓的启用期前的暂估入库单，此部分数据将不予迁移。", Run("SCMData.SCMData", "CheckZGRK", Src, Dst, "").Description);
        }

        [Fact]
        public void CurrencyDialogShortensLongCodes()
        {
            // Only the four-character code "USDX" is over three characters, so the grid shows one
            // row.
            Db.Run("scm_src", "drop table if exists t_Currency", "create table t_Currency (FCurrencyID int, FNumber varchar(10), FName varchar(20))",
                "insert into t_Currency values (1, 'RMB', '人民币'), (2, 'USDX', '美元')");
            LogInfo done = null;
            var messages = Ui.Drive(form =>
            {
                DataGridView grid = Ui.Find<DataGridView>(form, "DataGridCurrency");
                Assert.Equal(1, grid.RowCount);
                grid[3, 0].Value = "USD";
                Ui.Find<Button>(form, "ButOK").PerformClick();
            }, () => done = (LogInfo)Assert.Single(new SCMData::BaseDataComm().CheckCurrencyComm(Src, Dst, "")));

            Assert.Equal(new[] { "更新数据成功" }, messages);
            Assert.Equal("币别基础资料交互完成！", done.Description);
            Assert.Equal("USD", OperateData.GetDataTable(Src, "select FNumber from t_Currency where FCurrencyID = 2").Rows[0][0]);

            LogInfo none = null;
            // With no code over three characters left, the action does nothing and the check
            // returns Continue.
            Ui.Drive(form => { }, () => none = (LogInfo)Assert.Single(new SCMData::BaseDataComm().CheckCurrencyComm(Src, Dst, "")));
            Assert.Equal(OnFailStauts.Continue, none.FailStatus);
        }

        [Fact]
        public void CodeLongerThanThreeIsRefusedAndLeavingStopsTheRun()
        {
            // Here the replacement "USDD" is still four characters: OK is refused with a message,
            // and closing the form makes the check return Stop with the row left unchanged.
            Db.Run("scm_src", "drop table if exists t_Currency", "create table t_Currency (FCurrencyID int, FNumber varchar(10), FName varchar(20))",
                "insert into t_Currency values (2, 'USDX', '美元')");
            LogInfo left = null;
            var messages = Ui.Drive(form =>
            {
                Ui.Find<DataGridView>(form, "DataGridCurrency")[3, 0].Value = "USDD";
                Ui.Find<Button>(form, "ButOK").PerformClick();
                form.Close();
            }, () => left = (LogInfo)Assert.Single(new SCMData::BaseDataComm().CheckCurrencyComm(Src, Dst, "")));

            Assert.StartsWith("(USDX)的新币别代码须为1到3位", Assert.Single(messages));
            Assert.Equal(OnFailStauts.Stop, left.FailStatus);
            Assert.Equal("USDX", OperateData.GetDataTable(Src, "select FNumber from t_Currency").Rows[0][0]);
        }

        [Fact]
        public void VersionOfTheSourceLedger()
        {
            Db.Run("scm_src", "drop table if exists t_SystemProfile", "create table t_SystemProfile (FCategory varchar(20), FKey varchar(20), FValue varchar(20))",
                "insert into t_SystemProfile values ('base', 'ServicePack', '3.0.03 build')");
            Assert.Equal("源账套当前的版本是：KIS12.0专业版", Run("BaseDataInfo", "CheckKisVesion", Src, Dst, "").Description);

            Db.Run("scm_src", "update t_SystemProfile set FValue = '2.0'");
            Assert.Equal(OnFailStauts.Stop, Run("BaseDataInfo", "CheckKisVesion", Src, Dst, "").FailStatus);
        }

        [Fact]
        public void BaseFaPaAndRpChecksReportWhatTheyFind()
        {
            // Seeds one currency code over three characters, one asset card, one piece-wage row,
            // the current IC period 2010/3 starting on its first day, and two receivable bills,
            // one dated before that start and one after it.
            Db.Run("scm_src", "drop table if exists t_Currency", "drop table if exists t_FACard", "drop table if exists ICPiecewage", "drop table if exists ICHourlywage",
                "drop table if exists t_SystemProfile", "drop table if exists t_PeriodDate", "drop table if exists t_RP_RBill", "drop table if exists t_RP_PBill",
                "drop table if exists t_RP_ROtherBill", "drop table if exists t_RP_POtherBill",
                "create table t_Currency (FCurrencyID int, FNumber varchar(10), FName varchar(20), FExchangeRate float, FScale int)",
                "insert into t_Currency values (1, 'RMB', '人民币', 1, 2), (2, 'USDX', '美元', 7, 2)",
                "create table t_FACard (FAssetNumber varchar(20), FAssetName varchar(40), FDeprMethodID int)", "insert into t_FACard values ('A1', '车床', 10)",
                "create table ICPiecewage (FID int)", "insert into ICPiecewage values (1)",
                "create table t_SystemProfile (FCategory varchar(20), FKey varchar(20), FValue varchar(20))",
                "insert into t_SystemProfile values ('IC', 'CurrentYear', '2010'), ('IC', 'CurrentPeriod', '3')",
                "create table t_PeriodDate (FYear int, FPeriod int, FStartDate datetime)", "insert into t_PeriodDate values (2010, 3, '2010-03-01')",
                "create table t_RP_RBill (FBillNo varchar(20), FDate datetime)", "create table t_RP_PBill (FBillNo varchar(20), FDate datetime)",
                "create table t_RP_ROtherBill (FBillNo varchar(20), FDate datetime)", "create table t_RP_POtherBill (FBillNo varchar(20), FDate datetime)",
                "insert into t_RP_RBill values ('R1', '2010-02-27'), ('R2', '2010-03-02')");
            // The long-code finding is logged under the table name "币别代码检查" with a count of 1 and
            // the offending code, and it stops the run.
            LogInfo currency = Run("BaseData", "CheckSystenOptionInfo", Src, Dst, "");
            Assert.Equal("币别代码检查", currency.TableName);
            Assert.Equal(OnFailStauts.Stop, currency.FailStatus);
            Assert.Contains("共发现币别代码超过3位长度的数据：1条", currency.Description);
            Assert.Contains("USDX", currency.Description);

            // CheckFaDate and CheckRPBill receive this path as their last argument; the other
            // calls pass an empty string.
            string file = Path.Combine(Path.GetTempPath(), "scm-checks.xls");
            File.Delete(file);
            Assert.Equal(LogType.Warning, Run("FAData", "CheckFaDate", Src, Dst, file).Type);
            // Against the scm_empty connection, the same asset check returns Stop instead of a
            // warning.
            Assert.Equal(OnFailStauts.Stop, Run("FAData", "CheckFaDate", Db.Connection("scm_empty"), Dst, "").FailStatus);
            LogInfo wages = Run("PAData", "CheckJSJJPA", Src, Dst, "");
            Assert.Equal("KIS账套中存在计时计件工资数据，此部分数据将不予迁移！", wages.Description);
            Assert.Equal(LogType.Warning, wages.Type);

            // Only R2 falls on or after the current period's start, so one bill is counted and the
            // run stops.
            LogInfo bills = Run("RPData", "CheckRPBill", Src, Dst, file);
            Assert.StartsWith("存在当前期间及后期单据数据：1条", bills.Description);
            Assert.Equal(OnFailStauts.Stop, bills.FailStatus);
            Assert.Equal("结账状态检查正常", Run("RPData", "CheckRPFinish", Src, Dst, "").Description);
        }
    }
}
