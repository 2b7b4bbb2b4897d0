/*
 * Runs a series of read-only checks against a source accounting database before it is upgraded,
 * and records each outcome as a LogInfo entry. Each public Check method builds a LogInfoCollection
 * by running one or more checks in a fixed order. Every check runs a query through OperateData
 * against srcdb. When rows come back, the check writes an Excel sheet named after the check into
 * the shared logFilePath. Most checks come as a pair: a private method that builds the SQL text,
 * and a runner (CheckDataInfo or one of the Get...Info methods) that executes it and fills in the
 * LogInfo. Several scripts create and drop the same permanent work table in the source database,
 * so two of these scripts must not run at the same time against one database.
 */
using System;
using System.Data;
using Kingdee.VALDEZA.Solution;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Public entry points group related checks into collections. Every helper catches its own
/// exceptions, so one failing check becomes an Error entry and the checks after it in the same
/// collection still run.
/// </summary>
public class KisAccountBaseDataCheck
{
    #region 账套设置检查

    /// <summary>
    /// Produces a single entry listing the account set's option settings. Each option gets its
    /// state and an upgrade-handling note, exported to a sheet named for the option check.
    /// </summary>
    public LogInfoCollection CheckSystenOptionInfo(string srcdb, string targetdb, string logFilePath)
    {
        string mainSheeetName = "";
        LogInfo log = null;
        LogInfoCollection logInfoCollection = new LogInfoCollection();

        //账套系统选项
        mainSheeetName = "账套系统选项";
        log = this.CheckDataInfo(srcdb, targetdb, logFilePath, mainSheeetName, this.GetSystenOptionCheckSQL());
        //日志记录
        logInfoCollection.Add(log);

        return logInfoCollection;
    }

    /// <summary>
    /// Produces a single entry with the account set's creation data, such as base currency, account
    /// code structure, tax number, bank, phone and address.
    /// </summary>
    public LogInfoCollection CheckAccountInfo(string srcdb, string targetdb, string logFilePath)
    {
        string mainSheeetName = "";
        LogInfo log = null;
        LogInfoCollection logInfoCollection = new LogInfoCollection();

        //建账信息
        mainSheeetName = "账套建账信息";
        log = this.CheckDataInfo(srcdb, targetdb, logFilePath, mainSheeetName, this.GetAccountInfoCheckSQL());
        //日志记录
        logInfoCollection.Add(log);

        return logInfoCollection;
    }
    #endregion
    
    #region 账务数据检查
    /// <summary>
    /// Runs four voucher checks in this order: per-account totals, negative unit prices, vouchers
    /// without a group word, and foreign-currency vouchers. Each check writes its own sheet,
    /// because the sheet names all differ.
    /// </summary>
    public LogInfoCollection CheckGLVchDataInfo(string srcdb, string targetdb, string logFilePath)
    {
        string mainSheeetName = "";
        LogInfo log = null;
        LogInfoCollection logInfoCollection = new LogInfoCollection();

        //账务数据检查.凭证
        mainSheeetName = "账务数据检查.凭证汇总信息";
        log = this.CheckDataInfo(srcdb, targetdb, logFilePath, mainSheeetName, this.GetGLVchDataCheckSQL());
        logInfoCollection.Add(log);

        mainSheeetName = "账务数据检查.凭证单价信息";
        // These three checks go through the voucher-detail query only to count matching rows; the
        // sheet they export holds just a one-line hint.
        log = this.GetGLVchPricePegativeInfo(srcdb, targetdb, logFilePath, mainSheeetName);
        logInfoCollection.Add(log);

        mainSheeetName = "账务数据检查.凭证.凭证字信息";
        log = this.GetGLVchNoVchGroupInfo(srcdb, targetdb, logFilePath, mainSheeetName);
        logInfoCollection.Add(log);

        mainSheeetName = "账务数据检查.凭证.外币凭证信息";
        log = this.GetGLVchForeignCyInfo(srcdb, targetdb, logFilePath, mainSheeetName);
        logInfoCollection.Add(log);

        return logInfoCollection;
    }

    /// <summary>
    /// The argument 10 only has to be nonzero. Both SQL builders test for period == 0 alone and
    /// otherwise read the current period from the preference table, so 10 does not select period
    /// 10.
    /// </summary>
    public LogInfoCollection CheckGLBalanceDataInfo(string srcdb, string targetdb, string logFilePath)
    {
        string mainSheeetName = "";
        LogInfo log = null;
        LogInfoCollection logInfoCollection = new LogInfoCollection();

        //账务数据检查.科目余额
        mainSheeetName = "账务数据检查.科目余额信息";
        log = this.CheckDataInfo(srcdb, targetdb, logFilePath, mainSheeetName, this.GetGLBalanceDataCheckSQL(10));
        logInfoCollection.Add(log);

        mainSheeetName = "账务数据检查.科目综合本位币含数量余额信息";
        log = this.CheckDataInfo(srcdb, targetdb, logFilePath, mainSheeetName, this.GetGLQtyBalanceDataCheckSQL(10));
        logInfoCollection.Add(log);

        return logInfoCollection;
    }

    /// <summary>
    /// Passing 0 makes both builders take the start (initialisation) period variant, which reports
    /// opening balances and year-to-date amounts net of that period's activity.
    /// </summary>
    public LogInfoCollection CheckGLBeginBalanceDataInfo(string srcdb, string targetdb, string logFilePath)
    {
        string mainSheeetName = "";
        LogInfo log = null;
        LogInfoCollection logInfoCollection = new LogInfoCollection();

        //账务数据检查.科目余额
        mainSheeetName = "账务数据检查.科目初始余额信息";
        log = this.CheckDataInfo(srcdb, targetdb, logFilePath, mainSheeetName, this.GetGLBalanceDataCheckSQL(0));
        logInfoCollection.Add(log);

        mainSheeetName = "账务数据检查.科目综合本位币含数量初始余额";
        log = this.CheckDataInfo(srcdb, targetdb, logFilePath, mainSheeetName, this.GetGLQtyBalanceDataCheckSQL(0));
        logInfoCollection.Add(log);

        return logInfoCollection;
    }

    /// <summary>
    /// Uses CheckAcctItemDataInfo instead of CheckDataInfo. When matching accounts exist, the
    /// exported sheet carries a re-entry instruction rather than the account list.
    /// </summary>
    public LogInfoCollection CheckGLBeginBalanceItemDataInfo(string srcdb, string targetdb, string logFilePath)
    {
        string mainSheeetName = "";
        LogInfo log = null;
        LogInfoCollection logInfoCollection = new LogInfoCollection();

        //账务数据检查.科目余额
        mainSheeetName = "账务数据检查.科目挂多核算项目的初始余额";
        log = this.CheckAcctItemDataInfo(srcdb, targetdb, logFilePath, mainSheeetName, this.GetGLBeginBalanceItemCheckSQL());
        logInfoCollection.Add(log);

        return logInfoCollection;
    }

