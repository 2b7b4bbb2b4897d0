namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// IEntityCollection
    /// </summary>
    public interface IEntityCollection : ICoreCollection
    {
        /// <summary>
        /// ChildName
        /// </summary>
        string ChildName
        {
            // This is the name of the child object the collection holds, alongside the connection
            // it was loaded with.
            get; 
        }

        /// <summary>
        /// 数据库连接信息
        /// </summary>
        KDConnectionInfo ConnectionInfo
        {
            get;
        }
    }
}
