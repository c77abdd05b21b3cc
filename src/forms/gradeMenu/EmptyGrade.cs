/*
 * Clears stored grades for students that match an optional SQL filter from the caller, and shows a
 * progress dialog while it works. Loading the form starts the background worker. DoWork resets the
 * students table, then each item table from GlobalData.MinItemID through MaxItemID, all on one
 * connection, and reports progress after each item. ProgressChanged shows the reported text and
 * percentage in the loading control, and RunWorkerCompleted closes the form, setting DialogResult
 * to Abort only on failure.
 */
using com.eldenix.www.biz;
using com.eldenix.www.controls.userContrl;
using com.eldenix.www.tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

namespace com.eldenix.www.forms.gradeMenu
{
    public partial class EmptyGrade : MyFormBase
    {
        /// <summary>
        /// Raw SQL condition placed after WHERE in every update; null or empty clears all student
        /// rows and all item rows linked to any student.
        /// </summary>
        private string conditions;

        public EmptyGrade(string conditions)
        {
            InitializeComponent();
            this.conditions = conditions;
        }

        private void EmptyGrade_Load(object sender, EventArgs e)
        {
            // Starting a busy worker again would throw InvalidOperationException; the list's only
            // element is the action tag DoWork compares against.
            if (!backgroundWorker1.IsBusy)
            {
                List<Object> objs = new List<object>();
                objs.Add("清空评分");
                backgroundWorker1.RunWorkerAsync(objs);
            }
        }

        //通知后台程序更新文本提示和进度条
        private void updateLoadBasicInfoPrompt(int currentPage, int allPage, int progressValue)
        {
            List<Object> objs = new List<object>();
            objs.Add("清空评分");
            objs.Add("清空进度：" + currentPage + "/" + allPage);
            // The UI handler receives the list as UserState, with the tag first and the display
            // text second; ReportProgress works only because WorkerReportsProgress is set in the
            // designer.
            backgroundWorker1.ReportProgress(progressValue, objs);

            System.Threading.Thread.Sleep(0);//挂起当前线程
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            List<Object> objs = (List<Object>)e.Argument;
            string action = (string)objs.ElementAt(0);
            if ("清空评分".Equals(action))
            {
                OleDbConnection con = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                try
                {
                    //数据库文件丢失或者被其他程序占用时连接为空，清空失败
                    if (con == null)
                    {
                        // Thrown so the worker reports it as e.Error and the completion handler
                        // sets DialogResult to Abort; finally still runs with a null connection.
                        throw new InvalidOperationException("数据库文件丢失或者被其他程序占用");
                    }
                    string updateSql = "UPDATE students SET synthesize=NULL,sumScore=NULL,syRank=NULL,sumRank=NULL,syResult=NULL,gradeFlag='否'";
                    if (!string.IsNullOrEmpty(conditions))
                    {
                        updateSql += " WHERE " + conditions;
                    }
                    AccessOperateTool.executeNonQuery(updateSql, con);
                    // Bounds are inclusive. Integer progress such as MinItemID 1 and MaxItemID 8
                    // gives 37 after item 3 (300 / 8) and exactly 100 after the last item.
                    for (int itemID = GlobalData.MinItemID; itemID <= GlobalData.MaxItemID; itemID++)
                    {
                        if (!string.IsNullOrEmpty(conditions))
                        {
                            // Rows with interimLog '否' are reset only when their id belongs to a
                            // student matching the same filter used on the students table.
                            updateSql = "UPDATE itemtemplet" + itemID + " SET grade=NULL,rank=NULL,result=NULL,ES=NULL,gradeFlag='否' WHERE interimLog='否' AND id IN(SELECT id FROM students WHERE " + conditions + ")";
                        }
                        else
                        {
                            updateSql = "UPDATE itemtemplet" + itemID + " SET grade=NULL,rank=NULL,result=NULL,ES=NULL,gradeFlag='否' WHERE interimLog='否' AND id IN(SELECT id FROM students)";
                        }

                        AccessOperateTool.executeNonQuery(updateSql, con);
                        //通知后台程序更新文本提示和进度条
                        updateLoadBasicInfoPrompt(itemID, GlobalData.MaxItemID, itemID * 100 / GlobalData.MaxItemID);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // Runs on success and on every exception, so the connection is closed before
                    // the error reaches RunWorkerCompleted.
                    AccessOperateTool.closeConnection(con);
                }
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            List<Object> objs = (List<Object>)e.UserState;
            if ("清空评分".Equals(objs.ElementAt(0)))
            {
                int progressValue = e.ProgressPercentage;
                string dynamicText = (string)objs.ElementAt(1);
                dynamicLoadingPB1.ProgressBarValue = progressValue;
                dynamicLoadingPB1.DynamicText = dynamicText;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((!(e.Cancelled)) && (e.Error == null))
            {
                this.Dispose();
                this.Close();
            }
            else
            {
                // On success DialogResult is left unset, so the caller can treat Abort alone as
                // failure.
                this.DialogResult = DialogResult.Abort;//清空失败，由调用者提示
                this.Dispose();
                this.Close();
            }
        }
    }
}
