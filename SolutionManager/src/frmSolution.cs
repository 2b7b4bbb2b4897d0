/*
 * Edits a migration solution held in m_Solu through a Windows Forms window. The handlers change
 * its target database entry, its upgrade mode, a tree of folder, module, business-object and
 * action nodes, and the source tables each business object maps to. Tree handlers find the
 * solution object behind a TreeNode through its Tag and its kind through GetSelectNodetype, change
 * m_Solu, and set _modifySolution to record the change. New nodes take the next Index after the
 * highest sibling and must pass a name check that trims and ignores case. SQL export walks the
 * module nodes in order and stops at the first one that fails, and CompareDBTable merges two
 * table-name lists into business objects for one module.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;

namespace SolutionManager
{
	/// <summary>
	/// Summary description for frmSolution.
	/// </summary>
	public partial class frmSolution : System.Windows.Forms.Form
	{
		/// <summary>
		/// Keeps the DBInfo whose Desc is "DestinationDB" (any case) named after the text box:
		/// every matching entry is renamed, and one is appended only if none matched. Empty text
		/// leaves m_Solu.Database untouched but still marks the solution modified.
		/// </summary>
		private void txtTargetDb_TextChanged(object sender, System.EventArgs e)
		{
            if (!txtTargetDb.Text.ToString().Equals(String.Empty))
            {
                bool isExist = false;

                if (m_Solu.Database.Count != 0)
                {
                    Kingdee.VALDEZA.Solution.DBCollection lstDB = m_Solu.Database;
                    foreach (Kingdee.VALDEZA.Solution.DBInfo dbTemp in lstDB)
                    {
                        if (dbTemp.Desc.ToString().ToLower().Equals("destinationdb"))
                        {
                            dbTemp.Name = txtTargetDb.Text;
                            isExist = true;
                        }
                    }
                }
                if (!isExist)
                {
                    Kingdee.VALDEZA.Solution.DBInfo dbInfo = new Kingdee.VALDEZA.Solution.DBInfo();
                    dbInfo.Name = txtTargetDb.Text.ToString();
                    dbInfo.Desc = "DestinationDB";
                    m_Solu.Database.Add(dbInfo);
                }
            }
			_modifySolution=true;
		}
		
		/// <summary>
		/// Neither radio handler reads Checked, so each runs the same way whether its button became
		/// checked or unchecked. ORM mode disables the SQL export menu and SQL mode enables it.
		/// </summary>
		private void radUp_CheckedChanged(object sender, System.EventArgs e)
		{
			menuToolSql.Enabled = false;
			m_Solu.Mode=Kingdee.VALDEZA.Solution.UpGradeMode.UpGradeByORM;
			_modifySolution=true;
		}
		
		private void radSql_CheckedChanged(object sender, System.EventArgs e)
		{
			menuToolSql.Enabled = true;
            m_Solu.Mode=Kingdee.VALDEZA.Solution.UpGradeMode.UpGradeBySql;
			_modifySolution=true;
		}

		/// <summary>
		/// Clears the lines of the drawing object while it is still referenced, then drops all
		/// drawing state (lines, labels, picture list, points) and hides the left picture box.
		/// </summary>
		private void InitCtrl()
		{
			treeObjectTab.Nodes.Clear();
			treeSourceDB.Nodes.Clear();
			lstVar.Items.Clear();
			txtCreateDate.Text="";
			txtCreator.Text="";
			txtSolution.Text="";
			txtSourceDB.Text="";
			txtTargetDb.Text="";
			txtStandardDb.Text="";
			tabSolution.SelectedIndex=0;
			if(m_DrawObj!=null)
				m_DrawObj.ClearLine();
			m_DrawObj=null;
			m_picList=null;
			m_Label=null;
			m_point=null;
			picLeft.Visible=false;
		}

		/// <summary>
		/// Root nodes are ignored. Every node type returns without further work, and a module node
		/// only has its Tag cast to ModuleNode.
		/// </summary>
		private void treeObjectTab_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			//只处理二级以下节点
			if (e.Node.Parent == null) 
			{
				return;
			}
			TreeNode selNode=e.Node;
			//检查类型路由
			string objType = GetSelectNodetype(selNode);
			if (objType == "") 
				return;
				//目录节点
			else if (objType == "FolderNode") 
			{
                return;
			}
				//模块节点
			else if (objType == "ModuleNode") 
			{
				Kingdee.VALDEZA.Solution.ModuleNode objNode=(Kingdee.VALDEZA.Solution.ModuleNode)selNode.Tag;
                
			}
				//业务对象节点
			else if (objType == "BizObject") 
			{
                return;
			}
				//字段
			else if (objType == "Field") 
			{
                return;
			}
				//操作
			else if (objType == "Action") 
			{
                return;
			}
		}

        /// <summary>
        /// Rebuilds the source-table mapping of the business object selected in treeObjectTab from
        /// the check state of every table node in treeSourceDB, not only the node just toggled.
        /// Root nodes are databases and their children are tables. _load stops the handler from
        /// reacting to checks set while the tree is being filled.
        /// </summary>
        private void treeSourceDB_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (e.Node.Parent == null || _load) // 不处理第一级数据库节点和对象加载事件
                return;

            //检查选中Node的类型
            TreeNode selNode = treeObjectTab.SelectedNode;
            if (selNode == null)
                return;

            string objType = GetSelectNodetype(selNode);
            if (objType == "")
                return;

            // 只有选择了业务对象才考虑映射对象
            if (objType != "BizObject")
                return;

            Kingdee.VALDEZA.Solution.BizObject bizTemp = (Kingdee.VALDEZA.Solution.BizObject)selNode.Tag;
            Kingdee.VALDEZA.Solution.Table tabTemp = null;
            bool existsMarked = false;
            string tableName = ""; // 表名变量保存用于与数据库中选中的表进行比较
            string selectedDB = ""; // 数据库名变量保存用于与数据库中选中的数据库进行比较
            foreach (TreeNode rootNode in treeSourceDB.Nodes)
            {
                foreach (TreeNode tableNode in rootNode.Nodes)
                {
                    tableName = tableNode.Text;
                    // The database node's Tag text is what gets stored in and compared with
                    // Table.SourceDB.
                    selectedDB = tableNode.Parent.Tag.ToString();
                    foreach (Kingdee.VALDEZA.Solution.Table tab in bizTemp.SourceTables)
                    {
                        // A source table counts as mapped if its table name matches and its
                        // database is this one or, without SourceDB (as a compare adds it), the
                        // connected source; ignoring case.
                        if (tab.Name.ToLower().Equals(tableName.ToLower()) && (tab.SourceDB.Length == 0 || tab.SourceDB.ToLower().Equals(selectedDB.ToLower())))
                        {
                            // A mapped table that is now unchecked is unmapped only if no field of
                            // the object takes data from it.
                            if (!tableNode.Checked)
                            {
                                // 检查对应字段映射情况
                                bool isDelete = true;
                                foreach (Kingdee.VALDEZA.Solution.Field fTemp in bizTemp.Fields)
                                {
                                    // This table-name match is case-sensitive, unlike the mapping
                                    // match above. The break leaves only the inner loop, but
                                    // isDelete stays false.
                                    foreach (Kingdee.VALDEZA.Solution.FieldSource source in fTemp.FieldSources)
                                    {
                                        if (source.SourceTable.ToString().Equals(tableName))
                                        {
                                            isDelete = false;
                                            break;
                                        }
                                    }
                                }
                                if (isDelete)
                                {
                                    // The break further down leaves the foreach right after this
                                    // removal, so the enumerator is not advanced over the changed
                                    // SourceTables.
                                    bizTemp.SourceTables.Remove(tab);

                                    // 解除映射后删除相应连接线和标号
                                    m_DrawObj.SrcNode = tableNode;
                                    m_DrawObj.SetLine();
                                    m_Label = m_DrawObj.LabelList;
                                    m_picList = m_DrawObj.PicList;
                                }
                                else
                                {
                                    MessageBox.Show("有字段正在映射这张表的某个字段，不能解除映射表！", "星河提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    // Setting Checked raises AfterCheck again. That nested call
                                    // re-runs the whole pass with the node checked before this
                                    // call returns.
                                    tableNode.Checked = true;
                                    return;
                                }
                            }
                            // Set after an unmapping too, so the else branch below gives the now
                            // unchecked node image 0 and resets the flag for the next table.
                            existsMarked = true;
                            break;
                        }
                    }
                    if (!existsMarked)
                    {
                        // A checked table that is not yet mapped is added with its database name,
                        // and the link is drawn. Image 1 marks a checked table and image 0 an
                        // unchecked one.
                        if (tableNode.Checked)
                        {
                            tabTemp = new Kingdee.VALDEZA.Solution.Table();
                            tabTemp.Name = tableName;
                            tabTemp.SourceDB = selectedDB;
                            bizTemp.SourceTables.Add(tabTemp);
                            tableNode.ImageIndex = 1;

                            // 对连接信息进行添加处理
                            m_DrawObj.SrcNode = tableNode;
                            m_DrawObj.SetLine();
                            m_Label = m_DrawObj.LabelList;
                            m_picList = m_DrawObj.PicList;
                        }
                        else
                        {
                            tableNode.ImageIndex = 0;
                        }
                    }
                    else
                    {
                        existsMarked = false;
                        if (tableNode.Checked)
                        {
                            tableNode.ImageIndex = 1;
                        }
                        else
                        {
                            tableNode.ImageIndex = 0;
                        }
                    }
                    tableNode.SelectedImageIndex = tableNode.ImageIndex;
                }
            }
            // 修改上一级目录的状态信息
            if (bizTemp.Status)
            {
                if (bizTemp.SourceTables.Count > 0)
                    selNode.ImageIndex = 4;
                else
                    selNode.ImageIndex = 2;
            }
            else
                selNode.ImageIndex = 3;

            selNode.SelectedImageIndex = selNode.ImageIndex;
            _modifySolution = true;
        }
	
		//目录和模块节点处理
		private void menuNewNode_Click(object sender, System.EventArgs e)
		{
			//打开添加新节点窗口
			
			frmNodeEdit frmNodeAdd=new frmNodeEdit();
			// Folder and module names are both checked against the same top-level list, so a
			// folder cannot share a name with a module either.
			if (frmNodeAdd.ShowDialog(this) == DialogResult.OK)
			{
				Kingdee.VALDEZA.Solution.Node newNode=frmNodeAdd.m_node;
				if(newNode.nodeType==Kingdee.VALDEZA.Solution.NodeType.FolderNode)
				{
					if (this.IsRepeatName("FolderNode", newNode.Name.ToString())) 
					{
						MessageBox.Show("存在同名的目录节点，添加节点失败！","星河提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;						
					}
				}
				else
				{
					if (this.IsRepeatName("ModuleNode", newNode.Name.ToString())) 
					{
						MessageBox.Show("存在同名的系统节点，添加节点失败！","星河提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;						
					}
				}
				// A selected node without a Tag is the root, so the node goes to m_Solu.Nodes;
				// otherwise the selected node's Tag must be a ModuleNode.
				if(treeObjectTab.SelectedNode.Tag==null)
				{
                    // Example: sibling indexes 1, 3 and 7 give the new node Index 8, and no
                    // siblings give it 1.
                    newNode.Index = GetLastestIndex(m_Solu.Nodes) + 1;
					m_Solu.Nodes.Add(newNode);
				}
				else
				{
					Kingdee.VALDEZA.Solution.ModuleNode objNode=(Kingdee.VALDEZA.Solution.ModuleNode)treeObjectTab.SelectedNode.Tag;
                    newNode.Index = GetLastestIndex(objNode.Nodes) + 1;
					objNode.Nodes.Add(newNode);
				}

				_modifySolution=true;
				frmNodeAdd.Close();
				// SetMapping returns a TreeNode, which is then expanded.
				SetMapping(null).Expand(); //展开根节点
			}
		}

		private void menuNewAction_Click(object sender, System.EventArgs e)
		{
			//打开添加动作窗口
			TreeNode treeNow;
			treeNow=treeObjectTab.SelectedNode;
			if(treeNow==null)
				return;
			if(treeNow.Tag==null)
				return;
			Kingdee.VALDEZA.Solution.ModuleNode objNode=(Kingdee.VALDEZA.Solution.ModuleNode)treeNow.Tag;
			frmActionEdit frmActionAdd=new frmActionEdit();
			frmActionAdd.m_DbInfoColl=m_Solu.Database;
			if (frmActionAdd.ShowDialog(this) == DialogResult.OK)
			{
				Kingdee.VALDEZA.Solution.Action newAcion=frmActionAdd.m_action;
				Kingdee.VALDEZA.Solution.NodeCollection sibNodeCol=objNode.Nodes;
				// Action names are compared exactly, with case and spaces, and only among the
				// action nodes directly under this module.
				foreach(Kingdee.VALDEZA.Solution.Node n in sibNodeCol)
				{
					if(n.nodeType==Kingdee.VALDEZA.Solution.NodeType.ActionNode)
					{
						if(n.Name==newAcion.Name)
						{
							MessageBox.Show("该节点下已存在相同名称的动作节点！","星河提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}
				}
                newAcion.Index = GetLastestIndex(objNode.Nodes) + 1;
				objNode.Nodes.Add(newAcion);
				_modifySolution=true;
				frmActionAdd.Close();
				SetMapping(treeNow).Expand(); //展开模块节点
			}
		}
		
		private void menuNewObj_Click(object sender, System.EventArgs e)
		{
            //打开添加业务对象
			TreeNode treeNow;
			treeNow=treeObjectTab.SelectedNode;
			if(treeNow==null)
				return;
			if(treeNow.Tag==null)
				return;
			Kingdee.VALDEZA.Solution.ModuleNode objNode=(Kingdee.VALDEZA.Solution.ModuleNode)treeNow.Tag;
			frmObjEdit frmObjAdd=new frmObjEdit();
			// The target DBInfo is kept in the text box's Tag. Without it, the edit form gets no
			// connection string and no columns are read.
			Kingdee.VALDEZA.Solution.DBInfo targetDB=(Kingdee.VALDEZA.Solution.DBInfo)txtTargetDb.Tag;
			if(targetDB!=null)
			{
				frmObjAdd.m_connString=targetDB.Connectionstring.ToString();
			}
			if (frmObjAdd.ShowDialog(this) == DialogResult.OK)
			{
				Kingdee.VALDEZA.Solution.BizObject newBizObject = frmObjAdd.m_bizObject;
				// Business-object names must be unique across all top-level modules, not just this
				// one.
				if(!this.IsRepeatName("BizObject", newBizObject.Name.ToString()))
				{
                    newBizObject.Index = GetLastestIndex(objNode.Nodes) + 1;
					objNode.Nodes.Add(newBizObject);

					OleDbDataReader reader=null;
					Kingdee.VALDEZA.Solution.Field fTemp=null;
					if(targetDB!=null)
					{
						string connectionStr = targetDB.Connectionstring.ToString();
						// sp_columns lists the target table's columns. Single quotes in the name are
						// doubled so they stay inside the N'' literal. The columns are read only when
						// a target database is attached.
						reader = Kingdee.VALDEZA.Solution.OperateData.GetSqlReader(connectionStr, "sp_columns N'" + Convert.ToString(newBizObject.TargetTable).Replace("'", "''") + "'");
                        while (reader.Read())
                        {
                            fTemp = new Kingdee.VALDEZA.Solution.Field();
                            fTemp.Name = reader["column_name"].ToString();
                            fTemp.DataType = reader["TYPE_NAME"].ToString();
                            // NULLABLE is 1 for a column that allows nulls. Any other value stores
                            // false.
                            fTemp.Nullable = (Convert.ToInt32(reader["NULLABLE"]) == 1 ? true : false);
                            newBizObject.Fields.Add(fTemp);
                        }
					}
					
					_modifySolution=true;
					frmObjAdd.Close();
					this.SetMapping(treeNow).Expand(); //展开模块节点
					this.SetMappingTable(newBizObject);  //设置映射表
				}
				else
				{
					MessageBox.Show("存在同名的映射对象，添加对象失败！","星河提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Stores the current text in m_nodeName and starts in-place editing.
		/// treeObjectTab_AfterLabelEdit checks and stores the new name.
		/// </summary>
		private void popmReName_Click(object sender, System.EventArgs e)
		{
			TreeNode treeNow;
			treeNow=treeObjectTab.SelectedNode;
			if(treeNow==null)return;
			if(treeNow.Tag==null)return;
			m_nodeName=treeNow.Text.ToString();
			treeNow.BeginEdit();
		}

        /// <summary>
        /// Returns the highest Index in the collection, or 0 when it is empty. Example: indexes 3,
        /// 1 and 7 sort to 1, 3, 7 and give 7. The cast expects every Index to be an int.
        /// </summary>
        private int GetLastestIndex(Kingdee.VALDEZA.Solution.NodeCollection NodeCol)
        {
            int maxIndex = 0;
            ArrayList indexCol = new ArrayList();
            foreach (Kingdee.VALDEZA.Solution.Node n in NodeCol)
            {
                indexCol.Add(n.Index);
            }
            indexCol.Sort();
			
            if (indexCol.Count != 0)
            {
                maxIndex = (int)indexCol[indexCol.Count - 1];
            }
            return maxIndex;
        }

		/// <summary>
		/// Reports whether a name is already used by an object of the given kind. Names are
		/// compared after trimming and upper-casing. An empty or unknown kind, and "Action", give
		/// false.
		/// </summary>
		private bool IsRepeatName(string nodeType, string name)
		{
			bool existsTag = false;

			if (nodeType == "")
			{
				return existsTag;
			}
			// Only the top-level m_Solu.Nodes are compared, whatever their node type.
			if ((nodeType == "FolderNode") || (nodeType == "ModuleNode")) 
			{
				foreach (object j in m_Solu.Nodes) 
				{
					Kingdee.VALDEZA.Solution.Node objNode = (Kingdee.VALDEZA.Solution.Node) j;
					//如果和其中有一项相同则为真
					if (objNode.Name.ToString().Trim().ToUpper() == name.Trim().ToUpper()) 
					{
						existsTag = true;
						break;
					}
				}
			} 
				//检查业务对象名
			else if (nodeType == "BizObject") 
			{
				foreach (object j in m_Solu.Nodes) 
				{
					Kingdee.VALDEZA.Solution.Node objNode=(Kingdee.VALDEZA.Solution.Node) j;
					// Only business objects directly under a top-level module node are compared.
					// The breaks leave only the innermost loop, but the result stays true.
					if (objNode.nodeType == Kingdee.VALDEZA.Solution.NodeType.ModuleNode) 
					{
						Kingdee.VALDEZA.Solution.ModuleNode objFolder=(Kingdee.VALDEZA.Solution.ModuleNode) objNode;
						foreach (object i in objFolder.Nodes) 
						{
							Kingdee.VALDEZA.Solution.Node objBizObject=(Kingdee.VALDEZA.Solution.Node) i;
							if (objBizObject.nodeType == Kingdee.VALDEZA.Solution.NodeType.BizObjectNode) 
							{
								if (objBizObject.Name.ToString().Trim().ToUpper() == name.Trim().ToUpper()) 
								{
									existsTag = true;
									break;
								}
							}
						}
					}
				}
			} 
			else if (nodeType == "Field") 
			{
				//检查字段名不能重复
				foreach (object j in m_Solu.Nodes) 
				{
					Kingdee.VALDEZA.Solution.Node objNode=(Kingdee.VALDEZA.Solution.Node) j;
					if (objNode.nodeType == Kingdee.VALDEZA.Solution.NodeType.ModuleNode) 
					{
						Kingdee.VALDEZA.Solution.ModuleNode objFolder=(Kingdee.VALDEZA.Solution.ModuleNode) objNode;
						foreach (object i in objFolder.Nodes) 
						{
							Kingdee.VALDEZA.Solution.Node objBizObject=(Kingdee.VALDEZA.Solution.Node) i;
							if (objBizObject.nodeType == Kingdee.VALDEZA.Solution.NodeType.BizObjectNode) 
							{
								Kingdee.VALDEZA.Solution.BizObject objBizFile=(Kingdee.VALDEZA.Solution.BizObject) objBizObject;
								foreach (Kingdee.VALDEZA.Solution.Field objField in objBizFile.Fields) 
								{
									if (objField.Name.ToString().Trim().ToUpper() == name.Trim().ToUpper()) 
									{
										existsTag = true;
										break;
									}
								}
							}
						}
					}
				}
			} 
			else if (nodeType == "Action") 
			{
			}
			else if (nodeType == "Variable") 
			{
				foreach (Kingdee.VALDEZA.Solution.Variable objVar in m_Solu.Variables) 
				{
					if (objVar.Name.ToString().Trim().ToUpper() == name.Trim().ToUpper())
					{
						existsTag = true;
						break;
					}
				}
			} 
			else if (nodeType == "Macro")
			{
				foreach (Kingdee.VALDEZA.Solution.Macro objVar in m_Solu.Macros) 
				{
					if (objVar.Name.ToString().Trim().ToUpper() == name.Trim().ToUpper())
					{
						existsTag = true;
						break;
					}
				}
			}

			return existsTag;
		}

		/// <summary>
		/// e.Label is null when the edit is cancelled. The lookup includes the node being renamed,
		/// so a label that differs from the current name only in case or outer spaces counts as a
		/// duplicate. A rejected name cancels the edit and reopens the editor. Other node types
		/// store nothing and leave _modifySolution unchanged.
		/// </summary>
		private void treeObjectTab_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			TreeNode selNode=e.Node;
			if(e.Label==null)
				return;
			string nodeName = e.Label.ToString(); //取消编辑时nodeName为null
			string objType = GetSelectNodetype(e.Node);
			if (objType == "") 
			{
				return;
			}
			else if (objType == "FolderNode") 
			{
				if ( IsRepeatName(objType,nodeName)==false)
				{
					selNode.EndEdit(true);
					Kingdee.VALDEZA.Solution.FolderNode objNode=(Kingdee.VALDEZA.Solution.FolderNode)selNode.Tag;
					objNode.Name=nodeName;
				}
				else
				{
					e.CancelEdit=true;
					selNode.BeginEdit();
					return;
				}
			}
			else if (objType == "ModuleNode") 
			{
				if (IsRepeatName(objType, nodeName)==false)
				{
					selNode.EndEdit(true);
					Kingdee.VALDEZA.Solution.ModuleNode objNode=(Kingdee.VALDEZA.Solution.ModuleNode)selNode.Tag;
					objNode.Name=nodeName;
				}
				else
				{
					e.CancelEdit=true;
					selNode.BeginEdit();
					return;
				}
			}
			else if  (objType == "BizObject") 
			{
				if ( IsRepeatName(objType, nodeName)==false)
				{
					selNode.EndEdit(true);
					Kingdee.VALDEZA.Solution.BizObject objNode=(Kingdee.VALDEZA.Solution.BizObject)selNode.Tag;
					objNode.Name=nodeName;
				}
				else
				{
					e.CancelEdit=true;
					selNode.BeginEdit();
					return;
				}
			}
			else if (objType == "Field") 
			{
				if ( IsRepeatName(objType, nodeName)==false)
				{
					selNode.EndEdit(true);
					Kingdee.VALDEZA.Solution.Field objNode=(Kingdee.VALDEZA.Solution.Field)selNode.Tag;
					objNode.Name=nodeName;
				}
				else
				{
					e.CancelEdit=true;
					selNode.BeginEdit();
					return;
				}
			}
            else
            {
                return;
            }
			_modifySolution=true;
		}
		
		/// <summary>
		/// Reloads the general fields, the variable list and the tree from m_Solu. _modifySolution
		/// is cleared last because control handlers such as txtTargetDb_TextChanged set it when the
		/// reload changes their values.
		/// </summary>
		private void menuViewRef_Click(object sender, System.EventArgs e)
		{
			SetGeneral();
			this.SetListVar();
			this.SetMapping(treeObjectTab.Nodes[0]).Expand();
			menuToolMapping.Enabled=true;
			_modifySolution=false;
		}

		private void popmProp_Click(object sender, System.EventArgs e)
		{
			popmEdit_Click(null, null);
		}
		
		private void frmSolution_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            ProgramClose();
		}

		/// <summary>
		/// The log panel is shown if hidden and cleared. The source connection that must exist
		/// depends on SrcDbType: _KDConn for SQL Server and _srcOleConn for Oracle. The destination
		/// connection is needed in both cases.
		/// </summary>
		private void menuToolSql_Click(object sender, System.EventArgs e)
		{
			if(!this.lstLogInfo.Visible)
			{
				this.menuViewLog_Click(null, null);
			}
			_logCol.Clear();
			lstLogInfo.Items.Clear();
			if(((_KDConn!=null && SrcDbType==Kingdee.VALDEZA.Solution.DatabaseType.SqlServer)||(_srcOleConn!=null && SrcDbType==Kingdee.VALDEZA.Solution.DatabaseType.Oracle)) && _destKDConn != null)
			{

				try
				{
                    // 遍历所有模块节点并进行SQL脚本导出
					for(int i=0;i<treeObjectTab.Nodes[0].Nodes.Count;i++)
					{
						Kingdee.VALDEZA.Solution.ModuleNode objNode=(Kingdee.VALDEZA.Solution.ModuleNode)treeObjectTab.Nodes[0].Nodes[i].Tag;
						ShowException("开始迁移...",objNode.Name.ToString(), Kingdee.VALDEZA.Solution.LogType.Success);
						if(ScriptData(objNode, Kingdee.VALDEZA.Solution.UpGradeMode.UpGradeBySql, treeObjectTab.Nodes[0].Nodes[i])==false)
						{
							break;
						}
					}
				}
				finally
				{
					// Runs in finally, so the end entry is logged even when an exception leaves
					// the loop.
					RecordLog("迁移结束！",treeObjectTab.Nodes[0].Text,Kingdee.VALDEZA.Solution.LogType.Success);
				}
			}
            else
            {
                MessageBox.Show("数据库连接信息错误!", "星河提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
		}

        // 1. 遍历以srcTableList表名为参照的所有表,
        // 2. dstTableList为目标库的对应的表名, 如果没有相同的表名则以该表的字段为参照进行映射
        // 3. 如果标名相同则以表中的字段为单位进行映射        
        private void CompareDBTable(ArrayList srcTableList, ArrayList dstTableList, ref Kingdee.VALDEZA.Solution.ModuleNode Module)
        {
            int i = 0;
            int srcCount = srcTableList.Count;
            int dstCount = dstTableList.Count;
            this.Cursor = Cursors.WaitCursor;

            // 待删除的表
            ArrayList deleteTable = new ArrayList(); 

            // 对表名比较参照列表进行遍历
            while (srcTableList.Count != 0 && dstTableList.Count != 0)
            {
                try
                {
                    string srcTableName = srcTableList[0].ToString();
                    string destTableName = dstTableList[0].ToString();
                    // String.Compare returns a sign, not strictly -1/0/1, and is
                    // culture-sensitive; the result is reduced to its sign so that every
                    // comparison reaches a case.
                    switch (Math.Sign(String.Compare(srcTableName, destTableName)))
                    {
                        case -1://表名比较,如果名称相对偏左则发生删除
                            srcTableList.RemoveAt(0);
                            break;
                        case 0://如果表名相同的话则发生检索字段列表差异
                            DorlaTia.DBTable dbSrcTable;
                            DorlaTia.DBTable dbDstTable;
                            dbSrcTable = DorlaTia.DBTable.GetTable(_KDConn, srcTableName);
                            dbDstTable = DorlaTia.DBTable.GetTable(_destKDConn, destTableName);
                            Kingdee.VALDEZA.Solution.Table tabSrc = new Kingdee.VALDEZA.Solution.Table();
                            Kingdee.VALDEZA.Solution.BizObject bizTemp = GetObjByTable(this._destKDConn, srcTableName);
                            tabSrc.Name = srcTableName;
                            bizTemp.TargetTable = srcTableName;
                            bizTemp.Name = srcTableName;
                            bizTemp.SourceTables.Add(tabSrc);
                            Application.DoEvents(); // 放弃系统当前控制权限

                            // 表字段之间的配对处理
                            try
                            {
                                // A failure here is rethrown with a prefix and reaches the outer
                                // catch, where answering Yes retries the same pair because neither
                                // list was shortened.
                                Kingdee.VALDEZA.Solution.OperateData.CompareSQLDBTable(_KDConn, _destKDConn, dbSrcTable, dbDstTable, ref bizTemp); // 进行表中的字段的比较
                                Module.Nodes.Add(bizTemp);
                            }
                            catch (Exception ex)
                            {
                                this.Cursor = Cursors.Default;
                                throw new Exception("比较数据库失败！" + ex.Message);
                            }
                            
                            srcTableList.RemoveAt(0);
                            dstTableList.RemoveAt(0);
                            break;

                        case 1://表名比较，加载参照列表名称相对偏左发生删除
                            deleteTable.Add(destTableName);
                            dstTableList.RemoveAt(0);
                            break;
                    }

                }
                catch (Exception ex)
                {
                    if (MessageBox.Show("异常错误,是否继续?:" + ex.Message, "星河提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // 目标数据表表名比较参照列表数量大于原参照列表数量的情况
            for (i = 0; i < dstTableList.Count; i++)
            {
                deleteTable.Add(dstTableList[i].ToString());
            }

            // 添加所有待删除对象节点
            for (i = 0; i < deleteTable.Count; i++)
            {
                Application.DoEvents();
                Kingdee.VALDEZA.Solution.BizObject bizTemp = GetObjByTable(this._destKDConn, deleteTable[i].ToString());
                    Module.Nodes.Add(bizTemp);
            }
            this.Cursor = Cursors.Default;
            Application.DoEvents();
        }

        private void menuToolUp_Click(object sender, EventArgs e)
        {
        }
	}
} 