    /// <summary>
    /// Runs six setup checks in order: auto-transfer templates, template vouchers, multi-column
    /// ledger schemes, summary groups, summaries, and multi-column detail ledger schemes. The first
    /// and last export only a hint sheet; the rest export their full query results.
    /// </summary>
    public LogInfoCollection CheckAccountDataInfo(string srcdb, string targetdb, string logFilePath)
    {
        string mainSheeetName = "";
        LogInfo log = null;
        LogInfoCollection logInfoCollection = new LogInfoCollection();

        //账务数据检查.自动转账
        mainSheeetName = "账务数据检查.自动转账信息";
        log = this.GetGLAutoTranInfo(srcdb, targetdb, logFilePath, mainSheeetName);
        logInfoCollection.Add(log);

        mainSheeetName = "账务数据检查.模式凭证信息";
        log = this.CheckDataInfo(srcdb, targetdb, logFilePath, mainSheeetName, this.GetGLVchTemplateCheckSQL());
        logInfoCollection.Add(log);

        //账务数据检查.设置
        mainSheeetName = "账务数据检查.多栏账方案信息";
        log = this.CheckDataInfo(srcdb, targetdb, logFilePath, mainSheeetName, this.GetGLMultiLdgCheckSQL());
        logInfoCollection.Add(log);

        mainSheeetName = "账务数据检查.摘要类别信息";
        log = this.CheckDataInfo(srcdb, targetdb, logFilePath, mainSheeetName, this.GetGLExpGroupCheckSQL());
        logInfoCollection.Add(log);

        mainSheeetName = "账务数据检查.摘要信息";
        log = this.CheckDataInfo(srcdb, targetdb, logFilePath, mainSheeetName, this.GetGLExpDetailCheckSQL());
        logInfoCollection.Add(log);

        mainSheeetName = "账务数据检查.多栏式明细账方案信息";
        log = this.GetGLMultimodeAcctInfo(srcdb, targetdb, logFilePath, mainSheeetName);
        logInfoCollection.Add(log);

        return logInfoCollection;
    }
    #endregion
    /// <summary>
    /// 系统选项检查
    /// </summary>
    private string GetSystenOptionCheckSQL()
    {
        StringBuilder builder = new StringBuilder();
        //凭证
        builder.AppendLine(" Set Nocount on ");
        // Drops a work table left behind by an earlier run that failed before its final DROP, so
        // the SELECT INTO below can create the table again.
        builder.AppendLine(" if exists(SELECT 1 FROM sysobjects WHERE name = 'Briroria_TempTable_KisToK3') ");
        builder.AppendLine("drop table Briroria_TempTable_KisToK3");

        // SELECT INTO takes the work table's column types and widths from this first row. The
        // space(n) padding widens each varchar column so that the longer texts inserted later fit.
        // IDENTITY gives FNO, which records insertion order for the final ORDER BY.
        builder.AppendLine(" select IDENTITY(int, 1,1) as  FNO ,序号=space(10) ,账套名称=fcompany ,页签='凭证' + space(50) , 选项名称= '增加和修改凭证时允许改变凭证字号' + space(100) , 选项状态= case when fmodifyvchnum=1 then '选上' else '不选' end + space(100) ,升级处理= '支持升级' + space(200) into Briroria_TempTable_KisToK3 from kis_glpref ");
        // Each INSERT lists six values and leaves FNO to the identity. The tab and set-name
        // columns are blank except on the first row of a tab group, so the sheet reads as grouped
        // blocks.
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '凭证录入时自动填补断号' , 选项状态= case when fautonum=1 then '选上' else '不选' end ,升级处理= '支持升级' from kis_glpref ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '输入外币凭证时由本位币自动折算原币' , 选项状态= case when fconversecal=1 then '选上' else '不选' end ,升级处理= '支持升级' from kis_glpref ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '凭证需要凭证字' , 选项状态= case when fconversecal=1 then '选上' else '不选' end ,升级处理= '不处理升级，K3要求凭证必须存在凭证字' from kis_glpref ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '凭证过账前必须经过审核' , 选项状态= case when fcheckvch=1 then '选上' else '不选' end ,升级处理= '支持升级' from kis_glpref ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        // Rows taken from the options table with WHERE OptionName=... appear only when that option
        // row exists. An option that was never saved adds no line to the sheet, whereas rows
        // selected from the preference table add one line per preference row.
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '凭证录入时数量金额核算强制单价不为负数' , 选项状态= case when isnull(LongNumVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3凭证要求单价必须为正数' from kis_gloptions where OptionName='GL_VouchWarningNegPrice' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '凭证保存后立即新增' , 选项状态= case when FAddAfterSave=1 then '选上' else '不选' end ,升级处理= '支持升级' from kis_glpref ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '凭证借贷双方都必须有' , 选项状态= case when FSymmetry=1 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_glpref ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '检测单条分录凭证' , 选项状态= case when ChkSngEntryVch=1 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_glpref ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '非固定资产凭证保存后立即过账' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_gloptions where OptionName='GL_AutoPost' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '合同兑现信息必须生成凭证' , 选项状态= case when FCTVch=1 then '选上' else '不选' end ,升级处理= '不处理升级，合同兑现处理在K3通过收付款单据实现' from kis_glpref ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '助记码提示' , 选项状态= case when FChkHelperCode=1 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_glpref ");

        //账簿
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        // The first row of each new tab group sets the tab label; the rows after it leave the
        // label blank.
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='账簿' , 选项名称= '账簿余额方向:1、 根据余额正负自动调节          2、 与科目余额方向保持一致' , 选项状态= case when FAutoBalDC=1 then '选中：1、 根据余额正负自动调节' else '选中：2、 与科目余额方向保持一致' end ,升级处理= '支持升级' from kis_glpref ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        // LongNumVal is mapped to one of four labelled sort orders. A missing value becomes 0
        // through isnull and any value outside 1–4 falls into '未选中'. For example, 3 yields '选中：3、
        // 按凭证字号日期排序'.
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '账簿排列顺序  1、 按日期凭证字号排序  2、 按日期顺序号排序  3、 按凭证字号日期排序  4、 按凭证字号顺序号排序' , 选项状态= case when isnull(LongNumVal,0)=1 then '选中：1、 按日期凭证字号排序' " +
            "  when isnull(LongNumVal,0)=2 then '选中：2、 按日期顺序号排序'" +
            "  when isnull(LongNumVal,0)=3  then '选中：3、 按凭证字号日期排序'" +
            "  when isnull(LongNumVal,0)=4  then '选中：4、 按凭证字号顺序号排序'" +
            "  else '未选中' end ,升级处理= '不处理升级，K3在明细账过滤条件中提供可根据需要设置排序字段' from kis_gloptions where OptionName='GL_EntrySortOnSubLdg' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '可以在明细账中打印日记账' , 选项状态= case when FPrintJnl=1 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_glpref ");

        //银行支付
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='税务、银行' , 选项名称= '是否进行银行对账' , 选项状态= case when FBankCheck=1 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_glpref ");

        // 报表合并
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='合并报表' , 选项名称= '参与报表合并（汇总）' , 选项状态= case when FAttendCs=1 then '选上' else '不选' end ,升级处理= '不处理升级，K3的合并报表处理方式不同' from kis_glpref  ");

        //高级-系统
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='高级－系统' , 选项名称= '允许核算项目分级显示' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_gloptions where OptionName='GL_ObjCanMLevel' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '允许损益类科目同时核算数量和外币（初始化结束后）' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3的所有科目均支持数量和外币核算' from kis_gloptions where OptionName='GL_PLQty' ");

        //高级-凭证
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='高级－凭证' , 选项名称= '预览和打印凭证时显示底部信息' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3预览和打印时默认均显示底部信息' from kis_gloptions where OptionName='GL_ShowVchBottom' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '打印凭证时显示科目代码' , 选项状态= case when isnull(LongNumVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3.K/3V10.3使用套打可实现该功能' from kis_gloptions where OptionName='GL_PrintAcctIdInVch' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '在录入数量金额业务时自动计算分录单价' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3凭证上分录单价是自动计算的' from kis_gloptions where OptionName='GL_AutoCalcVchEntPrice' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '只能销章本人审核的凭证' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3可通过用户权限进行控制' from kis_gloptions where OptionName='GL_OnlyUnCheckMySelfVch' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '凭证没有摘要不能保存' , 选项状态= case when isnull(LongNumVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，升级后在K3可根据需要选择系统设置－总账－系统参数－凭证－“凭证每条分录必须有摘要”' from kis_gloptions where OptionName='GL_VchNoExpNoSave' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '打印凭证前保存凭证' , 选项状态= case when isnull(LongNumVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3要求凭证保存后才可以打印' from kis_gloptions where OptionName='GL_BefPntVchSave' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '科目允许设置为多核算' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3科目支持多核算项目' from kis_gloptions where OptionName='GL_AcctMutiCls' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '凭证输入时不能输入非明细核算项目' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3凭证录入要求必须输入明细核算项目' from kis_gloptions where OptionName='GL_VchUseDetailObj' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '可以生成凭证收据' , 选项状态= case when isnull(LongNumVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_gloptions where OptionName='GL_VchCanMakeReceipt' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '可以生成凭证通知单' , 选项状态= case when isnull(LongNumVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_gloptions where OptionName='GL_VchCanMakeReq' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        // This option shows a value, not a checkbox. For example, LongNumVal 4 becomes the text
        // '4'; a value of 0 or less, or NULL, becomes '未指定'.
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '数量保留*位小数位' , 选项状态=  case when isnull(LongNumVal,0)>0 then cast(LongNumVal as varchar(20)) else N'未指定' end ,升级处理= '支持升级' from kis_gloptions where OptionName='GL_QtyNum' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='高级－账簿报表' , 选项名称= '数字显示长度溢出时用符号＃掩盖' , 选项状态=  case when isnull(LongNumVal,0)>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_gloptions where OptionName='GL_MasOverLongNumInLdg' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '多栏式明细账中显示数量信息' , 选项状态=  case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '支持升级' from kis_gloptions where OptionName='RPT_MCLdgQtyShow' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '在账簿中显示总发生额和余额都为0的记录' , 选项状态=  case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，该功能K3在具体报表中通过选项处理' from kis_gloptions where OptionName='GL_ShowZeroRecOnLdg' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '凭证汇总表包含表外科目' , 选项状态=  case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3凭证汇总表默认包含表外科目' from kis_gloptions where OptionName='GL_TableOutside' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '使用表外科目' , 选项状态=  case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3默认可以使用表外科目，但是控制表外科目和表内科目不能在同一张凭证中' from kis_gloptions where OptionName='GL_TableOutside' ");

        //高级-结账
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='高级－结账' , 选项名称= '在年结时不采用事务机制' , 选项状态=  case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_gloptions where OptionName='SYS_NotUseTransOnYearClose' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' ,  选项名称= '在年结发生错误时' , 选项状态= case when isnull(LongNumVal,0)<>0 then '选中：1、 立即中断结账过程'" +
                                                                    "  when textval=2 then '选中：2、 询问是否继续'" +
                                                                    "  when textval=3  then '选中：3、 忽略所发生错误' " +
                                                                    "  else '未选中' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_gloptions where OptionName='SYS_HandleOnYearEndErr' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' ,  选项名称= '期末结账时强制备份' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_gloptions where OptionName='PeriodEndBack' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' ,  选项名称= '年结后删除余额为0的往来单位' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_gloptions where OptionName='SYS_AutoDeleteCustAfterYearClose' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' ,  选项名称= '对多核算项目进行精确调汇（不按比例分摊）' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3调汇已经是按科目+核算项目进行处理' from kis_gloptions where OptionName='GL_MultiClsAccuAdjER' ");

        //高级－工资
        IniFileReadWrite ini = new IniFileReadWrite(System.IO.Directory.GetParent(Environment.SystemDirectory).FullName + @"\KDwinStd.ini");
        string value = ini.ReadInivalue("SysOpt", "CalcAllPay");

        int num=0;
        // The pattern accepts an optional sign followed by digits with at most one decimal point,
        // and it has no Trim, so a value padded with spaces fails it. The result num is therefore
        // 0 or 1.
        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^[+-]?\d*[.]?\d*$");
        if (reg.IsMatch(value))
        {
            // The trimmed text must equal "0" exactly to count as off. For example, "0" gives 0,
            // "1" or "0.0" gives 1, and "abc" fails the pattern and gives 0 through the else
            // branch.
            num = value.Trim() =="0" ? 0 : 1;           
        }
        else
        {
          num = 0;
        }

        builder.AppendLine(" insert into Briroria_TempTable_KisToK3");
        // This row's state is fixed by num, which is spliced into the SQL as a literal. The
        // options-table filter decides only how many times the row appears: once per matching
        // options row.
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='高级－工资' ,  选项名称= '自动升级账套时更新工资系统的查询' , 选项状态= case when " + num.ToString() + " =1 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_gloptions where OptionName='GL_MultiClsAccuAdjER' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' ,  选项名称= '工资核算时区分职员所在部门的级别层次' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_gloptions where OptionName='PA_JudegDeptLevel' ");
        

        //高级－固定资产
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='高级－固定资产' ,  选项名称= '固定资产折旧时将减值准备的值计算在内' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3可在折旧方法定义时实现该项控制' from kis_gloptions where OptionName='FA_UseDevalue' ");

        //高级－出纳
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='高级－出纳' ,  选项名称= '编辑日记账记录时，检测凭证字号是否重复' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_gloptions where OptionName='TR_CheckTRJnlVchGroupNum' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' ,  选项名称= '编辑出纳日记账记录时可以自动从账务引入数据' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不支持升级，K3没有提供该功能' from kis_gloptions where OptionName='TR_CanAutoImpJnlRecOnEdit' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' ,  选项名称= '可以从凭证引入现金日记账' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '支持升级' from kis_gloptions where OptionName='TR_CanImpCashJnlFromVch' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' ,  选项名称= '可以从凭证引入银行存款日记账' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '支持升级' from kis_gloptions where OptionName='TR_CanImpBankJnlFromVch' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' ,  选项名称= '从凭证引入日记账时覆盖出纳中相同的记录' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_gloptions where OptionName='TR_OverWriteTrRecOnImp' ");

        //高级－购销存
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        // These purchase/sales/inventory rows read the inventory preference table, so each such
        // row appears once per row in that table.
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='购销存' , 选项名称= '是否允许负结存' , 选项状态= case when FNegCheck=1 then '选上' else '不选' end ,升级处理= '支持升级' from kis_ICpref");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '销售类单据上存货可以重复出现' , 选项状态= case when FItemIterant=1 then '选上' else '不选' end ,升级处理= '不处理升级，K3单据允许存货重复出现' from kis_Glpref");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '单据过账前必须经过审核' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不支持升级，K/3V10.3没有提供单据过账的处理，只有凭证提供过账的功能' from kis_GLOptions where optionname='CheckBillPost'");

        //凭证
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '按默认凭证模板生成凭证' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3凭证处理默认取默认凭证模板' from kis_GLOptions where optionname='VchByDefaultModul' ");

        // 物料设置
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '使用金税接口' , 选项状态= case when FUseHTJS=1 then '选上' else '不选' end ,升级处理= '不处理升级，K3对金税接口没有控制' from kis_ICpref");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '增值税率**％' , 选项状态= case when FTaxRate is not null and FTaxRate<>0 then cast(FTaxRate as varchar(20)) else '未指定' end ,升级处理= '不处理升级，K3的税率在物料和客户供应商上设置' from kis_GLpref");

        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '显示单据上的记账凭证按钮' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3单据支持直接查看对应凭证' from kis_GLOptions where optionname='ICBillshowbtn'");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '允许核算项目分级显示' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3对核算项目分级显示不通过选项处理' from kis_GLOptions where optionname='GL_ObjCanMLevel'");

        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '期末结账时强制备份' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_GLOptions where optionname='PeriodEndBack' ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '业务单据需要生成凭证' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '支持升级' from kis_GLOptions where optionname='BillCreateVch' ");

        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '材料成本差异' , 选项状态= case when FCostDiffAc is Not null then  FCostDiffAc else '未指定' end ,升级处理= '不处理升级，K3的材料成本差异在物料中体现' from kis_GLpref");

        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='保存/负结存' , 选项名称= '新增单据打印前自动保存' , 选项状态= case when FSaveBeforePrint =1 then '选上' else '不选' end ,升级处理= '支持升级' from kis_ICpref");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '网络操作时，如业务编号重复，系统自动加1后保存' , 选项状态= case when FAutoReSerial =1 then '选上' else '不选' end ,升级处理= '支持升级' from kis_ICpref");

        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '如果存货发出单价为负且无计划单价时，则发出单价取其绝对值' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3要求发出单价必须为正数' from kis_GLOptions where optionname='ICPostingABS'   ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='' , 选项名称= '成本差异计算中如有存货期初数加本期收入数为负时，取其绝对值' , 选项状态= case when isnull(YesNoVal,0)<>0 then '选上' else '不选' end ,升级处理= '不处理升级，K3没有提供该功能' from kis_GLOptions where optionname='ICCheckABS' ");

        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        // Here a stored value of 0 is shown as '选上'. This is the reverse of the =1 tests used
        // elsewhere in this script.
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='打印' , 选项名称= '打印次数控制' , 选项状态= case when FPrintTimes =0 then '选上' else '不选' end ,升级处理= '支持升级' from kis_ICpref");

        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='常规' , 选项名称= '打印多计量单位的单据时，在数量栏显示默认计量单位，单位栏不作单独显示' , 选项状态= case when FApplyDefaultUnitWhenPrint <> 0 then '选上' else '不选' end ,升级处理= '不处理升级，K3通过显示双计量单位的选项处理' from kis_ICpref");

        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 序号='' ,账套名称='' ,页签='税额' , 选项名称= '税额计算方法' , 选项状态= case when FTaxCalc =0 then '方法一：以含税单价为计算依据' else '方法二：以不含税单价为计算依据' end ,升级处理= '不处理升级，K3的税额只提供以不含税单价为计算依据' from kis_ICpref ");

