using System;

namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// ICoreObject
    /// </summary>
    public interface ICoreObject
    {
        /// <summary>
        /// GetProperty
        /// </summary>
        object GetProperty(string name);
        /// <summary>
        /// GetProperty
        /// </summary>
        object GetProperty(string name, Type elementType);

        /// <summary>
        /// SetProperty
        /// </summary>
        void SetProperty(string name, object data);

        /// <summary>
        /// getdata
        /// </summary>
        DataPackage GetData();

        /// <summary>
        /// setdata
        /// </summary>
        void SetData(DataPackage data);
	}
}
