/*
 * Carries details of a change in a collection of DataPackage objects to event handlers: the
 * action, the package involved, its index, and an optional second index.
 */
using System;

namespace Kingdee.BOS.SystemFramework
{
    #region Class
    //数据包集合变化时引发的事件参数
    public class PackageCollectionChangeEventArgs : EventArgs
    {
        private DataPackage _item = null;
        /// <summary>
        /// -1 marks an index that the chosen constructor did not supply. The action-only
        /// constructor leaves both indexes at -1 and Item null.
        /// </summary>
        private int _index = -1;
        private int _changedIndex = -1;
        /// <summary>
        /// This Add default never survives construction, because every constructor assigns the
        /// action.
        /// </summary>
        private PackageCollectionChangeAction _action = PackageCollectionChangeAction.Add;
        public PackageCollectionChangeEventArgs(PackageCollectionChangeAction action, DataPackage item, int index)
        {
            this._action = action;
            this._item = item;
            this._index = index;
        }
        public PackageCollectionChangeEventArgs(PackageCollectionChangeAction action)
        {
            this._action = action;
        }
        /// <summary>
        /// Only this overload sets ChangedIndex; the three-argument overload leaves it at -1.
        /// </summary>
        public PackageCollectionChangeEventArgs(PackageCollectionChangeAction action, DataPackage item, int index, int changedIndex)
        {
            this._action = action;
            this._item = item;
            this._index = index;
            this._changedIndex = changedIndex;
        }
        #region Property

        public PackageCollectionChangeAction Action
        {
            get { return _action; }
        }
        /// <summary>
        /// 集合中发生变化的数据包
        /// </summary>
        public DataPackage Item
        {
            get { return _item; }
        }
        /// <summary>
        /// 数据包在集合中的索引
        /// </summary>
        public int Index
        {
            get { return _index; }
        }
        /// <summary>
        /// 发生改变的索引
        /// </summary>
        public int ChangedIndex
        {
            get { return _changedIndex; }
        }

      
        #endregion
    }
    #endregion
}
