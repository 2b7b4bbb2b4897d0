/*
 * Drives the frmSolution main window through its private members. Call invokes handlers and
 * methods by name, and Get and Set reach private fields. Each dialog callback fills the modal form
 * and presses OK, and the list returned from each drive is compared with the expected message
 * texts, which are empty on success. Database tests first build their tables with Db in catalogs
 * named per test, connect through the login dialog, and then check both the solution model and the
 * trees. Dispose clears the modified flag before closing, because the form asks to save a modified
 * solution.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;
using SolutionManager;
using Xunit;

namespace Tests
{
    /// <summary>The main window, driven through its own handlers as its menus drive it.</summary>
    public class SolutionManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the test class for each test, so every test starts from
        /// its own window and an empty solution.
        /// </summary>
        private readonly frmSolution form = new frmSolution();

        public SolutionManagerTests()
        {
            // Showing creates the window handle, so tree label editing and the modal dialogs have
            // a live parent.
            form.Show();
        }

        public void Dispose()
        {
            Set("_modifySolution", false);
            form.Dispose();
        }

        private object Call(string method, params object[] args)
        {
            try
            {
                // The name must match exactly one non-public instance method; with overloads
                // GetMethod throws, and a missing name leaves null for Invoke.
                return typeof(frmSolution).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception with its stack intact, so Record.Exception
                // sees the real type rather than TargetInvocationException. The plain throw after
                // it is never reached and only satisfies the compiler's flow analysis.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private void Click(string handler)
        {
            // Handlers are called as if their Click event fired, with a null sender.
            Call(handler, null, EventArgs.Empty);
        }

        private T Get<T>(string field)
        {
            // The cast fails if T does not match the runtime type of the field's value.
            return (T)typeof(frmSolution).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Set(string field, object value)
        {
            typeof(frmSolution).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        private UpGradeSolution Solution
        {
            // m_Solu is read on every access, so it follows whichever object the form holds after
            // a new or open.
            get { return Get<UpGradeSolution>("m_Solu"); }
        }

        private TreeView ObjectTree
        {
            get { return Get<TreeView>("treeObjectTab"); }
        }

        /// <summary>
        /// Adds a child under the selected tree node through the new-node dialog: the callback
        /// types the name, picks the folder or module button and presses OK. An empty result means
        /// success; a duplicate name yields the refusal text.
        /// </summary>
        private System.Collections.Generic.List<string> AddNode(string name, bool folder = false)
        {
            return Ui.Drive(dialog =>
            {
                Ui.Find<TextBox>(dialog, "txtName").Text = name;
                Ui.Find<RadioButton>(dialog, folder ? "radFolder" : "radModule").Checked = true;
                Ui.Find<Button>(dialog, "btnOK").PerformClick();
            }, () => Click("menuNewNode_Click"));
        }

        /// <summary>
        /// Adds an action under the selected node by filling the dialog's display name, assembly
        /// file, class and method.
        /// </summary>
        private void AddAction(string name, string assembly, string className, string method)
        {
            Ui.Drive(dialog =>
            {
                Ui.Find<TextBox>(dialog, "txtName").Text = name;
                Ui.Find<TextBox>(dialog, "txtAssembly").Text = assembly;
                Ui.Find<TextBox>(dialog, "txtClass").Text = className;
                Ui.Find<TextBox>(dialog, "txtMethod").Text = method;
                Ui.Find<Button>(dialog, "btnOK").PerformClick();
            }, () => Click("menuNewAction_Click"));
        }

        /// <summary>Renames the node in place, as popmReName and typing do.</summary>
        private void Rename(TreeNode node, string name)
        {
            // Selecting the node and invoking the rename menu starts label editing. DoEvents lets
            // the edit box appear as the tree's only child control, and its text becomes the new
            // label.
            ObjectTree.SelectedNode = node;
            Click("popmReName_Click");
            Application.DoEvents();
            ObjectTree.Controls.Cast<Control>().Single().Text = name;
            // EndEdit(false) commits the label, and the next DoEvents lets the form's handler
            // accept or refuse it.
            node.EndEdit(false);
            Application.DoEvents();
        }

        [Fact]
        public void StartsWithANewEmptySolution()
        {
            // The default root has no Tag, the solution has no nodes, and the root starts
            // selected.
            TreeNode root = ObjectTree.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("新方案", root.Text);
            Assert.Null(root.Tag);
            Assert.Empty(Solution.Nodes);
            Assert.Same(root, ObjectTree.SelectedNode);
        }

        [Fact]
        public void AddsFolderAndModule_RefusesADuplicateName()
        {
            // The first add returns no messages. Re-adding a used name is refused with a single
            // message, so only two nodes remain.
            Assert.Empty(AddNode("基础资料"));
            AddNode("归档", folder: true);
            Assert.Equal(new[] { "存在同名的系统节点，添加节点失败！" }, AddNode("基础资料"));

            Assert.Equal(2, Solution.Nodes.Count);
            Assert.IsType<ModuleNode>(Solution.Nodes[0]);
            Assert.IsType<FolderNode>(Solution.Nodes[1]);
            Assert.Equal(new[] { "基础资料", "归档" }, ObjectTree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            // The second node's Index is 2.
            Assert.Equal(2, Solution.Nodes[1].Index);
        }

        [Fact]
        public void AddsAnActionToAModule_RenamesInPlace_EditsItsProperties()
        {
            AddNode("总账");
            AddNode("供应链");
            // The module is selected first, so the action goes under it rather than under the root
            // or the second module.
            ObjectTree.SelectedNode = ObjectTree.Nodes[0].Nodes[0];
            AddAction("用户检查", "K3SolutionExtention.dll", "Kingdee.VALDEZA.Solution.BaseDataCheck", "CheckKISUser");
            ModuleNode module = (ModuleNode)Solution.Nodes[0];
            Kingdee.VALDEZA.Solution.Action action = (Kingdee.VALDEZA.Solution.Action)module.Nodes.Single();
            Assert.Equal("CheckKISUser", action.MethodName);
            Assert.Equal("用户检查", ObjectTree.Nodes[0].Nodes[0].Nodes[0].Text);

            TreeNode moduleNode = ObjectTree.Nodes[0].Nodes[0];
            // A sibling's name is refused: the node stays in edit mode, EndEdit(true) cancels the
            // edit, and the module keeps its name. An unused name is then accepted.
            Rename(moduleNode, "供应链");
            Assert.True(moduleNode.IsEditing);
            moduleNode.EndEdit(true);
            Assert.Equal("总账", module.Name);
            Rename(moduleNode, "账务");
            Assert.Equal("账务", module.Name);

            // The properties dialog reopens the action's values, and changing only the method text
            // updates MethodName.
            ObjectTree.SelectedNode = moduleNode.Nodes[0];
            Ui.Drive(dialog =>
            {
                Ui.Find<TextBox>(dialog, "txtMethod").Text = "CheckKISCurrency";
                Ui.Find<Button>(dialog, "btnOK").PerformClick();
            }, () => Click("popmProp_Click"));
            Assert.Equal("CheckKISCurrency", action.MethodName);

            ObjectTree.SelectedNode = moduleNode;
            // The edit dialog refuses a sibling's name in the same way and leaves Name unchanged.
            var refused = Ui.Drive(dialog =>
            {
                Ui.Find<TextBox>(dialog, "txtName").Text = "供应链";
                Ui.Find<Button>(dialog, "btnOK").PerformClick();
            }, () => Click("popmEdit_Click"));
            Assert.Equal(new[] { "存在同名的系统节点，修改节点失败！" }, refused);
            Assert.Equal("账务", module.Name);

            // The table created in sm_dst is one the next dialog's target-table list must contain.
            // That database is reached through the DBInfo placed in txtTargetDb's Tag.
            Db.Run("sm_dst", "drop table if exists t_ICItem", "create table t_ICItem (FItemID int)");
            Get<TextBox>("txtTargetDb").Tag = new DBInfo { Name = "sm_dst", Desc = "DestinationDB", Connectionstring = Db.Connection("sm_dst") };
            BizObject item = new BizObject { Name = "物料", TargetTable = "t_ICItem", Index = 2 };
            module.Nodes.Add(item);
            module.Nodes.Add(new BizObject { Name = "单位", TargetTable = "t_MeasureUnit", Index = 3 });
            // SetMapping returns the module's tree node filled from its Nodes, so the two objects
            // added straight to the model get tree nodes. Child 1, after the action, is the first
            // business object.
            ObjectTree.SelectedNode = ((TreeNode)Call("SetMapping", moduleNode)).Nodes[1];
            object[] targetTables = null;
            // Name, target table and status change in one dialog, but the name duplicates the
            // other object. The whole edit is therefore refused, and all three values keep their
            // old settings.
            refused = Ui.Drive(dialog =>
            {
                ComboBox targetTable = Ui.Find<ComboBox>(dialog, "cboTargetTable");
                targetTables = targetTable.Items.Cast<object>().ToArray();
                Ui.Find<TextBox>(dialog, "txtName").Text = "单位";
                targetTable.Text = "t_Other";
                Ui.Find<CheckBox>(dialog, "chkStatus").Checked = false;
                Ui.Find<Button>(dialog, "btnOK").PerformClick();
            }, () => Click("popmEdit_Click"));
            // Compared in lower case, so the casing of the listed table names does not matter.
            Assert.Contains("t_icitem", targetTables.Select(t => t.ToString().ToLower()));
            Assert.Equal(new[] { "存在同名的系统节点，修改节点失败！" }, refused);
            Assert.Equal("物料", item.Name);
            Assert.Equal("t_ICItem", item.TargetTable);
            Assert.True(item.Status);
        }

        [Fact]
        public void SavesOpensAndAsksToSaveOnClose()
        {
            // The fixed temp file is deleted first, so the file OpenSolution reads below can only
            // be the one this test writes.
            string file = Path.Combine(Path.GetTempPath(), "solution.sln");
            File.Delete(file);
            AddNode("总账");
            Set("_fileName", file);
            // The modified solution prompts once, and afterwards the solution is empty.
            // OpenSolution then reads the module back, so the prompted save wrote it to _fileName.
            var asked = Ui.Drive(dialog => { }, () => Click("menuNew_Click"));
            Assert.Equal(new[] { "方案已修改，是否保存？" }, asked);
            Assert.Empty(Solution.Nodes);

            Call("OpenSolution", file);
            Assert.Equal("总账", Solution.Nodes.Single().Name);
            Assert.Equal("总账", ObjectTree.Nodes[0].Nodes[0].Text);
            // The freshly opened solution closes without any prompt.
            Assert.Empty(Ui.Drive(dialog => { }, () => Call("ProgramClose")));
        }

        [Fact]
        public void AddsABusinessObject_ItsColumnsNeedOleDb()
        {
            // Builds a dialog callback that names the new object, types its target table into the
            // combo box text and presses OK.
            Action<Form> answer(string name, string table) => dialog =>
            {
                Ui.Find<TextBox>(dialog, "txtName").Text = name;
                Ui.Find<ComboBox>(dialog, "cboTargetTable").Text = table;
                Ui.Find<Button>(dialog, "btnOK").PerformClick();
            };
            AddNode("总账");
            ObjectTree.SelectedNode = ObjectTree.Nodes[0].Nodes[0];
            Ui.Drive(answer("凭证", "t_Voucher"), () => Click("menuNewObj_Click"));
            // Once a target database is set, adding a second object throws NotSupportedException.
            // The object is already in the module with its target table, as the asserts show.
            Solution.Database.Add(new DBInfo { Name = "sm_dst", Desc = "DestinationDB", Connectionstring = Db.Connection("sm_dst") });
            Get<TextBox>("txtTargetDb").Tag = Solution.Database[0];
            ObjectTree.SelectedNode = ObjectTree.Nodes[0].Nodes[0];
            Exception failure = null;
            Ui.Drive(answer("科目", "t_Account"), () => failure = Record.Exception(() => Click("menuNewObj_Click")));

            Assert.IsType<NotSupportedException>(failure);
            BizObject added = (BizObject)((ModuleNode)Solution.Nodes[0]).Nodes[1];
            Assert.Equal("t_Account", added.TargetTable);
        }

        [Fact]
        public void ModeTargetNameRefreshLogPaneAndVariables()
        {
            // Each radio button sets Solution.Mode directly, and choosing SQL also enables the SQL
            // migration menu.
            Get<RadioButton>("radUp").Checked = true;
            Assert.Equal(UpGradeMode.UpGradeByORM, Solution.Mode);
            Get<RadioButton>("radSql").Checked = true;
            Assert.Equal(UpGradeMode.UpGradeBySql, Solution.Mode);
            Assert.True(Get<MenuItem>("menuToolSql").Enabled);

            // Typing in txtTargetDb renames the database entry whose Desc is DestinationDB; Single
            // also requires exactly one such entry.
            Get<TextBox>("txtTargetDb").Text = "AIS_Target";
            Assert.Equal("AIS_Target", Solution.Database.Single(d => d.Desc == "DestinationDB").Name);

            Solution.Variables.Add(new Variable { Name = "@Year" });
            // Disabled first, so the assert below shows that the refresh handler enables it again.
            Get<MenuItem>("menuToolMapping").Enabled = false;
            Click("menuViewRef_Click");
            // The refresh handler refills lstVar from Solution.Variables.
            Assert.Equal(new object[] { "@Year" }, Get<ListBox>("lstVar").Items.Cast<object>());
            Assert.True(Get<MenuItem>("menuToolMapping").Enabled);

            Click("menuViewLog_Click");
            // The log view handler makes the log list visible.
            Assert.True(Get<ListView>("lstLogInfo").Visible);
        }
    
        /// <summary>Connects source and target through the login dialog, as 文件 → 连接数据库 does.</summary>
        private void Connect(string source, string target)
        {
            // Sets both servers to the loopback address and the two catalogs as source and target,
            // then presses OK. The form then holds a connection info for each side.
            Ui.Drive(dialog =>
            {
                Ui.Find<ComboBox>(dialog, "cboServerName").Text = "127.0.0.1";
                Ui.Find<TextBox>(dialog, "txtDataBase").Text = source;
                Ui.Find<ComboBox>(dialog, "cboServerName2").Text = "127.0.0.1";
                Ui.Find<TextBox>(dialog, "txtDataBase2").Text = target;
                Ui.Find<Button>(dialog, "btnOK").PerformClick();
            }, () => Click("menuConnect_Click"));
        }

        [Fact]
        public void ConnectsBothDatabasesAndListsTheSourceTables()
        {
            // Dropping before creating gives the catalog the same tables on every run.
            Db.Run("sm_src", "drop table if exists t_Item", "drop table if exists t_Unit", "create table t_Item (FItemID int)", "create table t_Unit (FUnitID int)");
            Connect("sm_src", "sm_dst");

            Assert.Contains("initial catalog=sm_src", Get<Kingdee.BOS.SystemFramework.KDConnectionInfo>("_KDConn").ConnectionString);
            Assert.Contains("initial catalog=sm_dst", Get<Kingdee.BOS.SystemFramework.KDConnectionInfo>("_destKDConn").ConnectionString);
            TreeNode root = Get<TreeView>("treeSourceDB").Nodes.Cast<TreeNode>().Single();
            Assert.Equal("sm_src", root.Tag);
            // The root's Tag holds the source catalog name, and its children list the source
            // tables, compared lower-cased.
            Assert.Contains("t_item", root.Nodes.Cast<TreeNode>().Select(n => n.Text.ToLower()));
            DBInfo target = (DBInfo)Get<TextBox>("txtTargetDb").Tag;
            Assert.Equal("DestinationDB", target.Desc);
            Assert.Equal("sm_dst", target.Name);

            // An Oracle or DB2 entry is not test-connected, and the dialog still hands it on.
            using (Kingdee.BOS.VALDEZA.Base.WinUI.VALDEZADataSrc dataSrc = new Kingdee.BOS.VALDEZA.Base.WinUI.VALDEZADataSrc())
            {
                // Index 1 and index 2 of the type combos give Oracle and IBM DB2, as the asserts
                // after the dialog show.
                Ui.Drive(dialog =>
                {
                    Ui.Find<ComboBox>(dialog, "cboDBType").SelectedIndex = 1;
                    Ui.Find<ComboBox>(dialog, "cboDBType2").SelectedIndex = 2;
                    Ui.Find<Button>(dialog, "btnOK").PerformClick();
                }, () => dataSrc.ShowDialog());
                // The dialog leaves TransLoginInfo.xml in the working directory, so it is deleted
                // before the asserts.
                File.Delete("TransLoginInfo.xml");
                Assert.Equal(Kingdee.BOS.SystemFramework.DB.Oracle, dataSrc.SrcConnectionInfo.DataBaseType);
                Assert.Equal(Kingdee.BOS.SystemFramework.DB.IBMDB2, dataSrc.DesConnectionInfo.DataBaseType);
            }
        }

        [Fact]
        public void CheckingATableMapsIt_UnmappingATableInUseIsRefused()
        {
            Db.Run("sm_map_src", "drop table if exists t_Item", "create table t_Item (FItemID int, FName varchar(20))");
            Db.Run("sm_map_dst", "drop table if exists t_Item", "create table t_Item (FItemID int, FName varchar(20), FNew int)");
            Connect("sm_map_src", "sm_map_dst");
            // With an empty callback for every dialog, the mapping tool builds one module holding
            // one object for the shared table t_Item.
            Ui.Drive(dialog => { }, () => Click("menuToolMapping_Click"));
            BizObject item = (BizObject)((ModuleNode)Solution.Nodes.Single()).Nodes.Single();
            // Loading the object checks its source tables in the source tree.
            Call("SetMappingTable", item);
            TreeNode table = Get<TreeView>("treeSourceDB").Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text.ToLower() == "t_item");
            Assert.True(table.Checked);

            // Unchecking is refused while a field still maps a column of the table: the box goes
            // back to checked, and the table stays in SourceTables.
            var refused = Ui.Drive(dialog => { }, () => table.Checked = false);
            Assert.Equal(new[] { "有字段正在映射这张表的某个字段，不能解除映射表！" }, refused);
            Assert.True(table.Checked);
            Assert.Single(item.SourceTables);

            // Once no field maps the table, unchecking removes it from SourceTables and clears
            // m_Label. Checking it again restores the table with its source catalog and one label,
            // and the selected object node shows image 4.
            foreach (Field field in item.Fields)
                field.FieldSources.Clear();
            table.Checked = false;
            Assert.Empty(item.SourceTables);
            Assert.Empty(Get<System.Collections.ArrayList>("m_Label"));
            table.Checked = true;
            Assert.Equal(table.Text, item.SourceTables.Single().Name);
            Assert.Equal("sm_map_src", item.SourceTables.Single().SourceDB);
            Assert.Single(Get<System.Collections.ArrayList>("m_Label"));
            Assert.Equal(4, ObjectTree.SelectedNode.ImageIndex);
        }
    
        /// <summary>Runs 工具 → SQL迁移 in a folder of its own; returns the log lines and the log workbook.</summary>
        private string[] MigrateBySql(out string workbook)
        {
            // A fresh folder per run keeps old workbooks out of it, because the migration writes
            // its .xls into the working directory.
            string folder = Path.Combine(Path.GetTempPath(), "migrate" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                // The migration must raise no message box, and the working directory is restored
                // even if it fails.
                Assert.Empty(Ui.Drive(dialog => { }, () => Click("menuToolSql_Click")));
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
            // SingleOrDefault yields null when no workbook was written and throws when there is
            // more than one.
            workbook = Directory.GetFiles(folder, "*.xls").SingleOrDefault();
            // Each log line joins columns 1 to 3 of a row with '|'. Those columns are the source,
            // the level and the text, as the expected lines show.
            return Get<ListView>("lstLogInfo").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + "|" + i.SubItems[2].Text + "|" + i.SubItems[3].Text).ToArray();
        }

        [Fact]
        public void MigratesBySql_ActionsLogAndObjectsCopyRows()
        {
            Db.Run("sm_run_src", "drop table if exists t_Item", "create table t_Item (FItemID int, FName varchar(20))", "insert into t_Item values (1, '钢材'), (2, '螺丝')");
            Db.Run("sm_run_dst", "drop table if exists t_ICItem", "create table t_ICItem (FItemID int, FName varchar(20))");
            Connect("sm_run_src", "sm_run_dst");
            AddNode("迁移");
            ObjectTree.SelectedNode = ObjectTree.Nodes[0].Nodes[0];
            AddAction("修复", "KISDB.dll", "KISDB", "RepairDB");
            // Two empty temp files give the repair action's Jet connection string a data path and
            // a system database path that both exist.
            string data = Path.GetTempFileName(), system = Path.GetTempFileName();
            ((Kingdee.VALDEZA.Solution.Action)((ModuleNode)Solution.Nodes[0]).Nodes[0]).SourceDB =
                new DBInfo { Connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + data + ";Jet OLEDB:System database=" + system };
            AddAction("使用状态", "K3SolutionExtention.dll", "FADataCheckStatus", "CheckStatus");
            AddAction("计件工资", "SCMData.dll", "PAData", "CheckJSJJPA");
            BizObject item = new BizObject { Name = "物料", TargetTable = "t_ICItem", Index = 4 };
            item.SourceTables.Add(new Table { Name = "t_Item", SourceDB = "sm_run_src" });
            foreach (string name in new[] { "FItemID", "FName" })
            {
                Field field = new Field { Name = name };
                field.FieldSources.Add(new FieldSource { SourceTable = "t_Item", SourceField = name });
                item.Fields.Add(field);
            }
            ((ModuleNode)Solution.Nodes[0]).Nodes.Add(item);
            // This copy has Status false but the same fields and source tables. It gets no log
            // line, and the target ends with only the two rows, so an inactive object is skipped.
            BizObject notMigrated = new BizObject { Name = "停用", TargetTable = "t_ICItem", Index = 5, Status = false, Fields = item.Fields, SourceTables = item.SourceTables };
            ((ModuleNode)Solution.Nodes[0]).Nodes.Add(notMigrated);

            string workbook;
            string[] log = MigrateBySql(out workbook);
            // The expected log runs: a start line, one line per action, the copied object with its
            // row count of 2, and an end line named after the solution.
            Assert.Equal(new[] { "迁移|Success|开始迁移...", "数据库修复|Information|修复完毕" }, log.Take(2));
            Assert.StartsWith("使用状态的检查...|Success|使用状态的检查完成,使用状态表中共4条数据", log[2]);
            Assert.Equal(new[] { "计时计件工资|Success|KIS账套中无计时计件工资数据，迁移成功！", "t_ICItem|Success|物料迁移完成，共2条数据", "新方案|Success|迁移结束！" }, log.Skip(3));
            Assert.Equal(2, OperateData.GetDataTable(Db.Connection("sm_run_dst"), "select * from t_ICItem").Rows.Count);

            // The first sheet holds the log plus one header row, and the second sheet is named
            // after the status check action's data.
            using (FileStream stream = File.OpenRead(workbook))
            {
                NPOI.HSSF.UserModel.HSSFWorkbook book = new NPOI.HSSF.UserModel.HSSFWorkbook(stream);
                Assert.Equal("迁移日志", book.GetSheetName(0));
                Assert.Equal("固定资产使用状态", book.GetSheetName(1));
                Assert.Equal(log.Length + 1, book.GetSheetAt(0).PhysicalNumberOfRows);
            }
        }

        [Fact]
        public void AStoppingStatusEndsTheRun()
        {
            // sm_run_empty is only connected, never filled, so the version check fails on it. The
            // error stops the run before the status check, which logs nothing, yet the end line
            // and a workbook still follow.
            Connect("sm_run_empty", "sm_run_dst");
            AddNode("迁移");
            ObjectTree.SelectedNode = ObjectTree.Nodes[0].Nodes[0];
            AddAction("版本", "SCMData.dll", "BaseDataInfo", "CheckKisVesion");
            AddAction("使用状态", "K3SolutionExtention.dll", "FADataCheckStatus", "CheckStatus");

            string workbook;
            string[] log = MigrateBySql(out workbook);
            Assert.Equal(new[] { "迁移|Success|开始迁移...", "账套版本检查|Error|账套版本检查：源账套不是当前方案支持的KIS账套,不能迁移!", "新方案|Success|迁移结束！" }, log);
            Assert.NotNull(workbook);
        }

        [Fact]
        public void BuildsAModuleByComparingTheDatabases()
        {
            // t_Common exists on both sides with differing columns, while each other table exists
            // on one side only.
            Db.Run("sm_cmp_src", "drop table if exists t_Common", "drop table if exists t_OnlySource",
                "create table t_Common (FID int primary key, FName varchar(20), FOld int)", "create table t_OnlySource (FID int)");
            Db.Run("sm_cmp_dst", "drop table if exists t_Common", "drop table if exists t_OnlyTarget",
                "create table t_Common (FID int primary key, FName varchar(40), FNew int)", "create table t_OnlyTarget (FID int, FName varchar(20))");
            Connect("sm_cmp_src", "sm_cmp_dst");
            Click("menuViewRef_Click");
            // The mapping tool builds one object per target table, including t_OnlyTarget, while
            // t_OnlySource gets none, and no message box appears.
            Assert.Empty(Ui.Drive(dialog => { }, () => Click("menuToolMapping_Click")));

            ModuleNode module = (ModuleNode)Solution.Nodes.Single();
            Assert.Equal("数据库映射", module.Name);
            Assert.Equal(new[] { "t_Common", "t_OnlyTarget" }, module.Nodes.Select(n => n.Name), StringComparer.OrdinalIgnoreCase);
            BizObject common = (BizObject)module.Nodes[0];
            Assert.Equal("t_Common", common.SourceTables.Single().Name, ignoreCase: true);
            // Fields follow the target's columns. Columns also present in the source table map to
            // the same-named column, FNew maps to nothing, and FOld, found only in the source, is
            // left out.
            Assert.Equal(new[] { "FID|t_Common.FID", "FName|t_Common.FName", "FNew|" },
                common.Fields.Select(f => f.Name + "|" + string.Join(",", f.FieldSources.Select(x => x.SourceTable + "." + x.SourceField))), StringComparer.OrdinalIgnoreCase);
            // Loading the object checks its source table in the source tree and adds exactly one
            // label.
            Call("SetMappingTable", common);
            Assert.True(Get<TreeView>("treeSourceDB").Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text.ToLower() == "t_common").Checked);
            Assert.Single(Get<System.Collections.ArrayList>("m_Label"));
            BizObject onlyTarget = (BizObject)module.Nodes[1];
            // A table absent from the source gets its fields but no source table.
            Assert.Empty(onlyTarget.SourceTables);
            Assert.Equal(new[] { "FID", "FName" }, onlyTarget.Fields.Select(f => f.Name), StringComparer.OrdinalIgnoreCase);
        }
    }
}
