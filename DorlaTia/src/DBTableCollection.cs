/*
 * Keeps DBTable items in a CollectionBase list and lets callers add, remove and read them by
 * position.
 */
using System.Collections;




namespace DorlaTia
{
	/// <summary>
	/// DBTableCollection 的摘要描述。
	/// </summary>
	public class DBTableCollection : CollectionBase
	{
		public DBTable this[int index]
		{
			get
			{
				return (DBTable)this.List[index];
			}
		}

		public int Add(DBTable col)
		{
			// Returns the zero-based position where the table was stored.
			return this.List.Add(col);
		}

		public void Remove(DBTable col)
		{
			this.List.Remove(col);
		}
	}
}
