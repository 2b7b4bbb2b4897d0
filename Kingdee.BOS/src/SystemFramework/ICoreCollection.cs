using System;
using System.Collections;

namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// ICoreCollection
    /// </summary>
    public interface ICoreCollection : IList
    {
		/// <summary>
		/// 数据包
		/// </summary>
		DataPackageCollection DataPackages
		{
			get;
		}

		/// <summary>
		/// indexer
		/// </summary>	
		object this[string name] 
		{
			get;
		}

		/// <summary>
		/// 关键字段名
		/// </summary>	
		string KeyFieldName
		{
			// SorterCollection returns null here to mean there is no key field.
			get;
		}

		/// <summary>
		/// 子类型
		/// </summary>	
		Type ChildType
		{
			// SorterCollection reports typeof(Sorter) here.
			get;
		}

		/// <summary>
		/// InnerInsert
		/// </summary>
        void InnerInsert(int index, object data);
        
		/// <summary>
		/// InnerRemove
		/// </summary>
		void InnerRemove(int index);
        
		/// <summary>
		/// InnerClear
		/// </summary>
		void InnerClear();

        /// <summary>
        /// SetDataPackages
        /// </summary>
        void SetDataPackages(DataPackageCollection data);
	}
}