        // Returns the collected rows in insertion order and then removes the work table, so only
        // this SELECT's result reaches the caller.
        builder.AppendLine(" select * from Briroria_TempTable_KisToK3 order by FNO");
        builder.AppendLine(" delete from Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" Drop Table Briroria_TempTable_KisToK3 ");

        ini = null;
        return builder.ToString();
    }

    private string GetAccountInfoCheckSQL()
    {
        // Builds a six-row summary of the account set. It uses the same create-by-SELECT-INTO,
        // insert, select-then-drop pattern as the options script.
        StringBuilder builder = new StringBuilder();
        builder.AppendLine(" Set Nocount on ");
        builder.AppendLine(" if exists(SELECT 1 FROM sysobjects WHERE name = 'Briroria_TempTable_KisToK3') ");
        builder.AppendLine("drop table Briroria_TempTable_KisToK3");

        //账套信息
        builder.AppendLine(" select IDENTITY(int, 1,1) as  FNO ,账套名称=fcompany , 序号='１' + space(10) ,项目名称= '本位币'  + space(100), 项目内容= b.FCyName  + space(100),升级处理= '支持升级'  + space(200) ");
        builder.AppendLine(" into Briroria_TempTable_KisToK3 from kis_GLpref a inner join kis_GLCy b on a.FBaseCy=b.FcyID ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        // Renders the code structure from the cumulative level lengths. For example, FAcLevels 3
        // with FAcLen1=4, FAcLen2=6 and FAcLen3=8 shows '4 - 2 - 2' and a code length of 8. Level
        // counts from 1 to 6 are covered.
        builder.AppendLine(" select 账套名称='' ,序号='２' , 项目名称= '科目结构' , 项目内容= '科目级次 = ' +  cast(FAcLevels as varchar(10)) + '  科目代码结构: ' " +
        " + case FAcLevels " +
        "		when 1 then cast(FAcLen1 as varchar(10))" +

        "		when 2 then cast(FAcLen1 as varchar(10)) + ' - ' + cast(FAcLen2 - FAcLen1 as varchar(10)) " +

        "		when 3 then cast(FAcLen1 as varchar(10)) + ' - ' + cast(FAcLen2-FAcLen1 as varchar(10)) + ' - ' + cast(FAcLen3-FAcLen2 as varchar(10))" +

        "		when 4 then cast(FAcLen1 as varchar(10)) + ' - ' + cast(FAcLen2-FAcLen1 as varchar(10)) + ' - ' + cast(FAcLen3-FAcLen2 as varchar(10))+ ' - ' + cast(FAcLen4-FAcLen3 as varchar(10))" +

        "		when 5 then cast(FAcLen1 as varchar(10)) + ' - ' + cast(FAcLen2-FAcLen1 as varchar(10)) + ' - ' + cast(FAcLen3-FAcLen2 as varchar(10))+ ' - ' + cast(FAcLen4-FAcLen3 as varchar(10))+ ' - ' + cast(FAcLen5-FAcLen4 as varchar(10))" +

        "		when 6 then cast(FAcLen1 as varchar(10)) + ' - ' + cast(FAcLen2-FAcLen1 as varchar(10)) + ' - ' + cast(FAcLen3-FAcLen2 as varchar(10))+ ' - ' + cast(FAcLen4-FAcLen3 as varchar(10))+ ' - ' + cast(FAcLen5-FAcLen4 as varchar(10))+ ' - ' + cast(FAcLen6-FAcLen5 as varchar(10))" +
        " end + '  科目代码长度 = ' " +
        " 	+ case FAcLevels " +
        "		when 1 then cast(isnull(FAcLen1,0) as varchar(10))" +
        "		when 2 then cast(isnull(FAcLen2,0) as varchar(10))" +
        "		when 3 then cast(isnull(FAcLen3,0) as varchar(10))" +
        "		when 4 then cast(isnull(FAcLen4,0) as varchar(10))" +
        "		when 5 then cast(isnull(FAcLen5,0) as varchar(10))" +
        "		when 6 then cast(isnull(FAcLen6,0) as varchar(10))" +
        "	end ," +
        "	升级处理= '不支持升级，但是科目升级后代码分级与科目结构一致' from kis_GLpref ");
        // The remaining rows copy single text columns from the preference table unchanged. Their
        // sequence labels run 3 to 6, after the currency (1) and structure (2) rows.
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3  ");
        builder.AppendLine(" select 账套名称='' , 序号='３' ,项目名称= '税务登记号' , 项目内容= FTax,升级处理= '支持升级' from kis_GLpref ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 " +
        "	select 账套名称='' ,序号='４' , 项目名称= '银行以及账号' , 项目内容= FBank,升级处理= '支持升级' from kis_GLpref");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" select 账套名称='' ,序号='５' , 项目名称= '电话' , 项目内容= FPhone,升级处理= '支持升级' from kis_GLpref ");
        builder.AppendLine(" insert into Briroria_TempTable_KisToK3  ");
        builder.AppendLine(" select 账套名称='' ,序号='６' , 项目名称= '地址' , 项目内容=FAddress ,升级处理= '支持升级' from kis_GLpref  ");

        builder.AppendLine(" select * from Briroria_TempTable_KisToK3 order by FNO  ");
        builder.AppendLine(" drop table Briroria_TempTable_KisToK3 ");

        return builder.ToString();
    }
    /// <summary>
    /// 获取自动转账检查SQL
    /// </summary>
    private string GetGLAutoTranCheckSQL()
    {
        // Lists every auto-transfer template and puts the label and total count only on the row
        // whose ID equals the minimum ID. For example, IDs 5, 7 and 9 give count 3 on the row for
        // 5 and blank label and count on the rows for 7 and 9.
        StringBuilder builder = new StringBuilder();
        builder.AppendLine(" select 序号='' ,账套名称='' , ");
        builder.AppendLine("检查项目=case when FRecurID=FMinID then '自动转账模板' else '' end,");
        builder.AppendLine("数量=case when FRecurID=FMinID then cast(FNum as varchar(10)) else '' end,");
        builder.AppendLine("检查项目内容= FRecurName ");
        builder.AppendLine("from (select count(*) as FNum,Min(FRecurID) as FMinID from KIS_GLRecur) a ");
        // The aggregate subquery always returns one row, and the inner join then pairs it with
        // each template. An empty template table therefore yields no rows, and GetGLAutoTranInfo
        // reports that no templates exist.
        builder.AppendLine("inner join KIS_GLRecur b on 1=1");
        return builder.ToString();
    }

