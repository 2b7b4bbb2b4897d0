/*
 * Static factory methods that create argument, null-argument, invalid-operation, invalid-cast and
 * framework exceptions. Most take their message by key from Res.GetString and fill it in with
 * string.Format. Every factory passes its new exception through TraceException, which hands back
 * the same instance, so callers receive the exception and must write the throw themselves.
 * CheckParamNull is the one method here that throws directly. Message texts follow the culture
 * Res.GetString picks, so the same failure can read differently under different repository
 * connections.
 */
using System;

namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// ErrorInfo
    /// </summary>
    public class BOSErrorInfo
    {
        #region Method

        /// <summary>
        /// 记录异常堆栈
        /// </summary>
        public static Exception TraceException(Exception e)
        {
            // Returns its argument unchanged, so every factory below yields exactly the exception
            // object it constructed, and a change here affects all of them at once.
            return e;
        }

        /// <summary>
        /// 检查参数是否为NULL
        /// </summary>
        public static void CheckParamNull(object o, string paramName)
        {
            // Only null fails; an empty string or any other value passes. The
            // ArgumentNullException carries paramName as its ParamName.
            if (o == null) throw ArgumentNull(paramName);
        }

        /// <summary>
        /// ArgumentException
        /// </summary>
        public static Exception Argument()
        {
            return TraceException(new ArgumentException());
        }

        /// <summary>
        /// ArgumentException
        /// </summary>
        public static Exception Argument(string msg)
        {
            return TraceException(new ArgumentException(msg));
        }

        /// <summary>
        /// ArgumentException
        /// </summary>
		public static Exception Argument(string msg, Exception innerException)
		{
			return TraceException(new ArgumentException(msg,innerException));
		}

        /// <summary>
        /// ArgumentException
        /// </summary>
		public static Exception Argument(string msg, string paramName)
		{
			// ArgumentException takes the message first and the parameter name second.
			return TraceException(new ArgumentException(msg,paramName));
		}

        /// <summary>
        /// ArgumentException
        /// </summary>
		public static Exception Argument(string paramName, object paramValue)
		{
			// A call whose second argument is a string binds to Argument(string msg, string
			// paramName) instead, because C# prefers the more specific parameter type. Only
			// non-string values, or a string cast to object, reach this overload.
			string parameterValue = string.Empty;
			// A null value is shown as the text "null"; otherwise ToString is used. So
			// Argument("count", -1) formats the InvalidParamValue text with "-1" and names "count"
			// as the parameter.
			if (paramValue == null)
				parameterValue = "null";
			else
				parameterValue = paramValue.ToString();

			return TraceException(
				new ArgumentException(
				string.Format(Res.GetString(Res.InvalidParamValue), parameterValue),
				paramName));

		}

        /// <summary>
        /// ArgumentException
        /// </summary>
		public static Exception ArgumentNull(string paramName)
		{
			return TraceException(new ArgumentNullException(paramName));
		}

        /// <summary>
        /// ArgumentException
        /// </summary>
        /// <param name="paramName">参数名</param>
        /// <param name="msg">错误信息</param>
        /// <returns>异常对象</returns>
        public static Exception ArgumentNull(string paramName, string msg)
        {
            // ArgumentNullException puts the parameter name first and the message second, the
            // reverse of ArgumentException(msg, paramName).
            return TraceException(new ArgumentNullException(paramName, msg));
        }

        /// <summary>
        /// 无效的对象引用(方法等操作)
        /// </summary>
        public static Exception InvalidOperation(string msg, Exception innerException)
        {
            return TraceException(new InvalidOperationException(msg, innerException));
        }

        /// <summary>
        /// 无效的对象引用(方法等操作)
        /// </summary>
        public static Exception InvalidOperation(string msg)
        {
            return TraceException(new InvalidOperationException(msg));
        }

        /// <summary>
        /// 无效的类型转换
        /// </summary>
        public static Exception InvalidCast(string msg, Exception innerException)
        {
            return TraceException(new InvalidCastException(msg, innerException));
        }

        /// <summary>
        /// 无效的类型转换
        /// </summary>
        public static Exception InvalidCast(string msg)
        {
            return TraceException(new InvalidCastException(msg));
        }

        /// <summary>
        /// 缓存中有相同的对象
        /// </summary>
        public static Exception HasCached()
        {
            // Message-only operation errors: the resource text is used as it is, with no format
            // arguments.
            return InvalidOperation(Res.GetString(Res.HasCached));
        }

        /// <summary>
        /// 缺少业务对象类型
        /// </summary>
        public static Exception MissingObjectType()
        {
            return InvalidOperation(Res.GetString(Res.MissingObjectType));
        }

        /// <summary>
        /// 缺少业务对象集合类型
        /// </summary>
		public static Exception MissingCollectionType()
		{
			return InvalidOperation(Res.GetString(Res.MissingCollectionType));
		}


        /// <summary>
        /// 数据包已经被附加
        /// </summary>
        public static Exception DataPackageHasAttached()
        {
            return InvalidOperation(Res.GetString(Res.DataPackageHasAttached));
        }

        /// <summary>
        /// 类型转换错误
        /// </summary>
		public static Exception DataPackageConvertError(string typeName)
		{
			// The resource text is formatted with one argument, so it may use only {0}. More
			// placeholders than supplied arguments make string.Format throw a FormatException, and
			// a resource string that is not found makes it throw ArgumentNullException.
			return InvalidCast(string.Format(Res.GetString(Res.DataPackageConvertError),typeName));
		}

        /// <summary>
        /// 集合数据包已经被附加
        /// </summary>
		public static Exception DataPackageCollectionHasAttached()
		{
			return InvalidOperation(Res.GetString(Res.DataPackageCollectionHasAttached));
		}

        /// <summary>
        /// 类型转换错误
        /// </summary>
		public static Exception DataPackageCollectionConvertError(string typeName)
		{
			return InvalidCast(string.Format(Res.GetString(Res.DataPackageCollectionConvertError),typeName));
		}

        /// <summary>
        /// 无效的缺省值
        /// </summary>
		public static Exception InvalidDefaultValue(string defaultValue, string dataType, Exception innerException)
		{
			// defaultValue fills {0} and dataType fills {1}; innerException keeps the conversion
			// failure that led here.
			return InvalidCast(string.Format(Res.GetString(Res.InvalidDefaultValue),defaultValue,dataType),innerException);
		}

        /// <summary>
        /// 缺少主键字段
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>异常对象</returns>
		public static Exception MissingKeyField(string objectName)
		{
			return InvalidOperation(string.Format(Res.GetString(Res.MissingKeyField),objectName));
		}

        /// <summary>
        /// 主键字段过多
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>异常对象</returns>
        public static Exception TooManyKeyField(string objectName)
        {
            return InvalidOperation(string.Format(Res.GetString(Res.TooManyKeyField), objectName));
        }

        /// <summary>
        /// 对象缺少指定的属性
        /// </summary>
		public static Exception MissingProperty(string objectName, string propertyName)
		{
			// Two format arguments: objectName as {0}, propertyName as {1}.
			return InvalidOperation(string.Format(Res.GetString(Res.MissingProperty),objectName,propertyName));
		}

        /// <summary>
        /// 缺少指定的数据
        /// </summary>
		public static Exception MissingRecord(string objectName, string propertyName, string propertyValue)
		{
			// Three format arguments in the order object, property, value; TooManyRecord below
			// uses the same order.
			return InvalidOperation(string.Format(Res.GetString(Res.MissingRecord),objectName,propertyName,propertyValue));
		}

        /// <summary>
        /// 过多的记录
        /// </summary>
		public static Exception TooManyRecord(string objectName, string propertyName, string propertyValue)
		{
			return InvalidOperation(string.Format(Res.GetString(Res.TooManyRecord),objectName,propertyName,propertyValue));
		}

        /// <summary>
        /// 缺少主键
        /// </summary>
		public static Exception MissingPKData(string objectName, string propertyName)
		{
			// objectName fills {0} and propertyName fills {1}.
			return InvalidOperation(string.Format(Res.GetString(Res.MissingPKData),objectName,propertyName));
		}

		/// <summary>
		/// 创建出错
		/// </summary>
		public static Exception Err_Create(Exception innerException)
		{
			// Create, update and delete failures are wrapped in KDException with a fixed localized
			// message, and the cause stays in innerException.
			return TraceException(new KDException(Res.GetString(Res.Err_Create),innerException));
		}

		/// <summary>
		/// 更新出错
		/// </summary>
		public static Exception Err_Update(Exception innerException)
		{
			return TraceException(new KDException(Res.GetString(Res.Err_Update),innerException));
		}

		/// <summary>
		/// 删除出错
		/// </summary>
		public static Exception Err_Delete(Exception innerException)
		{
			return TraceException(new KDException(Res.GetString(Res.Err_Delete),innerException));
		}

        #endregion
    }
}
