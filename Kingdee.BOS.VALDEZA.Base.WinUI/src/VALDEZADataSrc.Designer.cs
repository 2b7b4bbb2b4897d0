namespace Kingdee.BOS.VALDEZA.Base.WinUI
{
	partial class VALDEZADataSrc
	{
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblDataSourceT2 = new System.Windows.Forms.Label();
			this.lblDataSourceT1 = new System.Windows.Forms.Label();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cboDBType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cboCulture = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.lblUserName = new System.Windows.Forms.Label();
			this.lblServerName = new System.Windows.Forms.Label();
			this.lblDatabase = new System.Windows.Forms.Label();
			this.txtDataBase = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.cboDBType2 = new System.Windows.Forms.ComboBox();
			this.cboCulture2 = new System.Windows.Forms.ComboBox();
			this.txtPassword2 = new System.Windows.Forms.TextBox();
			this.txtUserName2 = new System.Windows.Forms.TextBox();
			this.txtDataBase2 = new System.Windows.Forms.TextBox();
			this.cboServerName = new Kingdee.BOS.VALDEZA.Base.WinUI.ServerComboBox();
			this.cboServerName2 = new Kingdee.BOS.VALDEZA.Base.WinUI.ServerComboBox();
			this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1, lblDataSourceT1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(12, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(24, 24);
			this.lblDataSourceT1.Location = new System.Drawing.Point(42, 12);
			this.lblDataSourceT1.Name = "lblDataSourceT1";
			this.lblDataSourceT1.Size = new System.Drawing.Size(390, 20);
			this.lblDataSourceT1.Text = "请输入源数据库的连接信息";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(12, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(420, 176);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "源数据库";
			this.groupBox1.Controls.Add(this.lblServerName);
			this.groupBox1.Controls.Add(this.cboServerName);
			this.lblServerName.Location = new System.Drawing.Point(12, 23);
			this.lblServerName.Name = "lblServerName";
			this.lblServerName.Size = new System.Drawing.Size(90, 16);
			this.lblServerName.Text = "服务器";
			this.cboServerName.Location = new System.Drawing.Point(110, 20);
			this.cboServerName.Name = "cboServerName";
			this.cboServerName.Size = new System.Drawing.Size(290, 21);
			this.cboServerName.TabIndex = 0;
			this.groupBox1.Controls.Add(this.lblDatabase);
			this.groupBox1.Controls.Add(this.txtDataBase);
			this.lblDatabase.Location = new System.Drawing.Point(12, 48);
			this.lblDatabase.Name = "lblDatabase";
			this.lblDatabase.Size = new System.Drawing.Size(90, 16);
			this.lblDatabase.Text = "数据库";
			this.txtDataBase.Location = new System.Drawing.Point(110, 45);
			this.txtDataBase.Name = "txtDataBase";
			this.txtDataBase.Size = new System.Drawing.Size(290, 21);
			this.txtDataBase.TabIndex = 1;
			this.groupBox1.Controls.Add(this.lblUserName);
			this.groupBox1.Controls.Add(this.txtUserName);
			this.lblUserName.Location = new System.Drawing.Point(12, 73);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(90, 16);
			this.lblUserName.Text = "用户名";
			this.txtUserName.Location = new System.Drawing.Point(110, 70);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(290, 21);
			this.txtUserName.TabIndex = 2;
			this.groupBox1.Controls.Add(this.lblPassword);
			this.groupBox1.Controls.Add(this.txtPassword);
			this.lblPassword.Location = new System.Drawing.Point(12, 98);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(90, 16);
			this.lblPassword.Text = "密码";
			this.txtPassword.Location = new System.Drawing.Point(110, 95);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(290, 21);
			this.txtPassword.TabIndex = 3;
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.cboDBType);
			this.label1.Location = new System.Drawing.Point(12, 123);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 16);
			this.label1.Text = "数据库类型";
			this.cboDBType.Location = new System.Drawing.Point(110, 120);
			this.cboDBType.Name = "cboDBType";
			this.cboDBType.Size = new System.Drawing.Size(290, 21);
			this.cboDBType.TabIndex = 4;
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.cboCulture);
			this.label3.Location = new System.Drawing.Point(12, 148);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 16);
			this.label3.Text = "语言";
			this.cboCulture.Location = new System.Drawing.Point(110, 145);
			this.cboCulture.Name = "cboCulture";
			this.cboCulture.Size = new System.Drawing.Size(290, 21);
			this.cboCulture.TabIndex = 5;
			this.txtPassword.PasswordChar = '*';
			this.cboDBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCulture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// pictureBox3, lblDataSourceT2
			// 
			this.pictureBox3.Location = new System.Drawing.Point(12, 220);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(24, 24);
			this.lblDataSourceT2.Location = new System.Drawing.Point(42, 224);
			this.lblDataSourceT2.Name = "lblDataSourceT2";
			this.lblDataSourceT2.Size = new System.Drawing.Size(390, 20);
			this.lblDataSourceT2.Text = "请输入目标数据库的连接信息";
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(12, 250);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(420, 176);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "目标数据库";
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.cboServerName2);
			this.label2.Location = new System.Drawing.Point(12, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 16);
			this.label2.Text = "服务器";
			this.cboServerName2.Location = new System.Drawing.Point(110, 20);
			this.cboServerName2.Name = "cboServerName2";
			this.cboServerName2.Size = new System.Drawing.Size(290, 21);
			this.cboServerName2.TabIndex = 0;
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.txtDataBase2);
			this.label4.Location = new System.Drawing.Point(12, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 16);
			this.label4.Text = "数据库";
			this.txtDataBase2.Location = new System.Drawing.Point(110, 45);
			this.txtDataBase2.Name = "txtDataBase2";
			this.txtDataBase2.Size = new System.Drawing.Size(290, 21);
			this.txtDataBase2.TabIndex = 1;
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.txtUserName2);
			this.label5.Location = new System.Drawing.Point(12, 73);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(90, 16);
			this.label5.Text = "用户名";
			this.txtUserName2.Location = new System.Drawing.Point(110, 70);
			this.txtUserName2.Name = "txtUserName2";
			this.txtUserName2.Size = new System.Drawing.Size(290, 21);
			this.txtUserName2.TabIndex = 2;
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.txtPassword2);
			this.label6.Location = new System.Drawing.Point(12, 98);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(90, 16);
			this.label6.Text = "密码";
			this.txtPassword2.Location = new System.Drawing.Point(110, 95);
			this.txtPassword2.Name = "txtPassword2";
			this.txtPassword2.Size = new System.Drawing.Size(290, 21);
			this.txtPassword2.TabIndex = 3;
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.cboDBType2);
			this.label7.Location = new System.Drawing.Point(12, 123);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(90, 16);
			this.label7.Text = "数据库类型";
			this.cboDBType2.Location = new System.Drawing.Point(110, 120);
			this.cboDBType2.Name = "cboDBType2";
			this.cboDBType2.Size = new System.Drawing.Size(290, 21);
			this.cboDBType2.TabIndex = 4;
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.cboCulture2);
			this.label8.Location = new System.Drawing.Point(12, 148);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(90, 16);
			this.label8.Text = "语言";
			this.cboCulture2.Location = new System.Drawing.Point(110, 145);
			this.cboCulture2.Name = "cboCulture2";
			this.cboCulture2.Size = new System.Drawing.Size(290, 21);
			this.cboCulture2.TabIndex = 5;
			this.txtPassword2.PasswordChar = '*';
			this.cboDBType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCulture2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.txtUserName.Validating += new System.ComponentModel.CancelEventHandler(this.txtUserName_Validating);
			this.txtUserName.Validated += new System.EventHandler(this.txtUserName_Validated);
			this.txtDataBase.Validating += new System.ComponentModel.CancelEventHandler(this.txtDataBase_Validating);
			this.txtDataBase.Validated += new System.EventHandler(this.txtDataBase_Validated);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(276, 438);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(357, 438);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "取消";
			// 
			// errProvider
			// 
			this.errProvider.ContainerControl = this;
			// 
			// VALDEZADataSrc
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(444, 475);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblDataSourceT1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.lblDataSourceT2);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VALDEZADataSrc";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "数据源";
			this.Load += new System.EventHandler(this.frmDataSrc_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.VALDEZADataSrc_Closing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