    /// <summary>
    /// 获取模式凭证检查SQL
    /// </summary>
    private string GetGLVchTemplateCheckSQL()
    {
        // Uses the same first-row-label layout as the auto-transfer query, applied to template
        // vouchers.
        StringBuilder builder = new StringBuilder();
        builder.AppendLine(" select 序号='' ,账套名称='' , ");
        builder.AppendLine("检查项目=case when FID=FMinID then '模式凭证' else '' end,");
        builder.AppendLine("数量=case when FID=FMinID then cast(FNum as varchar(10)) else '' end,");
        builder.AppendLine("检查项目内容= FName ");
        builder.AppendLine("from (select count(*) as FNum,Min(FID) as FMinID from KIS_GLVchTemplate) a ");
        // With a left join, an empty template table still yields one row whose ID, label, count
        // and name are all blank or NULL. CheckDataInfo counts it as one row and exports it.
        builder.AppendLine("left join KIS_GLVchTemplate b on 1=1");
        return builder.ToString();
    }
    /// <summary>
    /// 获取多栏账检查SQL
    /// </summary>
    private string GetGLMultiLdgCheckSQL()
    {
        // Same layout for multi-column ledger schemes. The left join here too returns one empty
        // row when the table has no schemes.
        StringBuilder builder = new StringBuilder();
        builder.AppendLine(" select 序号='' ,账套名称='' , ");
        builder.AppendLine("检查项目=case when FLdgID=FMinID then '多栏账方案' else '' end,");
        builder.AppendLine("数量=case when FLdgID=FMinID then cast(FNum as varchar(10)) else '' end,");
        builder.AppendLine("检查项目内容= FLdgName ");
        builder.AppendLine("from (select count(*) as FNum,Min(FLdgID) as FMinID from KIS_GLMcLdg) a ");
        builder.AppendLine("left join KIS_GLMcLdg b on 1=1");
        return builder.ToString();

    }

    /// <summary>
    /// Same layout for summary groups, keyed on the group ID. The left join also produces one blank
    /// row when no groups exist.
    /// </summary>
    private string GetGLExpGroupCheckSQL()
    {
        StringBuilder builder = new StringBuilder();
        builder.AppendLine(" select 序号='' ,账套名称='' , ");
        builder.AppendLine("检查项目=case when FExpGroupID=FMinID then '摘要类别' else '' end,");
        builder.AppendLine("数量=case when FExpGroupID=FMinID then cast(FNum as varchar(10)) else '' end,");
        builder.AppendLine("检查项目内容= FExpGroupName ");
        builder.AppendLine("from (select count(*) as FNum,Min(FExpGroupID) as FMinID from KIS_GLExpGroup) a ");
        builder.AppendLine("left join KIS_GLExpGroup b on 1=1");
        return builder.ToString();
    }

    /// <summary>
    /// Lists summaries grouped by their summary group. Subquery a supplies each group's summary
    /// count and lowest summary ID, and d supplies the lowest group ID overall.
    /// </summary>
    private string GetGLExpDetailCheckSQL()
    {
        StringBuilder builder = new StringBuilder();
        builder.AppendLine(" select 序号='' ,账套名称='' , ");
        // The '摘要' label appears once, on the row that holds both the lowest summary ID of its
        // group and the lowest group ID. The count shows on the first row of every group.
        builder.AppendLine("检查项目=case when FExpID=FMinID and c.FExpGroupID=d.FMinGroupID  then '摘要' else '' end,");
        builder.AppendLine("数量=case when FExpID=FMinID then cast(FNum as varchar(10)) else '' end,");
        // The group name prefixes the first summary of each group. Later rows are indented by
        // twice the group name's length plus three spaces; a two-character group name, for
        // example, gives 7 spaces.
        builder.AppendLine("检查项目内容= case when c.FExpGroupID =b.FExpGroupID and b.FExpID =FMinID then c.FExpGroupName + ' :  ' + FExp else space(len(c.FExpGroupName)*2 +3) + FExp end ");
        builder.AppendLine("from (select count(*) as FNum,Min(FExpID) as FMinID,FExpGroupID from KIS_GLExp Group by FExpGroupID) a ");
        builder.AppendLine("inner join KIS_GLExp b on a.FExpGroupID=b.FExpGroupID");
        builder.AppendLine("inner join KIS_GLExpGroup c on b.FExpGroupID=c.FExpGroupID ");
        // Supplies the lowest group ID to every row through a one-row cross join. Because the
        // joins are inner, summaries whose group is missing from the group table are left out.
        builder.AppendLine("inner join (select min(FExpGroupID)as FMinGroupID from KIS_GLExpGroup) d on 1=1");
        builder.AppendLine("order by b.FExpGroupID,b.FExpID");
        return builder.ToString();
    }

    /// <summary>
    /// Builds totals of non-deleted voucher lines per first-level account, followed by a
    /// grand-total row, a blank row and a row giving the period range and voucher count.
    /// </summary>
    private string GetGLVchDataCheckSQL()
    {
        StringBuilder builder = new StringBuilder();
        //凭证
        builder.AppendLine(" Set Nocount on ");
        builder.AppendLine(" if exists(SELECT 1 FROM sysobjects WHERE name = 'Briroria_TempTable_KisToK3') ");
        builder.AppendLine("drop table Briroria_TempTable_KisToK3");
        builder.AppendLine("select 科目代码 = FAccLen1,科目名称 = FAcctName,贷方金额 = sum(FCredit) ,借方金额 = sum(FDebit) ");
        builder.AppendLine("into Briroria_TempTable_KisToK3 from (");
        // Rolls each line up to its first-level account by taking the first FAcLen1 characters of
        // the code. For example, with FAcLen1=4, a debit of 300 on 100201 is added under 1002.
        builder.AppendLine("select a.FAcctID,left(a.FAcctID,(select FAcLen1 from KIS_GLPref )) as FAccLen1 ,b.FAcctName,a.FCredit,a.FDebit");
        builder.AppendLine("from KIS_GLVch a ");
        // The same prefix is used to find the first-level account's name. Lines whose prefix has
        // no account row drop out of both the detail and the total.
        builder.AppendLine("inner join KIS_GLAcct b on left(a.FAcctID,(select FAcLen1 from KIS_GLPref ))=b.FAcctID");
        builder.AppendLine("where isnull(a.FDeleted,0)=0 ");
        builder.AppendLine(") a ");
        builder.AppendLine("group by FAcctName,FAccLen1");
        // The total row applies the same filter and join as the detail rows, so its sums match the
        // sum of the detail rows.
        builder.AppendLine("union		--合计数据");
        builder.AppendLine("select 'ZZZZZZZZZZZZZZZZZ'as FAccLen1,'合计' as FAcctName, sum(FCredit) as FCredit,sum(FDebit) as FDebit");
        builder.AppendLine("from (");
        builder.AppendLine("select a.FAcctID,left(a.FAcctID,(select FAcLen1 from KIS_GLPref )) as FAccLen1 ,b.FAcctName,a.FCredit,a.FDebit");
        builder.AppendLine("from KIS_GLVch a ");
        builder.AppendLine("inner join KIS_GLAcct b on left(a.FAcctID,(select FAcLen1 from KIS_GLPref ))=b.FAcctID");
        builder.AppendLine("where isnull(a.FDeleted,0)=0 ");
        builder.AppendLine(") a  ");
        builder.AppendLine("union		--空行数据");
        builder.AppendLine("select 'ZZZZZZZZZZZZZZZZZZ'as FAccLen1,'', null,null");
        builder.AppendLine("union		--凭证总数");
        // The voucher-count row places the count in the debit column and the period range in the
        // name column.
        builder.AppendLine("select 'ZZZZZZZZZZZZZZZZZZZ'as FAccLen1,N'总账结账期间:' + isnull(GLPeriod,'') , null,VchNum");
        // A voucher is one distinct (group, number, period) combination. This count is not limited
        // by the deleted filter used for the amounts above.
        builder.AppendLine("from (select count(*) as VchNum from (SELECT Distinct FGroup,FNum,FPeriod From KIS_GLVch)a )a");
        // Forms the range as min--max of FPeriod. For example, periods 1 to 6 give '1--6'.
        builder.AppendLine("inner join (SELECT cast(min(FPeriod)as varchar(10)) + '--' + cast(max(FPeriod)as varchar(10)) as GLPeriod From KIS_GLVch) b on 1=1");
        builder.AppendLine("ORDER BY FAccLen1");
        // Converts the debit column to text so that the count row can carry the '凭证张数: ' prefix.
        // Codes starting with nine 'Z' characters are blanked so the sentinel rows show no code.
        builder.AppendLine(" select case when [科目代码] like 'ZZZZZZZZZ%' then '' else [科目代码] end as [科目代码],[科目名称],[贷方金额],case when [科目名称] like '总账结账期间:%' then N'凭证张数: ' else '' end + convert(varchar(50),[借方金额]) as [借方金额] Into #Briroria_TempTableVch_KisToK3 from Briroria_TempTable_KisToK3 --order by 科目代码    ");
        builder.AppendLine(" select * from #Briroria_TempTableVch_KisToK3  ");
        builder.AppendLine(" drop table Briroria_TempTable_KisToK3 ");
        builder.AppendLine(" drop table #Briroria_TempTableVch_KisToK3 ");
        return builder.ToString();
    }

