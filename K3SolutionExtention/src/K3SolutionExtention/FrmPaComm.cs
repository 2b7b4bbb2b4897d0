/*
 * Lets the user assign a K3 data type to each KIS wage item whose FEmpField is empty, then writes
 * the choices back to Kis_PaItem. The caller sets KDConect before showing the form. Load makes
 * sure the target columns exist, binds item name and KIS type to the grid, and appends a combo
 * column of K3 types. BtBatch fills that column for many rows through FrmBatch. ButOK validates
 * every row and runs one script of updates. Afterwards State tells the caller whether the types
 * were saved or there was nothing to do.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Kingdee.BOS.SystemFramework;
using Kingdee.VALDEZA.Solution;

namespace K3SolutionExtention
{
    public partial class FrmPaComm : Form
    {
        /// <summary>
        /// Only KDConect assigns this connection, so it must be set before the form loads; if it is
        /// null, Load fails into its catch block and the form closes.
        /// </summary>
        private KDConnectionInfo N_KdConFrom;

        public KDConnectionInfo KDConect
        {
            set { N_KdConFrom = value; }
        }

        /// <summary>
        /// True only when the updates ran or no item needed a type; the cancel path and save errors
        /// leave or reset it to false.
        /// </summary>
        private bool FState = false;
        public bool State
        {
            get { return FState; }
        }

        /// <summary>
        /// Its two columns become grid columns 0 and 1, and the combo column added later becomes
        /// column 2, the indexes ButOK and BtBatch rely on.
        /// </summary>
        private DataTable DT;

        public FrmPaComm()
        {
            InitializeComponent();
        }

        private void FrmPaComm_Load(object sender, EventArgs e)
        {
            try
            {
                string strSql = "";

                // Each IF adds FWeiSu, FDataType or FFieldSize only when the catalog lookup finds
                // it missing, so opening the form again does not fail; all three go out as one
                // script.
                strSql = "IF NOT EXISTS(SELECT 1 FROM sysobjects t1 INNER JOIN syscolumns t2 ON t1.id = t2.id " +
                       " WHERE (t1.name = 'KIS_PaItem') AND (t2.name = 'FWeiSu')) ALTER TABLE KIS_PaItem ADD FWeiSu int";
                strSql += " IF NOT EXISTS(SELECT 1 FROM sysobjects t1 INNER JOIN syscolumns t2 ON t1.id = t2.id " +
                       " WHERE (t1.name = 'KIS_PaItem') AND (t2.name = 'FDataType')) ALTER TABLE KIS_PaItem ADD FDataType int";
                strSql += " IF NOT EXISTS(SELECT 1 FROM sysobjects t1 INNER JOIN syscolumns t2 ON t1.id = t2.id " +
                       " WHERE (t1.name = 'KIS_PaItem') AND (t2.name = 'FFieldSize')) ALTER TABLE KIS_PaItem ADD FFieldSize int";

                OperateData.ExecuteSqlScript(N_KdConFrom.ConnectionString, strSql); 
               
                // FIsPayRollData 0 shows as 文本 and 1 as 数值; any other value yields NULL, which
                // ButOK treats as a row that is not set.
                strSql = " select FItemName  工资项目,Case(FIsPayRollData) when 0 then '文本' when 1 then '数值' end KIS类型 from Kis_PaItem where isnull(FEmpField,'')='' ";
                DT = OperateData.GetDataTable(N_KdConFrom, strSql);
                if (DT.Rows.Count > 0)
                {
                    DataGridItem.DataSource = DT;
                    DataGridItem.Columns[0].ReadOnly = true;
                    DataGridItem.Columns[1].ReadOnly = true;

                    DataGridViewComboBoxColumn CmbType = new DataGridViewComboBoxColumn();
                    CmbType.Name = "K3数据类型";
                    // These labels must match exactly the strings compared in ButOK and offered by
                    // FrmBatch.
                    CmbType.Items.AddRange(new object[] { 
                    "逻辑",
                    "日期",
                    "文本",
                    "整数",
                    "实数",
                    "货币"}
                    );

                    DataGridItem.Columns.Add(CmbType);
                    CmbType.Dispose();

                    strSql = "select isnull(FCompany,'')  from KIS_GLPref";
                    DataTable GdPre = OperateData.GetDataTable(N_KdConFrom, strSql);
                    if (GdPre.Rows.Count > 0)
                    {
                        TxtKisName.Text = GdPre.Rows[0][0].ToString();
                    }
                    DataGridItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                }
                else
                {
                    // With no item to type, the step counts as done, so State is set true before
                    // the form closes itself.
                    FState = true;
                    Close(); 
                }
            }
            catch (Exception E)
            {
                // Any error is shown and the form closes with State still false.
                MessageBox.Show("工资项目数据类型指定，" + E.Message.ToString());
                Close();
            }
        }

        /// <summary>
        /// Turns each row that has both a KIS type and a chosen K3 type into one UPDATE, and runs
        /// them together only when every item row is set. A text item mapped to 逻辑, 整数, 实数 or 货币
        /// aborts the save at the first such row, before any SQL is sent; 日期 and 文本 stay allowed
        /// for text items, and numeric items accept any choice.
        /// </summary>
        private void ButOK_Click(object sender, EventArgs e)
        {
            string strSql = "";
            try
            {
                int i;
                int j = 0;
                for (i = 0; i < DataGridItem.RowCount; i++)
                {
                    if (DataGridItem[2, i].Value != null && DataGridItem[1, i].Value != null)
                    {
                        if (DataGridItem[1, i].Value.ToString() == "文本" && (DataGridItem[2, i].Value.ToString() == "逻辑" || DataGridItem[2, i].Value.ToString() == "整数" || 
                            DataGridItem[2, i].Value.ToString() == "实数" || DataGridItem[2, i].Value.ToString() == "货币"))
                        {
                            MessageBox.Show(this, "(" + DataGridItem[0, i].Value.ToString() + ")工资项目的数据类型指定错误：原KIS中是文本数据类型的，指定时请不要指定成K3的数值类型!");
                            return;
                        }
                        // Each K3 label maps to a fixed FDataType, FWeiSu and FFieldSize triple,
                        // used as given; apostrophes in the item name are doubled so a name such
                        // as A'B stays one SQL literal.
                        if (DataGridItem[2, i].Value.ToString() == "文本")
                        {
                            //200 80
                            strSql = strSql + " Update Kis_PaItem set FDataType=200,FWeiSu=0,FFieldSize=80 where FItemName='" + DataGridItem[0, i].Value.ToString().Replace("'", "''") + "'";
                        }
                        if (DataGridItem[2, i].Value.ToString() == "日期")
                        {
                            //135, 10
                            strSql = strSql + " Update Kis_PaItem set FDataType=135,FWeiSu=0,FFieldSize=10 where FItemName='" + DataGridItem[0, i].Value.ToString().Replace("'", "''") + "'";
                        }
                        if (DataGridItem[2, i].Value.ToString() == "逻辑")
                        {
                            //11,1
                            strSql = strSql + " Update Kis_PaItem set FDataType=11,FWeiSu=0,FFieldSize=1 where FItemName='" + DataGridItem[0, i].Value.ToString().Replace("'", "''") + "'";
                        }
                        if (DataGridItem[2, i].Value.ToString() == "整数")
                        {
                            //3,10
                            strSql = strSql + " Update Kis_PaItem set FDataType=3,FWeiSu=0,FFieldSize=10 where FItemName='" + DataGridItem[0, i].Value.ToString().Replace("'", "''") + "'";
                        }
                        if (DataGridItem[2, i].Value.ToString() == "实数")
                        {
                            //5,  2, 18
                            strSql = strSql + " Update Kis_PaItem set FDataType=5,FWeiSu=2,FFieldSize=18 where FItemName='" + DataGridItem[0, i].Value.ToString().Replace("'", "''") + "'";
                        }
                        if (DataGridItem[2, i].Value.ToString() == "货币")
                        {
                            //6, 2, 15
                            strSql = strSql + " Update Kis_PaItem set FDataType=6,FWeiSu=2,FFieldSize=15 where FItemName='" + DataGridItem[0, i].Value.ToString().Replace("'", "''") + "'";
                        }
                        // Counts every row that had both values; rows with a NULL KIS type or no
                        // choice are skipped.
                        j++;
                    }
                }
                 // RowCount includes the grid's empty new-row line, whose cells are null, so with
                 // 5 items RowCount is 6 and all 5 must be set for j to reach 5.
                 if (j==DataGridItem.RowCount-1)
                 {
                     OperateData.ExecuteSqlScript(N_KdConFrom.ConnectionString, strSql); 
                     FState = true;
                     MessageBox.Show(this, "更新数据成功");
                     Close();
                 }
                 else
                 {
                     // Yes closes with State false; No keeps the form open for more edits.
                     if (MessageBox.Show(this, "工资项目的数据类型未完全指定完成，将不能进行下步的升级!确认退出吗？", "工具提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                     {
                         FState = false;
                         Close(); 
                     }
                 }
            }
            catch (Exception E)
            {
                // State is reset to false but the form stays open, so the user can correct and
                // retry.
                MessageBox.Show("保存工资项目数据类型出错:" + E.Message.ToString() );
                FState = false;

            }
        }

        /// <summary>
        /// Applies one type chosen in FrmBatch to column 2 of every selected row; closing that
        /// dialog without a choice leaves State false and changes nothing.
        /// </summary>
        private void BtBatch_Click(object sender, EventArgs e)
        {
            if (DataGridItem.SelectedRows.Count > 0)
            {
                FrmBatch frmBatch = new FrmBatch();
                frmBatch.ShowDialog();

                if (frmBatch.State)
                {
                    if(frmBatch.Type !="")
                    {
                        string strType = frmBatch.Type;
                        for (int i = 0; i < DataGridItem.SelectedRows.Count; i++)
                        {
                            // No text-to-number check happens here; ButOK validates these values
                            // on save.
                            DataGridItem.SelectedRows[i].Cells[2].Value = strType;
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("请选择要指定的行!");
            }
        }

        private void DataGridItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }
    }
}
