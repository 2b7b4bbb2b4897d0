/*
 * A serializable object model of an upgrade solution: a root UpGradeSolution holds databases, a
 * tree of nodes, variables and macros. Each Node subclass sets nodeType in its constructor, so
 * code can switch on the enum. FolderNode derives from ModuleNode and therefore also holds child
 * nodes. A BizObject lists fields, each with the source columns it draws from. An Action names a
 * plug-in method plus its source and target DBInfo. Reference fields start non-null, except
 * Action.SourceDB and TargetDB.
 */
using System;
using System.Collections.Generic;

namespace Kingdee.VALDEZA.Solution
{
    /// <summary>
    /// A plain Node, built without a subclass, keeps the default value FolderNode.
    /// </summary>
    public enum NodeType
    {
        FolderNode,
        ModuleNode,
        BizObjectNode,
        ActionNode
    }

    /// <summary>
    /// UpGradeSolution starts with UpGradeBySql.
    /// </summary>
    public enum UpGradeMode
    {
        UpGradeByORM,
        UpGradeBySql
    }

    public enum DatabaseType
    {
        SqlServer,
        Oracle
    }

    /// <summary>
    /// 方案：数据库、升级方式、节点、变量和宏
    /// </summary>
    [Serializable]
    public class UpGradeSolution
    {
        public string Name = "";
        /// <summary>
        /// Creator and CreateDate are filled from the current user name and the local clock when a
        /// solution is constructed.
        /// </summary>
        public string Creator = Environment.UserName;
        public DateTime CreateDate = DateTime.Now;
        public UpGradeMode Mode = UpGradeMode.UpGradeBySql;
        public DBCollection Database = new DBCollection();
        public NodeCollection Nodes = new NodeCollection();
        public List<Variable> Variables = new List<Variable>();
        public List<Macro> Macros = new List<Macro>();
    }

    /// <summary>
    /// 方案中的节点，按 Index 顺序执行
    /// </summary>
    [Serializable]
    public class Node
    {
        public string Name = "";
        /// <summary>
        /// Index is a plain field, so list order and Index agree only if callers keep them equal.
        /// </summary>
        public int Index;
        public NodeType nodeType;
    }

    [Serializable]
    public class NodeCollection : List<Node>
    {
    }

    /// <summary>
    /// 模块：按顺序执行其下的业务对象和动作
    /// </summary>
    [Serializable]
    public class ModuleNode : Node
    {
        public NodeCollection Nodes = new NodeCollection();

        public ModuleNode()
        {
            nodeType = NodeType.ModuleNode;
        }
    }

    /// <summary>
    /// 目录：归类模块
    /// </summary>
    [Serializable]
    public class FolderNode : ModuleNode
    {
        /// <summary>
        /// This constructor runs after ModuleNode's, so FolderNode overwrites the ModuleNode value
        /// just set.
        /// </summary>
        public FolderNode()
        {
            nodeType = NodeType.FolderNode;
        }
    }

    /// <summary>
    /// 业务对象：由源表的数据按字段映射写入目标表
    /// </summary>
    [Serializable]
    public class BizObject : Node
    {
        public string TargetTable = "";
        /// <summary>
        /// Status starts true; the object edit form shows it as a check box for whether the object
        /// takes part in migration.
        /// </summary>
        public bool Status = true;
        /// <summary>
        /// Table.SourceDB holds a database name as a string, not a DBInfo reference.
        /// </summary>
        public List<Table> SourceTables = new List<Table>();
        public List<Field> Fields = new List<Field>();

        public BizObject()
        {
            nodeType = NodeType.BizObjectNode;
        }
    }

    /// <summary>
    /// 动作：调用插件程序集中类的方法，参数为源库、目标库连接串、日志文件和 Parameter
    /// </summary>
    [Serializable]
    public class Action : Node
    {
        public string AssemblyName = "";
        public string ClassName = "";
        public string MethodName = "";
        public string Parameter = "";
        /// <summary>
        /// SourceDB and TargetDB start null and stay null unless the action edit form assigns a
        /// selected database.
        /// </summary>
        public DBInfo SourceDB;
        public DBInfo TargetDB;

        public Action()
        {
            nodeType = NodeType.ActionNode;
        }
    }

    [Serializable]
    public class Field
    {
        public string Name = "";
        public string DataType = "";
        public bool Nullable = true;
        /// <summary>
        /// One field may draw from several source columns; OperateData.CompareSQLDBTable appends to
        /// this list.
        /// </summary>
        public List<FieldSource> FieldSources = new List<FieldSource>();
    }

    /// <summary>
    /// 字段的数据来源：源表的一个字段
    /// </summary>
    [Serializable]
    public class FieldSource
    {
        public string SourceTable = "";
        public string SourceField = "";
    }

    [Serializable]
    public class Table
    {
        public string Name = "";
        public string SourceDB = "";
    }

    [Serializable]
    public class Variable
    {
        public string Name = "";
    }

    [Serializable]
    public class Macro
    {
        public string Name = "";
    }

    /// <summary>
    /// 方案使用的数据库；Desc 为 SourceDB 或 DestinationDB
    /// </summary>
    [Serializable]
    public class DBInfo
    {
        public string Name = "";
        public string Desc = "";
        public string Connectionstring = "";

        /// <summary>
        /// This is the text combo boxes display. For example, Desc SourceDB and Name Sales show as
        /// "SourceDB: Sales".
        /// </summary>
        public override string ToString()
        {
            return Desc + ": " + Name;
        }
    }

    [Serializable]
    public class DBCollection : List<DBInfo>
    {
    }
}
