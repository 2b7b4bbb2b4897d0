/*
 * Creates instances of framework types by reflection, choosing a constructor from the arguments a
 * caller has. Each CreateObject overload builds a parameter-type array and a matching value array
 * and hands both to InnerCreateObject. InnerCreateObject tries non-public instance constructors
 * before public ones and invokes the first signature it finds. The typed overloads pick one of the
 * static type arrays below by whether a connection and an object ID were given, and fall back to
 * the parameterless constructor without a connection. The object[] overload instead derives the
 * types from the values. Failure to find or build the object raises an exception rather than
 * returning null.
 */
using System;
using System.Reflection;
using System.EnterpriseServices;

namespace Kingdee.BOS.SystemFramework
{
	/// <summary>
	/// 反射辅助类
	/// </summary>
	public class ReflectionHelper
	{
        #region	各种执行反射的方法

        /// <summary>
        /// 初始化对象(无参数)
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <returns>实例化结果(如果创建失败，将引发异常)</returns>
        public static object CreateObject(Type objectType)
		{
			// All optional arguments are null, so the callee takes its empty branch and the
			// parameterless constructor is looked up.
			return CreateObject(objectType, (KDConnectionInfo)null, (string)null);
		}

        /// <summary>
        /// 初始化对象(只有动态业务对象名称)
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="objectName">动态业务对象名称</param>
        /// <returns>实例化结果(如果创建失败，将引发异常)</returns>
        public static object CreateObject(Type objectType, string objectName)
		{
			// The (string) casts steer the call to the overload taking a dynamic object name and
			// an object ID. With a null connection that overload sends empty arrays, so the
			// parameterless constructor is looked up.
			return CreateObject(objectType, (KDConnectionInfo)null, objectName, (string)null);
		}

        /// <summary>
        /// 初始化对象(只有数据库连接信息)
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="connInfo">数据库连接信息</param>
        /// <returns>实例化结果(如果创建失败，将引发异常)</returns>
        public static object CreateObject(Type objectType, KDConnectionInfo connInfo)
		{
			// With a null objectID this resolves to a constructor taking only KDConnectionInfo,
			// through m_NormalTypes.
			return CreateObject(objectType, connInfo, (string)null);
		}

        /// <summary>
        /// 初始化对象(使用动态参数)
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>实例化结果(如果创建失败，将引发异常)</returns>
        public static object CreateObject(Type objectType, object[] parameters)
		{
			// Both the type and the array must be non-null. An empty array is allowed and looks up
			// the parameterless constructor.
			BOSErrorInfo.CheckParamNull(objectType, "objectType");
			BOSErrorInfo.CheckParamNull(parameters, "parameters");

			Type[] types = new Type[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
			{
				object obj = parameters[i];
				if (obj != null)
				{
					// An ITransaction instance is recorded under the interface type rather than
					// its concrete class, so the lookup targets constructors declared with an
					// ITransaction parameter.
					if (obj is ITransaction)
						types[i] = typeof(ITransaction);
					else
						types[i] = parameters[i].GetType();
				}
				else
				{
					// A null element has no runtime type, so it is typed as object. The lookup
					// then matches only a constructor whose parameter at that position accepts
					// object.
					types[i] = typeof(object);
				}
			}

			// Example: the values {conn, "1001", null} give the types KDConnectionInfo, string,
			// object.
			return InnerCreateObject(objectType, types, parameters);
		}
        
        /// <summary>
        /// 初始化对象(连接信息及对象ID)
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="connInfo">数据库连接信息</param>
        /// <param name="objectID">对象ID</param>
        /// <returns>实例化结果(如果创建失败，将引发异常)</returns>
        public static object CreateObject(Type objectType, KDConnectionInfo connInfo, string objectID)
		{
			// The type and value arrays are chosen by the same two tests, so their lengths agree:
			// zero without a connection, one with a connection alone, two with a connection and an
			// objectID.
			BOSErrorInfo.CheckParamNull(objectType, "objectType");

			Type[] types = Type.EmptyTypes;

			if (connInfo != null)
			{
				if (objectID == null)
					types = m_NormalTypes;
				else
					types = m_GetObjectTypes;
			}

