/*
 * Runs a one-off batch job in a small progress window that applies the stored custom item rules to
 * the students picked by a filter. Loading the form starts a BackgroundWorker, and every message
 * it passes carries the same task-name string as its first element. On the worker thread the job
 * reads the rules from the global database, clears and re-marks the matching students' item data
 * in the login database, then applies each rule in turn. Each step reports progress back to the UI
 * thread. When the job ends the form closes, and any exception leaves DialogResult set to Abort
 * for the caller to check.
 */
using com.eldenix.www.biz;
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.tools;

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace com.eldenix.www.forms.itemMakeMenu
{
    public class OneKeySetItem : MyFormBase
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private com.eldenix.www.controls.userContrl.DynamicLoadingPB dynamicLoadingPB1;
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Student filter supplied by the caller; it is read on the worker thread and turned into
        /// the base WHERE clause that every update is limited to.
        /// </summary>
        private Students studentsCondition;
        public OneKeySetItem(Students studentsCondition)
        {
            InitializeComponent();
            // Load fires only after the constructor returns, so the filter is always set before
            // the worker starts reading it.
            this.studentsCondition = studentsCondition;
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dynamicLoadingPB1 = new com.eldenix.www.controls.userContrl.DynamicLoadingPB();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // dynamicLoadingPB1
            // 
            this.dynamicLoadingPB1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(180)))), ((int)(((byte)(250)))));
            this.dynamicLoadingPB1.DynamicText = "动态信息文本";
            this.dynamicLoadingPB1.DynamicTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dynamicLoadingPB1.DynamicTextForeColor = System.Drawing.SystemColors.ControlText;
            this.dynamicLoadingPB1.Location = new System.Drawing.Point(0, 0);
            this.dynamicLoadingPB1.Maximum = 100;
            this.dynamicLoadingPB1.Minimum = 0;
            this.dynamicLoadingPB1.MinimumSize = new System.Drawing.Size(450, 105);
            this.dynamicLoadingPB1.Name = "dynamicLoadingPB1";
            this.dynamicLoadingPB1.ProgressBarValue = 0;
            this.dynamicLoadingPB1.Size = new System.Drawing.Size(450, 105);
            this.dynamicLoadingPB1.TabIndex = 0;
            this.dynamicLoadingPB1.TitleText = "设置定制项目";
            this.dynamicLoadingPB1.TitleTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dynamicLoadingPB1.TitleTextForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // OneKeySetItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 105);
            this.Controls.Add(this.dynamicLoadingPB1);
            this.Name = "OneKeySetItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置定制项目";
            this.Load += new System.EventHandler(this.OneKeySetItem_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private void OneKeySetItem_Load(object sender, EventArgs e)
        {
            // The IsBusy guard stops a second Load from starting a parallel run on the same
            // worker.
            if (!backgroundWorker1.IsBusy)
            {
                List<object> dataList = new List<object>();
                // Element 0 is the task name that both DoWork and ProgressChanged compare against
                // before doing anything.
                dataList.Add("设置定制项目");
                backgroundWorker1.RunWorkerAsync(dataList);
            }
        }

        /// <summary>
        /// Called from the worker thread; ReportProgress hands the percentage and the
        /// "current/total" text to ProgressChanged, which runs on the UI thread and updates the
        /// control.
        /// </summary>
        private void updateLoadMakeItemPrompt(int currentPage, int allPage, int progressValue) 
        {
            List<object> dataList = new List<object>();
            dataList.Add("设置定制项目");
            dataList.Add("设置进度：" + currentPage + "/" + allPage);
            backgroundWorker1.ReportProgress(progressValue, dataList);//报告进度
            // Sleep(0) gives up the rest of the worker's time slice, so the UI thread gets a
            // chance to handle the queued progress message between steps.
            System.Threading.Thread.Sleep(0);
        }

        /// <summary>
        /// Builds the shared WHERE clause by passing the text built so far into whereSqlStringJoin
        /// and keeping what it returns; it returns null when no field of the filter is set.
        /// </summary>
        private string getConditionFromStudents(Students condition) 
        {
            string where = null;
            if (condition.DynamicGroups != null) 
            {
                foreach (KeyValuePair<string,string> keyValuePair in condition.DynamicGroups) 
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where,keyValuePair.Key,keyValuePair.Value,true);
                }
            }
            // Dates are compared as yyyy-MM-dd text through Access FORMAT, so any time of day in
            // the column is ignored.
            if (condition.TestTime!=null) 
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "FORMAT(testTime,'YYYY-MM-DD')", condition.TestTime.Value.ToString("yyyy-MM-dd"),true);
            }
            if(condition.SignInTime!=null)
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "FORMAT(signInTime,'YYYY-MM-DD')", condition.SignInTime.Value.ToString("yyyy-MM-dd"),true);
            }
            if (!string.IsNullOrEmpty(condition.Remark)) 
            {
                // The remark filter tests for presence or absence, not for a value, so it is
                // appended by hand as IS NOT NULL or IS NULL instead of going through
                // whereSqlStringJoin.
                if ("有备注".Equals(condition.Remark)) 
                {
                    if(!string.IsNullOrEmpty(where))
                    {
                        where += " AND remark IS NOT NULL";
                    }
                    else 
                    {
                        where = "remark IS NOT NULL";
                    }
                }
                else if("无备注".Equals(condition.Remark)) 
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
            if (!string.IsNullOrEmpty(condition.Leak))
            {
                if ("有异常".Equals(condition.Leak))
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where, "leak", "是",true);
                }
                else if ("无异常".Equals(condition.Leak))
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where, "leak", "否",true);
                }
            }
            if (!string.IsNullOrEmpty(condition.Upload))
            {
                if ("已上传".Equals(condition.Upload))
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where, "upload", "是",true);
                }
                else if ("未上传".Equals(condition.Upload))
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where, "upload", "否",true);
                }
            }
            // A sex value equal to the literal "全部" adds no condition, so both sexes match.
            if (!string.IsNullOrEmpty(condition.Sex) && !"全部".Equals(condition.Sex))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "sex", condition.Sex,true);
            }
            if (!string.IsNullOrEmpty(condition.Name))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "name", condition.Name,true);
            }
            if (!string.IsNullOrEmpty(condition.Id))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "id", condition.Id,true);
            }
            return where;
        }

        /// <summary>
        /// Returns the weight in invariant-culture form, or null when the text is empty or does not
        /// parse. Examples: " 1.50 " gives "1.50" because decimal keeps its scale, "1e2" gives
        /// "100" because Float allows an exponent, and "abc" gives null. Only numeric text
        /// therefore reaches the SQL, always with '.' as the decimal separator.
        /// </summary>
        private static string formatItemWeight(string itemWeight)
        {
            decimal value;
            if (!string.IsNullOrEmpty(itemWeight) && decimal.TryParse(itemWeight.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value.ToString(CultureInfo.InvariantCulture);
            }
            return null;
        }

        /// <summary>
        /// Turns one rule's targeting into a WHERE fragment: group filters plus an optional sex
        /// filter, or null when neither applies.
        /// </summary>
        private string getConditionFromCustomitems(Customitems customitems,OleDbConnection batchOleDbConnection) 
        {
            string where = null;
            if (!string.IsNullOrEmpty(customitems.GroupsInformation)) 
            {
                // GroupsInformation is JSON for a key-to-value dictionary; each key is looked up
                // in the group-name map, and that group's GroupName is used as the column to
                // compare.
                Dictionary<string, string> dynamicGroups = JsonStringAndObjectConverter.getObjectFromJsonString<Dictionary<string, string>>(customitems.GroupsInformation);
                if (dynamicGroups != null)
                {
                    Dictionary<string, Groupnames> groupnames = DynamicGroups.getDynamicGroupsForLabel(true, batchOleDbConnection);
                    // Keys with no entry in the group-name map are dropped without notice, so a
                    // rule that names an unknown group matches more students, not fewer.
                    foreach (KeyValuePair<string, string> keyValuePair in dynamicGroups)
                    {
                        if (groupnames != null && groupnames.ContainsKey(keyValuePair.Key))
                        {
                            where = AccessSqlStringJoin.whereSqlStringJoin(where, groupnames[keyValuePair.Key].GroupName, keyValuePair.Value,true);
                        }
                    }
                }
            }
            // Only the two literal sex values narrow the rule; any other value leaves it open to
            // both.
            if ("男".Equals(customitems.Sex) || "女".Equals(customitems.Sex))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "sex", customitems.Sex,true);
            }
            return where;
        }

        /// <summary>
        /// Runs on the worker thread. An exception thrown here ends up in e.Error in
        /// RunWorkerCompleted rather than reaching the UI directly.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

            List<object> dataList = (List<object>)e.Argument;
            string formName = (string)dataList.ElementAt(0);
            if ("设置定制项目".Equals(formName))
            {
                OleDbConnection batchOleDbConnection = null;
                try 
                {
                    OleDbConnection globalOleDbConnection;
                    // The login database holds the student and item tables that are changed; the
                    // global database below is only read for the rule list.
                    batchOleDbConnection = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                    if (batchOleDbConnection != null)
                    {
                        List<Customitems> customitemsList = new List<Customitems>();
                        globalOleDbConnection = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
                        if (globalOleDbConnection != null) 
                        {
                            // The global connection is closed as soon as the rules are read, so
                            // only the batch connection stays open during the updates.
                            customitemsList = CustomitemsDao.queryCustomitems(new Customitems(), globalOleDbConnection);
                            AccessOperateTool.closeConnection(globalOleDbConnection);
                        }
                        else
                        {
                            //数据库文件丢失或者被其他程序占用，设置失败
                            throw new InvalidOperationException("数据库文件丢失或者被其他程序占用");
                        }
                        // One progress step per item table plus one per rule. Example: MaxItemID
                        // 10 and 5 rules give 15 steps; the first loop reports 6% to 66% (1*100/15
                        // up to 10*100/15) and the rules report 73% to 100%. The divisions only
                        // run inside the loops, where allPage is at least 1.
                        int allPage = GlobalData.MaxItemID + customitemsList.Count;
                        int allCurrentPage;

                        string where = getConditionFromStudents(studentsCondition);
                        // All three item-set columns of the filtered students are reset first, so
                        // a student that no rule reaches is left with no set at all.
                        string sql = "UPDATE students SET mustTestItemSet=null,localChooseItemSet=null,studentChooseItemSet=null";
                        if (!string.IsNullOrEmpty(where)) 
                        {
                            sql += " WHERE "+where;
                        }
                        AccessOperateTool.executeNonQuery(sql, batchOleDbConnection);

                        allCurrentPage = 1;
                        // Expects a table named itemtemplet1 through itemtempletN for each id up
                        // to MaxItemID.
                        for (; allCurrentPage <= GlobalData.MaxItemID; allCurrentPage++) 
                        {
                            if (!string.IsNullOrEmpty(where))
                            {
                                // Marks every existing item row of the filtered students with
                                // interimLog='是'; the rule pass below sets '否' on the rows it
                                // touches, so rows that no rule reaches keep the mark.
                                sql = "UPDATE itemtemplet" + allCurrentPage + " SET interimLog='是' WHERE id in(SELECT id FROM students WHERE "+where+")";
                            }
                            else 
                            {
                                sql = "UPDATE itemtemplet" + allCurrentPage + " SET interimLog='是' WHERE id in(SELECT id FROM students)";
                            }
                            AccessOperateTool.executeNonQuery(sql, batchOleDbConnection);
                            updateLoadMakeItemPrompt(allCurrentPage, allPage, (allCurrentPage * 100 / allPage));
                        }
                        foreach (Customitems customItemTemp in customitemsList)
                        {
                            // Progress is reported and the counter advanced before the rule is
                            // applied, so a skipped rule still uses up its step and the bar
                            // reaches 100% just before the last rule runs.
                            updateLoadMakeItemPrompt(allCurrentPage, allPage, (allCurrentPage * 100 / allPage));
                            allCurrentPage++;

                            string condition = getConditionFromCustomitems(customItemTemp, batchOleDbConnection);
                            List<Customitem> customItemList;
                            // SetFlag picks which JSON list holds the rule's items: "0" uses
                            // MustTestItemSet and "1" uses LocalChooseItemSet. Any other flag
                            // skips the rule, so sql2 below is always set by one of the two
                            // branches.
                            if ("0".Equals(customItemTemp.SetFlag))
                            {
                                customItemList = JsonStringAndObjectConverter.getObjectFromJsonString<List<Customitem>>(customItemTemp.MustTestItemSet);
                            }
                            else if ("1".Equals(customItemTemp.SetFlag))
                            {
                                customItemList = JsonStringAndObjectConverter.getObjectFromJsonString<List<Customitem>>(customItemTemp.LocalChooseItemSet);
                            }
                            else 
                            {
                                continue;
                            }
                            if (customItemList != null && customItemList.Count > 0) 
                            {
                                // Combines the rule's own targeting with the shared student
                                // filter, so a rule only affects students that also pass the
                                // form's filter.
                                string where2 = condition;
                                if (!string.IsNullOrEmpty(where)) 
                                {
                                    if(!string.IsNullOrEmpty(where2))
                                    {
                                        where2 = where2 + " AND " + where;
                                    }
                                    else 
                                    {
                                        where2 = where;
                                    }
                                }

                                string itemIdSet = null;
                                string sql2 = "";
                                foreach (Customitem customItem in customItemList)
                                {
                                    // Item names missing from ItemListForName are skipped and do
                                    // not appear in the id list.
                                    if (GlobalData.ItemListForName.ContainsKey(customItem.ItemName))
                                    {
                                        int itemID = GlobalData.ItemListForName[customItem.ItemName].Id.Value;
                                        if (!string.IsNullOrEmpty(itemIdSet))
                                        {
                                            // Joins the matched item ids with underscores; for
                                            // example, ids 3 then 7 give "3_7".
                                            itemIdSet = itemIdSet + "_" + itemID;
                                        }
                                        else
                                        {
                                            itemIdSet = itemID + "";
                                        }

                                        if (!string.IsNullOrEmpty(where2))
                                        {
                                            // Adds a row only for students that have none yet in
                                            // this item table, so running the job again creates no
                                            // duplicates. The trailing "1=1" keeps the SQL valid
                                            // when there is no condition.
                                            sql2 = "insert into itemtemplet" + itemID + "(id) select id from students where students.id not in(select id from itemtemplet" + itemID + ") and " + where2;
                                        }
                                        else
                                        {
                                            sql2 = "insert into itemtemplet" + itemID + "(id) select id from students where students.id not in(select id from itemtemplet" + itemID + ") and " + "1=1";
                                        }
                                        AccessOperateTool.executeNonQuery(sql2, batchOleDbConnection);
                                        string itemWeight = formatItemWeight(customItem.ItemWeight);
                                        // The weight is written only when it parsed; otherwise the
                                        // row keeps its existing weight and only the mark and flag
                                        // change.
                                        if (!string.IsNullOrEmpty(itemWeight))
                                        {
                                            if (!string.IsNullOrEmpty(where2))
                                            {
                                                // Clears the interim mark and stores the rule's flag
                                                // on each targeted student's row for this item.
                                                sql2 = "update itemtemplet" + itemID + " set weight=" + itemWeight + ",interimLog='否',mustSelectFlag='" + customItemTemp.SetFlag + "' where id in (select id from students where " + where2 + ")";
                                            }
                                            else
                                            {
                                                sql2 = "update itemtemplet" + itemID + " set weight=" + itemWeight + ",interimLog='否',mustSelectFlag='" + customItemTemp.SetFlag + "' where id in (select id from students where " + "1=1)";
                                            }
                                        }
                                        else
                                        {
                                            if (!string.IsNullOrEmpty(where2))
                                            {
                                                sql2 = "update itemtemplet" + itemID + " set interimLog='否',mustSelectFlag='" + customItemTemp.SetFlag + "' where id in (select id from students where " + where2 + ")";
                                            }
                                            else
                                            {
                                                sql2 = "update itemtemplet" + itemID + " set interimLog='否',mustSelectFlag='" + customItemTemp.SetFlag + "' where id in (select id from students where " + "1=1)";
                                            }
                                        }
                                        AccessOperateTool.executeNonQuery(sql2, batchOleDbConnection);
                                    }
                                }
                                // Each rule overwrites the whole column for its students, so where
                                // rules overlap, the one applied later wins. If no item name
                                // matched, itemIdSet is null and the concatenation writes an empty
                                // string ''.
                                if ("0".Equals(customItemTemp.SetFlag))
                                {
                                    sql2 = "UPDATE students SET mustTestItemSet='" + itemIdSet + "'";
                                }
                                else if ("1".Equals(customItemTemp.SetFlag))
                                {
                                    sql2 = "UPDATE students SET localChooseItemSet='" + itemIdSet + "'";
                                }

                                if (!string.IsNullOrEmpty(where2))
                                {
                                    sql2 += " WHERE "+where2;
                                }
                                AccessOperateTool.executeNonQuery(sql2, batchOleDbConnection);
                            }

                        }
                        // The same connection is closed again in finally, which runs on both
                        // success and failure.
                        AccessOperateTool.closeConnection(batchOleDbConnection);
                    }
                    else
                    {
                        //数据库文件丢失或者被其他程序占用，设置失败
                        throw new InvalidOperationException("数据库文件丢失或者被其他程序占用");
                    }
                } 
                catch(Exception) 
                {
                    throw;
                }
                finally
                {
                    //出错时也关闭连接
                    AccessOperateTool.closeConnection(batchOleDbConnection);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. Element 1 of the state list is the "current/total" text built by
        /// updateLoadMakeItemPrompt.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            List<object> dataList = (List<object>)e.UserState;
            if ("设置定制项目".Equals(dataList.ElementAt(0)))
            {
                int progressPercentage = e.ProgressPercentage;
                string progressText = (string)dataList.ElementAt(1);
                dynamicLoadingPB1.ProgressBarValue = progressPercentage;
                dynamicLoadingPB1.DynamicText = progressText;
            }
        }

        /// <summary>
        /// All three outcomes close the form; only a failure sets DialogResult to Abort, so the
        /// caller can tell a failed run from a finished one.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled == true)
            {
                base.Dispose();
                this.Close();
            }
            else if (e.Error != null)
            {
                this.DialogResult = DialogResult.Abort;
                base.Dispose();
                this.Close();
            }
            else
            {
                base.Dispose();
                this.Close();
            }
        }

    }
}