    /// <summary>
    /// Only period == 0 is tested. Zero selects the start-period variant with opening figures; any
    /// other value selects the current-period variant with opening, year-to-date and closing
    /// figures.
    /// </summary>
    private string GetGLBalanceDataCheckSQL(int period)
    {
        StringBuilder builder = new StringBuilder();
        if (period == 0)
        {
            // The label combines account code, name and, unless the object ID is '*', the
            // accounting item's ID and name. For example: '1122 应收账款 001-客户A'.
            builder.AppendLine("SELECT [科目代码名称（核算项目）]=a.FAcctID + ' ' + b.FAcctName + case when a.FObjID = '*' then '' else  ' ' + a.FObjID + '-' + c.FObjName end,");
            builder.AppendLine("    币别=d.FCyID + ' ' + d.FCyName,");
            // Backs the start period's own activity out of year-to-date. For example, a YTD debit
            // of 900 with a period debit of 200 shows 700.
            builder.AppendLine("    累计借方=a.FYTDDebit - a.FDebit,");
            builder.AppendLine("    累计贷方=a.FYTDCredit - a.FCredit,");
            builder.AppendLine("    方向=case when b.FDC='D' and a.FBegBal <>0 then '借' when b.FDC='C' and a.FBegBal <>0 then '贷' else '平' end,");
            // Opening balances are stored with debit as positive. Credit-direction accounts are
            // negated so they show positive in their own direction; for example, a stored -500 on
            // a 'C' account shows 500.
            builder.AppendLine("    期初余额=case when b.FDC='D' THEN a.FBegBal ELSE -(a.FBegBal) END,");
            // Subtracts the profit-and-loss amount of the start period from YTD. This uses a left
            // join, so when the P&L table has no matching row FAmt is NULL and the result is NULL.
            builder.AppendLine("    本年累计损益科目发生额=case when b.FDC='D' THEN FYTD - e.FAmt ELSE -(FYTD - e.FAmt) END");
            builder.AppendLine("FROM KIS_GLBal a");
            builder.AppendLine("inner join KIS_GLAcct b on a.FAcctID=b.FAcctID");
            builder.AppendLine("inner join KIS_GLObj c on a.FObjID=c.FObjID and a.FClsID=c.FClsID");
            builder.AppendLine("inner join KIS_GLCy d on a.FCyID=d.FCyID");
            builder.AppendLine("Left join KIS_GLPnL e on a.FPeriod=e.FPeriod and a.FAcctID=e.FAcctID and d.FCyID=e.FCyID and e.FObjID=c.FObjID and e.FClsID=c.FClsID");
            // Filters to the start period, to first-level accounts (code length equal to FAcLen1),
            // to non-converted rows, and to real currencies. Rows with currency '*' are reported
            // by the quantity/base-currency query instead.
            builder.AppendLine("where a.FPeriod=isnull((select FStartPeriod from KIS_GLPref),0)	--初始化期间数据");
            builder.AppendLine("and len(a.FAcctID)=isnull((select FAcLen1 from KIS_GLPref),0) 	--取一级科目数据");
            builder.AppendLine("and isnull(a.FBase,0)=0 --不取折合本位币 ");
            builder.AppendLine("and isnull(a.FCyID,'*')<>'*' 	--综合本位币另外提供");
            builder.AppendLine("order by a.FAcctID,c.FClsID,c.FObjID");
        }
        else
        {
            builder.AppendLine("SELECT [科目代码名称（核算项目）]=a.FAcctID + ' ' + b.FAcctName + case when a.FObjID = '*' then '' else  ' ' + a.FObjID + '-' + c.FObjName end,");
            builder.AppendLine("    币别=d.FCyID + ' ' + d.FCyName,");
            // Splits the signed opening balance into two columns. For example, -500 gives a debit
            // of 0 and a credit of 500, while 300 gives a debit of 300 and a credit of 0.
            builder.AppendLine("    期初借方余额=case when a.FBegBal >0 then a.FBegBal else 0 end ,");
            builder.AppendLine("    期初贷方余额=case when a.FBegBal <0 then ABS(a.FBegBal) else 0 end ,");
            builder.AppendLine("    累计借方=a.FYTDDebit,");
            builder.AppendLine("    累计贷方=a.FYTDCredit,");
            builder.AppendLine("    方向=case when b.FDC='D' and a.FBegBal <>0 then '借' when b.FDC='C' and a.FBegBal <>0 then '贷' else '平' end,");
            builder.AppendLine("    期末借方余额=case when a.FEndBal >0 then ABS(a.FEndBal) else 0 end ,");
            builder.AppendLine("    期末贷方余额=case when a.FEndBal <0 then ABS(a.FEndBal) else 0 end ,");
            builder.AppendLine("    本年累计损益科目发生额=case when b.FDC='D' then FYTD else -FYTD end");
            builder.AppendLine("FROM KIS_GLBal a");
            builder.AppendLine("inner join KIS_GLAcct b on a.FAcctID=b.FAcctID");
            builder.AppendLine("inner join KIS_GLObj c on a.FObjID=c.FObjID and a.FClsID=c.FClsID");
            builder.AppendLine("inner join KIS_GLCy d on a.FCyID=d.FCyID");
            builder.AppendLine("Left join KIS_GLPnL e on a.FPeriod=e.FPeriod and a.FAcctID=e.FAcctID and d.FCyID=e.FCyID and e.FObjID=c.FObjID and e.FClsID=c.FClsID");
            // The current-period variant reads FCurrPeriod and falls back to 1 when it is NULL.
            // The start-period variant falls back to 0 when FStartPeriod is NULL.
            builder.AppendLine("where a.FPeriod=isnull((select FCurrPeriod from KIS_GLPref),1)	--当前期间数据");
            builder.AppendLine("and len(a.FAcctID)=isnull((select FAcLen1 from KIS_GLPref),0) 	--取一级科目数据");
            builder.AppendLine("and isnull(a.FBase,0)=0 --不取折合本位币 ");
            builder.AppendLine("and isnull(a.FCyID,'*')<>'*' 	--综合本位币另外提供");
            builder.AppendLine("order by a.FAcctID,c.FClsID,c.FObjID");

        }
        return builder.ToString();

    }

    /// <summary>
    /// The parameterless form is equivalent to passing 0, which is the start-period variant.
    /// </summary>
    private string GetGLBalanceDataCheckSQL()
    {
        return this.GetGLBalanceDataCheckSQL(0);
    }

