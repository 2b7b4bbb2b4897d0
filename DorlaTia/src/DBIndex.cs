namespace DorlaTia
{
	using System;

	/// <summary>
	/// 这个类中存储的是索引的信息。<br/>
	/// <b>项目：</b>CP复制系统<br/>
	/// <b>日期：</b>2002-07-08
	/// </summary>
	public class DBIndex
	{
		/// <summary>
		/// Created once with no setter; callers fill this instance with the index's columns.
		/// </summary>
		private DBIndexColumnCollection m_Columns=new DBIndexColumnCollection();

		/// <summary>
		/// 名字
		/// </summary>
		public String Name=String.Empty;
		/// <summary>
		/// 数据列
		/// </summary>
		public DBIndexColumnCollection Columns
		{
			get
			{
				return m_Columns;
			}
		}
		/// <summary>
		/// 是否是惟一索引
		/// </summary>
		public bool Unique=false;
		/// <summary>
		/// 是否是主健
		/// </summary>
		public bool IsKey=false;
	}

}
