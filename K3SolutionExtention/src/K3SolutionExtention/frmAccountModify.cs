/*
 * A dialog for filling in one missing value per account, either a unit of measure or a contact
 * type, for the accounts in DtAcct, and writing the results back to Kis_GLAcct in the target
 * database. The caller sets AcctModifyType, TargetDbConn, DtAcct and either DtUnit or DtClsContact
 * before the form loads. Load shows the company name, binds the account grid and adds an editable
 * combo column at index 2. Batch selection shows a panel listing the lookup table, and picking a
 * row copies its first cell into column 2 of each selected account row. Save builds one UPDATE per
 * filled row, runs them in a single call, and sets IsFinished.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using Kingdee.VALDEZA.Solution;


/*
 * 科目数据修改窗体。
 */

namespace K3SolutionExtention
{
    /// <summary>
    /// 科目修改类型
    /// </summary>
    public enum AccountModifyType
    {
        /// <summary>
        /// 未设置计量单位
        /// </summary>
        ModifyNunit,
        /// <summary>
        /// 未设置往来单位
        /// </summary>
        ModifyCls1
    }

    public partial class frmAccountModify : Form
    {
        public frmAccountModify()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 是否操作完成
        /// </summary>
        private bool isFinished;

        /// <summary>
        /// 是否操作成功
        /// </summary>
        public bool IsFinished
        {
            // True only after every listed row produced an UPDATE and the success message was
            // shown. It is false if the form closed without saving, if the user quit with rows
            // left unfixed, or if saving threw.
            get { return isFinished; }
        }



        /// <summary>
        /// 数据修改的类型
        /// 1、计量单位数据修改；2、往来单位数据修改
        /// </summary>
        private AccountModifyType acctModifyType;
        /// <summary>
        /// 数据修改的类型
        /// 1、计量单位数据修改；2、往来单位数据修改
        /// </summary>
        public AccountModifyType AcctModifyType
        {
            get
            {
                return acctModifyType;
            }
            set
            {
                acctModifyType = value;
            }
        }


        private bool isChange;
        /// <summary>
        /// 窗体操作完成指示标志
        /// True:完成;False:未完成
        /// </summary>
        public bool IsChange
        {
            get
            {
                return isChange;
            }
        }

        /// <summary>
        /// Used by both GetCompany and cmdSave_Click, so it must be set before the form is shown.
        /// </summary>
        private string targetDbConn;
        /// <summary>
        /// 目标账套数据链接字符串
        /// </summary>
        public string TargetDbConn
        {
            get { return targetDbConn; }
            set { targetDbConn = value; }
        }

        /// <summary>
        /// Its first two columns are bound read-only. Column 0 supplies the FAcctID value in each
        /// UPDATE's WHERE clause. It must not be null when Load runs, because its Rows are read
        /// there.
        /// </summary>
        private DataTable dtAcct;
        /// <summary>
        /// 需要修改数据的科目
        /// </summary>
        public DataTable DtAcct
        {
            get { return dtAcct; }
            set { dtAcct = value; }
        }

        /// <summary>
        /// Needs a column named 计量单位, because the combo column uses that name as its DisplayMember.
        /// </summary>
        private DataTable dtUnit;
        /// <summary>
        /// 计量单位数据修改时使用
        /// </summary>
        public DataTable DtUnit
        {
            get { return dtUnit; }
            set { dtUnit = value; }
        }

        /// <summary>
        /// Needs a column named 往来单位 for the combo's DisplayMember. Save only recognises the texts
        /// 客户 and 供应商 from it.
        /// </summary>
        private DataTable dtContact;
        /// <summary>
        /// 往来单位数据修改时使用
        /// </summary>
        public DataTable DtClsContact
        {
            get { return dtContact; }
            set { dtContact = value; }
        }