    /// <summary>
    /// Builds the balance rows in composite base currency (currency '*') for first-level accounts
    /// and adds quantity figures. It uses the work table so that quantities can be overwritten
    /// after the first select.
    /// </summary>
    private string GetGLQtyBalanceDataCheckSQL(int period)
    {
        StringBuilder builder = new StringBuilder();
        //期初对应Sheet
        if (period == 0)
        {
            builder.AppendLine("Set Nocount on ");
            builder.AppendLine("if exists(SELECT 1 FROM sysobjects WHERE name = 'Briroria_TempTable_KisToK3') ");
            builder.AppendLine("drop table Briroria_TempTable_KisToK3");
            builder.AppendLine("SELECT a.FAcctID,a.fclsid,a.fobjid,");
            builder.AppendLine("[科目代码名称（核算项目）]=a.FAcctID + ' ' + E.FAcctName + case when a.FObjID = '*' then '' else  ' ' + a.FObjID + '-' + c.FObjName end, ");
            builder.AppendLine("币别='综合本位币',");
            // The first-pass quantities come from the quantity table matched on period, account,
            // class and object through a left join. They are NULL where no quantity row matches,
            // and they are replaced below for account-level rows.
            builder.AppendLine("累计借方数量 =	B.FYTDDebit-B.FDebit,	");
            builder.AppendLine("累计借方金额 =	a.FYTDDebit-a.FDebit,	");
            builder.AppendLine("累计贷方数量 =	B.FYTDCredit-B.FCredit,	");
            builder.AppendLine("累计贷方金额 =	a.FYTDCredit-a.FCredit,	");
            builder.AppendLine("方向 =	case when e.FDC='D' and a.FBegBal <>0 then '借' when e.FDC='C' and a.FBegBal <>0 then '贷' else '平' end,");
            builder.AppendLine("期初数量 =B.FBegQty,");
            // Opening amounts are signed to each account's direction. A zero balance gives 0,
            // regardless of direction.
            builder.AppendLine("期初金额=case when e.FDC='D' and a.FBegBal <>0 then a.FBegBal when e.FDC='C' and a.FBegBal <>0 then -(a.FBegBal) else 0 end ,");
            builder.AppendLine("损益科目实际发生额=case when e.FDC='D' then f.FYTD-FAmt else -(f.FYTD-FAmt) end");
            builder.AppendLine("INTO Briroria_TempTable_KisToK3");
            builder.AppendLine("FROM KIS_GLBal A ");
            builder.AppendLine("Left JOIN KIS_GLQtyBal B ON A.FPeriod = B.FPeriod AND A.FAcctID = B.FAcctID AND A.FClsID = B.FClsID AND A.FObjID = B.FObjID ");
            builder.AppendLine("inner join KIS_GLObj c on a.FObjID=c.FObjID and a.FClsID=c.FClsID");
            builder.AppendLine("inner join KIS_GLCy d on a.FCyID=d.FCyID");
            builder.AppendLine("inner join KIS_GLAcct e on a.FAcctID=e.FAcctID ");
            builder.AppendLine("Left join KIS_GLPnL f on a.FPeriod=f.FPeriod and a.FAcctID=f.FAcctID and d.FCyID=f.FCyID and f.FObjID=c.FObjID and f.FClsID=c.FClsID");
            builder.AppendLine("WHERE A.FPeriod = isnull((select FStartPeriod from KIS_GLPref),0)   --当前期间数据");
            builder.AppendLine("and isnull(A.FCyID,'*')='*' 						--综合本位币");
            builder.AppendLine("and isnull(a.FBase,0)=0 						--不取折合本位币  ");
            builder.AppendLine("and len(a.FAcctID)=isnull((select FAcLen1 from KIS_GLPref),0) 	--取一级科目数据");
            builder.AppendLine("order by a.FPeriod,a.facctid,a.fclsid,a.fobjid");
            // Replaces quantities only on account-level rows (class 0, object '*'). It uses sums
            // of every quantity row in the start period whose code prefix matches the first-level
            // account.
            builder.AppendLine("update Briroria_TempTable_KisToK3");
            // Opening quantity is stored as an absolute value. A summed -8, for example, is shown
            // as 8.
            builder.AppendLine("set  [期初数量] =ABS(B.FBegQty), ");
            builder.AppendLine("    [累计借方数量] =	B.FYTDDebit,	");
            builder.AppendLine("    [累计贷方数量] =	B.FYTDCredit	");
            builder.AppendLine("from Briroria_TempTable_KisToK3 a");
            builder.AppendLine("inner join ");
            // For the start period, year-to-date quantities exclude the period's own movement.
            // Each term is isnull-guarded so missing values count as zero.
            builder.AppendLine("( select facctid,sum(isnull(FBegQty,0)) as FBegQty,sum(isnull(FYTDDebit,0)-isnull(FDebit,0)) as FYTDDebit,sum(isnull(FYTDCredit,0)-isnull(FCredit,0)) as FYTDCredit,sum(isnull(FEndQty,0)) as FEndQty");
            builder.AppendLine("from(");
            // Groups sub-accounts under their first-level code. For example, with FAcLen1=4,
            // quantities of 3 on 100101 and 5 on 100102 sum to 8 for 1001.
            builder.AppendLine("select left(Facctid,isnull((select FAcLen1 from KIS_GLPref),1)) as facctid,FBegQty,FYTDDebit,FYTDCredit,FEndQty,FDebit,FCredit ");
            builder.AppendLine("from kis_glqtybal where FPeriod =isnull((select FStartPeriod from KIS_GLPref),0) and fclsid=0 and fobjid='*' )A");
            builder.AppendLine("group by facctid ");
            builder.AppendLine(") b on b.Facctid = a.facctid and a.fclsid=0 and a.fobjid='*'");
            // Returns only the display columns. The key columns FAcctID, fclsid and fobjid exist
            // just for the update join.
            builder.AppendLine("select [科目代码名称（核算项目）], [币别],");
            builder.AppendLine("[累计借方数量],");
            builder.AppendLine("[累计借方金额],");
            builder.AppendLine("[累计贷方数量],	");
            builder.AppendLine("[累计贷方金额],	");
            builder.AppendLine("[方向],");
            builder.AppendLine("[期初数量],");
            builder.AppendLine("[期初金额],");
            builder.AppendLine("[损益科目实际发生额] from Briroria_TempTable_KisToK3 ");
            builder.AppendLine("drop table Briroria_TempTable_KisToK3");
        }
        //期间余额SHEET
        else
        {
            builder.AppendLine("Set Nocount on ");
            builder.AppendLine("if exists(SELECT 1 FROM sysobjects WHERE name = 'Briroria_TempTable_KisToK3') ");
            builder.AppendLine("drop table Briroria_TempTable_KisToK3");
            builder.AppendLine("SELECT a.FAcctID,a.fclsid,a.fobjid,");
            builder.AppendLine("[科目代码名称（核算项目）]=a.FAcctID + ' ' + E.FAcctName + case when a.FObjID = '*' then '' else  ' ' + a.FObjID + '-' + c.FObjName end, ");
            builder.AppendLine("币别='综合本位币',");
            builder.AppendLine("    期初数量 =B.FBegQty,");
            builder.AppendLine("    期初借方余额=case when a.FBegBal >0 then a.FBegBal else 0 end ,");
            builder.AppendLine("    期初贷方余额=case when a.FBegBal <0 then ABS(a.FBegBal) else 0 end ,");
            builder.AppendLine("累计借方数量 =	B.FYTDDebit,	");
            builder.AppendLine("累计借方金额 =	a.FYTDDebit,	");
            builder.AppendLine("累计贷方数量 =	B.FYTDCredit,	");
            builder.AppendLine("累计贷方金额 =	a.FYTDCredit,	");
            builder.AppendLine("    期末数量 =B.FEndQty,");
            builder.AppendLine("    期末借方余额=case when a.FEndBal >0 then ABS(a.FEndBal) else 0 end ,");
            builder.AppendLine("    期末贷方余额=case when a.FEndBal <0 then ABS(a.FEndBal) else 0 end ,");
            // In the current-period variant, debit-direction accounts keep the signed P&L YTD
            // value and the others show its absolute value.
            builder.AppendLine("    损益科目实际发生额=case when e.FDC='D' then f.FYTD else ABS(f.FYTD) end");
            builder.AppendLine("INTO Briroria_TempTable_KisToK3");
            builder.AppendLine("FROM KIS_GLBal A ");
            builder.AppendLine("Left JOIN KIS_GLQtyBal B ON A.FPeriod = B.FPeriod AND A.FAcctID = B.FAcctID AND A.FClsID = B.FClsID AND A.FObjID = B.FObjID ");
            builder.AppendLine("inner join KIS_GLObj c on a.FObjID=c.FObjID and a.FClsID=c.FClsID");
            builder.AppendLine("inner join KIS_GLCy d on a.FCyID=d.FCyID");
            builder.AppendLine("inner join KIS_GLAcct e on a.FAcctID=e.FAcctID ");
            builder.AppendLine("Left join KIS_GLPnL f on a.FPeriod=f.FPeriod and a.FAcctID=f.FAcctID and d.FCyID=f.FCyID and f.FObjID=c.FObjID and f.FClsID=c.FClsID");
            // Uses FCurrPeriod, defaulting to 0. The update below also sets closing quantity from
            // the summed FEndQty, and year-to-date values are taken in full, with no subtraction.
            builder.AppendLine("WHERE A.FPeriod = isnull((select FCurrPeriod from KIS_GLPref),0)   --当前期间数据");
            builder.AppendLine("and isnull(A.FCyID,'*')='*' 						--综合本位币");
            builder.AppendLine("and isnull(a.FBase,0)=0 						--不取折合本位币  ");
            builder.AppendLine("and len(a.FAcctID)=isnull((select FAcLen1 from KIS_GLPref),0) 	--取一级科目数据");
            builder.AppendLine("order by a.FPeriod,a.facctid,a.fclsid,a.fobjid");
            builder.AppendLine("update Briroria_TempTable_KisToK3");
            builder.AppendLine("set  [期初数量] =ABS(B.FBegQty), ");
            builder.AppendLine("    [累计借方数量] =	B.FYTDDebit,	");
            builder.AppendLine("    [累计贷方数量] =	B.FYTDCredit,	");
            builder.AppendLine("    [期末数量] =B.FEndQty ");
            builder.AppendLine("from Briroria_TempTable_KisToK3 a");
            builder.AppendLine("inner join ");
            builder.AppendLine("( select facctid,sum(isnull(FBegQty,0)) as FBegQty,sum(isnull(FYTDDebit,0)) as FYTDDebit,sum(isnull(FYTDCredit,0)) as FYTDCredit,sum(isnull(FEndQty,0)) as FEndQty");
            builder.AppendLine("from(");
            builder.AppendLine("select left(Facctid,isnull((select FAcLen1 from KIS_GLPref),1)) as facctid,FBegQty,FYTDDebit,FYTDCredit,FEndQty ");
            builder.AppendLine("from kis_glqtybal where FPeriod =isnull((select FCurrPeriod from KIS_GLPref),0) and fclsid=0 and fobjid='*' )A");
            builder.AppendLine("group by facctid ");
            builder.AppendLine(") b on b.Facctid = a.facctid and a.fclsid=0 and a.fobjid='*'");
            builder.AppendLine("select [科目代码名称（核算项目）], [币别],");
            builder.AppendLine("[期初数量],");
            builder.AppendLine("[期初借方余额],");
            builder.AppendLine("[期初贷方余额],");
            builder.AppendLine("[累计借方数量],	");
            builder.AppendLine("[累计借方金额],	");
            builder.AppendLine("[累计贷方数量],	");
            builder.AppendLine("[累计贷方金额],	");
            builder.AppendLine("[期末数量],");
            builder.AppendLine("[期末借方余额],");
            builder.AppendLine("[期末贷方余额],");
            builder.AppendLine("[损益科目实际发生额] from Briroria_TempTable_KisToK3 ");
            builder.AppendLine("drop table Briroria_TempTable_KisToK3");
        }
        return builder.ToString();
    }

    private string GetGLQtyBalanceDataCheckSQL()
    {
        return GetGLQtyBalanceDataCheckSQL(0);
    }

