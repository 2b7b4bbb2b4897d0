/*
 * Carries the details of one property change: the data package, the property name, and the old and
 * new values. All of them are fixed at construction and exposed through read-only properties.
 */
using System;

namespace Kingdee.BOS.SystemFramework
{
	/// <summary>
	/// 自定义事件的事件参数类
	/// </summary>
	public class PropertyChangeEventArgs : EventArgs
	{
        private DataPackage _data = null;
		private string _propertyName = null;
		private object _oldValue = null;
		private object _newValue = null;

        /// <summary>
        /// Values are stored exactly as passed, with no null checks, so any property may return
        /// null.
        /// </summary>
        public PropertyChangeEventArgs(DataPackage data, string propertyName, 
			object oldValue, object newValue) 
		{
            _data = data;
			_propertyName = propertyName;
			_oldValue = oldValue;
			_newValue = newValue;
		}

        public DataPackage Data
		{
			get
			{
                return _data;
			}
		}

		public string PropertyName
		{
			get
			{
                return _propertyName;
			}
		}

		public object OldValue
		{
			get
			{
                return _oldValue;
			}
		}

		public object NewValue
		{
			get
			{
                return _newValue;
			}
		}
	}
}
