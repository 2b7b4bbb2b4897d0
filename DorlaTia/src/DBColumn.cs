namespace DorlaTia
{
	using System;
	using System.Data.OleDb;
	using Kingdee.BOS.SystemFramework;

	/// <summary>
	/// 这个类中存储的是数据列的信息。<br/>
	/// <b>项目：</b>CP复制系统<br/>
	/// <b>日期：</b>2002-07-07
	/// </summary>
	public class DBColumn
	{
		/// <summary>
		/// 是否允许为空
		/// </summary>
		public bool IsAllowNull=false;
		/// <summary>
		/// 是否是主键
		/// </summary>
		public bool IsPrimaryKey=false;
		/// <summary>
		/// 名字
		/// </summary>
		public String Name=String.Empty;
		/// <summary>
		/// 数据类型
		/// </summary>
		public OleDbType DataType=OleDbType.VarChar;
		/// <summary>
		/// 数据长度
		/// </summary>
		public int DataLength=0;
		/// <summary>
		/// 作用是使用ADODB.Catalog获取列信息时才使用到。数据库中的主要字段的定义都不含有该字段，所以可以不管它了，主要是影响表结构一致性验证。
		/// </summary>
		public int Precision=0;
		/// <summary>
		/// 作用是使用ADODB.Catalog获取列信息时才使用到。数据库中的主要字段的定义都不含有该字段，所以可以不管它了，主要是影响表结构一致性验证。
		/// </summary>
		public int Scale=0;
		/// <summary>
		/// 预设值
		/// </summary>
		public String DefaultValue=String.Empty;

        /// <summary>
        /// Recomputed from DataType on every read, so it always follows the current DataType. It
        /// throws for any OleDbType that DBManagerHelper has no mapping for.
        /// </summary>
        public KDDataType KDDataType
        {
            get
            {
                return DBManagerHelper.GetKDDataType(this.DataType);
            }
        }
	}

}
