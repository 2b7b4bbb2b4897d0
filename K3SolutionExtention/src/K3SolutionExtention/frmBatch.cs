/*
 * Modal picker offering the six K3 type labels. Pressing the button or double-clicking an item
 * closes it; State becomes true and Type holds the label only when an item was selected, so
 * FrmPaComm checks State before using Type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace K3SolutionExtention
{
    public partial class FrmBatch : Form
    {
        private bool FState = false;
        public bool State
        {
            get { return FState; }
        }
        private string FType = "";
        public string Type
        {
            get { return FType; }

        }
        public FrmBatch()
        {
            InitializeComponent();
        }

        private void FrmBatch_Load(object sender, EventArgs e)
        {
            ListSelect.Items.AddRange(new object[] {
            "逻辑",
            "日期",
            "文本",
            "整数",
            "实数",
            "货币"});
           
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // ListSelect.Text is empty when nothing is selected, so closing without a choice
            // leaves State false and Type empty.
            if (ListSelect.Text != "")
            {
                FState = true;
                FType = ListSelect.Text;
            }
            Close();
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
         
        }

        private void listBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (ListSelect.Text != "")
            {
                FState = true;
                FType = ListSelect.Text;
            }
            Close();
        }
    }
}