    /// <summary>
    /// Finds accounts that carry start-period balance or quantity data and are set up for multiple
    /// accounting-item kinds. At least two of customer, department and employee must be flagged, or
    /// a class ID above 3 plus one of them.
    /// </summary>
    private string GetGLBeginBalanceItemCheckSQL()
    {
        StringBuilder builder = new StringBuilder();
        builder.AppendLine(" set nocount on ");
        // Results go into a session-local temp table. The literal column marks which source,
        // balance or quantity, the account came from.
        builder.AppendLine("SELECT DISTINCT FAccountID,cast('t_Balance' AS VARCHAR(100)) AS FTableName INTO #Tmp_Mult_Item");
        builder.AppendLine("FROM (SELECT DISTINCT b.FAcctID AS FAccountID,b.FClsID ");
        builder.AppendLine(" FROM KIS_GLbal b INNER JOIN ");
        builder.AppendLine("        KIS_GLAcct a ON b.FAcctID = a.FAcctID");
        // An account qualifies only when it has a nonzero opening balance or nonzero year-to-date
        // movement before the start period's own activity.
        builder.AppendLine(" WHERE (b.FBegBal <> 0 OR (FYtdDebit - FDebit <> 0) OR (FYtdCredit - FCredit <> 0))  ");
        builder.AppendLine(" and ( ( a.fdepartment<>0 and a.femployee<>0) ");
        builder.AppendLine("or (a.fcustomer<>0  and a.femployee<>0) ");
        builder.AppendLine("or (a.fcustomer<>0  and a.fdepartment<>0) ");
        builder.AppendLine("or  (a.fclsId>3 and (a.fcustomer<>0 or a.fdepartment<>0 or a.femployee<>0)) ) ");
        builder.AppendLine(" AND b.FPeriod = isnull((select FStartPeriod from KIS_GLPref),0) ");
        builder.AppendLine(")a ");
        builder.AppendLine("GROUP BY FAccountID");
        // Counts distinct (account, class) pairs. An account from the balance side is listed only
        // when its balances span more than one class.
        builder.AppendLine("HAVING COUNT(FAccountID) > 1");
        builder.AppendLine("union ");
        // The quantity side has no HAVING, so any qualifying account appears. UNION removes
        // duplicate (account, source) rows.
        builder.AppendLine("SELECT DISTINCT FAccountID,'t_QuantityBalance'");
        builder.AppendLine("FROM (SELECT DISTINCT q.FAcctID AS FAccountID,q.FClsID ");
        builder.AppendLine("  FROM KIS_GLQtybal q INNER JOIN");
        builder.AppendLine("       KIS_GLAcct a ON q.FAcctID = a.FAcctID");
        builder.AppendLine("  WHERE (FBegQty <> 0 OR (FYtdDebit - FDebit <> 0) OR (FYtdCredit - FCredit <> 0)) ");
        builder.AppendLine(" and ( ( a.fdepartment<>0 and a.femployee<>0) ");
        builder.AppendLine("or (a.fcustomer<>0  and a.femployee<>0) ");
        builder.AppendLine("or (a.fcustomer<>0  and a.fdepartment<>0) ");
        builder.AppendLine("or  (a.fclsId>3 and (a.fcustomer<>0 or a.fdepartment<>0 or a.femployee<>0)) ) ");
        builder.AppendLine("AND FPeriod = isnull((select FStartPeriod from KIS_GLPref),0)");
        builder.AppendLine(" )a");
        builder.AppendLine("GROUP BY FAccountID");
        builder.AppendLine("select * from #Tmp_Mult_Item");
        builder.AppendLine(" drop table #Tmp_Mult_Item");
        return builder.ToString();
    }

    #region 凭证完整性SQL根据不同的条件查询凭证信息
    /// <summary>
    /// Returns voucher lines in posting order, with account names expanded across every level.
    /// filter is appended verbatim after WHERE, and a blank or whitespace filter means all lines.
    /// </summary>
    private string GetGLVchIntegralityCheckSQL(string filter)
    {
        StringBuilder builder = new StringBuilder();
        builder.AppendLine("Set Nocount on ");
        builder.AppendLine("if exists(SELECT 1 FROM sysobjects WHERE name = 'Briroria_TempTable_KisToK3')");
        builder.AppendLine("drop table Briroria_TempTable_KisToK3");
        builder.AppendLine("select ");
        builder.AppendLine("日期=FDate,");
        builder.AppendLine("凭证字号=FGroup + '-' + cast(FNum as varchar(10)),");
        builder.AppendLine("摘要=FExp, ");
        builder.AppendLine("科目代码=FAcctID,");
        // The name column starts as 500 spaces so that the level-by-level UPDATEs have room. rtrim
        // removes the padding on the first concatenation.
        builder.AppendLine("科目名称=space(500),");
        builder.AppendLine("币别=FCyID,");
        // The exchange rate is filled only for lines whose currency differs from the base
        // currency; base-currency lines get ''.
        builder.AppendLine("汇率=case when isnull(FCyID,'') <> (select FBaseCy from KIS_GLpref) then FExchRate else '' end,");
        builder.AppendLine("原币金额=FFcyAmt,");
        builder.AppendLine("借方金额=FDebit,");
        builder.AppendLine("贷方金额=FCredit,");
        builder.AppendLine("数量=FQty,");
        builder.AppendLine("单价=FPrice");
        builder.AppendLine("INTO Briroria_TempTable_KisToK3");
        builder.AppendLine("from KIS_GLVch ");
        if (filter.Trim() != "")
        {
            builder.AppendLine("where " + filter);
        }
        builder.AppendLine("order by FPeriod,FDate,FSerialNum,FGroup,FNum,FEntryID");
        builder.AppendLine("--更新科目名称");
        builder.AppendLine("Declare @sSQL as varchar(5000)");
        builder.AppendLine("Declare @iAcctLevels as int");
        builder.AppendLine("Declare @iAcctLevel as int");
        // Loops once per account level. When FAcLevels is NULL it defaults to 0 and the loop does
        // not run, leaving names blank.
        builder.AppendLine("set @iAcctLevels =isnull((select FAcLevels from KIS_GLPref),0)");
        builder.AppendLine("set @iAcctLevel=1 ");
        builder.AppendLine("while @iAcctLevel<=@iAcctLevels");
        builder.AppendLine("Begin");
        // Dynamic SQL is needed because the length column name FAcLen1..FAcLenN changes with the
        // level. The update appends that level's account name, with ' - ' before every level after
        // the first.
        builder.AppendLine("    set @sSQL ='update Briroria_TempTable_KisToK3 set 科目名称=rtrim(a.科目名称) + case when ' + cast(@iAcctLevel as varchar(10)) + '=1 then '''' else  '' - '' end + b.FAcctName' + char(10)");
        builder.AppendLine("    set @sSQL =@sSQL + 'from Briroria_TempTable_KisToK3  a' + char(10)");
        // For example, with lengths 4 and 6, code 100201 gets the name of 1002 at level 1 and then
        // ' - ' plus the name of 100201 at level 2.
        builder.AppendLine("    set @sSQL =@sSQL + 'inner join KIS_GLAcct b on left(a.科目代码,isnull((select FAcLen'  + cast(@iAcctLevel as varchar(10)) + ' from KIS_GLPref),999))=b.FAcctID ' + char(10)");
        // Codes shorter than a level's length are skipped at that level. A NULL length becomes
        // 999, which no code reaches, so that level changes nothing.
        builder.AppendLine("    set @sSQL =@sSQL + 'where len(a.科目代码) >= isnull((select FAcLen'  + cast(@iAcctLevel as varchar(10)) + ' from KIS_GLPref),999) ' + char(10)");
        builder.AppendLine("    exec( @sSQL)");
        builder.AppendLine("    set @iAcctLevel=@iAcctLevel + 1");
        builder.AppendLine("end");
        builder.AppendLine("select * from Briroria_TempTable_KisToK3");
        builder.AppendLine("drop table Briroria_TempTable_KisToK3");
        return builder.ToString();
    }
    /// <summary>
    /// 获取凭证为负数的检查
    /// </summary>
    private LogInfo GetGLVchPricePegativeInfo(string srcdb, string destdb, string logFilePath, string xlsSheetName)
    {
        // Counts voucher lines with a negative unit price. The detailed rows serve only for the
        // count; the sheet receives a single hint row.
        LogInfo log = new LogInfo();
        try
        {
            log.TableName = xlsSheetName + "检查....";

            DataTable dtData = OperateData.GetDataTable(srcdb, this.GetGLVchIntegralityCheckSQL(" FPrice < 0 "));
            if (dtData.Rows.Count > 0)
            {
                log.Description = xlsSheetName + "检查完成,表中共"
                    + dtData.Rows.Count.ToString()
                    + "条凭证数据出现单价为负数，见文件：" + logFilePath
                    + " 。 由于K3不允许凭证中的单价为负数,这些凭证数据升级时将取其单价的绝对值作为其单价。";
                log.LogFile = xlsSheetName;
                // dtData is replaced by a one-row hint query, so the exported sheet holds the
                // advice text, not the voucher lines.
                dtData = OperateData.GetDataTable(srcdb,"select [提示] =N'本账套存在单价为负数的凭证，K3不允许凭证中的单价为负数，建议升级前将此类凭证的单价改为正数。若未修改，升级时将取其绝对值，金额不变。' ");
                LogExcel.ExportExcel(logFilePath, xlsSheetName, dtData);
            }
            else
            {
                log.Description = xlsSheetName + "检查完成,表中无凭证单价为负数的凭证数据!";
            }
            // Type and FailStatus are set to Normal on both the found and the not-found paths.
            // Only the catch block sets Type to Error.
            log.Type = LogType.Normal;
            log.FailStatus = OnFailStauts.Normal;
            return log;
        }
        catch (Exception ex)
        {
            // On an exception, Type is Error and the message is appended to Description.
            // FailStatus and LogFile are not assigned here, and no sheet is written.
            log.Type = LogType.Error;
            log.Description = xlsSheetName + "检查出现异常错误:" + ex.Message;
            return log;
        }
        finally
        {
        }
    }

