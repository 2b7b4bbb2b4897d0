/*
 * Collects field descriptors for a business object and expands linked fields into dotted paths.
 * AddField feeds names into AddFieldDescriptor. That method files each new full name once into the
 * full list and into either the single-link or the multi-link list, and the _fieldNames table
 * records each name added. StartsWithKey and HasKey search those recorded names.
 */
using System;
using System.Collections;

namespace Kingdee.BOS.SystemFramework
{
	/// <summary>
	/// 选择器类
	/// </summary>
	[Serializable]
	public class Selector
	{
		#region 受保护的字段

        /// <summary>
        /// The root object. Every descriptor, even one for a linked child field, is built against
        /// it, so the names are paths from this root.
        /// </summary>
        IBusinessObject _businessObject = null;
        FieldDescriptorCollection _fieldDescriptors = new FieldDescriptorCollection();
        FieldDescriptorCollection _singleLinkFields = new FieldDescriptorCollection();
        FieldDescriptorCollection _multiLinkFields = new FieldDescriptorCollection();
        /// <summary>
        /// Maps each added full name to itself; used to drop duplicates and for the name searches.
        /// </summary>
        Hashtable _fieldNames = new Hashtable();

		#endregion

		#region 构造函数

        /// <summary>
        /// 构造 Selector
        /// </summary>
        /// <param name="bo">业务对象</param>
		public Selector(IBusinessObject bo)
		{
			BOSErrorInfo.CheckParamNull(bo,"bo");
			_businessObject = bo;
		}

		#endregion

		#region 公共方法

        /// <summary>
        /// 添加指定的字段
        /// </summary>
        /// <param name="name">名字</param>
		public void AddField(string name)
		{
			BOSErrorInfo.CheckParamNull(_businessObject,"_businessObject");
			// A null or empty name adds every field of the root object.
			if(name == null || name.Equals(string.Empty))
			{
				//取所有字段
				AddAllFields(_businessObject,string.Empty);
			}
			else
			{
				FieldDescriptor fd = new FieldDescriptor(_businessObject, name);
				// A linked field is not added itself; the fields of its child object are added
				// instead, with "name." as the prefix.
				if (fd.Field.Link != null)			//关联字段
					AddAllFields(fd.Field.Link.ChildObject, name + _nameSeparator);
				else
					AddFieldDescriptor(fd);
			}
		}

        /// <summary>
        /// 增加所有指定名称的字段
        /// </summary>
        /// <param name="bo">业务对象</param>
        /// <param name="prefixName">名称</param>
		private void AddAllFields(IBusinessObject bo, string prefixName)
		{
			string	fieldName;
			FieldDescriptor	fd;
			foreach(IField f in bo.Fields)
			{
				fieldName = null;
				if(f.Link == null)
					fieldName = prefixName + f.Name;
				else
				{
					switch(f.Link.Type)
					{
						case LinkType.PointerReference:
						case LinkType.ValueReference:
							// Example: with prefix "Dept." and a field Manager pointing at child
							// field ID, the name becomes "Dept.Manager.ID".
							fieldName = prefixName + f.Name + _nameSeparator + f.Link.ChildField.Name;
							break;
						case LinkType.Collection:
						case LinkType.CollectionReference:
							// Collection links keep just the field name and do not descend into
							// the child.
							fieldName = prefixName + f.Name;
							break;
						default:
							break;
					}
				}
				fd = new FieldDescriptor(_businessObject,fieldName);
				AddFieldDescriptor(fd);
			}
		}

        /// <summary>
        /// 增加字段名
        /// </summary>
        /// <param name="fd">字段名称</param>
		private void AddFieldDescriptor(FieldDescriptor fd)
		{
			// A repeated full name is ignored, so calling AddField twice with the same name adds
			// nothing the second time.
			if (!_fieldNames.ContainsKey(fd.FullName))
			{
				_fieldDescriptors.Add(fd);
				_fieldNames[fd.FullName] = fd.FullName;
				// Each descriptor goes into exactly one of the two link lists.
				if(fd.HasMultiLinkField)
					_multiLinkFields.Add(fd);
				else
					_singleLinkFields.Add(fd);
			}
		}

		#endregion

		#region 公共属性

        /// <summary>
        /// 字段描述集合
        /// </summary>
        public FieldDescriptorCollection FieldDescriptors
		{
			get{return _fieldDescriptors;}
		}

		public FieldDescriptorCollection SingleLinkFields
		{
			get{ return _singleLinkFields;}
		}

		public FieldDescriptorCollection MultiLinkFields
		{
			get{ return _multiLinkFields;}
		}

		#endregion

        /// <summary>
        /// 检查指定的键值是否以指定键值开始
        /// </summary>
		public bool StartsWithKey(string name)
		{
			// Linear scan with culture-sensitive StartsWith, so "Dept" matches "Dept.Name" and
			// also "DeptCode".
			foreach(object key in _fieldNames.Keys)
				if (_fieldNames[key].ToString().StartsWith(name))
					return true;
			return false;
		}

        /// <summary>
        /// 是否包含指定的键值
        /// </summary>
        public bool HasKey(string name)
        {
            // Gives the same answer as a key lookup, since each stored value equals its key.
            foreach (object key in _fieldNames.Keys)
                if (_fieldNames[key].ToString().Equals(name))
                    return true;
            return false;
        }

		#region	私有字段

		private static string		_nameSeparator = ".";

		#endregion
    }
}
