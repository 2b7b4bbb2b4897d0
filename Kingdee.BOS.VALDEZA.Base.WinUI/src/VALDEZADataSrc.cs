/*
 * Shows a dialog that collects two database logins, a source and a destination, and turns each
 * into a KDConnectionInfo for callers. On load it fills the type and culture lists, then restores
 * the last entries from TransLoginInfo.xml through XmlSerializer, with the passwords left blank.
 * When the dialog closes with OK, both sets of fields are built into connection strings and
 * tested. The close is cancelled unless both succeed, and the entries are then written back to the
 * file. Callers read SrcConnectionInfo and DesConnectionInfo afterwards, and each read rebuilds
 * from the still-filled controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Kingdee.BOS.VALDEZA.Base.WinUI
{
	public partial class VALDEZADataSrc : System.Windows.Forms.Form
	{
		/// <summary>
		/// Root object written to and read from TransLoginInfo.xml, pairing the source and
		/// destination settings; XmlSerializer needs it public with a parameterless constructor.
		/// </summary>
		public class TransLoginInfo
		{
			private LoginInfo  m_srcInfo=null;
			private LoginInfo m_desInfo = null;

			public TransLoginInfo()
			{
			}

			public LoginInfo SrcInfo
			{
				// Creates a default LoginInfo on first read, so the getter never returns null even
				// after null is assigned; saveLoginInfo relies on this to write into SrcInfo
				// without creating it.
				get
				{
					if (m_srcInfo == null)	m_srcInfo = new LoginInfo();
					return m_srcInfo;
				}
				set {m_srcInfo = value;}
			}

			public LoginInfo DesInfo
			{
				get
				{
					if (m_desInfo == null)	m_desInfo = new LoginInfo();
					return m_desInfo;
				}
				set {m_desInfo = value;}
			}

		}

		/// <summary>
		/// Per-side saved settings with no password member. DBType and CultureType hold combo-box
		/// indexes, not enum or culture values.
		/// </summary>
		public class LoginInfo
		{
			/// <summary>
			/// Defaults used when no file can be read: server ".", database VALDEZA, user sa, and
			/// index 0 in both lists, which fillDBType and fillCulture make SQLServer and zh-CHS.
			/// </summary>
			public LoginInfo()
			{
				ServerName = ".";
				DBName = "VALDEZA";
				DBType = 0;
				CultureType = 0;
				UserName = "sa";
			}

			private string m_ServerName;
			public string ServerName
			{
				get{return m_ServerName;}
				set{m_ServerName = value;}
			}

			private string m_DBName;
			public string DBName
			{
				get{return m_DBName;}
				set{m_DBName = value;}
			}

			private int m_DBType;
			public int DBType
			{
				get{return m_DBType;}
				set{m_DBType = value;}
			}

			private int m_CultureType;
			public int CultureType
			{
				get{return m_CultureType;}
				set{m_CultureType = value;}
			}

			private string m_UserName;
			public string UserName
			{
				get{return m_UserName;}
				set{m_UserName = value;}
			}
		}

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblDataSourceT2;
		private System.Windows.Forms.Label lblDataSourceT1;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cboDBType;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboCulture;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Label lblServerName;
		private System.Windows.Forms.Label lblDatabase;
		private System.Windows.Forms.ErrorProvider errProvider;

		/// <summary>
		/// Last info built from the source fields; buildConnInfo replaces it before the test, so it
		/// holds the new values even when the test fails, while SrcConnectionInfo then returns
		/// null.
		/// </summary>
		private Kingdee.BOS.SystemFramework.KDConnectionInfo m_connInfo=null;
		private Kingdee.BOS.SystemFramework.KDConnectionInfo m_connInfo2=null;
		private ServerComboBox cboServerName;
		private System.Windows.Forms.TextBox txtDataBase;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private ServerComboBox cboServerName2;
		private System.Windows.Forms.ComboBox cboDBType2;
		private System.Windows.Forms.ComboBox cboCulture2;
		private System.Windows.Forms.TextBox txtPassword2;
		private System.Windows.Forms.TextBox txtUserName2;
		private System.Windows.Forms.TextBox txtDataBase2;
		/// <summary>
		/// Settings read by loadLoginInfo, or defaults when reading fails; saveLoginInfo uses its
		/// own local of the same name, so saving does not update this field.
		/// </summary>
		private VALDEZADataSrc.TransLoginInfo logininfo = null;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public VALDEZADataSrc()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The lists must be filled before loadLoginInfo, because it sets SelectedIndex on them and
		/// an index beyond the item count throws.
		/// </summary>
		private void frmDataSrc_Load(object sender, System.EventArgs e)
		{
			cboServerName.ServerType = ServerType.Workstation;
			cboServerName.DomainName = SystemInformation.UserDomainName;
			cboServerName.Refresh();

			fillDBType();
			fillCulture();

			loadLoginInfo();
		}

		/// <summary>
		/// Item order defines the stored CultureType values: 0 zh-CHS, 1 en, 2 zh-CHT. Reordering
		/// or inserting here changes what existing TransLoginInfo.xml files select.
		/// </summary>
		private void fillCulture()
		{
			System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("zh-CHS");
			cboCulture.Items.Add(culture);
			cboCulture2.Items.Add(culture);

			culture = new System.Globalization.CultureInfo("en");
			cboCulture.Items.Add(culture);
			cboCulture2.Items.Add(culture);

            culture = new System.Globalization.CultureInfo("zh-CHT");
            cboCulture.Items.Add(culture);
            cboCulture2.Items.Add(culture);

			cboCulture.SelectedIndex = 0;
			cboCulture2.SelectedIndex = 0;
		}

		/// <summary>
		/// Item order defines the stored DBType values, 0 SQLServer through 3 Sybase; both lists
		/// use the same order because one index meaning is saved for each side.
		/// </summary>
		private void fillDBType()
		{
			cboDBType.Items.Add(Kingdee.BOS.SystemFramework.DB.SQLServer);
			cboDBType.Items.Add(Kingdee.BOS.SystemFramework.DB.Oracle);
			cboDBType.Items.Add(Kingdee.BOS.SystemFramework.DB.IBMDB2);
			cboDBType.Items.Add(Kingdee.BOS.SystemFramework.DB.Sybase);
			cboDBType.SelectedIndex = 0;

			cboDBType2.Items.Add(Kingdee.BOS.SystemFramework.DB.SQLServer);
			cboDBType2.Items.Add(Kingdee.BOS.SystemFramework.DB.Oracle);
			cboDBType2.Items.Add(Kingdee.BOS.SystemFramework.DB.IBMDB2);
			cboDBType2.Items.Add(Kingdee.BOS.SystemFramework.DB.Sybase);
			cboDBType2.SelectedIndex = 0;
        }

		/// <summary>
		/// Builds an OLE DB connection string from the source fields and stores it in m_connInfo.
		/// It returns false on Sybase or a failed test. Example: server ".", database VALDEZA, user
		/// sa and password x with SQLServer give "Provider=SQLOLEDB;data source=.;initial
		/// catalog=VALDEZA;user id=sa;password=x".
		/// </summary>
		private bool buildConnInfo()
		{
			string serverName=cboServerName.Text.Trim();
			string db = txtDataBase.Text.Trim();
			string userName=txtUserName.Text.Trim();
			// The password is trimmed like the other fields, so leading or trailing spaces are not
			// passed on.
			string password = txtPassword.Text.Trim();
			string connectionString="Provider=";

			Kingdee.BOS.SystemFramework.DB dbType = (Kingdee.BOS.SystemFramework.DB)cboDBType.SelectedItem;
			switch(dbType)
			{
				case Kingdee.BOS.SystemFramework.DB.SQLServer:
					connectionString += "SQLOLEDB;data source=" + serverName
						+ ";initial catalog=" + db+ ";user id=" + userName + ";password=" + password;
					break;
				// The Oracle and IBMDB2 strings carry no catalog, so the database box text is not
				// used for them.
				case Kingdee.BOS.SystemFramework.DB.Oracle:
					connectionString += "KDDAORA;data source=" + serverName
						+ ";user id=" + userName + ";password=" + password;
					break;
				case Kingdee.BOS.SystemFramework.DB.IBMDB2:
					connectionString += "KDDADB2;data source=" + serverName
						+ ";user id=" + userName + ";password=" + password;
					break;
				case Kingdee.BOS.SystemFramework.DB.Sybase:
					// Returns before m_connInfo is touched, leaving the previous value in place.
					showMessage("暂不支持Sybase，请重新输入！","message");
					return false; 
				default:
					break;
			}
			m_connInfo = new Kingdee.BOS.SystemFramework.KDConnectionInfo();
			m_connInfo.DataBaseType = (Kingdee.BOS.SystemFramework.DB)cboDBType.SelectedItem;
			m_connInfo.ConnectionString = connectionString;
			m_connInfo.CurrentCultureInfo = (System.Globalization.CultureInfo)cboCulture.SelectedItem;

			// Every entry is stored in m_connInfo; only SQL Server entries are test-connected.
			// Oracle and IBMDB2 return true untested.
			if (dbType==Kingdee.BOS.SystemFramework.DB.SQLServer)
			{

			// A separate info object feeds the test connection; only its string and type reach
			// KDConnection.
			Kingdee.BOS.SystemFramework.KDConnectionInfo connInit=new Kingdee.BOS.SystemFramework.KDConnectionInfo();
			connInit.DataBaseType = (Kingdee.BOS.SystemFramework.DB)cboDBType.SelectedItem;
			connInit.ConnectionString = connectionString;
			connInit.CurrentCultureInfo = (System.Globalization.CultureInfo)cboCulture.SelectedItem;

			Kingdee.BOS.SystemFramework.KDConnection conn=null;
            try
            {
            conn = new Kingdee.BOS.SystemFramework.KDConnection(connInit.ConnectionString, connInit.DataBaseType);

				//连接数据库
				conn.Open();
				// Any exception from opening or from this query, such as bad credentials or an
				// unreachable server, lands in the catch, which reports it and moves focus to the
				// user name.
				Kingdee.BOS.SystemFramework.KDCommand m_sqlCmd = new Kingdee.BOS.SystemFramework.KDCommand("select count(*) from sysobjects", conn);
				m_sqlCmd.ExecuteNonQuery();
			}
			catch 
			{
					showMessage("数据库连接失败，请重新输入！","error");
					txtUserName.Focus();
					return false;
			}
			finally
			{
				// Runs on success and also after the catch returns, so the test connection is
				// released either way; conn is null only if the constructor threw.
				if (conn != null)
				{
				   conn.Dispose();
				}
			}
			} 
			return true;	
		}

		/// <summary>
		/// Same steps as buildConnInfo, but reads the destination controls and fills m_connInfo2; a
		/// failed test focuses txtUserName2.
		/// </summary>
		private bool buildConnInfo2()
		{
			string serverName=cboServerName2.Text.Trim();
			string db = txtDataBase2.Text.Trim();
			string userName=txtUserName2.Text.Trim();
			string password = txtPassword2.Text.Trim();
			string connectionString="Provider=";

			Kingdee.BOS.SystemFramework.DB dbType = (Kingdee.BOS.SystemFramework.DB)cboDBType2.SelectedItem;
			switch(dbType)
			{
				case Kingdee.BOS.SystemFramework.DB.SQLServer:
					connectionString += "SQLOLEDB;data source=" + serverName
						+ ";initial catalog=" + db+ ";user id=" + userName + ";password=" + password;
					break;
				case Kingdee.BOS.SystemFramework.DB.Oracle:
					connectionString += "KDDAORA;data source=" + serverName
						+ ";user id=" + userName + ";password=" + password;
					break;
				case Kingdee.BOS.SystemFramework.DB.IBMDB2:
					connectionString += "KDDADB2;data source=" + serverName
						+ ";user id=" + userName + ";password=" + password;
					break;
				case Kingdee.BOS.SystemFramework.DB.Sybase:
					showMessage("暂不支持Sybase，请重新输入！","message");
					return false; 
				default:
					break;
			}
			m_connInfo2 = new Kingdee.BOS.SystemFramework.KDConnectionInfo();
			m_connInfo2.DataBaseType = (Kingdee.BOS.SystemFramework.DB)cboDBType2.SelectedItem;
			m_connInfo2.ConnectionString = connectionString; 
			m_connInfo2.CurrentCultureInfo = (System.Globalization.CultureInfo)cboCulture2.SelectedItem;

			if (dbType==Kingdee.BOS.SystemFramework.DB.SQLServer)
			{

			Kingdee.BOS.SystemFramework.KDConnectionInfo connInit=new Kingdee.BOS.SystemFramework.KDConnectionInfo();
			connInit.DataBaseType = (Kingdee.BOS.SystemFramework.DB)cboDBType2.SelectedItem;
			connInit.ConnectionString = connectionString;
			connInit.CurrentCultureInfo = (System.Globalization.CultureInfo)cboCulture2.SelectedItem;

			Kingdee.BOS.SystemFramework.KDConnection conn=null;
				try
				{
					conn = new Kingdee.BOS.SystemFramework.KDConnection(connInit.ConnectionString, connInit.DataBaseType);

					//连接数据库
					conn.Open();
					Kingdee.BOS.SystemFramework.KDCommand m_sqlCmd = new Kingdee.BOS.SystemFramework.KDCommand("select count(*) from sysobjects", conn);
					m_sqlCmd.ExecuteNonQuery();
				}
				catch 
				{
					showMessage("数据库连接失败，请重新输入！","error");
					txtUserName2.Focus();
					return false;
				}
				finally
				{
					if (conn != null)
					{
					   conn.Dispose();
					}
				}
			} 
			return true;	
		}

		/// <summary>
		/// The type is lowercased before matching, so "Error" from saveLoginInfo still gets the
		/// error icon; any other type shows an information box.
		/// </summary>
		private void showMessage(string message,string type)
		{
			switch(type.ToLower())
			{
				case "error":
				{
					MessageBox.Show(this, message,"错误提示",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
					break;
				default:
				{
					MessageBox.Show(this, message, "系统提示",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
					break;
			}
		}

		/// <summary>
		/// Cancelling keeps focus in the box until it has at least one character, and the error
		/// icon stays until the Validated handler clears it.
		/// </summary>
		private void txtUserName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (txtUserName.Text.Length == 0)
			{
				e.Cancel = true;
				txtUserName.Select(0, txtUserName.Text.Length);
				errProvider.SetError(txtUserName, "用户名不能为空!");
			}
		}

		private void txtUserName_Validated(object sender, System.EventArgs e)
		{
			errProvider.SetError(txtUserName, "");
		}

		private void txtDataBase_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (txtDataBase.Text.Length == 0)
			{
				e.Cancel = true;
				txtDataBase.Select(0, txtDataBase.Text.Length);
				errProvider.SetError(txtDataBase, "数据库名不能为空!");
			}
		}

		private void txtDataBase_Validated(object sender, System.EventArgs e)
		{
			errProvider.SetError(txtDataBase, "");
		}

		/// <summary>
		/// Rebuilds from the controls on every read, so for SQL Server each read opens a new test
		/// connection and may show the failure message again. Returns null unless the dialog result
		/// is OK and the build succeeds.
		/// </summary>
		public Kingdee.BOS.SystemFramework.KDConnectionInfo SrcConnectionInfo
		{
			get
			{
				if(this.DialogResult == DialogResult.OK)
				{
					if (buildConnInfo()) 
						return m_connInfo;
					else
						return null;
				}
				else
					return null;
			}
		}

		/// <summary>
		/// Destination counterpart of SrcConnectionInfo, with the same rebuild and test on each
		/// read.
		/// </summary>
		public Kingdee.BOS.SystemFramework.KDConnectionInfo DesConnectionInfo
		{
			get
			{
				if(this.DialogResult == DialogResult.OK)
				{
					if (buildConnInfo2()) 
						return m_connInfo2;
					else
						return null;
				}
				else
					return null;
			}
		}

		/// <summary>
		/// Writes both sides to TransLoginInfo.xml in the current working directory, replacing any
		/// earlier file; passwords are not part of the saved data. Errors are shown as a message
		/// and not rethrown.
		/// </summary>
		private void saveLoginInfo()
		{
			try
			{
				VALDEZADataSrc.TransLoginInfo logininfo=new VALDEZADataSrc.TransLoginInfo();
				logininfo.SrcInfo.ServerName=cboServerName.Text;
				logininfo.SrcInfo.DBName=txtDataBase.Text;
				logininfo.SrcInfo.CultureType=cboCulture.SelectedIndex;
				logininfo.SrcInfo.DBType=cboDBType.SelectedIndex;
				logininfo.SrcInfo.UserName=txtUserName.Text;
				logininfo.DesInfo.ServerName=cboServerName2.Text;
				logininfo.DesInfo.DBName=txtDataBase2.Text;
				logininfo.DesInfo.CultureType=cboCulture2.SelectedIndex;
				logininfo.DesInfo.DBType=cboDBType2.SelectedIndex;
				logininfo.DesInfo.UserName=txtUserName2.Text;

				XmlSerializer ser=new XmlSerializer(typeof(VALDEZADataSrc.TransLoginInfo));
				TextWriter wr = new StreamWriter ("TransLoginInfo.xml");
				ser.Serialize (wr, logininfo);
				wr.Close ();
			}
			catch(Exception ex)
			{
				showMessage(ex.Message,"Error");
			}
		}

		/// <summary>
		/// Any failure, such as a missing file, malformed XML or a DTD in the file (which these
		/// reader settings reject), falls back to default LoginInfo values.
		/// </summary>
		private void loadLoginInfo()
		{
			try
			{
				XmlSerializer ser=new XmlSerializer(typeof(VALDEZADataSrc.TransLoginInfo));
				TextReader rd = new StreamReader("TransLoginInfo.xml");
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				using (XmlReader xr = XmlReader.Create(rd, settings))
				{
					logininfo=(VALDEZADataSrc.TransLoginInfo)ser.Deserialize(xr);
				}
				// The XmlReader is created with settings that leave the underlying reader open by
				// default, so the StreamReader is closed separately here.
				rd.Close();
			}
			catch
			{
				logininfo=new VALDEZADataSrc.TransLoginInfo();
			}

			cboServerName.Text=logininfo.SrcInfo.ServerName;
			// Stored indexes go straight to SelectedIndex outside the try, so a value outside the
			// list range, for example CultureType 3 with three cultures, throws from the Load
			// handler.
			cboCulture.SelectedIndex=logininfo.SrcInfo.CultureType;
			cboDBType.SelectedIndex=logininfo.SrcInfo.DBType;
			txtDataBase.Text=logininfo.SrcInfo.DBName;
			txtUserName.Text=logininfo.SrcInfo.UserName;
			// Passwords are never stored, so they must be typed again each time the dialog opens.
			txtPassword.Text="";

			cboServerName2.Text=logininfo.DesInfo.ServerName;
			cboCulture2.SelectedIndex=logininfo.DesInfo.CultureType;
			cboDBType2.SelectedIndex=logininfo.DesInfo.DBType;
			txtDataBase2.Text=logininfo.DesInfo.DBName;
			txtUserName2.Text=logininfo.DesInfo.UserName;
			txtPassword2.Text="";

		}

		/// <summary>
		/// Saves the entries on click; the Closing handler saves again when the dialog result is
		/// OK.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			saveLoginInfo();
		}

		/// <summary>
		/// Cancelling the close keeps the dialog open for correction. The &amp;&amp; stops at the
		/// first failure, so a bad source is reported without building or testing the destination.
		/// Closing with any other result skips both building and saving.
		/// </summary>
		private void VALDEZADataSrc_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(this.DialogResult == DialogResult.OK)
			{
				if(buildConnInfo()&&buildConnInfo2())
				{
					saveLoginInfo();
				}
				else
					e.Cancel=true;
			}
		}

	}
}
