namespace DorlaTia
{
	using System;

	/// <summary>
	/// 这个类中存储的是主键的信息。<br/>
	/// <b>项目：</b>CP复制系统<br/>
	/// <b>日期：</b>2002-07-07
	/// </summary>
	public class DBPrimaryKey
	{
		/// <summary>
		/// Holds full DBColumn objects, not just names, and has no setter, so key columns are added
		/// to this same collection.
		/// </summary>
		private DBColumnCollection m_Columns=new DBColumnCollection();

		/// <summary>
		/// 名字
		/// </summary>
		public String Name=String.Empty;

		/// <summary>
		/// 数据列
		/// </summary>
		public DBColumnCollection Columns
		{
			get
			{
				return m_Columns;
			}
		}
	}

}
