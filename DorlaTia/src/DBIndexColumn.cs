namespace DorlaTia
{
	using System;

	/// <summary>
	/// 这个类中存储的是索引中数据列的信息。<br/>
	/// <b>项目：</b>CP复制系统<br/>
	/// <b>日期：</b>2002-07-08
	/// </summary>
	public class DBIndexColumn
	{
		/// <summary>
		/// 名字
		/// </summary>
		public String Name=String.Empty;
		/// <summary>
		/// 排序方式
		/// </summary>
		public SortType SortType=SortType.ASC;
	}
}
