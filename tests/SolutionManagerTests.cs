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
        private readonly frmSolution form = new frmSolution();

        public SolutionManagerTests()
        {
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
                return typeof(frmSolution).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private void Click(string handler)
        {
            Call(handler, null, EventArgs.Empty);
        }

        private T Get<T>(string field)
        {
            return (T)typeof(frmSolution).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Set(string field, object value)
        {
            typeof(frmSolution).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        private UpGradeSolution Solution
        {
            get { return Get<UpGradeSolution>("m_Solu"); }
        }

        private TreeView ObjectTree
        {
            get { return Get<TreeView>("treeObjectTab"); }
        }

        private System.Collections.Generic.List<string> AddNode(string name, bool folder = false)
        {
            return Ui.Drive(dialog =>
            {
                Ui.Find<TextBox>(dialog, "txtName").Text = name;
                Ui.Find<RadioButton>(dialog, folder ? "radFolder" : "radModule").Checked = true;
                Ui.Find<Button>(dialog, "btnOK").PerformClick();
            }, () => Click("menuNewNode_Click"));
        }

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
            ObjectTree.SelectedNode = node;
            Click("popmReName_Click");
            Application.DoEvents();
            ObjectTree.Controls.Cast<Control>().Single().Text = name;
            node.EndEdit(false);
            Application.DoEvents();
        }

        [Fact]
        public void Job1_StartsWithANewEmptySolution()
        {
            TreeNode root = ObjectTree.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("新方案", root.Text);
            Assert.Null(root.Tag);
            Assert.Empty(Solution.Nodes);
            Assert.Same(root, ObjectTree.SelectedNode);
        }

        [Fact]
        public void Job4_AddsFolderAndModule_RefusesADuplicateName()
        {
            Assert.Empty(AddNode("基础资料"));
            AddNode("归档", folder: true);
            Assert.Equal(new[] { "存在同名的系统节点，添加节点失败！" }, AddNode("基础资料"));

            Assert.Equal(2, Solution.Nodes.Count);
            Assert.IsType<ModuleNode>(Solution.Nodes[0]);
            Assert.IsType<FolderNode>(Solution.Nodes[1]);
            Assert.Equal(new[] { "基础资料", "归档" }, ObjectTree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(2, Solution.Nodes[1].Index);
        }

        [Fact]
        public void Job5And7_AddsAnActionToAModule_RenamesInPlace_EditsItsProperties()
        {
            AddNode("总账");
            AddNode("供应链");
            ObjectTree.SelectedNode = ObjectTree.Nodes[0].Nodes[0];
            AddAction("用户检查", "K3SolutionExtention.dll", "Kingdee.VALDEZA.Solution.BaseDataCheck", "CheckKISUser");
            ModuleNode module = (ModuleNode)Solution.Nodes[0];
            Kingdee.VALDEZA.Solution.Action action = (Kingdee.VALDEZA.Solution.Action)module.Nodes.Single();
            Assert.Equal("CheckKISUser", action.MethodName);
            Assert.Equal("用户检查", ObjectTree.Nodes[0].Nodes[0].Nodes[0].Text);

            TreeNode moduleNode = ObjectTree.Nodes[0].Nodes[0];
            Rename(moduleNode, "供应链");
            Assert.True(moduleNode.IsEditing);
            moduleNode.EndEdit(true);
            Assert.Equal("总账", module.Name);
            Rename(moduleNode, "账务");
            Assert.Equal("账务", module.Name);

            ObjectTree.SelectedNode = moduleNode.Nodes[0];
            Ui.Drive(dialog =>
            {
                Ui.Find<TextBox>(dialog, "txtMethod").Text = "CheckKISCurrency";
                Ui.Find<Button>(dialog, "btnOK").PerformClick();
            }, () => Click("popmProp_Click"));
            Assert.Equal("CheckKISCurrency", action.MethodName);
        }

        [Fact]
        public void Job2_SavesOpensAndAsksToSaveOnClose()
        {
            string file = Path.Combine(Path.GetTempPath(), "job2.sln");
            File.Delete(file);
            AddNode("总账");
            Set("_fileName", file);
            var asked = Ui.Drive(dialog => { }, () => Click("menuNew_Click"));
            Assert.Equal(new[] { "方案已修改，是否保存？" }, asked);
            Assert.Empty(Solution.Nodes);

            Call("OpenSolution", file);
            Assert.Equal("总账", Solution.Nodes.Single().Name);
            Assert.Equal("总账", ObjectTree.Nodes[0].Nodes[0].Text);
            Assert.Empty(Ui.Drive(dialog => { }, () => Call("ProgramClose")));
        }

        [Fact]
        public void Job6_AddsABusinessObject_ItsColumnsNeedOleDb()
        {
            AddNode("总账");
            ObjectTree.SelectedNode = ObjectTree.Nodes[0].Nodes[0];
            Solution.Database.Add(new DBInfo { Name = "sm_dst", Desc = "DestinationDB", Connectionstring = Db.Connection("sm_dst") });
            Get<TextBox>("txtTargetDb").Tag = Solution.Database[0];
            Exception failure = null;
            Ui.Drive(dialog =>
            {
                Ui.Find<TextBox>(dialog, "txtName").Text = "科目";
                Ui.Find<ComboBox>(dialog, "cboTargetTable").Text = "t_Account";
                Ui.Find<Button>(dialog, "btnOK").PerformClick();
            }, () => failure = Record.Exception(() => Click("menuNewObj_Click")));

            Assert.IsType<NotSupportedException>(failure);
            BizObject added = (BizObject)((ModuleNode)Solution.Nodes[0]).Nodes.Single();
            Assert.Equal("t_Account", added.TargetTable);
        }

        [Fact]
        public void Job11_ModeTargetNameRefreshLogPaneAndVariables()
        {
            Get<RadioButton>("radUp").Checked = true;
            Assert.Equal(UpGradeMode.UpGradeByORM, Solution.Mode);
            Get<RadioButton>("radSql").Checked = true;
            Assert.Equal(UpGradeMode.UpGradeBySql, Solution.Mode);
            Assert.True(Get<MenuItem>("menuToolSql").Enabled);

            Get<TextBox>("txtTargetDb").Text = "AIS_Target";
            Assert.Equal("AIS_Target", Solution.Database.Single(d => d.Desc == "DestinationDB").Name);

            Solution.Variables.Add(new Variable { Name = "@Year" });
            Click("menuViewRef_Click");
            Assert.Equal(new object[] { "@Year" }, Get<ListBox>("lstVar").Items.Cast<object>());
            Assert.True(Get<MenuItem>("menuToolMapping").Enabled);

            Click("menuViewLog_Click");
            Assert.True(Get<ListView>("lstLogInfo").Visible);
        }
    }
}
