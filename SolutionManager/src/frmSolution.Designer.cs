namespace SolutionManager
{
	partial class frmSolution
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuNew;
		private System.Windows.Forms.MenuItem menuOpen;
		private System.Windows.Forms.MenuItem menuSave;
		private System.Windows.Forms.MenuItem menuConnect;
		private System.Windows.Forms.MenuItem menuEdit;
		private System.Windows.Forms.MenuItem menuNewNode;
		private System.Windows.Forms.MenuItem menuNewAction;
		private System.Windows.Forms.MenuItem menuNewObj;
		private System.Windows.Forms.MenuItem menuView;
		private System.Windows.Forms.MenuItem menuViewRef;
		private System.Windows.Forms.MenuItem menuViewLog;
		private System.Windows.Forms.MenuItem menuTool;
		private System.Windows.Forms.MenuItem menuToolSql;
		private System.Windows.Forms.MenuItem menuToolUp;
		private System.Windows.Forms.MenuItem menuToolMapping;
		private System.Windows.Forms.ContextMenu popMenu;
		private System.Windows.Forms.MenuItem popmReName;
		private System.Windows.Forms.MenuItem popmProp;
		private System.Windows.Forms.MenuItem popmEdit;
		private System.Windows.Forms.TabControl tabSolution;
		private System.Windows.Forms.TabPage tabGeneral;
		private System.Windows.Forms.TabPage tabMapping;
		private System.Windows.Forms.TabPage tabVariable;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtSolution;
		private System.Windows.Forms.TextBox txtCreator;
		private System.Windows.Forms.TextBox txtCreateDate;
		private System.Windows.Forms.TextBox txtSourceDB;
		private System.Windows.Forms.TextBox txtTargetDb;
		private System.Windows.Forms.TextBox txtStandardDb;
		private System.Windows.Forms.RadioButton radUp;
		private System.Windows.Forms.RadioButton radSql;
		private System.Windows.Forms.TreeView treeObjectTab;
		private System.Windows.Forms.TreeView treeSourceDB;
		private System.Windows.Forms.PictureBox picLeft;
		private System.Windows.Forms.ListBox lstVar;
		private System.Windows.Forms.ListView lstLogInfo;
		private System.Windows.Forms.ImageList imgObject;
		private System.Windows.Forms.ImageList imgTable;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.menuFile = new System.Windows.Forms.MenuItem("文件(&F)");
			this.menuNew = new System.Windows.Forms.MenuItem("新建方案(&N)", new System.EventHandler(this.menuNew_Click));
			this.menuOpen = new System.Windows.Forms.MenuItem("打开方案(&O)...", new System.EventHandler(this.menuOpen_Click));
			this.menuSave = new System.Windows.Forms.MenuItem("保存方案(&S)", new System.EventHandler(this.menuSave_Click));
			this.menuConnect = new System.Windows.Forms.MenuItem("连接数据库(&C)...", new System.EventHandler(this.menuConnect_Click));
			this.menuEdit = new System.Windows.Forms.MenuItem("编辑(&E)");
			this.menuNewNode = new System.Windows.Forms.MenuItem("新建节点...", new System.EventHandler(this.menuNewNode_Click));
			this.menuNewAction = new System.Windows.Forms.MenuItem("新建动作...", new System.EventHandler(this.menuNewAction_Click));
			this.menuNewObj = new System.Windows.Forms.MenuItem("新建业务对象...", new System.EventHandler(this.menuNewObj_Click));
			this.menuView = new System.Windows.Forms.MenuItem("视图(&V)");
			this.menuViewRef = new System.Windows.Forms.MenuItem("刷新", new System.EventHandler(this.menuViewRef_Click));
			this.menuViewLog = new System.Windows.Forms.MenuItem("日志", new System.EventHandler(this.menuViewLog_Click));
			this.menuTool = new System.Windows.Forms.MenuItem("工具(&T)");
			this.menuToolSql = new System.Windows.Forms.MenuItem("SQL迁移", new System.EventHandler(this.menuToolSql_Click));
			this.menuToolUp = new System.Windows.Forms.MenuItem("对象升级", new System.EventHandler(this.menuToolUp_Click));
			this.menuToolMapping = new System.Windows.Forms.MenuItem("比较数据库生成模块", new System.EventHandler(this.menuToolMapping_Click));
			this.popMenu = new System.Windows.Forms.ContextMenu();
			this.popmReName = new System.Windows.Forms.MenuItem("重命名", new System.EventHandler(this.popmReName_Click));
			this.popmProp = new System.Windows.Forms.MenuItem("属性", new System.EventHandler(this.popmProp_Click));
			this.popmEdit = new System.Windows.Forms.MenuItem("编辑", new System.EventHandler(this.popmEdit_Click));
			this.tabSolution = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage("常规");
			this.tabMapping = new System.Windows.Forms.TabPage("映射");
			this.tabVariable = new System.Windows.Forms.TabPage("变量");
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtSolution = new System.Windows.Forms.TextBox();
			this.txtCreator = new System.Windows.Forms.TextBox();
			this.txtCreateDate = new System.Windows.Forms.TextBox();
			this.txtSourceDB = new System.Windows.Forms.TextBox();
			this.txtTargetDb = new System.Windows.Forms.TextBox();
			this.txtStandardDb = new System.Windows.Forms.TextBox();
			this.radUp = new System.Windows.Forms.RadioButton();
			this.radSql = new System.Windows.Forms.RadioButton();
			this.treeObjectTab = new System.Windows.Forms.TreeView();
			this.treeSourceDB = new System.Windows.Forms.TreeView();
			this.picLeft = new System.Windows.Forms.PictureBox();
			this.lstVar = new System.Windows.Forms.ListBox();
			this.lstLogInfo = new System.Windows.Forms.ListView();
			this.imgObject = new System.Windows.Forms.ImageList(this.components);
			this.imgTable = new System.Windows.Forms.ImageList(this.components);
			this.tabSolution.SuspendLayout();
			this.SuspendLayout();
			// 
			// menus
			// 
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuNew, this.menuOpen, this.menuSave, this.menuConnect });
			this.menuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuNewNode, this.menuNewAction, this.menuNewObj });
			this.menuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuViewRef, this.menuViewLog });
			this.menuTool.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuToolSql, this.menuToolUp, this.menuToolMapping });
			this.menuToolMapping.Enabled = false;
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuFile, this.menuEdit, this.menuView, this.menuTool });
			this.popMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.popmReName, this.popmEdit, this.popmProp });
			// 
			// image lists: object tree 0 root/folder, 1 module, 2 object, 3 object not migrated,
			// 4 mapped object, 5 action, 6 field; table tree 0 unmapped, 1 mapped
			// 
			this.imgObject.Images.Add(System.Drawing.SystemIcons.WinLogo);
			this.imgObject.Images.Add(System.Drawing.SystemIcons.Shield);
			this.imgObject.Images.Add(System.Drawing.SystemIcons.Question);
			this.imgObject.Images.Add(System.Drawing.SystemIcons.Hand);
			this.imgObject.Images.Add(System.Drawing.SystemIcons.Information);
			this.imgObject.Images.Add(System.Drawing.SystemIcons.Exclamation);
			this.imgObject.Images.Add(System.Drawing.SystemIcons.Application);
			this.imgTable.Images.Add(System.Drawing.SystemIcons.Application);
			this.imgTable.Images.Add(System.Drawing.SystemIcons.Information);
			// 
			// tabGeneral
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 16);
			this.label1.Text = "方案名称";
			this.txtSolution.Location = new System.Drawing.Point(110, 16);
			this.txtSolution.Name = "txtSolution";
			this.txtSolution.Size = new System.Drawing.Size(300, 21);
			this.label2.Location = new System.Drawing.Point(16, 49);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 16);
			this.label2.Text = "创建人";
			this.txtCreator.Location = new System.Drawing.Point(110, 46);
			this.txtCreator.Name = "txtCreator";
			this.txtCreator.Size = new System.Drawing.Size(300, 21);
			this.label3.Location = new System.Drawing.Point(16, 79);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 16);
			this.label3.Text = "创建日期";
			this.txtCreateDate.Location = new System.Drawing.Point(110, 76);
			this.txtCreateDate.Name = "txtCreateDate";
			this.txtCreateDate.Size = new System.Drawing.Size(300, 21);
			this.label4.Location = new System.Drawing.Point(16, 109);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 16);
			this.label4.Text = "源数据库";
			this.txtSourceDB.Location = new System.Drawing.Point(110, 106);
			this.txtSourceDB.Name = "txtSourceDB";
			this.txtSourceDB.Size = new System.Drawing.Size(300, 21);
			this.label5.Location = new System.Drawing.Point(16, 139);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(90, 16);
			this.label5.Text = "目标数据库";
			this.txtTargetDb.Location = new System.Drawing.Point(110, 136);
			this.txtTargetDb.Name = "txtTargetDb";
			this.txtTargetDb.Size = new System.Drawing.Size(300, 21);
			this.label6.Location = new System.Drawing.Point(16, 169);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(90, 16);
			this.label6.Text = "标准数据库";
			this.txtStandardDb.Location = new System.Drawing.Point(110, 166);
			this.txtStandardDb.Name = "txtStandardDb";
			this.txtStandardDb.Size = new System.Drawing.Size(300, 21);
			this.txtSolution.ReadOnly = true;
			this.txtCreator.ReadOnly = true;
			this.txtCreateDate.ReadOnly = true;
			this.txtSourceDB.ReadOnly = true;
			this.txtTargetDb.TextChanged += new System.EventHandler(this.txtTargetDb_TextChanged);
			this.radUp.Location = new System.Drawing.Point(110, 196);
			this.radUp.Name = "radUp";
			this.radUp.Size = new System.Drawing.Size(140, 20);
			this.radUp.Text = "对象升级";
			this.radUp.CheckedChanged += new System.EventHandler(this.radUp_CheckedChanged);
			this.radSql.Location = new System.Drawing.Point(260, 196);
			this.radSql.Name = "radSql";
			this.radSql.Size = new System.Drawing.Size(140, 20);
			this.radSql.Text = "SQL迁移";
			this.radSql.CheckedChanged += new System.EventHandler(this.radSql_CheckedChanged);
			this.tabGeneral.Controls.Add(this.label1);
			this.tabGeneral.Controls.Add(this.txtSolution);
			this.tabGeneral.Controls.Add(this.label2);
			this.tabGeneral.Controls.Add(this.txtCreator);
			this.tabGeneral.Controls.Add(this.label3);
			this.tabGeneral.Controls.Add(this.txtCreateDate);
			this.tabGeneral.Controls.Add(this.label4);
			this.tabGeneral.Controls.Add(this.txtSourceDB);
			this.tabGeneral.Controls.Add(this.label5);
			this.tabGeneral.Controls.Add(this.txtTargetDb);
			this.tabGeneral.Controls.Add(this.label6);
			this.tabGeneral.Controls.Add(this.txtStandardDb);
			this.tabGeneral.Controls.Add(this.radUp);
			this.tabGeneral.Controls.Add(this.radSql);
			// 
			// tabMapping: object tree, the lines between, source tables with check boxes
			// 
			this.treeObjectTab.ContextMenu = this.popMenu;
			this.treeObjectTab.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeObjectTab.HideSelection = false;
			this.treeObjectTab.ImageList = this.imgObject;
			this.treeObjectTab.LabelEdit = true;
			this.treeObjectTab.Name = "treeObjectTab";
			this.treeObjectTab.Size = new System.Drawing.Size(280, 400);
			this.treeObjectTab.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeObjectTab_AfterExpand);
			this.treeObjectTab.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeObjectTab_AfterLabelEdit);
			this.treeObjectTab.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeObjectTab_AfterSelect);
			this.picLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.picLeft.Name = "picLeft";
			this.picLeft.Size = new System.Drawing.Size(80, 400);
			this.picLeft.Visible = false;
			this.treeSourceDB.CheckBoxes = true;
			this.treeSourceDB.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeSourceDB.ImageList = this.imgTable;
			this.treeSourceDB.Name = "treeSourceDB";
			this.treeSourceDB.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeSourceDB_AfterCheck);
			this.tabMapping.Controls.Add(this.treeSourceDB);
			this.tabMapping.Controls.Add(this.picLeft);
			this.tabMapping.Controls.Add(this.treeObjectTab);
			// 
			// tabVariable
			// 
			this.lstVar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstVar.Name = "lstVar";
			this.tabVariable.Controls.Add(this.lstVar);
			// 
			// tabSolution
			// 
			this.tabSolution.Controls.Add(this.tabGeneral);
			this.tabSolution.Controls.Add(this.tabMapping);
			this.tabSolution.Controls.Add(this.tabVariable);
			this.tabSolution.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabSolution.Name = "tabSolution";
			// 
			// lstLogInfo
			// 
			this.lstLogInfo.Columns.Add("时间", 140);
			this.lstLogInfo.Columns.Add("项目", 200);
			this.lstLogInfo.Columns.Add("类型", 80);
			this.lstLogInfo.Columns.Add("描述", 500);
			this.lstLogInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lstLogInfo.FullRowSelect = true;
			this.lstLogInfo.Name = "lstLogInfo";
			this.lstLogInfo.Size = new System.Drawing.Size(800, 160);
			this.lstLogInfo.View = System.Windows.Forms.View.Details;
			this.lstLogInfo.Visible = false;
			// 
			// frmSolution
			// 
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.tabSolution);
			this.Controls.Add(this.lstLogInfo);
			this.Menu = this.mainMenu;
			this.Name = "frmSolution";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "迁移方案管理";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSolution_Closing);
			this.tabSolution.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
