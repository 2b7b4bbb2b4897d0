using System;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;

namespace SolutionManager
{
	/// <summary>
	/// Adds an action, or with m_action set beforehand edits it: the plug-in method it runs
	/// (assembly file, class, method), its parameter, and its source and target databases picked
	/// from m_DbInfoColl.
	/// </summary>
	public class frmActionEdit : Form
	{
		public DBCollection m_DbInfoColl;
		public Kingdee.VALDEZA.Solution.Action m_action;

		private TextBox txtName;
		private TextBox txtAssembly;
		private TextBox txtClass;
		private TextBox txtMethod;
		private TextBox txtParameter;
		private ComboBox cboSourceDB;
		private ComboBox cboTargetDB;
		private Button btnOK;
		private Button btnCancel;

		public frmActionEdit()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.txtName = new TextBox();
			this.txtAssembly = new TextBox();
			this.txtClass = new TextBox();
			this.txtMethod = new TextBox();
			this.txtParameter = new TextBox();
			this.cboSourceDB = new ComboBox();
			this.cboTargetDB = new ComboBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();

			Control[] inputs = { this.txtName, this.txtAssembly, this.txtClass, this.txtMethod, this.txtParameter, this.cboSourceDB, this.cboTargetDB };
			string[] names = { "txtName", "txtAssembly", "txtClass", "txtMethod", "txtParameter", "cboSourceDB", "cboTargetDB" };
			string[] captions = { "名称", "程序集", "类", "方法", "参数", "源数据库", "目标数据库" };
			for (int i = 0; i < inputs.Length; i++)
			{
				Label label = new Label();
				label.Location = new System.Drawing.Point(12, 15 + i * 28);
				label.Size = new System.Drawing.Size(70, 16);
				label.Text = captions[i];
				inputs[i].Location = new System.Drawing.Point(90, 12 + i * 28);
				inputs[i].Name = names[i];
				inputs[i].Size = new System.Drawing.Size(260, 21);
				this.Controls.Add(label);
				this.Controls.Add(inputs[i]);
			}
			this.cboSourceDB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboTargetDB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.btnOK.Location = new System.Drawing.Point(194, 212);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(275, 212);
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.Text = "取消";

			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(365, 250);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "动作";
			this.Load += new EventHandler(this.frmActionEdit_Load);
			this.ResumeLayout(false);
		}

		private void frmActionEdit_Load(object sender, EventArgs e)
		{
			if (m_DbInfoColl != null)
			{
				foreach (DBInfo db in m_DbInfoColl)
				{
					cboSourceDB.Items.Add(db);
					cboTargetDB.Items.Add(db);
				}
			}
			if (m_action != null)
			{
				txtName.Text = m_action.Name;
				txtAssembly.Text = m_action.AssemblyName;
				txtClass.Text = m_action.ClassName;
				txtMethod.Text = m_action.MethodName;
				txtParameter.Text = m_action.Parameter;
				cboSourceDB.SelectedItem = m_action.SourceDB;
				cboTargetDB.SelectedItem = m_action.TargetDB;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (txtName.Text.Trim().Length == 0 || txtAssembly.Text.Trim().Length == 0 || txtClass.Text.Trim().Length == 0 || txtMethod.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "请输入动作的名称、程序集、类和方法！", "星河提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (m_action == null)
				m_action = new Kingdee.VALDEZA.Solution.Action();
			m_action.Name = txtName.Text.Trim();
			m_action.AssemblyName = txtAssembly.Text.Trim();
			m_action.ClassName = txtClass.Text.Trim();
			m_action.MethodName = txtMethod.Text.Trim();
			m_action.Parameter = txtParameter.Text.Trim();
			m_action.SourceDB = (DBInfo)cboSourceDB.SelectedItem;
			m_action.TargetDB = (DBInfo)cboTargetDB.SelectedItem;
			DialogResult = DialogResult.OK;
		}
	}
}
