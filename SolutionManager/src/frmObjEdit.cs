/*
 * Load lists table names through frmSolution.GetTableNames and fills the controls from an existing
 * object. OK requires a name and target table, then writes into m_bizObject, creating one only
 * when null.
 */
using System;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;

namespace SolutionManager
{
	/// <summary>
	/// Adds a business object, or with m_bizObject set beforehand edits it: its name, the target
	/// table (listed from m_connString's database when one is given) and whether it is migrated.
	/// </summary>
	public class frmObjEdit : Form
	{
		public string m_connString;
		public BizObject m_bizObject;

		private TextBox txtName;
		private ComboBox cboTargetTable;
		private CheckBox chkStatus;
		private Button btnOK;
		private Button btnCancel;

		public frmObjEdit()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.txtName = new TextBox();
			this.cboTargetTable = new ComboBox();
			this.chkStatus = new CheckBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();

			Label lblName = new Label();
			lblName.Location = new System.Drawing.Point(12, 15);
			lblName.Size = new System.Drawing.Size(70, 16);
			lblName.Text = "名称";
			this.txtName.Location = new System.Drawing.Point(90, 12);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(240, 21);
			Label lblTable = new Label();
			lblTable.Location = new System.Drawing.Point(12, 43);
			lblTable.Size = new System.Drawing.Size(70, 16);
			lblTable.Text = "目标表";
			this.cboTargetTable.Location = new System.Drawing.Point(90, 40);
			this.cboTargetTable.Name = "cboTargetTable";
			this.cboTargetTable.Size = new System.Drawing.Size(240, 21);
			this.chkStatus.Checked = true;
			this.chkStatus.Location = new System.Drawing.Point(90, 68);
			this.chkStatus.Name = "chkStatus";
			this.chkStatus.Size = new System.Drawing.Size(240, 20);
			this.chkStatus.Text = "参与迁移";
			this.btnOK.Location = new System.Drawing.Point(174, 100);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(255, 100);
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.Text = "取消";

			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(345, 137);
			this.Controls.AddRange(new Control[] { lblName, this.txtName, lblTable, this.cboTargetTable, this.chkStatus, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "业务对象";
			this.Load += new EventHandler(this.frmObjEdit_Load);
			this.ResumeLayout(false);
		}

		private void frmObjEdit_Load(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(m_connString))
			{
				// The combo box keeps its default editable style, so a table name missing from the
				// list can still be typed.
				cboTargetTable.Items.AddRange(frmSolution.GetTableNames(m_connString).ToArray());
			}
			if (m_bizObject != null)
			{
				txtName.Text = m_bizObject.Name;
				// Text is set rather than SelectedItem, so a name missing from the list still
				// shows.
				cboTargetTable.Text = m_bizObject.TargetTable;
				chkStatus.Checked = m_bizObject.Status;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (txtName.Text.Trim().Length == 0 || cboTargetTable.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "请输入业务对象的名称和目标表！", "星河提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// A new object gets no fields or source tables here; only its name, target table and
			// Status are set.
			if (m_bizObject == null)
				m_bizObject = new BizObject();
			m_bizObject.Name = txtName.Text.Trim();
			m_bizObject.TargetTable = cboTargetTable.Text.Trim();
			m_bizObject.Status = chkStatus.Checked;
			DialogResult = DialogResult.OK;
		}
	}
}