    /// <summary>
    /// 获取无凭证字凭证的检查
    /// </summary>
    private LogInfo GetGLVchNoVchGroupInfo(string srcdb, string destdb, string logFilePath, string xlsSheetName)
    {
        // Counts voucher lines whose group word is NULL or empty, and exports a hint saying those
        // vouchers will receive a default group word.
        LogInfo log = new LogInfo();
        try
        {
            log.TableName = xlsSheetName + "检查....";

            // isnull(FGroup,'')='' treats NULL and empty group words the same way.
            DataTable dtData = OperateData.GetDataTable(srcdb, this.GetGLVchIntegralityCheckSQL(" isnull(FGroup,'')='' "));
            if (dtData.Rows.Count > 0)
            {
                log.Description = xlsSheetName + "检查完成,表中共"
                    + dtData.Rows.Count.ToString()
                    + "条无凭证字的凭证数据，见文件：" + logFilePath
                    + " 。 由于K3不允许凭证无凭证字,这些凭证数据升级时将默认其凭证字为【KIS】。";
                log.LogFile = xlsSheetName;
                dtData = OperateData.GetDataTable(srcdb, "select [提示] =N'检查到有凭证没有凭证字，由于K3凭证必须有凭证字，升级后所有凭证字为空的凭证的凭证字统一修改为【KIS】字。'");
                LogExcel.ExportExcel(logFilePath, xlsSheetName, dtData);
            }
            else
            {
                log.Description = xlsSheetName + "检查完成,表中不存在凭证无凭证字的凭证数据!";
            }
            log.Type = LogType.Normal;
            log.FailStatus = OnFailStauts.Normal;
            return log;
        }
        catch (Exception ex)
        {
            log.Type = LogType.Error;
            log.Description = xlsSheetName + "检查出现异常错误:" + ex.Message;
            return log;
        }
        finally
        {
        }
    }

     /// <summary>
     /// Counts voucher lines whose currency differs from the base currency in the preference table.
     /// A NULL currency becomes '' and so is counted too, unless the base currency is itself ''.
     /// </summary>
     private LogInfo GetGLVchForeignCyInfo(string srcdb, string destdb, string logFilePath, string xlsSheetName)
    {
        LogInfo log = new LogInfo();
        try
        {
            log.TableName = xlsSheetName + "检查....";

            DataTable dtData = OperateData.GetDataTable(srcdb, this.GetGLVchIntegralityCheckSQL(" isnull(FCyID,'') <> (select FBaseCy from KIS_GLpref) "));
            if (dtData.Rows.Count > 0)
            {
                log.Description = xlsSheetName + "检查完成,表中共"
                    + dtData.Rows.Count.ToString()
                    + "条外币凭证数据，见文件：" + logFilePath
                    + " 。 升级前请查看是否进行了期末调汇，避免出现数据错误。";
                log.LogFile = xlsSheetName;
                dtData = OperateData.GetDataTable(srcdb, "select [提示] =N'本账套存在外币凭证，请查看是否进行了期末调汇，避免出现数据错误' ");
                LogExcel.ExportExcel(logFilePath, xlsSheetName, dtData);
            }
            else
            {
                // The not-found description does not mention foreign currency; it reports that no
                // voucher data was found.
                log.Description = xlsSheetName + "检查完成,表中无凭证数据!";
            }
            log.Type = LogType.Normal;
            log.FailStatus = OnFailStauts.Normal;
            return log;
        }
        catch (Exception ex)
        {
            log.Type = LogType.Error;
            log.Description = xlsSheetName + "检查出现异常错误:" + ex.Message;
            return log;
        }
        finally
        {
        }
    }
    #endregion

    #region 账套设置检查
    /// <summary>
    /// 多栏账方案检查
    /// </summary>
    private LogInfo GetGLMultimodeAcctInfo(string srcdb, string destdb, string logFilePath, string xlsSheetName)
    {
        // Lists the multi-column detail ledger schemes only to count them. When any exist, the
        // sheet holds a hint that they must be set up again after the upgrade.
        LogInfo log = new LogInfo();
        try
        {
            log.TableName = xlsSheetName + "检查....";
            // Unlike the ledger-scheme query in GetGLMultiLdgCheckSQL, this plain select returns
            // no rows for an empty table, so the not-found branch is reachable.
            DataTable dtData = OperateData.GetDataTable(srcdb, " select 多栏明细账方案=FLdgName from KIS_GLMcLdg ");
            if (dtData.Rows.Count > 0)
            {
                log.Description = xlsSheetName + "检查完成,表中共"
                    + dtData.Rows.Count.ToString()
                    + "条多栏明细账方案数据，见文件：" + logFilePath
                    + " 。 KIS账套的多栏式明细账方案与K3V10.3存在根本性的差异，不支持升级，请在升级后进入K3V10.3重新设置。";
                log.LogFile = xlsSheetName;
                dtData = OperateData.GetDataTable(srcdb, "select [提示] =N'KIS账套的多栏式明细账方案与K3V10.3存在根本性的差异，不支持升级，请在升级后进入K3V10.3重新设置。' ");
                LogExcel.ExportExcel(logFilePath, xlsSheetName, dtData);
            }
            else
            {
                log.Description = xlsSheetName + "检查完成,表中无多栏明细账方案!";
            }
            log.Type = LogType.Normal;
            log.FailStatus = OnFailStauts.Normal;
            return log;
        }
        catch (Exception ex)
        {
            log.Type = LogType.Error;
            log.Description = xlsSheetName + "检查出现异常错误:" + ex.Message;
            return log;
        }
        finally
        {
        }
    }
    #endregion

    #region 账务和账套检查
    /// <summary>
    /// Runs the auto-transfer listing. Any row at all triggers a hint sheet saying template
    /// formulas are not upgraded; the listing itself is not exported.
    /// </summary>
    private LogInfo GetGLAutoTranInfo(string srcdb, string destdb, string logFilePath, string xlsSheetName)
    {
        LogInfo log = new LogInfo();
        try
        {
            log.TableName = xlsSheetName + "检查....";
            DataTable dtData = OperateData.GetDataTable(srcdb, this.GetGLAutoTranCheckSQL());
            if (dtData.Rows.Count > 0)
            {
                // This description gives no row count, unlike the other runners.
                log.Description = xlsSheetName + "检查完成。";
                log.LogFile = xlsSheetName;
                dtData = OperateData.GetDataTable(srcdb,"select [提示] =N'自动转账模板中的公式由于KIS与K3的公式完全不同，不支持升级' ");
                LogExcel.ExportExcel(logFilePath, xlsSheetName, dtData);
            }
            else
            {
                log.Description = xlsSheetName + "检查完成,表中无自动转账模板数据!";
            }
            log.Type = LogType.Normal;
            log.FailStatus = OnFailStauts.Normal;
            return log;
        }
        catch (Exception ex)
        {
            log.Type = LogType.Error;
            log.Description = xlsSheetName + "检查出现异常错误:" + ex.Message;
            return log;
        }
        finally
        {
        }
    }

    /// <summary>
    /// Shared runner for checks whose full result is the report. It runs checkSql against srcdb
    /// and, when there are rows, writes them to the sheet xlsSheetName in logFilePath. LogFile
    /// keeps the sheet name so the caller can find it.
    /// </summary>
    private LogInfo CheckDataInfo(string srcdb, string destdb, string logFilePath, string xlsSheetName, string checkSql)
    {
        LogInfo log = new LogInfo();
        try
        {
            log.TableName = xlsSheetName + "检查....";
            // Only srcdb is queried; none of these runners query destdb.
            DataTable dtData = OperateData.GetDataTable(srcdb, checkSql);
            if (dtData.Rows.Count > 0)
            {
                // The row count in the message includes every result row, including blank or
                // sentinel rows such as the voucher-total and empty-table rows.
                log.Description = xlsSheetName + "检查完成,表中共"
                    + dtData.Rows.Count.ToString()
                    + "条检查数据,见文件:" + logFilePath;
                log.LogFile = xlsSheetName;
                // One sheet is written per check name. Each caller passes a different name, so the
                // sheets of one run sit side by side in the same workbook.
                LogExcel.ExportExcel(logFilePath, xlsSheetName, dtData);
            }
            else
            {
                log.Description = xlsSheetName + "检查完成,表中无相关信息数据!";
            }
            log.Type = LogType.Normal;
            log.FailStatus = OnFailStauts.Normal;
            return log;
        }
        catch (Exception ex)
        {
            // Failures are turned into an Error entry, so the calling Check method keeps going
            // with its remaining checks.
            log.Type = LogType.Error;
            log.Description = xlsSheetName + "检查出现异常错误:" + ex.Message;
            return log;
        }
        finally
        {
        }
    }

    /// <summary>
    /// Runs the multi-item account query. When any account matches, it exports only an instruction
    /// to re-enter opening data after the upgrade.
    /// </summary>
    private LogInfo CheckAcctItemDataInfo(string srcdb, string destdb, string logFilePath, string xlsSheetName, string checkSql)
    {
        LogInfo log = new LogInfo();
        try
        {
            log.TableName = xlsSheetName + "检查....";
            DataTable dtData = OperateData.GetDataTable(srcdb, checkSql);
            if (dtData.Rows.Count > 0)
            {
                // The message shows where the file is but not how many accounts matched.
                log.Description = xlsSheetName + "检查完成,见文件:" + logFilePath;
                log.LogFile = xlsSheetName;
                // The hint replaces the account list, so the sheet holds one instruction row and
                // no account codes.
                dtData = OperateData.GetDataTable(srcdb, " select [提示] =N'本账套有科目下设多核算项目且有初始数据，升级后总账系统将处于初始化状态，您需要在系统设置－初始化－总账－科目初始数据录入中录入这些科目的初始数据，再结束初始化，逐期将凭证过账、结账到当前期间。' ");
                LogExcel.ExportExcel(logFilePath, xlsSheetName, dtData);
            }
            else
            {
                log.Description = xlsSheetName + "检查完成,表中无相关信息数据!";
            }
            log.Type = LogType.Normal;
            log.FailStatus = OnFailStauts.Normal;
            return log;
        }
        catch (Exception ex)
        {
            log.Type = LogType.Error;
            log.Description = xlsSheetName + "检查出现异常错误:" + ex.Message;
            return log;
        }
        finally
        {
        }
    }
    #endregion

}
