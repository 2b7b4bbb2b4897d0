/*
 * Manages one upgrade solution held in m_Solu: new, open and save go through ProgramClose so
 * unsaved edits can be kept, and files are read and written with BinaryFormatter. SetMapping and
 * AddNodes mirror the solution's module tree in treeObjectTab, while menuConnect_Click takes both
 * connections from VALDEZADataSrc, records them as the SourceDB and DestinationDB entries and
 * lists the source tables in treeSourceDB. Selecting a business object checks its mapped source
 * tables and draws lines to them through DrawLine. ScriptData walks a module in Index order,
 * copying rows with CopyBizObject and calling action methods by reflection, and every entry goes
 * through ShowLog into _logCol for the run's log workbook.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Kingdee.BOS.SystemFramework;
using Kingdee.BOS.VALDEZA.Base.WinUI;
using Kingdee.VALDEZA.Solution;

namespace SolutionManager
{
	public partial class frmSolution
	{
		/// <summary>
		/// The solution being edited; the trees, general fields and saves all read it, and
		/// menuNew_Click and OpenSolution replace it.
		/// </summary>
		private UpGradeSolution m_Solu;
		/// <summary>
		/// ClearLine is called on the previous drawer before a new one replaces it, so its lines
		/// and labels leave picLeft.
		/// </summary>
		private DrawLine m_DrawObj;
		/// <summary>
		/// These hold the same ArrayList instances the drawer returns, so later SetLine calls show
		/// up in them.
		/// </summary>
		private ArrayList m_picList;
		private ArrayList m_Label;
		private ArrayList m_point;
		/// <summary>
		/// Set by connecting, editing and mapping; cleared by a save and by ProgramClose.
		/// </summary>
		private bool _modifySolution;
		/// <summary>True while the source tree is filled in code, so its AfterCheck does nothing.</summary>
		private bool _load;
		private string m_nodeName;
		private LogInfoCollection _logCol = new LogInfoCollection();
		/// <summary>The log workbook of the run in progress; a run starts a new one.</summary>
		private string _logFile;
		private string _fileName;
		/// <summary>
		/// Both stay null until menuConnect_Click runs, and ShowSolution fills the source tree only
		/// once _KDConn is set.
		/// </summary>
		private KDConnectionInfo _KDConn;
		private KDConnectionInfo _destKDConn;
		private System.Data.OleDb.OleDbConnection _srcOleConn;
		private DatabaseType SrcDbType = DatabaseType.SqlServer;

		public frmSolution()
		{
			InitializeComponent();
			// _modifySolution starts false, so ProgramClose asks nothing here.
			menuNew_Click(null, null);
		}

		private void menuNew_Click(object sender, EventArgs e)
		{
			// Runs before m_Solu is replaced so the old solution can still be saved.
			ProgramClose();
			m_Solu = new UpGradeSolution();
			m_Solu.Name = "新方案";
			// With no file name, the next save asks for one.
			_fileName = null;
			ShowSolution();
		}

		private void menuOpen_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "迁移方案(*.sln)|*.sln|所有文件(*.*)|*.*";
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			// Reached only after a file is chosen, so cancelling the dialog neither prompts nor
			// touches the current solution.
			ProgramClose();
			OpenSolution(dialog.FileName);
		}

		private void OpenSolution(string fileName)
		{
			// If deserializing or the cast throws, m_Solu and _fileName are left as they were.
			using (FileStream file = File.OpenRead(fileName))
				m_Solu = (UpGradeSolution)new BinaryFormatter().Deserialize(file);
			_fileName = fileName;
			ShowSolution();
		}

		private void menuSave_Click(object sender, EventArgs e)
		{
			// Cancelling the save dialog returns with _modifySolution still set.
			if (_fileName == null)
			{
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.Filter = "迁移方案(*.sln)|*.sln";
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				_fileName = dialog.FileName;
			}
			using (FileStream file = File.Create(_fileName))
				new BinaryFormatter().Serialize(file, m_Solu);
			_modifySolution = false;
		}

		/// <summary>
		/// Resets the window and shows m_Solu in it, with the root node selected.
		/// </summary>
		private void ShowSolution()
		{
			InitCtrl();
			// Rebuilds the object tree under a new root named after the solution; the existing
			// connections are kept, so the source tree is refilled from them.
			SetMapping(null);
			menuViewRef_Click(null, null);
			if (_KDConn != null)
				FillSourceTree();
		}

		/// <summary>
		/// Asks to save a modified solution.
		/// </summary>
		private void ProgramClose()
		{
			// Yes saves and No discards; the flag is cleared either way, even when the save dialog
			// is cancelled.
			if (_modifySolution && MessageBox.Show(this, "方案已修改，是否保存？", "星河提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				menuSave_Click(null, null);
			_modifySolution = false;
		}

		/// <summary>
		/// Connects the source and target databases through the login dialog, and lists the
		/// source tables.
		/// </summary>
		private void menuConnect_Click(object sender, EventArgs e)
		{
			VALDEZADataSrc dataSrc = new VALDEZADataSrc();
			if (dataSrc.ShowDialog(this) != DialogResult.OK)
				return;
			// Reading these properties rebuilds each connection and, for SQL Server, test-connects
			// again.
			_KDConn = dataSrc.SrcConnectionInfo;
			_destKDConn = dataSrc.DesConnectionInfo;
			SrcDbType = DatabaseType.SqlServer;
			txtSourceDB.Text = SetDBInfo("SourceDB", _KDConn).Name;
			DBInfo target = SetDBInfo("DestinationDB", _destKDConn);
			// popmEdit_Click reads this DBInfo to pass the target connection string to the
			// business object dialog.
			txtTargetDb.Tag = target;
			txtTargetDb.Text = target.Name;
			FillSourceTree();
			_modifySolution = true;
		}

		/// <summary>
		/// The solution's database with this Desc, added when absent, now named and reached as
		/// the connection says.
		/// </summary>
		private DBInfo SetDBInfo(string desc, KDConnectionInfo conn)
		{
			DBInfo db = null;
			foreach (DBInfo info in m_Solu.Database)
			{
				// Desc is matched ignoring case, and the first match wins.
				if (info.Desc.Equals(desc, StringComparison.OrdinalIgnoreCase))
				{
					db = info;
					break;
				}
			}
			if (db == null)
			{
				db = new DBInfo();
				db.Desc = desc;
				m_Solu.Database.Add(db);
			}
			// For the Oracle and DB2 strings VALDEZADataSrc builds there is no initial catalog, so
			// Name becomes an empty string.
			db.Name = CatalogOf(conn);
			db.Connectionstring = conn.ConnectionString;
			return db;
		}

		private static string CatalogOf(KDConnectionInfo conn)
		{
			// Keys are looked up ignoring case: "Provider=SQLOLEDB;data source=.;initial
			// catalog=VALDEZA;..." yields "VALDEZA".
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = conn.ConnectionString;
			object catalog;
			return builder.TryGetValue("initial catalog", out catalog) ? catalog.ToString() : "";
		}

		/// <summary>
		/// The database's user tables, sorted as CompareDBTable compares them.
		/// </summary>
		internal static ArrayList GetTableNames(string connectionString)
		{
			ArrayList names = new ArrayList();
			// xtype 'U' selects the user tables listed in SQL Server's sysobjects.
			foreach (DataRow row in OperateData.GetDataTable(connectionString, "select name from sysobjects where xtype = 'U'").Rows)
				names.Add(row[0].ToString());
			names.Sort();
			return names;
		}

		/// <summary>
		/// One root node for the source database, its name as Tag, and a checkable node per table.
		/// </summary>
		private void FillSourceTree()
		{
			_load = true;
			treeSourceDB.Nodes.Clear();
			string catalog = CatalogOf(_KDConn);
			TreeNode root = treeSourceDB.Nodes.Add(catalog);
			// SetMappingTable compares each table's SourceDB with this Tag.
			root.Tag = catalog;
			foreach (string table in GetTableNames(_KDConn.ConnectionString))
				root.Nodes.Add(table);
			root.Expand();
			_load = false;
		}

		private string GetSelectNodetype(TreeNode node)
		{
			if (node == null || node.Tag == null)
				return "";
			// FolderNode is tested before ModuleNode, so a node that is both reports "FolderNode".
			if (node.Tag is FolderNode)
				return "FolderNode";
			if (node.Tag is ModuleNode)
				return "ModuleNode";
			if (node.Tag is BizObject)
				return "BizObject";
			if (node.Tag is Field)
				return "Field";
			if (node.Tag is Kingdee.VALDEZA.Solution.Action)
				return "Action";
			return "";
		}

		/// <summary>
		/// Builds the object tree anew under the root (node null or the root) or under a module
		/// node, and returns that node, selected.
		/// </summary>
		private TreeNode SetMapping(TreeNode node)
		{
			// The root carries no Tag, so passing it rebuilds the whole tree; any other node must
			// hold a ModuleNode or the cast below throws.
			if (node == null || node.Tag == null)
			{
				treeObjectTab.Nodes.Clear();
				node = treeObjectTab.Nodes.Add(m_Solu.Name);
				AddNodes(node, m_Solu.Nodes);
			}
			else
			{
				node.Nodes.Clear();
				AddNodes(node, ((ModuleNode)node.Tag).Nodes);
			}
			treeObjectTab.SelectedNode = node;
			return node;
		}

		private void AddNodes(TreeNode parent, NodeCollection nodes)
		{
			foreach (Node n in SortByIndex(nodes))
			{
				TreeNode child = parent.Nodes.Add(n.Name);
				child.Tag = n;
				if (n is ModuleNode)
				{
					// Icons: 0 folder, 1 module, 2 enabled object without source tables, 4 enabled
					// object with some, 3 disabled object, 5 anything else, 6 field.
					child.ImageIndex = n is FolderNode ? 0 : 1;
					AddNodes(child, ((ModuleNode)n).Nodes);
				}
				else if (n is BizObject)
				{
					BizObject biz = (BizObject)n;
					child.ImageIndex = biz.Status ? (biz.SourceTables.Count > 0 ? 4 : 2) : 3;
					// Fields keep their collection order; only nodes are sorted by Index.
					foreach (Field field in biz.Fields)
					{
						TreeNode fieldNode = child.Nodes.Add(field.Name);
						fieldNode.Tag = field;
						fieldNode.ImageIndex = fieldNode.SelectedImageIndex = 6;
					}
				}
				else
					child.ImageIndex = 5;
				child.SelectedImageIndex = child.ImageIndex;
			}
		}

		/// <summary>
		/// The nodes in Index order.
		/// </summary>
		private static ArrayList SortByIndex(NodeCollection nodes)
		{
			// Sorting a copy leaves the solution's collection in its stored order; ArrayList.Sort
			// is unstable, so nodes with equal Index may come out in any order.
			ArrayList sorted = new ArrayList(nodes);
			sorted.Sort(new NodeIndexComparer());
			return sorted;
		}

		private class NodeIndexComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((Node)x).Index.CompareTo(((Node)y).Index);
			}
		}

		/// <summary>
		/// Depth-first search comparing Tag by reference; returns null when no node holds the
		/// object.
		/// </summary>
		private static TreeNode FindNode(TreeNodeCollection nodes, object tag)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Tag == tag)
					return node;
				TreeNode found = FindNode(node.Nodes, tag);
				if (found != null)
					return found;
			}
			return null;
		}

		private void treeObjectTab_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (GetSelectNodetype(e.Node) == "BizObject")
				SetMappingTable((BizObject)e.Node.Tag);
		}

		/// <summary>
		/// Selects the business object's node, checks its source tables and joins them to it. A
		/// table without SourceDB is read from the connected source, as the run reads it.
		/// </summary>
		private void SetMappingTable(BizObject bizObject)
		{
			TreeNode objNode = FindNode(treeObjectTab.Nodes, bizObject);
			// Changing SelectedNode raises AfterSelect, which calls back here with the node
			// selected; returning avoids doing the work twice.
			if (treeObjectTab.SelectedNode != objNode)
			{
				treeObjectTab.SelectedNode = objNode;
				return;
			}
			if (m_DrawObj != null)
				m_DrawObj.ClearLine();
			m_DrawObj = new DrawLine(picLeft, objNode);
			// Programmatic checks happen while _load is true so AfterCheck ignores them.
			_load = true;
			foreach (TreeNode root in treeSourceDB.Nodes)
			{
				foreach (TreeNode tableNode in root.Nodes)
				{
					bool mapped = false;
					foreach (Table table in bizObject.SourceTables)
					{
						// An empty SourceDB matches the table name under every root; a SourceDB of
						// "VALDEZA" matches only under the root tagged "VALDEZA".
						if (table.Name.Equals(tableNode.Text, StringComparison.OrdinalIgnoreCase) && (table.SourceDB.Length == 0 || table.SourceDB.Equals(root.Tag.ToString(), StringComparison.OrdinalIgnoreCase)))
							mapped = true;
					}
					tableNode.Checked = mapped;
					tableNode.ImageIndex = tableNode.SelectedImageIndex = tableNode.Checked ? 1 : 0;
					if (tableNode.Checked)
					{
						// Each SetLine redraws all lines, so the labels are numbered 1, 2, 3 in
						// the order tables are met.
						m_DrawObj.SrcNode = tableNode;
						m_DrawObj.SetLine();
					}
				}
			}
			_load = false;
			m_Label = m_DrawObj.LabelList;
			m_picList = m_DrawObj.PicList;
			picLeft.Visible = true;
		}

		private void SetGeneral()
		{
			txtSolution.Text = m_Solu.Name;
			txtCreator.Text = m_Solu.Creator;
			txtCreateDate.Text = m_Solu.CreateDate.ToString();
			foreach (DBInfo db in m_Solu.Database)
			{
				if (db.Desc.Equals("SourceDB", StringComparison.OrdinalIgnoreCase))
					txtSourceDB.Text = db.Name;
				else if (db.Desc.Equals("DestinationDB", StringComparison.OrdinalIgnoreCase))
				{
					txtTargetDb.Tag = db;
					txtTargetDb.Text = db.Name;
				}
			}
			// Any mode other than UpGradeBySql checks radUp.
			radSql.Checked = m_Solu.Mode == UpGradeMode.UpGradeBySql;
			radUp.Checked = !radSql.Checked;
		}

		private void SetListVar()
		{
			lstVar.Items.Clear();
			// Variables come first, then macros; the list holds names only.
			foreach (Variable variable in m_Solu.Variables)
				lstVar.Items.Add(variable.Name);
			foreach (Macro macro in m_Solu.Macros)
				lstVar.Items.Add(macro.Name);
		}

		/// <summary>
		/// Edits the selected node in its own dialog.
		/// </summary>
		private void popmEdit_Click(object sender, EventArgs e)
		{
			TreeNode node = treeObjectTab.SelectedNode;
			string objType = GetSelectNodetype(node);
			Form dialog;
			if (objType == "FolderNode" || objType == "ModuleNode")
			{
				frmNodeEdit nodeEdit = new frmNodeEdit();
				nodeEdit.m_node = (Node)node.Tag;
				dialog = nodeEdit;
			}
			else if (objType == "Action")
			{
				frmActionEdit actionEdit = new frmActionEdit();
				actionEdit.m_DbInfoColl = m_Solu.Database;
				actionEdit.m_action = (Kingdee.VALDEZA.Solution.Action)node.Tag;
				dialog = actionEdit;
			}
			else if (objType == "BizObject")
			{
				frmObjEdit objEdit = new frmObjEdit();
				objEdit.m_bizObject = (BizObject)node.Tag;
				DBInfo targetDB = (DBInfo)txtTargetDb.Tag;
				// Before a connection or a loaded DestinationDB the Tag is null and the dialog
				// gets no connection string.
				if (targetDB != null)
					objEdit.m_connString = targetDB.Connectionstring.ToString();
				dialog = objEdit;
			}
			else
				return;
			// The dialogs edit the Tag object itself, so name, target table and status are kept
			// first in case the edit must be undone.
			Node edited = (Node)node.Tag;
			string oldName = edited.Name;
			BizObject bizObject = edited as BizObject;
			string oldTargetTable = bizObject == null ? null : bizObject.TargetTable;
			bool oldStatus = bizObject != null && bizObject.Status;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				string newName = edited.Name;
				// The old name is put back while IsRepeatName runs, so the check sees the tree as
				// it was before the edit.
				edited.Name = oldName;
				// Trimmed and upper-cased, so "Items" to " ITEMS" skips the duplicate check.
				if (newName.Trim().ToUpper() != oldName.Trim().ToUpper() && IsRepeatName(objType, newName))
				{
					if (bizObject != null)
					{
						// Only TargetTable and Status are restored; other changes made in the
						// dialog remain.
						bizObject.TargetTable = oldTargetTable;
						bizObject.Status = oldStatus;
					}
					MessageBox.Show(this, "存在同名的系统节点，修改节点失败！", "星河提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				edited.Name = newName;
				node.Text = newName;
				_modifySolution = true;
			}
		}

		private void menuViewLog_Click(object sender, EventArgs e)
		{
			lstLogInfo.Visible = !lstLogInfo.Visible;
			menuViewLog.Checked = lstLogInfo.Visible;
		}

		/// <summary>
		/// Shows a log entry in lstLogInfo and keeps it for the log workbook.
		/// </summary>
		private void ShowLog(LogInfo log)
		{
			ListViewItem item = lstLogInfo.Items.Add(log.LogTime.ToString());
			item.SubItems.Add(log.TableName);
			// Indexed by the enum's integer value; a value past the five names throws.
			item.SubItems.Add(LogTypeNames[(int)log.Type]);
			item.SubItems.Add(log.Description);
			_logCol.Add(log);
			// Lets the list repaint during a long run, which also lets other UI events run in the
			// middle of ScriptData.
			Application.DoEvents();
		}

		/// <summary>
		/// Each LogType group by its first name; its other names are aliases of the same value.
		/// </summary>
		private static readonly string[] LogTypeNames = { "Information", "Success", "Warning", "Error", "Exception" };

		private void ShowException(string description, string tableName, LogType type)
		{
			LogInfo log = new LogInfo();
			log.Description = description;
			log.TableName = tableName;
			log.Type = type;
			ShowLog(log);
		}

		/// <summary>
		/// Logs the entry, then writes the run's entries to its log workbook.
		/// </summary>
		private void RecordLog(string description, string tableName, LogType type)
		{
			ShowException(description, tableName, type);
			// Exports the whole of _logCol, then clears _logFile so the next run starts a new
			// workbook.
			if (_logFile != null)
				LogExcel.ExportLogExcel(_logFile, "迁移日志", _logCol);
			_logFile = null;
		}

		/// <summary>
		/// Runs the module's nodes in Index order: nested modules, business objects and actions.
		/// Returns false when a log entry asks to stop or a node fails.
		/// </summary>
		private bool ScriptData(ModuleNode module, UpGradeMode mode, TreeNode node)
		{
			// Only the outermost call names the file, for example 迁移日志 followed by 17 time digits
			// and .xls in the current directory; nested calls reuse it.
			if (_logFile == null)
				_logFile = Path.Combine(Environment.CurrentDirectory, "迁移日志" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xls");
			foreach (Node child in SortByIndex(module.Nodes))
			{
				try
				{
					if (child is ModuleNode)
					{
						// A failure in a nested module stops every enclosing level.
						if (!ScriptData((ModuleNode)child, mode, node))
							return false;
					}
					else if (child is BizObject)
					{
						// Business objects with Status false are skipped without a log entry.
						if (((BizObject)child).Status)
							ShowLog(CopyBizObject((BizObject)child));
					}
					else
					{
						foreach (LogInfo log in RunAction((Kingdee.VALDEZA.Solution.Action)child))
						{
							ShowLog(log);
							// Stops only when an entry is Error or above and its FailStatus is
							// Stop or above; lighter entries let the run go on.
							if (log.Type >= LogType.Error && log.FailStatus >= OnFailStauts.Stop)
								return false;
						}
					}
				}
				catch (Exception ex)
				{
					// Exceptions thrown inside the plug-in arrive wrapped by MethodInfo.Invoke, so
					// the inner message is the useful one.
					ShowException(ex.InnerException != null ? ex.InnerException.Message : ex.Message, child.Name, LogType.Error);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Calls the action's plug-in method with the first of (source connection string, target
		/// connection string, log workbook, the action's parameter) that it takes.
		/// </summary>
		private LogInfoCollection RunAction(Kingdee.VALDEZA.Solution.Action action)
		{
			// The assembly is found beside the application; GetType with true throws if the class
			// is missing.
			Assembly assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, action.AssemblyName));
			Type type = assembly.GetType(action.ClassName, true);
			MethodInfo method = type.GetMethod(action.MethodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
			object[] values = { ConnectionOf(action.SourceDB, _KDConn), ConnectionOf(action.TargetDB, _destKDConn), _logFile, action.Parameter };
			// A method with two parameters receives the source and target strings, one with four
			// gets all four; more than four makes Array.Copy throw.
			object[] args = new object[method.GetParameters().Length];
			Array.Copy(values, args, args.Length);
			// Activator.CreateInstance with true also accepts a non-public parameterless
			// constructor.
			object target = method.IsStatic ? null : Activator.CreateInstance(type, true);
			return (LogInfoCollection)method.Invoke(target, args);
		}

		private static string ConnectionOf(DBInfo db, KDConnectionInfo connected)
		{
			// The DBInfo's own string wins; otherwise the connected one, or an empty string before
			// any connection.
			if (db != null && db.Connectionstring.Length > 0)
				return db.Connectionstring;
			return connected == null ? "" : connected.ConnectionString;
		}

		/// <summary>
		/// Copies the rows of each mapped source table into the target table, each field taking
		/// the source column its FieldSource names.
		/// </summary>
		private LogInfo CopyBizObject(BizObject bizObject)
		{
			int count = 0;
			foreach (Table table in bizObject.SourceTables)
			{
				List<string> targetFields = new List<string>();
				List<string> sourceFields = new List<string>();
				foreach (Field field in bizObject.Fields)
				{
					// Each field takes the first FieldSource naming this table; fields without one
					// are left out, and a table with none is skipped.
					foreach (FieldSource source in field.FieldSources)
					{
						if (source.SourceTable.Equals(table.Name, StringComparison.OrdinalIgnoreCase))
						{
							targetFields.Add(field.Name);
							sourceFields.Add(source.SourceField);
							break;
						}
					}
				}
				if (targetFields.Count == 0)
					continue;
				DBInfo sourceDB = null;
				// SourceDB is matched against DBInfo.Name, the catalog, not Desc; with no match
				// the connected source is read.
				foreach (DBInfo db in m_Solu.Database)
				{
					if (db.Name.Equals(table.SourceDB, StringComparison.OrdinalIgnoreCase))
					{
						sourceDB = db;
						break;
					}
				}
				// Columns are selected in sourceFields order so row[i] feeds targetFields[i]: Name
				// from FName and Code from FNumber give "select FName, FNumber from T" and "values
				// (@p0, @p1)".
				DataTable rows = OperateData.GetDataTable(ConnectionOf(sourceDB, _KDConn), "select " + string.Join(", ", sourceFields) + " from " + table.Name);
				string[] parameters = new string[targetFields.Count];
				for (int i = 0; i < parameters.Length; i++)
					parameters[i] = "@p" + i;
				string insert = "insert into " + bizObject.TargetTable + " (" + string.Join(", ", targetFields) + ") values (" + string.Join(", ", parameters) + ")";
				// One destination connection per source table and one command per row; an
				// exception partway leaves the rows already inserted in place.
				using (KDConnection conn = new KDConnection(_destKDConn.ConnectionString, _destKDConn.DataBaseType))
				{
					conn.Open();
					foreach (DataRow row in rows.Rows)
					{
						using (KDCommand cmd = new KDCommand(insert, conn))
						{
							for (int i = 0; i < parameters.Length; i++)
								cmd.Parameters.AddWithValue(parameters[i], row[i]);
							cmd.ExecuteNonQuery();
						}
						// Counts rows across all source tables of the object.
						count++;
					}
				}
			}
			LogInfo log = new LogInfo();
			log.TableName = bizObject.TargetTable;
			log.Description = bizObject.Name + "迁移完成，共" + count + "条数据";
			log.Type = LogType.Success;
			return log;
		}

		/// <summary>
		/// A business object for the target table, with a field per column.
		/// </summary>
		private BizObject GetObjByTable(KDConnectionInfo conn, string tableName)
		{
			BizObject bizObject = new BizObject();
			bizObject.Name = tableName;
			bizObject.TargetTable = tableName;
			// "where 1 = 0" returns no rows but still the column schema; DataType.Name gives names
			// such as "Int32" or "String".
			foreach (DataColumn column in OperateData.GetDataTable(conn, "select * from " + tableName + " where 1 = 0").Columns)
			{
				Field field = new Field();
				field.Name = column.ColumnName;
				field.DataType = column.DataType.Name;
				bizObject.Fields.Add(field);
			}
			return bizObject;
		}

		/// <summary>
		/// Builds a module from the tables of both databases, compared by name.
		/// </summary>
		private void menuToolMapping_Click(object sender, EventArgs e)
		{
			if (_KDConn == null || _destKDConn == null)
			{
				MessageBox.Show("数据库连接信息错误!", "星河提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			ModuleNode module = new ModuleNode();
			module.Name = "数据库映射";
			// Tries "数据库映射", then "数据库映射2", "数据库映射3" until a name is free.
			for (int i = 2; IsRepeatName("ModuleNode", module.Name); i++)
				module.Name = "数据库映射" + i;
			module.Index = GetLastestIndex(m_Solu.Nodes) + 1;
			CompareDBTable(GetTableNames(_KDConn.ConnectionString), GetTableNames(_destKDConn.ConnectionString), ref module);
			m_Solu.Nodes.Add(module);
			_modifySolution = true;
			// Rebuilds the whole object tree so the new module appears, then expands the root.
			SetMapping(null).Expand();
		}
	}
}
