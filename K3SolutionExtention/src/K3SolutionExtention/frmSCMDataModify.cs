/*
 * Lets the user fill in missing values in a target account database before an upgrade, for one of
 * four cases: unit, salesperson, sales income account or sales cost account. The caller must set
 * DestDB, SrcDT, DestDT and ReturnDataType before showing the form, because Load reads them. Load
 * binds the srcDT rows to dg and appends a combo column whose choices come from destDT. cmdSave
 * turns each filled row into UPDATE statements, runs them against DestDB in batches of 50, and
 * sets State true only when every row was filled. The batch-select panel copies one destDT value
 * into every selected row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;

namespace K3SolutionExtention
{
    public class frmSCMDataModify : Form
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox grpBox;
        private Button cmdSave;
        private Button cmdPSave;
        private DataGridView dg;

        /// <summary>
        /// Connection string used both by Load, to read the company name, and by cmdSave, to write
        /// the updates.
        /// </summary>
        private string  DestDBConnString;

        /// <summary>
        /// Decides which layout Load builds and which UPDATE statements cmdSave emits. Any value
        /// outside the four cases leaves the grid unbound and emits no statements.
        /// </summary>
        private ModifyDataType SCMDataType;
        /// <summary>
        /// Rows still missing a value. Once bound to dg, its leading columns are the keys that
        /// cmdSave reads from column 0.
        /// </summary>
        private DataTable srcDT;
        /// <summary>
        /// Allowed values. This table feeds both the combo column in dg and dgSelect in the
        /// batch-select panel.
        /// </summary>
        private DataTable destDT;

        /// <summary>
        /// Result exposed through State. Load resets it to false, and only a save that covers every
        /// row sets it true.
        /// </summary>
        private bool FState = false;
        private Panel pnlSelect;
        private DataGridView dgSelect;
        private Button cmdCancel;
        private Button cmdSelect;
        /// <summary>
        /// Caption suffix showing the account's company name. It stays empty when KIS_GLPref
        /// returns no rows.
        /// </summary>
        private string strAccName = "";

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpBox = new System.Windows.Forms.GroupBox();
            this.pnlSelect = new System.Windows.Forms.Panel();
            this.dgSelect = new System.Windows.Forms.DataGridView();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSelect = new System.Windows.Forms.Button();
            this.dg = new System.Windows.Forms.DataGridView();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdPSave = new System.Windows.Forms.Button();
            this.grpBox.SuspendLayout();
            this.pnlSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.SuspendLayout();

            this.grpBox.Controls.Add(this.pnlSelect);
            this.grpBox.Controls.Add(this.dg);
            this.grpBox.Location = new System.Drawing.Point(12, 12);
            this.grpBox.Name = "grpBox";
            this.grpBox.Size = new System.Drawing.Size(611, 401);
            this.grpBox.TabIndex = 0;
            this.grpBox.TabStop = false;
            this.grpBox.Text = "以上是存货资料没有指定计量单位:";

            this.pnlSelect.Controls.Add(this.dgSelect);
            this.pnlSelect.Controls.Add(this.cmdCancel);
            this.pnlSelect.Controls.Add(this.cmdSelect);
            this.pnlSelect.Location = new System.Drawing.Point(6, 20);
            this.pnlSelect.Name = "pnlSelect";
            this.pnlSelect.Size = new System.Drawing.Size(599, 375);
            this.pnlSelect.TabIndex = 1;
            this.pnlSelect.Visible = false;

            this.dgSelect.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSelect.Location = new System.Drawing.Point(13, 12);
            this.dgSelect.MultiSelect = false;
            this.dgSelect.Name = "dgSelect";
            this.dgSelect.ReadOnly = true;
            this.dgSelect.RowTemplate.Height = 23;
            this.dgSelect.Size = new System.Drawing.Size(573, 315);
            this.dgSelect.TabIndex = 2;
            this.dgSelect.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSelect_CellDoubleClick);

            this.cmdCancel.Location = new System.Drawing.Point(510, 333);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(76, 29);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "取消";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);

            this.cmdSelect.Location = new System.Drawing.Point(419, 333);
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.Size = new System.Drawing.Size(76, 29);
            this.cmdSelect.TabIndex = 0;
            this.cmdSelect.Text = "选择";
            this.cmdSelect.UseVisualStyleBackColor = true;
            this.cmdSelect.Click += new System.EventHandler(this.cmdSelect_Click);

            this.dg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dg.Location = new System.Drawing.Point(6, 20);
            this.dg.Name = "dg";
            this.dg.RowTemplate.Height = 23;
            this.dg.Size = new System.Drawing.Size(599, 375);
            this.dg.TabIndex = 0;

            // cmdSave
            this.cmdSave.Location = new System.Drawing.Point(533, 422);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 27);
            this.cmdSave.TabIndex = 1;
            this.cmdSave.Text = "确定";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);

            // cmdPSave
            this.cmdPSave.Location = new System.Drawing.Point(437, 422);
            this.cmdPSave.Name = "cmdPSave";
            this.cmdPSave.Size = new System.Drawing.Size(90, 27);
            this.cmdPSave.TabIndex = 3;
            this.cmdPSave.Text = "批量选择";
            this.cmdPSave.UseVisualStyleBackColor = true;
            this.cmdPSave.Click += new System.EventHandler(this.cmdPSave_Click);

            // frmSCMDataModify
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 461);
            this.Controls.Add(this.cmdPSave);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.grpBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSCMDataModify";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "缺省数据修改列表";
            this.Load += new System.EventHandler(this.frmSCMDataModify_Load);
            this.grpBox.ResumeLayout(false);
            this.pnlSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Write-only, and must be set before the form loads, since Load queries this connection at
        /// once.
        /// </summary>
        public string DestDB
        {
            set
            {
                this.DestDBConnString = value;
            }
        }

        /// <summary>
        /// Write-only. For any of the four handled cases, a null value makes Load fail into its
        /// catch and show the error text.
        /// </summary>
        public DataTable SrcDT
        {
            set
            {
                this.srcDT = value;
            }
        }

        /// <summary>
        /// Write-only list of choices. Load binds it as the combo column's DataSource with a
        /// DisplayMember that differs per case, so it should carry that column.
        /// </summary>
        public DataTable DestDT
        {
            set
            {
                this.destDT = value;
            }
        }

        /// <summary>
        /// Chooses the repair case. Set it before showing the form.
        /// </summary>
        public ModifyDataType ReturnDataType
        {
            set { this.SCMDataType = value; }
        }

        /// <summary>
        /// After the form closes, the caller reads this to learn whether cmdSave applied a value to
        /// every row.
        /// </summary>
        public bool State
        {
            get { return this.FState; }
        }

        public frmSCMDataModify()
        {
            InitializeComponent();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds the grid for the chosen case. It reads the company name for the caption, binds
        /// srcDT to dg with its key columns read-only, and appends a combo column fed by destDT.
        /// When srcDT is empty nothing is bound, so only the caption changes.
        /// </summary>
        private void frmSCMDataModify_Load(object sender, EventArgs e)
        {
            this.FState = false;
            try
            {
                DataGridViewComboBoxColumn dgvCbxC;
                // isnull maps a NULL company name to an empty string.
                string strSql = "select isnull(FCompany,'')  from KIS_GLPref";

                //初始化DataGridView
                DataTable dt = OperateData.GetDataTable(this.DestDBConnString, strSql);
                // Only the first returned row is used for the caption.
                if (dt.Rows.Count > 0)
                {
                    this.strAccName = "(当前账套名称:" + dt.Rows[0][0].ToString() + ")";
                }
                switch (this.SCMDataType)
                {
                    case ModifyDataType.DataUnit:
                        this.grpBox.Text = "以下物料没有指定计量单位:" + this.strAccName;
                        if (this.srcDT.Rows.Count > 0)
                        {
                            // Binding first creates the columns from srcDT, so the combo column
                            // added below lands after them. When srcDT has two columns it becomes
                            // column 2, the index that cmdSave and cmdSelect read.
                            dg.DataSource = this.srcDT;
                            dg.Columns[0].ReadOnly = true;
                            dg.Columns[1].ReadOnly = true;


                            dgvCbxC = new DataGridViewComboBoxColumn();
                            // Name labels the column. DisplayMember picks the destDT column whose
                            // text the drop-down shows.
                            dgvCbxC.Name = "计量单位";
                            dgvCbxC.DisplayMember = "计量单位";
                            dgvCbxC.DataSource = this.destDT;
                            dg.Columns.Add(dgvCbxC);
                            dgvCbxC = null;
                            // Index srcDT.Rows.Count is one past the last bound row, which is the
                            // grid's trailing new-row placeholder. Locking its combo cell stops a
                            // value being picked there. For example, with 5 bound rows, rows 0 to
                            // 4 hold data and row 5 is the placeholder.
                            dg[2, srcDT.Rows.Count].ReadOnly = true;
                        }
                        break;
                    // cmdSave reads column 0 as the bill type name and column 1 as the
                    // salesperson. The combo therefore sits at index 1 when srcDT has a single
                    // column.
                    case ModifyDataType.DataEmp:
                        this.grpBox.Text = "以下单据没有指定业务员:" + this.strAccName;
                        if (this.srcDT.Rows.Count > 0)
                        {
                            dg.DataSource = this.srcDT;
                            dg.Columns[0].ReadOnly = true;


                            dgvCbxC = new DataGridViewComboBoxColumn();
                            dgvCbxC.Name = "业务员";
                            dgvCbxC.DisplayMember = "业务员姓名";
                            dgvCbxC.DataSource = this.destDT;
                            dg.Columns.Add(dgvCbxC);
                            dgvCbxC = null;
                            dg[1, srcDT.Rows.Count].ReadOnly = true;
                        }
                        break;
                    // Same layout as DataUnit, but the drop-down shows account names from destDT's
                    // 科目名称 column.
                    case ModifyDataType.DataAcctSale:
                        this.grpBox.Text = "以下物料没有指定销售收入科目: " + this.strAccName;
                        if (this.srcDT.Rows.Count > 0)
                        {
                            dg.DataSource = this.srcDT;
                            dg.Columns[0].ReadOnly = true;
                            dg.Columns[1].ReadOnly = true;


                            dgvCbxC = new DataGridViewComboBoxColumn();
                            dgvCbxC.Name = "销售收入科目";
                            dgvCbxC.DisplayMember = "科目名称";
                            dgvCbxC.DataSource = this.destDT;
                            dg.Columns.Add(dgvCbxC);
                            dgvCbxC = null;
                            dg[2, srcDT.Rows.Count].ReadOnly = true;
                        }
                        break;
                    // Same layout as the sales income case; only the caption and column name
                    // differ.
                    case ModifyDataType.DAtaAcctCost:
                        this.grpBox.Text = "以下存货资料没有指定销售成本科目: " + this.strAccName;
                        if (this.srcDT.Rows.Count > 0)
                        {
                            dg.DataSource = this.srcDT;
                            dg.Columns[0].ReadOnly = true;
                            dg.Columns[1].ReadOnly = true;


                            dgvCbxC = new DataGridViewComboBoxColumn();
                            dgvCbxC.Name = "销售成本科目";
                            dgvCbxC.DisplayMember = "科目名称";
                            dgvCbxC.DataSource = this.destDT;
                            dg.Columns.Add(dgvCbxC);
                            dgvCbxC = null;
                            dg[2, srcDT.Rows.Count].ReadOnly = true;
                        }
                        break;
                    default: break;
                                        
                }
            }
            catch (Exception ex)
            {
                // Catches any load failure, including a null srcDT or DestDB query error, and
                // leaves the form open with whatever was built so far.
                MessageBox.Show("加截数据修改窗体失败，" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Walks every grid row and appends UPDATE text for each row that has both a key and a
        /// chosen value. It sends the text to DestDB each time 50 rows have been added, then sends
        /// the remainder after the loop. For example, with 120 rows all filled (RowCount 121),
        /// batches go out at rows 50 and 100 and a final 20 follow. ii then reaches 120, which
        /// equals RowCount - 1, so the form closes with State true.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // j is the row index, ii counts all rows turned into statements, and xx counts the
            // rows in the batch not yet sent.
            int j = 0, ii = 0,xx=0;
            string strSql = "";
            try
            {
                // Runs over RowCount rows, the placeholder row included.
                for (j = 0; j <= dg.RowCount - 1; j++)
                {
                    switch (this.SCMDataType)
                    {
                        case ModifyDataType.DataUnit:
                            // A row counts only when both the item id and the chosen unit are set.
                            // Any blank row keeps ii below the total and blocks success.
                            if (dg[2, j].Value != null && dg[0, j].Value != null)
                            {
                                // Doubling single quotes lets a value such as ab'c sit inside the
                                // quoted SQL literal. Each statement starts on a new line so the
                                // batch forms one script.
                                strSql = strSql + "\nUpdate Kis_ICItem set FUnit='" + dg[2, j].Value.ToString().Replace("'", "''") + "' where FItemID='" + dg[0, j].Value.ToString().Replace("'", "''") + "'";
                                ii++;
                                xx++;
                            }
                            // The check runs on every row, so the batch is sent as soon as the
                            // 50th row is added, and the counter then starts again.
                            if (xx == 50)
                            {
                                OperateData.ExecuteSqlScript(this.DestDBConnString, strSql);
                                strSql = "";
                                xx = 0;
                            }
                            break;
                        case ModifyDataType.DataEmp:
                            // Column 0 holds the bill type text and column 1 the chosen
                            // salesperson name.
                            if (dg[0, j].Value != null && dg[1, j].Value != null)
                            {
                                // Each bill type maps to one table and one FType code. The UPDATE
                                // is not per grid row: it gives the name to every bill of that
                                // type that still has no salesperson ID.
                                switch (dg[0, j].Value.ToString())
                                { 
                                    case "购货单":
                                        // The first statement writes the name. The second must
                                        // follow it, because it looks up that trimmed name among
                                        // class 3 objects in KIS_GLObj and stores the matching
                                        // FObjID with FEmpClsID 3. The WHERE on t2.FClsID drops
                                        // unmatched rows, so a bill whose name finds no match
                                        // keeps an empty ID.
                                        strSql = strSql + "\nUpdate KIS_ICBIll set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=10";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICBIll t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='') and t1.FType=10";
                                        break;
                                    case "退购单":
                                        strSql = strSql + "\nUpdate KIS_ICBIll set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=10010";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICBIll t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=10010";
                                        break;
                                    case "销售单":
                                        strSql = strSql + "\nUpdate KIS_ICInvoice set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=-10";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICInvoice t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=-10";
                                        break;
                                    case "退销单":
                                        strSql = strSql + "\nUpdate KIS_ICInvoice set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=-10010";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICInvoice t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=-10010";
                                        break;
                                    case "外购收货单":
                                        strSql = strSql + "\nUpdate KIS_ICVch set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=10";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICVch t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=10";
                                        break;
                                    case "外购退货单":
                                        strSql = strSql + "\nUpdate KIS_ICVch set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=10000";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICVch t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=10000";
                                        break;
                                    case "自制收货单":
                                        strSql = strSql + "\nUpdate KIS_ICVch set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=30";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICVch t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=30";
                                        break;
                                    case "盘盈单":
                                        strSql = strSql + "\nUpdate KIS_ICVch set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=40";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICVch t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=40";
                                        break;
                                    case "其它收货单":
                                        strSql = strSql + "\nUpdate KIS_ICVch set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=1000";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICVch t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=1000";
                                        break;
                                    case "销售发货单":
                                        strSql = strSql + "\nUpdate KIS_ICVch set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=-10";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICVch t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=-10";
                                        break;
                                    case "销售退回单":
                                        strSql = strSql + "\nUpdate KIS_ICVch set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=-10000";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICVch t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=-10000";
                                        break;
                                    case "生产领料单":
                                        strSql = strSql + "\nUpdate KIS_ICVch set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=-30";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICVch t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=-30";
                                        break;
                                    case "生产退料单":
                                        strSql = strSql + "\nUpdate KIS_ICVch set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=-10030";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICVch t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=-10030";
                                        break;
                                    case "盘亏单":
                                        strSql = strSql + "\nUpdate KIS_ICVch set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=-40";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICVch t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=-40";
                                        break;
                                    case "其它发货单":
                                        strSql = strSql + "\nUpdate KIS_ICVch set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=-1000";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICVch t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=-1000";
                                        break;
                                    case "调拨单":
                                        strSql = strSql + "\nUpdate KIS_ICVch set FEmp='" + dg[1, j].Value.ToString().Replace("'", "''") + "' where (FEmpID is Null or FEmpID='') and FType=0";
                                        strSql += "\nUpdate t1 set t1.FEmpClsID=3 ,t1.FEmpID=t2.FObjID from KIS_ICVch t1 left join KIS_GLObj t2 on Ltrim(t1.FEmp)=Ltrim(t2.FObjName) where t2.FClsID=3 and (t1.FEmpClsID is null or t1.FEmpClsID ='' or t1.FEmpID is null or t1.FEmpID ='')  and t1.FType=0";
                                        break;
                                    // An unlisted bill type adds no SQL, yet it still counts
                                    // toward ii below and so does not block success.
                                    default:
                                        break;
                                }
                                ii++;
                                xx++;
                            }
                            if (xx == 50)
                            {
                                OperateData.ExecuteSqlScript(this.DestDBConnString, strSql);
                                strSql = "";
                                xx = 0;
                            }
                            break;
                        case ModifyDataType.DataAcctSale:
                            if (dg[2, j].Value != null && dg[0, j].Value != null)
                            {
                                // The account name is resolved inside SQL: the first KIS_GLAcct
                                // row with exactly that FAcctName supplies FSaleAcctID. ISNULL
                                // stores 0 when no account has that name.
                                strSql = strSql + "\nUpdate Kis_ICItem set FSaleAcctID=ISNULL((select top 1 facctid from KIS_GLAcct where FAcctName='" + dg[2, j].Value.ToString().Replace("'", "''") + "'),0) where FItemID='" + dg[0, j].Value.ToString().Replace("'", "''") + "'";
                                ii++;
                                xx++;
                            }
                            if (xx == 50)
                            {
                                OperateData.ExecuteSqlScript(this.DestDBConnString, strSql);
                                strSql = "";
                                xx = 0;
                            }
                            break;
                        case ModifyDataType.DAtaAcctCost:
                            if (dg[2, j].Value != null && dg[0, j].Value != null)
                            {
                                // Same lookup as the sales income case, but it writes FCOGSAcctID.
                                strSql = strSql + "\nUpdate Kis_ICItem set FCOGSAcctID=ISNULL((select top 1 facctid from KIS_GLAcct where FAcctName='" + dg[2, j].Value.ToString().Replace("'", "''") + "'),0) where FItemID='" + dg[0, j].Value.ToString().Replace("'", "''") + "'";
                                ii++;
                                xx++;
                            }
                            if (xx == 50)
                            {
                                OperateData.ExecuteSqlScript(this.DestDBConnString, strSql);
                                strSql = "";
                                xx = 0;
                            }

                            break;
                        default: break;
                    }
                }
                // Sends whatever is left after the last full batch. It is skipped when the filled
                // rows ended exactly on a multiple of 50 or when none were filled.
                if (strSql.Trim().Length > 0)
                {
                    OperateData.ExecuteSqlScript(this.DestDBConnString, strSql);
                }
                // RowCount - 1 leaves out the placeholder row, so success needs every data row
                // counted. Batches already sent are not undone here when the check fails.
                if (ii == dg.RowCount - 1)
                {
                    this.FState = true;
                    MessageBox.Show("更新数据成功!");
                    this.Close();
                }
                else
                {
                    this.FState = false;
                    MessageBox.Show("必须要全部修复好数据,否则不能进行升级!");
                }
            }
            catch (Exception ex)
            {
                // An exception from any batch ends the loop. Earlier batches have already been
                // sent, and FState keeps its current value.
                MessageBox.Show("更新数据失败，"+ex.Message.ToString());
            }
            
        }

        /// <summary>
        /// Opens the batch-select panel only when at least one row's first cell is selected; all
        /// three branches count the same way. The panel covers dg, and both bottom buttons stay
        /// disabled until cmdSelect or cmdCancel closes it.
        /// </summary>
        private void cmdPSave_Click(object sender, EventArgs e)
        {
            int i=0,ii=0;
            for (i = 0; i <= dg.RowCount - 1; i++)
            {
                switch (this.SCMDataType)
                {
                    case ModifyDataType.DataAcctSale:
                        if (dg[0, i].Selected)
                        {
                            ii++;
                        }
                        break;
                    case ModifyDataType.DAtaAcctCost:
                        if (dg[0, i].Selected)
                        {
                            ii++;
                        }
                        break;
                    default:
                        if (dg[0, i].Selected)
                        {
                            ii++;
                        }
                        break;
                }
            }
            if (ii >= 1)
            {
                this.pnlSelect.Visible = true;
                this.cmdSave.Enabled = false;
                this.cmdPSave.Enabled = false;
                // dgSelect shows destDT, the same list the combo column offers.
                this.dgSelect.DataSource = this.destDT;
            }
            else
            {
                MessageBox.Show("请选择数据后再操作.", "批量选择失败");
            }
        }

        /// <summary>
        /// Closes the panel and re-enables the buttons without changing any grid value.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.pnlSelect.Visible = false;
            this.cmdSave.Enabled = true;
            this.cmdPSave.Enabled = true;
        }

        /// <summary>
        /// Hides the panel first, so it closes even if applying the value fails. It then copies the
        /// text of the first selected dgSelect cell into the value column of each dg row whose
        /// column-0 cell is selected.
        /// </summary>
        private void cmdSelect_Click(object sender, EventArgs e)
        {
            this.pnlSelect.Visible = false;
            this.cmdSave.Enabled = true;
            this.cmdPSave.Enabled = true;
            
            string tmpstr ="";
            try
            {
                // Requires more than one row in dgSelect; with one row or none, nothing is
                // applied.
                if (this.dgSelect.RowCount > 1)
                { 
                    if ((this.dgSelect.SelectedCells[0].Value.ToString())!=null)
                    {
                        // The text of whichever cell SelectedCells lists first is used, whatever
                        // column of destDT it comes from.
                        tmpstr = this.dgSelect.SelectedCells[0].Value.ToString();
                        // Stops at RowCount - 2, leaving out the last row, which is the
                        // placeholder whose combo cell Load locked.
                        for (int i = 0; i <= dg.RowCount-2; i++)
                        {
                            if (dg[0,i].Selected)
                            {
                                // Writes to column 1 for DataEmp and column 2 otherwise, matching
                                // where cmdSave reads the chosen value. These are grid edits only,
                                // and nothing reaches the database until cmdSave runs.
                                switch (this.SCMDataType)
                                {
                                    case ModifyDataType.DataAcctSale:
                                        dg[2,i].Value=tmpstr;
                                        break;
                                    case ModifyDataType.DAtaAcctCost:
                                        dg[2,i].Value=tmpstr;
                                        break;
                                    case ModifyDataType.DataEmp:
                                        dg[1,i].Value=tmpstr;
                                        break;
                                    case ModifyDataType.DataUnit:
                                        dg[2,i].Value=tmpstr;
                                        break;
                                }
                                
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("选择数据失败，" + ex.Message.ToString());
            }
            
        }

        private void dgSelect_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a row in the list works like pressing 选择, using the cell the click
            // has selected.
            this.cmdSelect_Click(this, e);
        }
    }
}