			object[] parameters;
			// When connInfo is null, objectID is not passed on even if set, and only the
			// parameterless constructor is sought.
			if (connInfo == null)
			{
				parameters = new object[0];
			}
			else if (objectID == null)
			{
                parameters = new object[] { connInfo };
			}
			else
			{
                parameters = new object[] { connInfo, objectID };
			}

			return InnerCreateObject(objectType, types, parameters);
		}


        /// <summary>
        /// 初始化对象(连接信息、对象ID、与事务)
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="connInfo">数据库连接信息</param>
        /// <param name="objectID">对象ID</param>
        /// <param name="transaction">事务对象</param>
        /// <returns>实例化结果(如果创建失败，将引发异常)</returns>
        public static object CreateObject(Type objectType, KDConnectionInfo connInfo, string objectID, ITransaction transaction)
		{
			// Unlike the object[] overload, the type array here is fixed, so a null transaction
			// still matches a constructor declared with ITransaction.
			BOSErrorInfo.CheckParamNull(objectType, "objectType");

			Type[] types = Type.EmptyTypes;

			if (connInfo != null)
			{
				if (objectID == null)
					types = m_NormalTypes;
				else
					types = m_GetInTransObjectTypes;
			}

			object[] parameters;
			if (connInfo == null)
			{
				parameters = new object[0];
			}
			else if (objectID == null)
			{
                parameters = new object[] { connInfo };
			}
			else
			{
                // The transaction goes in the third slot, as m_GetInTransObjectTypes expects, and
                // is passed through even when null.
                parameters = new object[] { connInfo, objectID, transaction };
			}

			return InnerCreateObject(objectType, types, parameters);
		}

        /// <summary>
        /// 初始化对象(连接信息、对象ID、选择器)
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="connInfo">数据库连接信息</param>
        /// <param name="objectID">对象ID</param>
        /// <param name="selector">选择器</param>
        /// <returns>实例化结果(如果创建失败，将引发异常)</returns>
        public static object CreateObject(Type objectType, KDConnectionInfo connInfo, string objectID, Selector selector)
		{
			// Same layout with a Selector in the third slot; a null selector is still matched by
			// its declared type.
			BOSErrorInfo.CheckParamNull(objectType, "objectType");

			Type[] types = Type.EmptyTypes;

			if (connInfo != null)
			{
				if (objectID == null)
					types = m_NormalTypes;
				else
					types = m_GetSelectorObjectTypes;
			}

			object[] parameters;
			if (connInfo == null)
			{
				parameters = new object[0];
			}
			else if (objectID == null)
			{
                parameters = new object[] { connInfo };
			}
			else
			{
                parameters = new object[] { connInfo, objectID, selector };
			}

			return InnerCreateObject(objectType, types, parameters);
		}

        /// <summary>
        /// 初始化对象(连接信息、对象ID、与事务、选择器)
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="connInfo">数据库连接信息</param>
        /// <param name="objectID">对象ID</param>
        /// <param name="transaction">事务对象</param>
        /// <param name="selector">选择器</param>
        /// <returns>实例化结果(如果创建失败，将引发异常)</returns>
        public static object CreateObject(Type objectType, KDConnectionInfo connInfo, string objectID, ITransaction transaction, Selector selector)
		{
			// Four-argument form: connection, objectID, transaction, selector, in that order in
			// both arrays.
			BOSErrorInfo.CheckParamNull(objectType, "objectType");

			Type[] types = Type.EmptyTypes;

			if (connInfo != null)
			{
				if (objectID == null)
					types = m_NormalTypes;
				else
					types = m_GetInTransSelectorObjectTypes;
			}

			object[] parameters;
			if (connInfo == null)
			{
				parameters = new object[0];
			}
			else if (objectID == null)
			{
                parameters = new object[] { connInfo };
			}
			else
			{
                parameters = new object[] { connInfo, objectID, transaction, selector };
			}

			return InnerCreateObject(objectType, types, parameters);
		}

