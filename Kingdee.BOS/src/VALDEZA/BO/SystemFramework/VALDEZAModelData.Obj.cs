/*
 * Loads the model tables once from an OLE DB source into a single in-memory DataSet and serves
 * rows from it by name. Business objects, tables, links and assemblies are each cached per name in
 * a static DataPackage. On first request, such a package is built from the item's own row plus its
 * child rows, such as Fields, Columns or LinkFields. All lookups use DataTable.Select with names
 * quoted through EscapeFilterValue.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Configuration;
using System.Diagnostics;
using System.EnterpriseServices;
using Kingdee.BOS.SystemFramework;

namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	public class VALDEZAModelData
	{
		/// <summary>
		/// The connection string comes from the VALDEZAModelConnectString application setting.
		/// </summary>
		private static string m_ConnectString = ConfigurationSettings.AppSettings["VALDEZAModelConnectString"];
		private static DataSet m_ModelData = null;
		private static DataPackage m_BusinessObjects = null;
		private static DataPackage m_Tables = null;
		private static DataPackage m_Links = null;
		private static DataPackage m_KDAssemblys = null;
		private static DataPackageCollection m_Languages = null;

		private static DataSet GetModelData()
		{
			// The data is loaded lazily on first use. If a load fails, m_ModelData stays null and
			// the next call tries again.
			if(m_ModelData == null)
				SaveXML();
			return m_ModelData;
		}
		
		private static void SaveXML()
		{
			OleDbConnection conn = null;
			try
			{
				// One adapter is reused with a new command text for each table, and each result is
				// stored under a fixed table name that later lookups depend on.
				DataSet resultSet = new DataSet("VALDEZAModelData");
				conn = new OleDbConnection(m_ConnectString);
				
				OleDbDataAdapter adapter = new OleDbDataAdapter("select * from xmlBusinessObject", conn);
				adapter.Fill(resultSet, "BusinessObject");
				
				adapter.SelectCommand.CommandText = "Select * from xmlTable";
				adapter.Fill(resultSet, "Table");
			
				adapter.SelectCommand.CommandText = "Select * from xmlField";
				adapter.Fill(resultSet, "Field");

				adapter.SelectCommand.CommandText = "Select * from xmlColumn";
				adapter.Fill(resultSet, "Column");

				adapter.SelectCommand.CommandText = "Select * from xmlLink";
				adapter.Fill(resultSet, "Link");
				
				adapter.SelectCommand.CommandText = "Select * from xmlLanguage";
				adapter.Fill(resultSet, "Language");

				adapter.SelectCommand.CommandText = "Select * from xmlLinkField";
				adapter.Fill(resultSet, "LinkField");
				
				adapter.SelectCommand.CommandText = "Select * from xmlEnumType";
				adapter.Fill(resultSet, "EnumType");

				adapter.SelectCommand.CommandText = "Select * from xmlEnumItem";
				adapter.Fill(resultSet, "EnumItem");
				
				adapter.SelectCommand.CommandText = "Select * from xmlKDAssembly";
				adapter.Fill(resultSet, "KDAssembly");

				// The DataSet is published only after all ten fills have succeeded, so a partly
				// loaded set is never cached.
				m_ModelData = resultSet;
			}
			finally
			{
				if(conn != null)
					conn.Dispose();
			}
		}
		
		internal static string EscapeFilterValue(string value)
		{
			if(value == null)
				return value;
			// Doubles single quotes for a Select filter literal, so O'Neil becomes O''Neil. A null
			// value is returned unchanged.
			return value.Replace("'", "''");
		}
		
		internal static DataPackage GetBusinessObject(string name)
		{
			if(m_BusinessObjects == null)
				m_BusinessObjects = new DataPackage();
			// Each name is built only once. Later calls return the same cached package, which
			// ObjectUtil then marks through its attached state.
			if(! m_BusinessObjects.Exists(name))
			{
				DataPackage objectData = GetData(name, "BusinessObject");
				//填充FIELD
				objectData["Fields"] = GetDataCollection(name, "Field", "BusinessObjectName = '" + EscapeFilterValue(name) + "'");
				m_BusinessObjects[name] = objectData;
			}
			return (DataPackage)m_BusinessObjects[name];
		}
		
		internal static DataPackage GetTable(string name)
		{
			if(m_Tables == null)
				m_Tables = new DataPackage();
			if(! m_Tables.Exists(name))
			{
				DataPackage objectData = GetData(name, "Table");
				//填充COLUMN
				objectData["Columns"] = GetDataCollection(name, "Column", "Table = '" + EscapeFilterValue(name) + "'");
				m_Tables[name] = objectData;
			}
			return (DataPackage)m_Tables[name];
		}
		
		internal static DataPackage GetKDAssembly(string name)
		{
			if(m_KDAssemblys == null)
				m_KDAssemblys = new DataPackage();
			if(! m_KDAssemblys.Exists(name))
			{
				DataPackage objectData = GetData(name, "KDAssembly");
				m_KDAssemblys[name] = objectData;
			}
			return (DataPackage)m_KDAssemblys[name];
		}
		
		internal static DataPackage GetLink(string name)
		{
			if(m_Links == null)
				m_Links = new DataPackage();
			if(! m_Links.Exists(name))
			{
				DataPackage objectData = GetData(name, "Link");
				//填充linkfield
				objectData["LinkFields"] = GetDataCollection(name, "LinkField", "LinkName = '" + EscapeFilterValue(name) + "'");
				m_Links[name] = objectData;
			}
			return (DataPackage)m_Links[name];
		}

		private static DataRow[] GetDataRows(string name, string objectType, string filter)
		{
			DataSet ds = GetModelData();
			DataTable table = ds.Tables[objectType];
			DataRow[] rows;
			// With no filter, the rows are matched on the Name column; otherwise the caller's
			// filter replaces that match completely.
			if(filter == null)
				rows = table.Select("Name = '" + EscapeFilterValue(name) + "'");
			else
				rows = table.Select(filter);
			return rows;
		}

		private static DataRow[] GetDataRows(string name, string objectType)
		{
			return GetDataRows(name, objectType, null);
		}

		private static DataPackage GetData(string name, string objectType, string filter)
		{
			DataRow[] rows = GetDataRows(name, objectType, filter);
			// Exactly one row is expected. If there are none, rows[0] throws; if there are
			// several, builds without the debug assert quietly use the first row.
			Debug.Assert(rows.GetLength(0) == 1, "there are too many row return");
			DataPackage dataPackage = new DataPackage(rows[0]);
			return dataPackage;
		}
		
		internal static DataPackage GetData(string name, string objectType)
		{
			return GetData(name, objectType, null);
		}
		
		internal static DataPackageCollection GetDataCollection(string name, string objectType, string filter)
		{
			DataRow[] rows = GetDataRows(name, objectType, filter);
			// All matching rows are wrapped, so a name with no child rows gives an empty
			// collection.
			DataPackageCollection dataPackageCollection = new DataPackageCollection(rows);
			return dataPackageCollection;
		}
		
		internal static DataPackageCollection GetLanguages()
		{
		 	if(m_Languages == null)
				m_Languages = new DataPackageCollection(GetModelData().Tables["Language"]);
			return m_Languages;
		}
	}
}
