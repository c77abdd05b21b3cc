/*
 * Runs a bulk delete or reset against the Access database on a BackgroundWorker as soon as the
 * form loads, and shows progress on the loading bar. The worker first visits every itemtemplet
 * table numbered from GlobalData.MinItemID to GlobalData.MaxItemID, then the students table, and
 * reports progress after each item table. The ProgressChanged handler updates the bar, and the
 * completion handler closes the form. The constructor stores the content type and a raw WHERE
 * fragment, which the worker thread later reads. getConditionFromStudents builds such a fragment
 * from a Students filter object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using com.eldenix.www.tools;
using System.Collections.Generic;
using System.Linq;
using com.eldenix.www.biz;
using com.eldenix.www.entity;

namespace com.eldenix.www.forms.testDataTabEvent
{
    public partial class DeleteAction : MyFormBase
    {
        /// <summary>
        /// Selects the SQL. "测试数据" nulls score columns in item tables and resets summary columns in
        /// students. "人员信息" deletes the matching rows. Any other value runs no per-item statement.
        /// </summary>
        private string deleteContentType;

        /// <summary>
        /// A WHERE body without the keyword, pasted verbatim into the students subqueries and the
        /// final students statement. Null or empty matches every student.
        /// </summary>
        private string conditions;

        /// <summary>
        /// Both fields are set before Load starts the worker, so DoWork reads them already
        /// assigned.
        /// </summary>
        public DeleteAction(string deleteContentType, string conditions)
        {
            InitializeComponent();
            this.deleteContentType = deleteContentType;
            this.conditions = conditions;
        }

        private void DeleteAction_Load(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so a
            // repeated Load does not start a second run.
            if (!backgroundWorker1.IsBusy)
            {
                // Element 0 is the action tag that DoWork compares against "删除".
                List<object> args = new List<object>();
                args.Add("删除");
                backgroundWorker1.RunWorkerAsync(args);
            }
        }

        /// <summary>
        /// Builds the fragment by feeding each active filter through
        /// AccessSqlStringJoin.whereSqlStringJoin. It returns null when no filter is set.
        /// </summary>
        internal static string getConditionFromStudents(Students condition)
        {
            string where = null;
            if (condition.DynamicGroups != null)
            {
                foreach (KeyValuePair<string, string> keyValuePair in condition.DynamicGroups)
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where, keyValuePair.Key, keyValuePair.Value, true);
                }
            }
            // Both sides compare as year-month-day text, so the time of day on the stored value is
            // ignored.
            if (condition.TestTime.HasValue)
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "FORMAT(testTime,'YYYY-MM-DD')", condition.TestTime.Value.ToString("yyyy-MM-dd"), true);
            }
            if (condition.SignInTime.HasValue)
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "FORMAT(signInTime,'YYYY-MM-DD')", condition.SignInTime.Value.ToString("yyyy-MM-dd"), true);
            }
            if (!string.IsNullOrEmpty(condition.Remark))
            {
                // Only these two literal values add a clause, which is appended with " AND " by
                // hand. Any other remark text leaves the filter unchanged.
                if ("有备注".Equals(condition.Remark))
                {
                    if (!string.IsNullOrEmpty(where))
                    {
                        where += " AND remark IS NOT NULL";
                    }
                    else
                    {
                        where = "remark IS NOT NULL";
                    }
                }
                else if ("无备注".Equals(condition.Remark))
                {
                    if (!string.IsNullOrEmpty(where))
                    {
                        where += " AND remark IS NULL";
                    }
                    else
                    {
                        where = "remark IS NULL";
                    }
                }
            }
            // The two leak states map to the stored flags "是" and "否", and other text adds
            // nothing. Upload below follows the same pattern.
            if (!string.IsNullOrEmpty(condition.Leak))
            {
                if ("有异常".Equals(condition.Leak))
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where, "leak", "是", true);
                }
                else if ("无异常".Equals(condition.Leak))
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where, "leak", "否", true);
                }
            }
            if (!string.IsNullOrEmpty(condition.Upload))
            {
                if ("已上传".Equals(condition.Upload))
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where, "upload", "是", true);
                }
                else if ("未上传".Equals(condition.Upload))
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where, "upload", "否", true);
                }
            }
            // "全部" means no sex filter, so it is skipped.
            if (!string.IsNullOrEmpty(condition.Sex) && !"全部".Equals(condition.Sex))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "sex", condition.Sex, true);
            }
            if (!string.IsNullOrEmpty(condition.Name))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "name", condition.Name, true);
            }
            if (!string.IsNullOrEmpty(condition.Id))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "id", condition.Id, true);
            }
            return where;
        }

        /// <summary>
        /// The payload matches what ProgressChanged expects: element 0 is the tag and element 1 is
        /// the caption, for example "删除进度：2/4".
        /// </summary>
        private void updateLoadBasicInfoPrompt(int currentPage, int allPage, int progressValue)
        {
            List<object> updateInfoList = new List<object>();
            updateInfoList.Add("删除");
            updateInfoList.Add("删除进度：" + currentPage + "/" + allPage);
            backgroundWorker1.ReportProgress(progressValue, updateInfoList);
            // Yields the rest of the time slice after posting progress.
            System.Threading.Thread.Sleep(0);
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker only acts when the tag is "删除". Any other tag finishes at once with no
            // error.
            List<object> listArg = (List<object>)e.Argument;
            string action = (string)listArg.ElementAt(0);
            if ("删除".Equals(action))
            {
                try
                {
                    string sql = null;
                    var conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                    if (conn != null)
                    {
                        // The bounds are inclusive, and the table name is formed by appending the
                        // number, such as itemtemplet3.
                        for (int itemid = GlobalData.MinItemID; itemid <= GlobalData.MaxItemID; itemid++)
                        {
                            if ("测试数据".Equals(deleteContentType))
                            {
                                if (!string.IsNullOrEmpty(conditions))
                                {
                                    // Only rows with interimLog='否' are affected. Student ids are
                                    // taken from students through the subquery, so students must
                                    // still hold the matching rows at this point.
                                    sql = "UPDATE itemtemplet" + itemid + " SET score=null,grade=null,rank=null,result=null,ES=null,gradeFlag='否',abnormal='是',upload='否',scoreUpdateTime=null WHERE interimLog='否' AND id in (SELECT id FROM students WHERE " + conditions + ")";
                                }
                                else
                                {
                                    sql = "UPDATE itemtemplet" + itemid + " SET score=null,grade=null,rank=null,result=null,ES=null,gradeFlag='否',abnormal='是',upload='否',scoreUpdateTime=null WHERE interimLog='否' AND id in (SELECT id FROM students)";
                                }

                                AccessOperateTool.executeNonQuery(sql, conn);
                            }
                            else if ("人员信息".Equals(deleteContentType))
                            {
                                if (!string.IsNullOrEmpty(conditions))
                                {
                                    // Deletes item rows for the selected students, again skipping
                                    // rows with interimLog other than '否'.
                                    sql = "DELETE FROM itemtemplet" + itemid + " WHERE interimLog='否' and id in (SELECT id FROM students WHERE " + conditions + ")";
                                }
                                else
                                {
                                    sql = "DELETE FROM itemtemplet" + itemid + " WHERE interimLog='否' and id in (SELECT id FROM students)";
                                }

                                AccessOperateTool.executeNonQuery(sql, conn);
                            }
                            // Uses integer percent against MaxItemID. With MinItemID 1 and
                            // MaxItemID 4, itemid 2 gives 2*100/4 = 50 and itemid 4 gives 100.
                            updateLoadBasicInfoPrompt(itemid, GlobalData.MaxItemID, itemid * 100 / GlobalData.MaxItemID);
                        }

                        // Students is changed only after every item table. Deleting students
                        // first, or rewriting leak and upload that the conditions may filter on,
                        // would change which ids the item subqueries select.
                        if ("测试数据".Equals(deleteContentType))
                        {
                            if (!string.IsNullOrEmpty(conditions))
                            {
                                sql = "UPDATE students SET leak='是',synthesize=null,sumScore=null,syRank=null,sumRank=null,syResult=null,upload='否',gradeFlag='否' WHERE " + conditions;
                            }
                            else
                            {
                                sql = "UPDATE students SET leak='是',synthesize=null,sumScore=null,syRank=null,sumRank=null,syResult=null,upload='否',gradeFlag='否'";
                            }
                        }
                        else if ("人员信息".Equals(deleteContentType))
                        {
                            if (!string.IsNullOrEmpty(conditions))
                            {
                                sql = "DELETE FROM students WHERE " + conditions;
                            }
                            else
                            {
                                sql = "DELETE FROM students";
                            }
                        }

                        AccessOperateTool.executeNonQuery(sql, conn);
                        AccessOperateTool.closeConnection(conn);
                    }
                    else
                    {
                        //数据库文件丢失或者被其他程序占用，删除失败
                        throw new InvalidOperationException("数据库文件丢失或者被其他程序占用");
                    }
                }
                catch (Exception)
                {
                    // Rethrowing hands the exception to the worker, which passes it to
                    // RunWorkerCompleted as e.Error.
                    throw;
                }
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            List<object> updateInfoList = (List<object>)e.UserState;
            // Progress messages with any other tag are ignored.
            if ("删除".Equals(updateInfoList.ElementAt(0)))
            {
                int progressValue = e.ProgressPercentage;
                string dynamicText = (string)updateInfoList.ElementAt(1);
                dynamicLoadingPB1.ProgressBarValue = progressValue;
                dynamicLoadingPB1.DynamicText = dynamicText;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Each branch disposes and closes the form. Only a failed run sets DialogResult.Abort,
            // which lets the caller tell an error from normal completion.
            if ((!e.Cancelled))
            {
                if (e.Error == null)
                {
                    base.Dispose();
                    this.Close();
                }
                else
                {
                    this.DialogResult = DialogResult.Abort;
                    base.Dispose();
                    this.Close();
                }
            }
            else
            {
                base.Dispose();
                this.Close();
            }
        }
    }
}
