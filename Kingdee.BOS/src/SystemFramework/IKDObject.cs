using System.EnterpriseServices;

namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// 数据操作标识
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// 创建
        /// </summary>
        Create,
        /// <summary>
        /// 删除
        /// </summary>
        Delete,
        /// <summary>
        /// 更新
        /// </summary>
        Update,
        /// <summary>
        /// 创建之后
        /// </summary>
        AfterCreate,
        /// <summary>
        /// 删除之后
        /// </summary>
        AfterDelete,
        /// <summary>
        /// 更新之后
        /// </summary>
        AfterUpdate
    }

    /// <summary>
    /// IEntityObject 的摘要说明。
    /// </summary>
    public interface IEntityObject : ICoreObject
    {
        /// <summary>
        /// 检索数据
        /// </summary>
        void RetrieveData();

        /// <summary>
        /// 检索数据
        /// </summary>
        void RetrieveData(ITransaction transaction);

        /// <summary>
        /// 保存数据
        /// </summary>
        void Store();

        /// <summary>
        /// 保存数据
        /// </summary>
        void Store(ITransaction transaction);

        /// <summary>
        /// 删除数据
        /// </summary>
        void Delete();

        /// <summary>
        /// 删除数据
        /// </summary>
        void Delete(ITransaction transaction);

        /// <summary>
        /// 检查数据(检查已被赋值的业务属性,不含主键)
        /// </summary>
        void CheckData(ActionType actionType, ITransaction transaction);

        /// <summary>
        /// GetProperty
        /// </summary>
        object GetProperty(string name, string langID);

        /// <summary>
        /// SetProperty
        /// </summary>
        void SetProperty(string name, object data, string langID);

        /// <summary>
        /// GetPropertyInstance
        /// </summary>
        object GetPropertyInstance(string name);

        /// <summary>
        /// 主体对象名称
        /// </summary>
        string ObjectName
        {
            // RetrieveData, Store and Delete each have a transaction overload. CheckData receives
            // the ActionType, including the After* values.
            get;
        }

        /// <summary>
        /// 数据库连接信息
        /// </summary>
        KDConnectionInfo ConnectionInfo
        {
            // A connection like this supplies CurrentCultureInfo, which Res.GetString uses for
            // localized text.
            get;
        }
    }
	
}
