/*
 * Reads currencies from the source database through OperateData.GetDataTable and keeps only the
 * over-long codes in a DataView bound to the grid. On OK, every row is checked first; each row's
 * code is then written by its own parameterized UPDATE. KDConect must be set before the form
 * loads, since Load queries with it. Callers read State after the form closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.BOS.SystemFramework;
using Kingdee.VALDEZA.Solution;

namespace KISV10Extention
{
    /// <summary>
    /// Lists the source currencies whose code is longer than three characters and lets the user
    /// give each a new code of at most three. OK writes the codes when every row has one; State is
    /// then true. With no such currency the form closes at once with State true.
    /// </summary>
    public partial class frmCurrency : Form
    {
        private KDConnectionInfo N_KdConFrom;

        public KDConnectionInfo KDConect
        {
            set { N_KdConFrom = value; }
        }

        /// <summary>
        /// FState stays false on a cancel, on a load error, on a save error and when the window is
        /// simply closed.
        /// </summary>
        private bool FState = false;
        public bool State
        {
            get { return FState; }
        }

        public frmCurrency()
        {
            InitializeComponent();
        }

        private void frmCurrency_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable DT = OperateData.GetDataTable(N_KdConFrom, "select FCurrencyID 币别ID, FNumber 原币别代码, FName 币别名称 from t_Currency order by FCurrencyID");
                // The same rule as the currency check: codes longer than three characters.
                DT.DefaultView.RowFilter = "Len(原币别代码) > 3";
                if (DT.DefaultView.Count > 0)
                {
                    // The column is added to the table after filtering. The view still shows only
                    // the filtered rows, each with an empty new cell for the user to fill.
                    DT.Columns.Add("新币别代码", typeof(string));
                    DataGridCurrency.DataSource = DT.DefaultView;
                    // Columns 0 to 2 are the ID, old code and name from the query, so only the
                    // added fourth column stays editable.
                    DataGridCurrency.Columns[0].ReadOnly = true;
                    DataGridCurrency.Columns[1].ReadOnly = true;
                    DataGridCurrency.Columns[2].ReadOnly = true;
                }
                else
                {
                    // Having no over-long code counts as success, so State is set before the form
                    // closes.
                    FState = true;
                    Close();
                }
            }
            catch (Exception E)
            {
                // A load error closes the form with State still false.
                MessageBox.Show("币别代码修改，" + E.Message.ToString());
                Close();
            }
        }

        private void ButOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid's source is the filtered view set in Load, so only the over-long
                // currencies are checked and written.
                DataView rows = (DataView)DataGridCurrency.DataSource;
                foreach (DataRowView row in rows)
                {
                    // Convert.ToString turns the DBNull of an untouched cell into an empty string,
                    // so a blank row fails. For example, "RMB " trims to 3 characters and passes,
                    // while "USDX" has 4 and fails.
                    string code = Convert.ToString(row["新币别代码"]).Trim();
                    if (code.Length == 0 || code.Length > 3)
                    {
                        // Answering Yes closes the form with State false, and No keeps it open for
                        // editing. Either way nothing is written, because all rows are checked
                        // before any update runs.
                        if (MessageBox.Show(this, "(" + row["原币别代码"] + ")的新币别代码须为1到3位，未完成将不能进行下步的升级!确认退出吗？", "工具提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            FState = false;
                            Close();
                        }
                        return;
                    }
                }
                // The updates share one open connection. An exception stops the loop and goes to
                // the catch, with the rows already updated left as written.
                using (KDConnection conn = new KDConnection(N_KdConFrom.ConnectionString, N_KdConFrom.DataBaseType))
                {
                    conn.Open();
                    foreach (DataRowView row in rows)
                    {
                        using (KDCommand cmd = new KDCommand("update t_Currency set FNumber = @FNumber where FCurrencyID = @FCurrencyID", conn))
                        {
                            cmd.Parameters.AddWithValue("@FNumber", Convert.ToString(row["新币别代码"]).Trim());
                            cmd.Parameters.AddWithValue("@FCurrencyID", row["币别ID"]);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                FState = true;
                MessageBox.Show(this, "更新数据成功");
                Close();
            }
            catch (Exception E)
            {
                // The form stays open with State false, so the user can correct the codes and
                // press OK again.
                MessageBox.Show("保存币别代码出错:" + E.Message.ToString());
                FState = false;
            }
        }
    }
}
