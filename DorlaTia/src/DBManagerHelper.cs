/*
 * Translates column types between OleDbType and KDDataType in both directions, and
 * DBColumn.KDDataType uses it for its DataType. The static constructor fills a lookup table once,
 * before first use, and GetKDDataType reads that table, while GetOleDbType uses a switch. The two
 * directions are not inverses: several OleDb types fall onto one KDDataType, so a round trip can
 * change a column's type.
 */
namespace DorlaTia
{
	using System;
	using System.Data.OleDb;
	using System.Collections;
	using Kingdee.BOS.SystemFramework;

	/// <summary>
	/// 这个类中存储的是与具体数据库类型无关的工具方法。<br/>
	/// <b>项目：</b>CP复制系统<br/>
	/// <b>日期：</b>2002-07-07
	/// </summary>
	public class DBManagerHelper
	{
		static Hashtable m_KDDataTypeMap=null;
		static Hashtable m_OleDataTypeMap=null;

		static DBManagerHelper()
		{
			// Hashtable.Add throws on a repeated key, so each OleDbType can be listed only once.
			m_KDDataTypeMap=new Hashtable();
			m_KDDataTypeMap.Add(OleDbType.Char,KDDataType.String);
			m_KDDataTypeMap.Add(OleDbType.WChar,KDDataType.WChar);
			m_KDDataTypeMap.Add(OleDbType.VarChar,KDDataType.VarChar);
			m_KDDataTypeMap.Add(OleDbType.VarWChar,KDDataType.WString);
			m_KDDataTypeMap.Add(OleDbType.LongVarChar,KDDataType.LongVarChar);
            m_KDDataTypeMap.Add(OleDbType.LongVarWChar, KDDataType.LongVarWChar);
			m_KDDataTypeMap.Add(OleDbType.Binary,KDDataType.Binary);
			m_KDDataTypeMap.Add(OleDbType.VarBinary,KDDataType.VarBinary);
			m_KDDataTypeMap.Add(OleDbType.LongVarBinary,KDDataType.LongVarBinary);
            // Boolean, TinyInt, SmallInt and Integer all become Integer, and Integer maps back to
            // OleDbType.Integer, so a SmallInt column comes back as Integer.
            m_KDDataTypeMap.Add(OleDbType.Boolean,KDDataType.Integer);
            m_KDDataTypeMap.Add(OleDbType.TinyInt,KDDataType.Integer);
            m_KDDataTypeMap.Add(OleDbType.SmallInt,KDDataType.Integer);
            m_KDDataTypeMap.Add(OleDbType.Integer,KDDataType.Integer);
			// BigInt and the floating and numeric types all become Real, which maps back to
			// Decimal.
			m_KDDataTypeMap.Add(OleDbType.BigInt,KDDataType.Real);
			m_KDDataTypeMap.Add(OleDbType.Single,KDDataType.Real);
			m_KDDataTypeMap.Add(OleDbType.Double,KDDataType.Real);
			m_KDDataTypeMap.Add(OleDbType.Numeric,KDDataType.Real);
			m_KDDataTypeMap.Add(OleDbType.Decimal,KDDataType.Real);
			// The three date types become DateTime, which maps back to DBTimeStamp.
			m_KDDataTypeMap.Add(OleDbType.Date,KDDataType.DateTime);
			m_KDDataTypeMap.Add(OleDbType.DBDate,KDDataType.DateTime);
			m_KDDataTypeMap.Add(OleDbType.DBTimeStamp,KDDataType.DateTime);
			// Guid is kept as VarChar, so the reverse mapping gives VarChar, not Guid.
			m_KDDataTypeMap.Add(OleDbType.Guid,KDDataType.VarChar);
			
		}

		/// <summary>
		/// 根据OleDbType得到对应的KDDataType
		/// </summary>
		/// <param name="dataType"></param>
		/// <returns></returns>
		public static KDDataType GetKDDataType(OleDbType dataType)
		{
			// An OleDbType missing from the table, such as Currency, throws instead of falling
			// back to a default.
			if(m_KDDataTypeMap.ContainsKey(dataType))
				return (KDDataType)m_KDDataTypeMap[dataType];
			else throw new Exception("unexcept oledbtype:"+dataType.ToString());
		}

		/// <summary>
		/// 根据KDDataType得到对应的OleDbType
		/// </summary>
		/// <param name="dataType"></param>
		/// <returns></returns>
		public static OleDbType GetOleDbType(KDDataType dataType)
		{
            switch (dataType)
            {
                case KDDataType.String: return OleDbType.Char;
                case KDDataType.VarChar: return OleDbType.VarChar;
                case KDDataType.WChar: return OleDbType.WChar;
                case KDDataType.WString: return OleDbType.VarWChar;
                case KDDataType.Binary: return OleDbType.Binary;
                case KDDataType.VarBinary: return OleDbType.VarBinary;
                case KDDataType.LongVarBinary: return OleDbType.LongVarBinary;
                case KDDataType.LongVarChar: return OleDbType.LongVarChar;
                case KDDataType.LongVarWChar: return OleDbType.LongVarWChar;
                case KDDataType.Integer: return OleDbType.Integer;
                case KDDataType.Real: return OleDbType.Decimal;
                case KDDataType.DateTime: return OleDbType.DBTimeStamp;
                // Only the twelve listed KDDataType values are mapped; any other value throws.
                default: throw new Exception("Illegal KDDataType");
            }
        }

	}


}
