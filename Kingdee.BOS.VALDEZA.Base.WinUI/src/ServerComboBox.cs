using System;
using System.Windows.Forms;

namespace Kingdee.BOS.VALDEZA.Base.WinUI
{
	/// <summary>
	/// 服务器类型
	/// </summary>
	public enum ServerType
	{
		Workstation
	}

	/// <summary>
	/// 列出服务器名称的下拉框。网络中的工作站列表在此取不到，Refresh 只列出本机名称。
	/// </summary>
	public class ServerComboBox : ComboBox
	{
		private ServerType m_ServerType;
		private string m_DomainName;

		public ServerType ServerType
		{
			set { m_ServerType = value; }
		}

		public string DomainName
		{
			set { m_DomainName = value; }
		}

		/// <summary>
		/// Lists the servers. It hides, not overrides, Control.Refresh, which ComboBox calls
		/// itself when its items change.
		/// </summary>
		public new void Refresh()
		{
			Items.Clear();
			Items.Add(Environment.MachineName);
			base.Refresh();
		}
	}
}
