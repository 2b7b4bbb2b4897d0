/*
 * Resolves a dot-separated field path against a business object: it walks each link to the child
 * object it points to, then keeps the final field, the object that owns it, and every intermediate
 * link field in path order. All of this work happens once, in the constructor. The properties only
 * read back what the constructor stored. IsMultiLink runs the same link-type test again on a
 * stored link field, chosen by index.
 */
using System;
using System.Collections;
namespace Kingdee.BOS.SystemFramework
{
	public class FieldDescriptor
	{
		#region 构造函数
		public FieldDescriptor(IBusinessObject rootObject, string name)
		{
			BOSErrorInfo.CheckParamNull(rootObject,"rootObject");
			BOSErrorInfo.CheckParamNull(name,"name");
			this._rootObject = rootObject;
			this._fullName = name;

			string[] nameList = name.Split(_nameSeparatorChar);
			IBusinessObject bo = this._rootObject;
			IField fld = null;
			// Every segment except the last must name a field that has a Link; that field is
			// recorded and the walk moves into its ChildObject. For "A.B.C", A and B become link
			// fields 0 and 1, and C is looked up in B's child object and becomes Field, so
			// LinkFieldCount is 2. A single name such as "X" leaves the list empty and
			// ParentObject equal to RootObject.
			for (int i=0; i<nameList.Length; i++)
			{
				if (fld != null)
				{
					this._linkFieldList.Add(fld);
					if (fld.Link != null)
					{
						bo = fld.Link.ChildObject;
						if (this.InnerIsMultiLinkField(fld))
						{
							this._hasMultiLinkField = true;
						}
					}
					else
					{
						throw new Exception("can't get field of this name:" + name + " object:" + _rootObject.Name);
					}
				}
				fld = bo.Fields.GetFieldByName(nameList[i]);
			}
			this._parentObject = bo;
			this._field = fld;
		}

		private bool InnerIsMultiLinkField(IField fld)
		{
			// Only PointerReference and ValueReference links count as single-valued. Every other
			// link type counts as multi-valued, and a field with no Link returns false.
			bool result = false;
			if (fld.Link != null)
			{
				switch(fld.Link.Type)
				{
					case LinkType.PointerReference:
					case LinkType.ValueReference:
						break;
					default:
						result = true;
						break;
				}
			}
			return result;
		}
		#endregion

		#region Property
		public IBusinessObject RootObject
		{
			get { return _rootObject; }
		}

		/// <summary>
		/// field的父对象，就是包含field的上一个对象
		/// </summary>
		public IBusinessObject ParentObject
		{
			get { return _parentObject; }
		}

		/// <summary>
		/// 得到关联字段的数量
		/// </summary>
		public int LinkFieldCount
		{
			get { return _linkFieldList.Count; }
		}

		/// <summary>
		/// 得到关联的第几个字段
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public IField GetLinkField(int index)
		{
			return (IField)_linkFieldList[index];
		}

		/// <summary>
		/// 返回指定的关联字段是否为多值字段(值对象集合，指针集合，值对象引用)
		/// </summary>
		/// <param name="index"></param>
		public bool IsMultiLink(int index)
		{
			return InnerIsMultiLinkField(this.GetLinkField(index));
		}

		/// <summary>
		/// 是否有多个关联字段
		/// </summary>
		public bool HasMultiLinkField
		{
			// True when at least one link field in the path passed the multi-valued test; it does
			// not mean the path has more than one link field.
			get{return this._hasMultiLinkField;}
		}

		public string FullName
		{
			get{return this._fullName;}
		}

		public IField Field
		{
			get{return this._field;}
		}
		#endregion

		#region member variant
		private string _fullName;
		private IField _field;
		private IBusinessObject _parentObject = null;
		private IBusinessObject _rootObject = null;
		private ArrayList _linkFieldList = new ArrayList();
		private bool _hasMultiLinkField = false;
		private static char[] _nameSeparatorChar = new char[]{'.'};


		#endregion



	}
}