        /// <summary>
        /// 获取公司信息
        /// </summary>
        private void GetCompany()
        {
            // isnull turns a null company name into an empty string, and only the first row
            // returned is displayed.
            string sql = "select isnull(FCompany,'')  from KIS_GLPref";
            DataTable dt = OperateData.GetDataTable(targetDbConn, sql);
            if (dt.Rows.Count > 0)
            {
                TxtKisName.Text = dt.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// 批量选择
        /// </summary>
        private void cmdSelectAll_Click(object sender, EventArgs e)
        {
            int i;
            int j;
            bool isChk;
            j = 0;
            // Counts the rows whose first-column cell is selected. Selecting cells in other
            // columns does not count a row.
            for (i = 0; i <= dgAcct.RowCount - 1; i++)
            {
                isChk = dgAcct[0, i].Selected;
                if (isChk)
                {
                    j = j + 1;
                }
            }
            // The panel covers the account grid. Save and batch select stay disabled until
            // cmdSelect_Click or cmdCancel_Click enables them again.
            if (j >= 1)
            {
                pnlSelect.Visible = true;
                cmdSave.Enabled = false;
                cmdSelectAll.Enabled = false;
                switch (this.AcctModifyType)
                {
                    case AccountModifyType.ModifyNunit:
                        dgSelect.DataSource = dtUnit;
                        break;
                    case AccountModifyType.ModifyCls1:
                        dgSelect.DataSource = dtContact;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                MessageBox.Show(this, "请选择数据后再操作.", "批量选择失败", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
        }

        private void dgAcct_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// 修改科目数据初始加载
        /// </summary>
        private void frmAccountModify_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs before any grid setup, so a failed company query skips binding entirely and
                // is reported by the catch below.
                this.GetCompany();


                switch (this.AcctModifyType)
                {
                    case AccountModifyType.ModifyNunit:
                        this.Text = "指定科目的计量单位信息";
                        lblTitl.Text = "请指定科目的计量单位信息:";
                        // With no accounts, the grid stays unbound and no combo column is added,
                        // so Save produces no statements.
                        if (dtAcct.Rows.Count > 0)
                        {
                            dgAcct.DataSource = dtAcct;
                            dgAcct.Columns[0].ReadOnly = true;
                            dgAcct.Columns[1].ReadOnly = true;
                            // The combo column is appended after the bound columns. Placing it at
                            // index 2, which every other method uses, relies on dtAcct having
                            // exactly two columns.
                            DataGridViewComboBoxColumn dgc = new DataGridViewComboBoxColumn();
                            dgc.Name = "计量单位";
                            dgc.DisplayMember = "计量单位";
                            dgc.DataSource = dtUnit;
                            dgAcct.Columns.Add(dgc);
                            dgc = null;
                            // Row index dtAcct.Rows.Count is the grid's extra new-row placeholder.
                            // Locking its combo cell stops a value being chosen for a row that has
                            // no account.
                            dgAcct[2, dtAcct.Rows.Count].ReadOnly = true;
                            // Pre-fills every row only when the lookup table has exactly one
                            // entry.
                            SetDefaultValue(dtUnit);
                        }
                        break;
                    case AccountModifyType.ModifyCls1:
                        this.Text = "指定科目的往来单位信息";
                        lblTitl.Text = "请指定科目的往来单位信息:";
                        if (dtAcct.Rows.Count > 0)
                        {
                            dgAcct.DataSource = dtAcct;
                            dgAcct.Columns[0].ReadOnly = true;
                            dgAcct.Columns[1].ReadOnly = true;
                            DataGridViewComboBoxColumn dgc = new DataGridViewComboBoxColumn();
                            dgc.Name = "往来单位";
                            dgc.DisplayMember = "往来单位";
                            dgc.DataSource = dtContact;
                            dgAcct.Columns.Add(dgc);
                            dgc = null;
                            dgAcct[2, dtAcct.Rows.Count].ReadOnly = true;
                            SetDefaultValue(dtContact);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("加载数据修改窗体失败，" + ex.Message.ToString());
            }
        }



        /// <summary>
        /// 设置科目数据默认值
        /// 单据数据行为1行时设置
        /// </summary>
        /// <param name="dt"></param>
        private void SetDefaultValue(DataTable dt)
        {
            try
            {
                // With zero or several lookup rows, nothing is filled. Any exception is swallowed,
                // so Load still finishes.
                if (dt.Rows.Count == 1)
                {
                    DataRow row1 = dt.Rows[0];
                    object[] items = row1.ItemArray;
                    for (int i = 0; i <= this.dgAcct.RowCount - 1; i++)
                    {
                        // Writes the lookup's first column as text into the combo cell. It must
                        // match one of the combo's display values to be accepted.
                        this.dgAcct[2, i].Value = items[0].ToString();
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // j counts the rows that produced an UPDATE statement. It is compared below with the
            // number of real account rows.
            int i = 0;
            int j = 0;
            StringBuilder strSql = new StringBuilder();

            try
            {
                switch (AcctModifyType)
                {
                    case AccountModifyType.ModifyNunit:
                        for (i = 0; i <= dgAcct.RowCount - 1; i++)
                        {
                            if (dgAcct[2, i].Value != null && dgAcct[0, i].Value != null)
                            {
                                // Single quotes are doubled so the values can sit inside SQL
                                // string literals.
                                strSql.AppendLine("Update Kis_GLAcct set FUnit='" + dgAcct[2, i].Value.ToString().Replace("'", "''") + "' where FAcctID='" + dgAcct[0, i].Value.ToString().Replace("'", "''") + "'");
                                j++;
                            }
                        }
                        break;
                    case AccountModifyType.ModifyCls1:
                        for (i = 0; i <= dgAcct.RowCount - 1; i++)
                        {
                            if (dgAcct[2, i].Value != null && dgAcct[0, i].Value != null)
                            {
                                // Only 客户 (stored as code 1) and 供应商 (stored as code 8) produce an
                                // update. Any other text is left out of j and counts as unfixed.
                                if (dgAcct[2, i].Value.ToString() == "客户")
                                {
                                    strSql.AppendLine("Update Kis_GLAcct set FClientOrProvider='1' where FAcctID='" + dgAcct[0, i].Value.ToString().Replace("'", "''") + "'");
                                    j++;
                                }
                                else if (dgAcct[2, i].Value.ToString() == "供应商")
                                {
                                    strSql.AppendLine("Update Kis_GLAcct set FClientOrProvider='8' where FAcctID='" + dgAcct[0, i].Value.ToString().Replace("'", "''") + "'");
                                    j++;
                                }
                                else
                                {
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }

                // Skips the database call when no row produced a statement.
                if (strSql.ToString().Trim() != "")
                {
                    OperateData.ExecuteSqlScript(targetDbConn, strSql.ToString());
                }

                // RowCount - 1 leaves out the new-row placeholder. For example, 5 accounts give
                // RowCount 6, so j must be 5 to count as complete. With j = 3 the message reports
                // 2 rows remaining.
                if (j != this.dgAcct.RowCount - 1)
                {
                    if (MessageBox.Show(this, "还有" + Convert.ToString(dgAcct.RowCount - 1 - j) + " 条数据未修复,应该修复列表所有科目数据，否则不能进行升级!确认退出吗？", "工具提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The UPDATEs have already run at this point. Answering Yes closes with
                        // IsFinished false, and No keeps the form open so the remaining rows can
                        // be filled.
                        this.isFinished = false;
                        this.Close();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("数据保存成功!");

                    this.isFinished = true;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // The form stays open after a failure, so Save can be tried again.
                MessageBox.Show("科目数据修改保存失败，" + ex.Message.ToString());
                this.isFinished = false;
            }
        }

        private void cmdSelect_Click(object sender, EventArgs e)
        {
            // The panel is hidden and the buttons re-enabled before validating, so every outcome
            // below returns to the account grid.
            this.pnlSelect.Visible = false; this.cmdSave.Enabled = true; this.cmdSelectAll.Enabled = true;
            string unitValue = "";
            try
            {
                // Requires at least one real row besides the placeholder. Otherwise the panel
                // simply closes with no change.
                if (dgSelect.RowCount > 1)
                {
                    if (dgSelect.SelectedCells[0].Value.ToString() != null)
                    {
                        // dgSelect allows only a single selection, so the first selected cell is
                        // the one the user picked. Its text goes into column 2 of each account row
                        // whose first cell is selected.
                        unitValue = dgSelect.SelectedCells[0].Value.ToString();

                        for (int i = 0; i <= this.dgAcct.RowCount - 1; i++)
                        {
                            this.dgAcct[0, i].ReadOnly = true;
                            if (this.dgAcct[0, i].Selected)
                            {
                                this.dgAcct[2, i].Value = unitValue;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "请先选择数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("选择数据失败，" + ex.Message.ToString());
            }

        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Discards the batch choice and restores the main view without changing any account
            // row.
            this.pnlSelect.Visible = false; this.cmdSave.Enabled = true; this.cmdSelectAll.Enabled = true;
        }

        private void dgSelect_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a lookup row behaves exactly like pressing the Select button.
            cmdSelect_Click(sender, e);
        }


    }
}
