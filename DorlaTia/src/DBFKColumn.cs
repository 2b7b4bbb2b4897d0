namespace DorlaTia
{
	using System;

	/// <summary>
	/// 这个类中存储的是外键中数据列的信息。<br/>
	/// <b>项目：</b>CP复制系统<br/>
	/// <b>日期：</b>2002-07-07
	/// </summary>
	public class DBFKColumn
	{
		/// <summary>
		/// 名字
		/// </summary>
		public String Name=String.Empty;
		/// <summary>
		/// 关联列的名字
		/// </summary>
		public String ReferColumnName=String.Empty;
	}

}
