namespace DorlaTia
{
	using System;

	/// <summary>
	/// 这个类中存储的是外键的信息。<br/>
	/// <b>项目：</b>CP复制系统<br/>
	/// <b>日期：</b>2002-07-07
	/// </summary>
	public class DBForeignKey
	{
		/// <summary>
		/// Created once and exposed without a setter, so foreign key columns are added to this
		/// instance rather than replaced.
		/// </summary>
		private DBFKColumnCollection m_Columns=new DBFKColumnCollection();

		/// <summary>
		/// 名字
		/// </summary>
		public String Name=String.Empty;
		/// <summary>
		/// 关联表的名字
		/// </summary>
		public String ReferTableName=String.Empty;

		/// <summary>
		/// 数据列
		/// </summary>
		public DBFKColumnCollection Columns
		{
			get
			{
				return m_Columns;
			}
		}
	}

}