        /// <summary>
        /// 初始化对象(连接信息、动态业务对象名称、对象ID)
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="connInfo">数据库连接信息</param>
        /// <param name="objectName">动态业务对象名称</param>
        /// <param name="objectID">对象ID</param>
        /// <returns>实例化结果(如果创建失败，将引发异常)</returns>
        public static object CreateObject(Type objectType, KDConnectionInfo connInfo, string objectName, string objectID)
		{
			// Dynamic-object forms add objectName after the connection. With a connection but no
			// objectID the lookup is for a (KDConnectionInfo, string) constructor. The plain
			// overload uses that same signature for (connection, objectID), so one constructor
			// receives a name from one path and an ID from the other.
			BOSErrorInfo.CheckParamNull(objectType, "objectType");

			Type[] types = Type.EmptyTypes;

			if (connInfo != null)
			{
				if (objectID == null)
					types = m_NormalDynTypes;
				else
					types = m_GetObjectDynTypes;
			}

			object[] parameters;
			if (connInfo == null)
			{
				parameters = new object[0];
			}
			else if (objectID == null)
			{
                // objectName is sent even when null, because its slot is typed string in
                // m_NormalDynTypes.
                parameters = new object[] { connInfo, objectName };
			}
			else
			{
                parameters = new object[] { connInfo, objectName, objectID };
			}

			return InnerCreateObject(objectType, types, parameters);
		}

        /// <summary>
        /// 初始化对象2(连接信息、动态业务对象名称、对象ID、与事务)
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="connInfo">数据库连接信息</param>
        /// <param name="objectName">动态业务对象名称</param>
        /// <param name="objectID">对象ID</param>
        /// <param name="transaction">事务对象</param>
        /// <returns>实例化结果(如果创建失败，将引发异常)</returns>
        public static object CreateObject(Type objectType, KDConnectionInfo connInfo, string objectName, string objectID, ITransaction transaction)
		{
			// Adds the transaction after objectID; the branch without an objectID is the same as
			// in the plain dynamic overload.
			BOSErrorInfo.CheckParamNull(objectType, "objectType");

			Type[] types = Type.EmptyTypes;

			if (connInfo != null)
			{
				if (objectID == null)
					types = m_NormalDynTypes;
				else
					types = m_GetInTransObjectDynTypes;
			}

			object[] parameters;
			if (connInfo == null)
			{
				parameters = new object[0];
			}
			else if (objectID == null)
			{
                parameters = new object[] { connInfo, objectName };
			}
			else
			{
                parameters = new object[] { connInfo, objectName, objectID, transaction };
			}

			return InnerCreateObject(objectType, types, parameters);
		}

        /// <summary>
        /// 初始化对象2(连接信息、动态业务对象名称、对象ID、选择器)
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="connInfo">数据库连接信息</param>
        /// <param name="objectName">动态业务对象名称</param>
        /// <param name="objectID">对象ID</param>
        /// <param name="selector">选择器</param>
        /// <returns>实例化结果(如果创建失败，将引发异常)</returns>
        public static object CreateObject(Type objectType, KDConnectionInfo connInfo, string objectName, string objectID, Selector selector)
		{
			// Selector variant of the dynamic form; the argument order matches
			// m_GetSelectorObjectDynTypes.
			BOSErrorInfo.CheckParamNull(objectType, "objectType");

			Type[] types = Type.EmptyTypes;

			if (connInfo != null)
			{
				if (objectID == null)
					types = m_NormalDynTypes;
				else
					types = m_GetSelectorObjectDynTypes;
			}

			object[] parameters;
			if (connInfo == null)
			{
				parameters = new object[0];
			}
			else if (objectID == null)
			{
                parameters = new object[] { connInfo, objectName };
			}
			else
			{
                parameters = new object[] { connInfo, objectName, objectID, selector };
			}

			return InnerCreateObject(objectType, types, parameters);
		}

        /// <summary>
        /// 初始化对象3(连接信息、动态业务对象名称、对象ID、与事务、选择器)
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="connInfo">数据库连接信息</param>
        /// <param name="objectName">动态业务对象名称</param>
        /// <param name="objectID">对象ID</param>
        /// <param name="transaction">事务对象</param>
        /// <param name="selector">选择器</param>
        /// <returns>实例化结果(如果创建失败，将引发异常)</returns>
        public static object CreateObject(Type objectType, KDConnectionInfo connInfo, string objectName, string objectID, ITransaction transaction, Selector selector)
		{
			// Widest form, with five arguments: connection, objectName, objectID, transaction,
			// selector.
			BOSErrorInfo.CheckParamNull(objectType, "objectType");

