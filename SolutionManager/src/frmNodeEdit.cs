/*
 * Load shows an existing node's name and kind, with the kind locked. OK requires a name and
 * creates a FolderNode or ModuleNode only when m_node is null; otherwise it renames the node in
 * place.
 */
using System;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;

namespace SolutionManager
{
	/// <summary>
	/// Adds a folder or module node, or with m_node set beforehand renames that node.
	/// </summary>
	public class frmNodeEdit : Form
	{
		public Node m_node;

		private Label lblName;
		private TextBox txtName;
		private RadioButton radFolder;
		private RadioButton radModule;
		private Button btnOK;
		private Button btnCancel;

		public frmNodeEdit()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblName = new Label();
			this.txtName = new TextBox();
			this.radFolder = new RadioButton();
			this.radModule = new RadioButton();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();

			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Size = new System.Drawing.Size(60, 16);
			this.lblName.Text = "名称";
			this.txtName.Location = new System.Drawing.Point(80, 12);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(220, 21);
			this.radFolder.Location = new System.Drawing.Point(80, 42);
			this.radFolder.Name = "radFolder";
			this.radFolder.Size = new System.Drawing.Size(100, 20);
			this.radFolder.Text = "目录节点";
			this.radModule.Checked = true;
			this.radModule.Location = new System.Drawing.Point(190, 42);
			this.radModule.Name = "radModule";
			this.radModule.Size = new System.Drawing.Size(100, 20);
			this.radModule.Text = "系统节点";
			this.btnOK.Location = new System.Drawing.Point(144, 76);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(225, 76);
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.Text = "取消";

			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(315, 112);
			this.Controls.AddRange(new Control[] { this.lblName, this.txtName, this.radFolder, this.radModule, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "节点";
			this.Load += new EventHandler(this.frmNodeEdit_Load);
			this.ResumeLayout(false);
		}

		private void frmNodeEdit_Load(object sender, EventArgs e)
		{
			if (m_node != null)
			{
				txtName.Text = m_node.Name;
				// Module is checked at design time, so only a folder needs its button set; the
				// grouped radio buttons then clear Module.
				radFolder.Checked = m_node.nodeType == NodeType.FolderNode;
				radFolder.Enabled = radModule.Enabled = false;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (txtName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "请输入节点名称！", "星河提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (m_node == null)
				m_node = radFolder.Checked ? new FolderNode() : new ModuleNode();
			m_node.Name = txtName.Text.Trim();
			DialogResult = DialogResult.OK;
		}
	}
}
