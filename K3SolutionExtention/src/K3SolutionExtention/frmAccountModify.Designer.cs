namespace K3SolutionExtention
{
    partial class frmAccountModify
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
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
            this.dgAcct = new System.Windows.Forms.DataGridView();
            this.TxtKisName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlSelect = new System.Windows.Forms.Panel();
            this.dgSelect = new System.Windows.Forms.DataGridView();
            this.cmdSelect = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSelectAll = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.lblTitl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgAcct)).BeginInit();
            this.pnlSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSelect)).BeginInit();
            this.SuspendLayout();
            // 
            // dgAcct
            // 
            this.dgAcct.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAcct.Location = new System.Drawing.Point(14, 74);
            this.dgAcct.Name = "dgAcct";
            this.dgAcct.RowTemplate.Height = 23;
            this.dgAcct.Size = new System.Drawing.Size(482, 368);
            this.dgAcct.TabIndex = 1;
            this.dgAcct.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgAcct_CellDoubleClick);
            // 
            // TxtKisName
            // 
            this.TxtKisName.Enabled = false;
            this.TxtKisName.Location = new System.Drawing.Point(95, 12);
            this.TxtKisName.Name = "TxtKisName";
            this.TxtKisName.Size = new System.Drawing.Size(401, 21);
            this.TxtKisName.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(14, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 14);
            this.label1.TabIndex = 7;
            this.label1.Text = "账套名称：";
            // 
            // pnlSelect
            // 
            this.pnlSelect.Controls.Add(this.dgSelect);
            this.pnlSelect.Controls.Add(this.cmdSelect);
            this.pnlSelect.Controls.Add(this.cmdCancel);
            this.pnlSelect.Location = new System.Drawing.Point(14, 55);
            this.pnlSelect.Name = "pnlSelect";
            this.pnlSelect.Size = new System.Drawing.Size(482, 387);
            this.pnlSelect.TabIndex = 9;
            this.pnlSelect.Visible = false;
            // 
            // dgSelect
            // 
            this.dgSelect.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSelect.Location = new System.Drawing.Point(3, 3);
            this.dgSelect.MultiSelect = false;
            this.dgSelect.Name = "dgSelect";
            this.dgSelect.ReadOnly = true;
            this.dgSelect.RowTemplate.Height = 23;
            this.dgSelect.Size = new System.Drawing.Size(476, 348);
            this.dgSelect.TabIndex = 5;
            this.dgSelect.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSelect_CellDoubleClick);
            // 
            // cmdSelect
            // 
            this.cmdSelect.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmdSelect.Location = new System.Drawing.Point(255, 357);
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.Size = new System.Drawing.Size(100, 27);
            this.cmdSelect.TabIndex = 0;
            this.cmdSelect.Text = "选择(S)";
            this.cmdSelect.UseVisualStyleBackColor = true;
            this.cmdSelect.Click += new System.EventHandler(this.cmdSelect_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmdCancel.Location = new System.Drawing.Point(382, 357);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(97, 27);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "取消(C)";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSelectAll
            // 
            this.cmdSelectAll.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmdSelectAll.Location = new System.Drawing.Point(269, 448);
            this.cmdSelectAll.Name = "cmdSelectAll";
            this.cmdSelectAll.Size = new System.Drawing.Size(100, 27);
            this.cmdSelectAll.TabIndex = 13;
            this.cmdSelectAll.Text = "批量选择(&S)";
            this.cmdSelectAll.UseVisualStyleBackColor = true;
            this.cmdSelectAll.Click += new System.EventHandler(this.cmdSelectAll_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmdSave.Location = new System.Drawing.Point(395, 448);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(98, 27);
            this.cmdSave.TabIndex = 12;
            this.cmdSave.Text = "确定(&Y)";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // lblTitl
            // 
            this.lblTitl.AutoSize = true;
            this.lblTitl.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitl.Location = new System.Drawing.Point(11, 38);
            this.lblTitl.Name = "lblTitl";
            this.lblTitl.Size = new System.Drawing.Size(203, 14);
            this.lblTitl.TabIndex = 14;
            this.lblTitl.Text = "请指定下列科目的计量单位信息";
            // 
            // frmAccountModify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 485);
            this.Controls.Add(this.lblTitl);
            this.Controls.Add(this.cmdSelectAll);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.pnlSelect);
            this.Controls.Add(this.TxtKisName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgAcct);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAccountModify";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "科目数据修改";
            this.Load += new System.EventHandler(this.frmAccountModify_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgAcct)).EndInit();
            this.pnlSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSelect)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgAcct;
        private System.Windows.Forms.TextBox TxtKisName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlSelect;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdSelect;
        private System.Windows.Forms.DataGridView dgSelect;
        private System.Windows.Forms.Button cmdSelectAll;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Label lblTitl;
    }
}
