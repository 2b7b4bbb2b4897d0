/*
 * Gives typed access to a list of Column objects. Every change runs through the base collection,
 * which keeps the columns and their data packages in step and indexes them by Name.
 */
using System;

using Kingdee.BOS.SystemFramework;

namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
  #region ColumnCollection
  [Serializable]
  public class ColumnCollection : CoreCollectionBase, IColumnCollection
  {
    #region Imp CoreCollectionBase
    public override Type ChildType
    {
      get { return typeof(Column); }
    }
    #endregion
    #region Methods

    /// <summary>
    /// Returns the index the column was appended at.
    /// </summary>
    public int Add(Column item)
    {
      return List.Add(item);
    }

    public void Insert(int index, Column item)
    {
      List.Insert(index, item);
    }

    public void Remove(Column item)
    {
      List.Remove(item);
    }

    public int IndexOf(Column item)
    {
      return List.IndexOf(item);
    }

    public bool Contains(Column item)
    {
      return List.Contains(item);
    }

    #endregion

    #region Index [ ]

    new public Column this[int index]
    {
      get { return (Column)List[index]; }
    }

    /// <summary>
    /// Looks the column up by its Name without regard to case; an unknown name throws instead of
    /// returning null.
    /// </summary>
    new public Column this[string name]
    {
      get { return (Column)CoreCollection[name]; }
    }

    #endregion

    #region IColumnCollection 成员

    IColumn IColumnCollection.this[int index]
    {
      get
      {
        return this[index];
      }
    }

    IColumn IColumnCollection.this[string name]
    {
      get
      {
        return this[name];
      }
    }

    #endregion
  }
  #endregion
}
