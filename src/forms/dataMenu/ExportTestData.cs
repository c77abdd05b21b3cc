/*
 * Exports the people matching a query to a spreadsheet while a small progress dialog is shown.
 * Loading the form starts a background worker. The worker reads people page by page through
 * StudentsDao, turns each person into a row of strings and appends each page to the file through
 * NpoiOperateExcel. The heading row is written before the data so the file exists, and again after
 * the last page, because columns for per-item results are added to it only as people with more
 * items are met. Progress reaches the dialog through ReportProgress, and when the worker ends the
 * form closes itself, with Abort as its result if the worker threw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using com.eldenix.www.biz;
using com.eldenix.www.controls.userContrl;
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using System.Data.OleDb;

namespace com.eldenix.www.forms.dataMenu
{
    public partial class ExportTestData : MyFormBase
    {
        /// <summary>
        /// Progress dialog body. Its bar and line of text are set only from the ProgressChanged
        /// handler, on the UI thread.
        /// </summary>
        private DynamicLoadingPB dynamicLoadingPB1;
        /// <summary>
        /// Runs the export off the UI thread. The designer wires it to DoWork, ProgressChanged and
        /// RunWorkerCompleted and turns progress reports on.
        /// </summary>
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Path of the workbook that every write in the worker targets, for both the heading row
        /// and the data pages.
        /// </summary>
        private string saveFileName;
        /// <summary>
        /// Number of people the caller expects. It sets the page count and is the divisor for
        /// progress, so it must be positive for any page to be read.
        /// </summary>
        private int allPersonInfoCnt;
        /// <summary>
        /// Query condition passed unchanged to StudentsDao.queryStudents for every page.
        /// </summary>
        private string conditionsStr;
        /// <summary>
        /// Connection the worker thread uses for the group, label and person queries. The caller
        /// keeps ownership of it.
        /// </summary>
        private OleDbConnection oleDbConnection;

        /// <summary>
        /// Only stores the export settings; no work starts until the form's Load event fires.
        /// </summary>
        public ExportTestData(string saveFileName, int allPersonInfoCnt, string conditionsStr, OleDbConnection oleDbConnection)
        {
            InitializeComponent();

            this.saveFileName = saveFileName;
            this.allPersonInfoCnt = allPersonInfoCnt;
            this.conditionsStr = conditionsStr;
            this.oleDbConnection = oleDbConnection;
        }

        /// <summary>
        /// Starts the export when the form loads. The list's first element is the tag DoWork
        /// checks, and any other tag would do nothing. The IsBusy check avoids calling
        /// RunWorkerAsync while a run is active, which would throw.
        /// </summary>
        private void ExportTestData_Load(object sender, EventArgs e)
        {
            if (!backgroundWorker1.IsBusy)
            {
                List<object> mList = new List<object>();
                mList.Add("导出测试数据");
                backgroundWorker1.RunWorkerAsync(mList);
            }
        }

        /// <summary>
        /// Called from the worker thread once per person. ReportProgress hands the percentage and a
        /// two-item list, tag then a message such as 导出进度：2/3, to the ProgressChanged handler on
        /// the UI thread. Sleep(0) gives up the rest of the time slice.
        /// </summary>
        private void updateExportPersonInfoPrompt(int currentPage, int allPage, int progressValue)
        {
            List<object> mList = new List<object>();
            mList.Add("导出测试数据");
            mList.Add("导出进度：" + currentPage + "/" + allPage);
            backgroundWorker1.ReportProgress(progressValue, mList);
            Thread.Sleep(0);
        }

        /// <summary>
        /// Appends six headings for each new result slot numbered oldColumnCnt+1 to newColumnCnt,
        /// in the order the worker writes each item's values: name, score, unit, time, grade, rank.
        /// For example, 2 and 4 add the twelve headings for slots 3 and 4, and equal counts add
        /// nothing.
        /// </summary>
        private void addColumnsOfTitle(int oldColumnCnt, int newColumnCnt, List<string> title)
        {
            for (int i = oldColumnCnt + 1; i <= newColumnCnt; i++)
            {
                title.Add("项目" + i);
                title.Add("成绩" + i);
                title.Add("单位" + i);
                title.Add("测试时间" + i);
                title.Add("得分" + i);
                title.Add("等级" + i);
            }
        }

        /// <summary>
        /// Runs on the worker thread. The catch rethrows any exception, so it ends the run and
        /// reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            List<object> mList = (List<object>)e.Argument;

            String mFunction = (String)mList.ElementAt(0);

            if ("导出测试数据".Equals(mFunction))
            {
                #region 
                try
                {
                    // Pages hold 500 people and the count is rounded up. For example, 1201 people
                    // give 1201/500 = 2, plus 1 for the remainder of 201, so 3 pages. 1000 people
                    // give exactly 2 pages, and 0 give 0 pages, so nothing is written.
                    int pageSize = 500;
                    int totalPageCnt;
                    if (allPersonInfoCnt % pageSize > 0)
                    {
                        totalPageCnt = allPersonInfoCnt / pageSize + 1;
                    }
                    else
                    {
                        totalPageCnt = allPersonInfoCnt / pageSize;
                    }

                    if (totalPageCnt > 0)
                    {
                        // RowList is the buffer handed to the spreadsheet calls. It first holds
                        // only the heading row and later one page of data rows. titleList is still
                        // referenced after the buffer is cleared, so slot headings can still be
                        // added to it.
                        List<List<string>> RowList = new List<List<string>>();
                        List<string> titleList = new List<string>();
                        RowList.Add(titleList);

                        // Group columns come first. The same dictionary is walked again for each
                        // person, so values line up with these headings by iteration order. Its
                        // keys are the headings, and each value's GroupName is the key into a
                        // person's groups.
                        Dictionary<string, Groupnames> DynamicGroupsForLabel = DynamicGroups.getDynamicGroupsForLabel(true, oleDbConnection);

                        if (DynamicGroupsForLabel != null && DynamicGroupsForLabel.Count > 0)
                        {
                            foreach (KeyValuePair<string, Groupnames> dgPair in DynamicGroupsForLabel)
                            {
                                titleList.Add(dgPair.Key);
                            }
                        }

                        titleList.Add("测试编号");
                        titleList.Add("姓名");
                        titleList.Add("性别");
                        titleList.Add("评分编号");
                        titleList.Add("民族");
                        titleList.Add("出生日期");
                        titleList.Add("来源");
                        titleList.Add("身份证号");
                        titleList.Add("家庭住址");
                        titleList.Add("预测时间");
                        titleList.Add("预测地点");
                        titleList.Add("备注");
                        titleList.Add("电话号码");
                        titleList.Add("邮箱");

                        //从缓存中得到自定义的标签
                        Dictionary<string, Expandlabel> expandlabelEnList = ExpandlabelEnList.getExpandlabelEnListForName(true, oleDbConnection);

                        // Custom label headings follow the fixed person fields. Their keys become
                        // headings, and for each person each label's Expand value picks which of
                        // Expand1 to Expand5 fills the column.
                        if (expandlabelEnList != null && expandlabelEnList.Count > 0)
                        {
                            foreach (KeyValuePair<string, Expandlabel> entry in expandlabelEnList)
                            {
                                titleList.Add(entry.Key);
                            }
                        }

                        // The four summary headings end the fixed part. addColumnsOfTitle appends
                        // the result slot headings after them during the data pass.
                        titleList.Add("总评分");
                        titleList.Add("总等级");
                        titleList.Add("综合评分");
                        titleList.Add("综合等级");

                        // Writes the heading row first, so the file exists before data rows are
                        // added. The headings for result slots are not known yet and are written
                        // again at the end. The spreadsheet calls return false instead of
                        // throwing, for example when the file is open in another program, so a
                        // failed write is thrown here.
                        if (!NpoiOperateExcel.rowCreate(RowList, saveFileName, 1, 1, "人员测试数据"))
                        {
                            throw new IOException("写入文件失败：" + saveFileName);
                        }

                        // curRow is the next spreadsheet row to write. Row 1 holds the headings,
                        // so data starts at row 2.
                        int curRow = 2;
                        // Number of result slots whose headings are already in titleList. It only
                        // grows, so the person with the most results sets the final heading width.
                        int oldColumnCnt = 0;
                        for (int curPageCnt = 1; curPageCnt <= totalPageCnt; curPageCnt++)
                        {
                            // Fetches page curPageCnt of size pageSize with the same condition
                            // each time. A null or empty page writes nothing and leaves curRow
                            // unchanged.
                            List<Students> studentsList = StudentsDao.queryStudents(conditionsStr, oleDbConnection, true, curPageCnt, pageSize);

                            if (studentsList != null && studentsList.Count > 0)
                            {
                                // Drops the previous page, or the heading row on the first page,
                                // so each write carries only this page's rows.
                                RowList.Clear();
                                foreach (Students s in studentsList)
                                {
                                    List<string> rowValues = new List<string>();

                                    if (DynamicGroupsForLabel != null && DynamicGroupsForLabel.Count > 0)
                                    {
                                        foreach (KeyValuePair<string, Groupnames> dgPair in DynamicGroupsForLabel)
                                        {
                                            // A person without a value for a group gets an empty
                                            // cell, which keeps later columns in place.
                                            if (s.DynamicGroups != null && s.DynamicGroups.ContainsKey(dgPair.Value.GroupName))
                                            {
                                                rowValues.Add(s.DynamicGroups[dgPair.Value.GroupName]);
                                            }
                                            else
                                            {
                                                rowValues.Add("");
                                            }
                                        }
                                    }

                                    rowValues.Add(s.Id);
                                    rowValues.Add(s.Name);
                                    rowValues.Add(s.Sex);
                                    rowValues.Add(s.GradeId);
                                    rowValues.Add(s.Nation);

                                    // Birthday is written without zero padding, for example
                                    // 2005/3/7. TestTime below uses DateTime.ToString with the
                                    // current culture.
                                    if (s.Birthday != null)
                                    {
                                        rowValues.Add(((DateTime)s.Birthday).Date.Year + "/" + ((DateTime)s.Birthday).Date.Month + "/" + ((DateTime)s.Birthday).Date.Day);
                                    }
                                    else
                                    {
                                        rowValues.Add("");
                                    }

                                    rowValues.Add(s.Source);
                                    rowValues.Add(s.IdCard);
                                    rowValues.Add(s.Address);

                                    if (s.TestTime != null)
                                    {
                                        rowValues.Add(((DateTime)s.TestTime).ToString());
                                    }
                                    else
                                    {
                                        rowValues.Add("");
                                    }

                                    rowValues.Add(s.TestAddress);
                                    rowValues.Add(s.Remark);
                                    rowValues.Add(s.TelephoneNumber);
                                    rowValues.Add(s.Mailbox);

                                    if (expandlabelEnList != null && expandlabelEnList.Count > 0)
                                    {
                                        foreach (KeyValuePair<string, Expandlabel> entry in expandlabelEnList)
                                        {
                                            // A label adds a value only when its Expand is exactly
                                            // one of expand1 to expand5; the comparison is
                                            // case-sensitive.
                                            if ("expand1".Equals(entry.Value.Expand))
                                            {
                                                rowValues.Add(s.Expand1);
                                            }
                                            else if ("expand2".Equals(entry.Value.Expand))
                                            {
                                                rowValues.Add(s.Expand2);
                                            }
                                            else if ("expand3".Equals(entry.Value.Expand))
                                            {
                                                rowValues.Add(s.Expand3);
                                            }
                                            else if ("expand4".Equals(entry.Value.Expand))
                                            {
                                                rowValues.Add(s.Expand4);
                                            }
                                            else if ("expand5".Equals(entry.Value.Expand))
                                            {
                                                rowValues.Add(s.Expand5);
                                            }
                                        }
                                    }

                                    if (s.SumScore != null)
                                    {
                                        rowValues.Add(s.SumScore.Value.ToString());
                                    }
                                    else
                                    {
                                        rowValues.Add("");
                                    }

                                    rowValues.Add(s.SumRank);

                                    if (s.Synthesize != null)
                                    {
                                        rowValues.Add(s.Synthesize.Value.ToString());
                                    }
                                    else
                                    {
                                        rowValues.Add("");
                                    }

                                    rowValues.Add(s.SyRank);

                                    // People with no results write no slot cells, so their rows
                                    // are shorter than the heading row.
                                    if (s.Itemtemplets != null && s.Itemtemplets.Count > 0)
                                    {
                                        // When this person has more results than anyone before,
                                        // the missing slot headings are added now. They reach the
                                        // file only in the final heading write.
                                        if (s.Itemtemplets.Count > oldColumnCnt)
                                        {
                                            addColumnsOfTitle(oldColumnCnt, s.Itemtemplets.Count, titleList);
                                            oldColumnCnt = s.Itemtemplets.Count;
                                        }

                                        // Slots are positional: the n-th result in this person's
                                        // collection fills slot n, so one slot column can hold
                                        // different items for different people. Item name and unit
                                        // are looked up by item id in GlobalData.ItemListForID.
                                        foreach (KeyValuePair<int?, Itemtemplet> entry in s.Itemtemplets)
                                        {
                                            rowValues.Add(GlobalData.ItemListForID[entry.Key].Name);
                                            rowValues.Add(GlobalData.getStringFromFloatScore(GlobalData.ItemListForID[entry.Key].Name, GlobalData.ItemListForID[entry.Key].Unit, entry.Value.Score));
                                            rowValues.Add(GlobalData.ItemListForID[entry.Key].Unit);

                                            if (entry.Value.ScoreUpdateTime != null)
                                            {
                                                rowValues.Add(((DateTime)entry.Value.ScoreUpdateTime).ToString());
                                            }
                                            else
                                            {
                                                rowValues.Add("");
                                            }

                                            if (entry.Value.Grade != null)
                                            {
                                                rowValues.Add(entry.Value.Grade.ToString());
                                            }
                                            else
                                            {
                                                rowValues.Add("");
                                            }

                                            rowValues.Add(entry.Value.Rank);
                                        }
                                    }

                                    RowList.Add(rowValues);

                                    // curRow moves on once per person, so curRow - 2 is the number
                                    // of people written so far. With 1201 people, the 250th person
                                    // gives a progress of 250*100/1201 = 20 by integer division.
                                    curRow++;

                                    updateExportPersonInfoPrompt(curPageCnt, totalPageCnt, (curRow - 2) * 100 / allPersonInfoCnt);
                                }

                                // Writes this page starting at the row of its first person:
                                // curRow minus the number of rows buffered for this page.
                                if (!NpoiOperateExcel.rowUpdate(RowList, saveFileName, curRow - RowList.Count, 1, 1))
                                {
                                    throw new IOException("写入文件失败：" + saveFileName);
                                }
                            }
                        }


                        // Rewrites row 1 with the full heading list, which now includes every slot
                        // heading added during the data pass.
                        RowList.Clear();
                        RowList.Add(titleList);
                        if (!NpoiOperateExcel.rowUpdate(RowList, saveFileName, 1, 1, 1))
                        {
                            throw new IOException("写入文件失败：" + saveFileName);
                        }
                    }
                }
                catch (Exception)
                {
                    // A bare throw keeps the original stack trace, and the worker passes the
                    // failure on as e.Error.
                    throw;
                }
                #endregion
            }
        }

        /// <summary>
        /// Runs on the UI thread. It shows only reports carrying this form's tag: the percentage
        /// sets the bar and the second list element becomes the message line.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            List<object> mList = (List<object>)e.UserState;

            if (("导出测试数据").Equals(mList.ElementAt(0)))
            {
                int progressPercentage = e.ProgressPercentage;
                string dynamicMessage = (string)mList.ElementAt(1);

                dynamicLoadingPB1.ProgressBarValue = progressPercentage;
                dynamicLoadingPB1.DynamicText = dynamicMessage;
            }
        }

        /// <summary>
        /// Every outcome disposes and closes the form. An error closes it with Abort, so the caller
        /// can tell the user that the export failed.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((e.Cancelled == true))
            {
                this.Dispose();
                this.Close();
            }
            else if (!(e.Error == null))
            {
                this.DialogResult = DialogResult.Abort;
                this.Dispose();
                this.Close();
            }
            else
            {
                this.Dispose();
                this.Close();
            }
        }
    }
}
