/*
 * Lets the user pick a batch database before the main window opens. The constructor reads the
 * batch list from the global database and adds each entry's label to the combo box in list order,
 * so combo index equals list index. Logging in copies the chosen entry's DbName and Label into
 * GlobalData and sets the success flag before closing.
 */
using com.eldenix.www.biz;
using com.eldenix.www.controls.customControl;
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace com.eldenix.www.forms
{
    /// <summary>
    /// 登录：选择一个批次数据库。关闭而不登录时 LoginSucceedFlag 保持 false，程序结束。
    /// </summary>
    public partial class Login : MyFormBase
    {
        /// <summary>
        /// Stays null if no connection was returned, leaving the combo box empty.
        /// </summary>
        private List<Batchdb> batchdbList;

        public Login()
        {
            InitializeComponent();
            //读取全局数据库中的批次列表
            OleDbConnection conn = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
            if (conn != null)
            {
                batchdbList = BatchdbDao.queryBatchdb(new Batchdb(), conn);
                AccessOperateTool.closeConnection(conn);
            }
            if (batchdbList != null)
            {
                foreach (Batchdb batchdb in batchdbList)
                {
                    comboBox1.Items.Add(batchdb.Label);
                }
            }
            // Preselecting the first batch lets Enter log in at once.
            if (comboBox1.Items.Count > 0)
            {
                comboBox1.SelectedIndex = 0;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // An empty list leaves the index at -1, so nothing happens.
            if (comboBox1.SelectedIndex < 0)
            {
                return;
            }
            Batchdb batchdb = batchdbList[comboBox1.SelectedIndex];
            GlobalData.LoginDataBaseName = batchdb.DbName;
            GlobalData.LoginDataBaseLabel = batchdb.Label;
            // Set only here; any other way of closing leaves it false.
            GlobalData.LoginSucceedFlag = true;
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void minMaxCloseSeriesButtons1_ClickEvent(object sender, MinMaxCloseSeriesButtons.ClickEventArgs e)
        {
            // Index 0 minimizes and 2 closes; any other index is ignored.
            if (e.ButtonIndex == 0)
            {
                this.WindowState = FormWindowState.Minimized;
            }
            else if (e.ButtonIndex == 2)
            {
                this.Close();
            }
        }
    }
}
