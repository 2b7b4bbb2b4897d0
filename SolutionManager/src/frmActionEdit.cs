/*
 * Load fills both database lists from m_DbInfoColl and, when editing, copies the action's values
 * into the controls. OK validates the input, then writes it back into m_action, creating a new
 * action only when it is null. Callers set the public fields before showing the form and read
 * m_action after a DialogResult of OK.
 */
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

		private Label lblName;
		private Label lblAssembly;
		private Label lblClass;
		private Label lblMethod;
		private Label lblParameter;
		private Label lblSourceDB;
		private Label lblTargetDB;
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
			this.lblName = new Label();
			this.lblAssembly = new Label();
			this.lblClass = new Label();
			this.lblMethod = new Label();
			this.lblParameter = new Label();
			this.lblSourceDB = new Label();
			this.lblTargetDB = new Label();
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

			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Size = new System.Drawing.Size(70, 16);
			this.lblName.Text = "名称";
			this.txtName.Location = new System.Drawing.Point(90, 12);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(260, 21);
			this.lblAssembly.Location = new System.Drawing.Point(12, 43);
			this.lblAssembly.Size = new System.Drawing.Size(70, 16);
			this.lblAssembly.Text = "程序集";
			this.txtAssembly.Location = new System.Drawing.Point(90, 40);
			this.txtAssembly.Name = "txtAssembly";
			this.txtAssembly.Size = new System.Drawing.Size(260, 21);
			this.lblClass.Location = new System.Drawing.Point(12, 71);
			this.lblClass.Size = new System.Drawing.Size(70, 16);
			this.lblClass.Text = "类";
			this.txtClass.Location = new System.Drawing.Point(90, 68);
			this.txtClass.Name = "txtClass";
			this.txtClass.Size = new System.Drawing.Size(260, 21);
			this.lblMethod.Location = new System.Drawing.Point(12, 99);
			this.lblMethod.Size = new System.Drawing.Size(70, 16);
			this.lblMethod.Text = "方法";
			this.txtMethod.Location = new System.Drawing.Point(90, 96);
			this.txtMethod.Name = "txtMethod";
			this.txtMethod.Size = new System.Drawing.Size(260, 21);
			this.lblParameter.Location = new System.Drawing.Point(12, 127);
			this.lblParameter.Size = new System.Drawing.Size(70, 16);
			this.lblParameter.Text = "参数";
			this.txtParameter.Location = new System.Drawing.Point(90, 124);
			this.txtParameter.Name = "txtParameter";
			this.txtParameter.Size = new System.Drawing.Size(260, 21);
			this.lblSourceDB.Location = new System.Drawing.Point(12, 155);
			this.lblSourceDB.Size = new System.Drawing.Size(70, 16);
			this.lblSourceDB.Text = "源数据库";
			this.cboSourceDB.Location = new System.Drawing.Point(90, 152);
			this.cboSourceDB.Name = "cboSourceDB";
			this.cboSourceDB.Size = new System.Drawing.Size(260, 21);
			this.lblTargetDB.Location = new System.Drawing.Point(12, 183);
			this.lblTargetDB.Size = new System.Drawing.Size(70, 16);
			this.lblTargetDB.Text = "目标数据库";
			this.cboTargetDB.Location = new System.Drawing.Point(90, 180);
			this.cboTargetDB.Name = "cboTargetDB";
			this.cboTargetDB.Size = new System.Drawing.Size(260, 21);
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
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblAssembly);
			this.Controls.Add(this.txtAssembly);
			this.Controls.Add(this.lblClass);
			this.Controls.Add(this.txtClass);
			this.Controls.Add(this.lblMethod);
			this.Controls.Add(this.txtMethod);
			this.Controls.Add(this.lblParameter);
			this.Controls.Add(this.txtParameter);
			this.Controls.Add(this.lblSourceDB);
			this.Controls.Add(this.cboSourceDB);
			this.Controls.Add(this.lblTargetDB);
			this.Controls.Add(this.cboTargetDB);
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
				// SelectedItem matches by Equals, which DBInfo does not override. The action's
				// database must be the same object held in m_DbInfoColl, or the box stays
				// unselected.
				cboSourceDB.SelectedItem = m_action.SourceDB;
				cboTargetDB.SelectedItem = m_action.TargetDB;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Parameter and both databases are optional; the other four values must be non-blank
			// after trimming.
			if (txtName.Text.Trim().Length == 0 || txtAssembly.Text.Trim().Length == 0 || txtClass.Text.Trim().Length == 0 || txtMethod.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "请输入动作的名称、程序集、类和方法！", "星河提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// When editing, the caller's object is changed in place before the dialog closes.
			if (m_action == null)
				m_action = new Kingdee.VALDEZA.Solution.Action();
			m_action.Name = txtName.Text.Trim();
			m_action.AssemblyName = txtAssembly.Text.Trim();
			m_action.ClassName = txtClass.Text.Trim();
			m_action.MethodName = txtMethod.Text.Trim();
			m_action.Parameter = txtParameter.Text.Trim();
			// An unselected box yields null.
			m_action.SourceDB = (DBInfo)cboSourceDB.SelectedItem;
			m_action.TargetDB = (DBInfo)cboTargetDB.SelectedItem;
			// Setting DialogResult closes the modal form; invalid input returned earlier and kept
			// it open.
			DialogResult = DialogResult.OK;
		}
	}
}