			Type[] types = Type.EmptyTypes;

			if (connInfo != null)
			{
				if (objectID == null)
					types = m_NormalDynTypes;
				else
					types = m_GetInTransSelectorObjectDynTypes;
			}

			object[] parameters;
			if (connInfo == null)
			{
				parameters = new object[0];
			}
			else if (objectID == null)
			{
                parameters = new object[] { connInfo, objectName };
			}
			else
			{
                parameters = new object[] { connInfo, objectName, objectID, transaction, selector };
			}

			return InnerCreateObject(objectType, types, parameters);
		}

		/// <summary>
		/// Looks up a constructor whose signature matches paramTypes. It tries non-public instance
		/// constructors first, so types with protected or internal constructors can be built, and
		/// then public ones.
		/// </summary>
		private static object InnerCreateObject(Type objectType, Type[] paramTypes, object[] parameters)
		{
            // 支持BOS的Type
            ConstructorInfo info = null;
            info = objectType.GetConstructor(
                    (BindingFlags.NonPublic | BindingFlags.Instance),
                    null, paramTypes, null);

            if (info == null)
            {
                info = objectType.GetConstructor(
                        (BindingFlags.Instance | BindingFlags.Public),
                        null, paramTypes, null);

                // If neither pass finds a constructor, a plain Exception naming the type is
                // thrown.
                if (info == null)
                    throw new Exception("can't get the constructor of this type:" + objectType.ToString());
            }

            object obj = null;
            // Exceptions thrown inside the constructor come back wrapped in a
            // TargetInvocationException.
            obj = info.Invoke(parameters);

            if (obj == null)
                throw new Exception("can't get the instance of this type:" + objectType.ToString());

            return obj;
		}

        /// <summary>
        /// These signature arrays are shared by every call. Their element order must match the
        /// order in which the overloads above fill their value arrays, and changing an element
        /// changes which constructor every such call finds.
        /// </summary>
        static Type[] m_NormalTypes = new Type[]{ typeof(KDConnectionInfo) };

        static Type[] m_GetObjectTypes = new Type[]{ 
                                               typeof(KDConnectionInfo),
                                               typeof(string) };

        static Type[] m_GetInTransObjectTypes = new Type[]{ 
                                                      typeof(KDConnectionInfo),
                                                      typeof(string), 
                                                      typeof(ITransaction) };

        static Type[] m_GetSelectorObjectTypes = new Type[]{ 
                                                       typeof(KDConnectionInfo),
                                                       typeof(string), 
                                                       typeof(Selector) };

        static Type[] m_GetInTransSelectorObjectTypes = new Type[]{ 
                                                              typeof(KDConnectionInfo),
                                                              typeof(string), 
                                                              typeof(ITransaction), 
                                                              typeof(Selector) };

        /// <summary>
        /// Same types as m_GetObjectTypes, but here the string slot carries an object name.
        /// </summary>
        static Type[] m_NormalDynTypes = new Type[]{ 
                                             typeof(KDConnectionInfo),
                                             typeof(string) };

        /// <summary>
        /// The slots are, in order, the connection, the object name and the object ID.
        /// </summary>
        static Type[] m_GetObjectDynTypes = new Type[]{ 
                                                   typeof(KDConnectionInfo),
                                                   typeof(string), 
                                                   typeof(string) };

        static Type[] m_GetInTransObjectDynTypes = new Type[]{ 
                                                          typeof(KDConnectionInfo),
                                                          typeof(string), 
                                                          typeof(string), 
                                                          typeof(ITransaction) };

        static Type[] m_GetSelectorObjectDynTypes = new Type[]{ 
                                                           typeof(KDConnectionInfo),
                                                           typeof(string), 
                                                           typeof(string), 
                                                           typeof(Selector) };

        static Type[] m_GetInTransSelectorObjectDynTypes = new Type[]{ 
                                                              typeof(KDConnectionInfo),
                                                              typeof(string), 
                                                              typeof(string), 
                                                              typeof(ITransaction), 
                                                              typeof(Selector) };
		#endregion
	}
}
