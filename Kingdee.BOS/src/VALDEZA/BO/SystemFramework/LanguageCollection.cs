/*
 * Typed list of Language objects, also exposed as ILanguage through ILanguageCollection, with ID
 * as its key field name. A static accessor loads the environment's languages from BOSResource on
 * first use and keeps that instance for later calls.
 */
using System;
using Kingdee.BOS.SystemFramework;
namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	/// <summary>
	/// 语言集合
	/// </summary>
	[Serializable]
	public class LanguageCollection : CoreCollectionBase,ILanguageCollection
	{
		public Language this[int index]
		{
			get { return (Language)(List[index]); }
		}

		public Language this[string name]
		{
			get { return (Language)(CoreCollection[name]); }
		}
		#region 集合成员
		public int Add(Language item)
		{
			return List.Add(item);
		}

		public void Insert(int index,Language item)
		{
			List.Insert(index,item);
		}

		public void Remove(Language item)
		{
			List.Remove(item);
		}

		public int IndexOf(Language item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(Language item)
		{
			return List.Contains(item);
		}

		#endregion

		#region ILanguageCollection 成员

		ILanguage ILanguageCollection.this[int index]
		{
			get { return this[index]; }
		}

		ILanguage ILanguageCollection.this[string name]
		{
			get { return this[name]; }
		}
		#endregion


		public override string KeyFieldName
		{
			// Names the Language property ID as the key field for this collection.
			get { return "ID"; }
		}

		public override Type ChildType
		{
			get { return typeof(Language); }
		}

		#region static functions
		/// <summary>
		/// 在环境中的语言集合
		/// </summary>
		private static LanguageCollection m_Languages = null;
		/// <summary>
		/// Loads only while the cache is null. The first call fetches and casts the resource, and
		/// later calls return the same object. If the resource comes back null, the next call
		/// fetches it again.
		/// </summary>
		public static LanguageCollection GetLanguages()
		{
			if(m_Languages == null)
				m_Languages = (LanguageCollection)(BOSResource.GetObject(BOSResource.s_LanguageCollection));
			return m_Languages;
		}
		#endregion
	}
}
