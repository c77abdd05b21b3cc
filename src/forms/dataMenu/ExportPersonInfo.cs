/*
 * Runs an export in a small progress dialog: once the form loads, a background worker writes the
 * people matching a query condition into a spreadsheet file. The worker writes one header row and
 * then fetches people from the database in pages of 500. It writes one spreadsheet row for each
 * person and reports progress after each one, and the UI thread's progress handler moves the
 * loading control's bar and text. However the worker ends, the completion handler disposes and
 * closes the dialog. The constructor only stores its arguments; the fields are read later by the
 * worker thread.
 */
using com.eldenix.www.biz;
using com.eldenix.www.controls.userContrl;
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace com.eldenix.www.forms.dataMenu
{
    public partial class ExportPersonInfo : MyFormBase
    {
        private string saveFileName = null;                        // 保存文件名  
        /// <summary>
        /// The export relies on this count. It sets how many pages are requested and is the divisor
        /// of the progress percentage; the count is not recomputed here.
        /// </summary>
        private int allPersonInfoCnt = 0;                          // 所有人员信息条数  
        private string conditionsStr = null;                       // 查询条件字符串
        /// <summary>
        /// Every database call on the worker thread receives this connection; this form neither
        /// opens nor closes it.
        /// </summary>
        private OleDbConnection oleDbConnection = null;            // 数据库连接
        /// <summary>
        /// With "PC端", group keys are used as header text as they are. With "主机端", each key gets a
        /// "group_" prefix. Any other value adds no group header columns.
        /// </summary>
        private string exportType = null;                          // 导出类型

        /// <summary>
        /// InitializeComponent must run first so the worker and the loading control exist before
        /// Load fires. The export itself starts in the Load handler, not here.
        /// </summary>
        public ExportPersonInfo(string saveFileName, int allPersonInfoCnt, string conditionsStr, OleDbConnection oleDbConnection, string exportType)
        {
            InitializeComponent();

            this.saveFileName = saveFileName;
            this.allPersonInfoCnt = allPersonInfoCnt;
            this.conditionsStr = conditionsStr;
            this.oleDbConnection = oleDbConnection;
            this.exportType = exportType;
        }

        private void ExportPersonInfo_Load(object sender, EventArgs e)
        {
            // The IsBusy check keeps a second Load from starting the worker again while it runs;
            // RunWorkerAsync throws if the worker is already busy.
            if (!backgroundWorker1.IsBusy)
            {
                List<object> workerList = new List<object>();
                // DoWork acts only when the first item equals this tag. Any other tag makes the
                // worker finish at once with nothing written.
                workerList.Add("导出人员信息");
                backgroundWorker1.RunWorkerAsync(workerList);
            }
        }

        // 导出进度更新
        private void updateExportPersonInfoPrompt(int currentPage, int allPage, int progressValue)
        {
            // Item 0 is the tag that ProgressChanged checks, and item 1 is the status text. For
            // example, page 2 of 3 gives "导出进度：2/3".
            List<object> userStateList = new List<object>();
            userStateList.Add("导出人员信息");
            userStateList.Add("导出进度：" + currentPage + "/" + allPage);
            // ReportProgress works only because the designer sets WorkerReportsProgress to true.
            // It is called on the worker thread and raises ProgressChanged on the UI thread.
            backgroundWorker1.ReportProgress(progressValue, userStateList);

            // Gives up the rest of the worker's time slice, so other threads, such as the UI
            // thread, can run between rows.
            Thread.Sleep(0);
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            List<object> workerList = (List<object>)e.Argument;
            string type = (string)workerList.ElementAt(0);
            if ("导出人员信息".Equals(type))
            {
                try
                {
                    // Rounds the page count up. 1001 people give 1001 / 500 = 2 plus 1 for the
                    // remainder, so 3 pages. 1000 people give exactly 2. A count of 0 gives 0, and
                    // then not even the header is written.
                    int pageSize = 500;
                    int pageCnt;
                    if (allPersonInfoCnt % pageSize > 0)
                        pageCnt = allPersonInfoCnt / pageSize + 1;
                    else
                        pageCnt = allPersonInfoCnt / pageSize;

                    if (pageCnt > 0)
                    {
                        // topList is added before it is filled. Later Adds still appear in the
                        // header row, because the list holds the same object.
                        List<List<string>> writeContentList = new List<List<string>>();     // 写入单元格内容
                        List<string> topList = new List<string>();
                        writeContentList.Add(topList);

                        // Read once and reused for every row, so group header cells and row cells
                        // follow the same dictionary order. The header shows the key, but row
                        // values are looked up by the entry's GroupName.
                        Dictionary<string, Groupnames> dynamicGroupDic = DynamicGroups.getDynamicGroupsForLabel(true, this.oleDbConnection);
                        if (dynamicGroupDic != null && dynamicGroupDic.Count > 0)
                        {
                            foreach (KeyValuePair<string, Groupnames> pair in dynamicGroupDic)
                            {
                                if ("PC端".Equals(exportType))
                                    topList.Add(pair.Key);
                                else if ("主机端".Equals(exportType))
                                    topList.Add("group_" + pair.Key);
                            }
                        }
                        // These 14 fixed headers must stay in the same order as the 14 student
                        // fields added per row below. A column added or moved in one place needs
                        // the same change in the other.
                        topList.Add("测试编号");
                        topList.Add("姓名");
                        topList.Add("性别");
                        topList.Add("评分编号");
                        topList.Add("民族");
                        topList.Add("出生日期");
                        topList.Add("来源");
                        topList.Add("身份证号");
                        topList.Add("家庭住址");
                        topList.Add("预测时间");
                        topList.Add("预测地点");
                        topList.Add("备注");
                        topList.Add("电话号码");
                        topList.Add("邮箱");
                        // Each key becomes a header. For every row, the entry's Expand value
                        // chooses one of the student's Expand1 to Expand5 fields.
                        Dictionary<string, Expandlabel> expandlabelEnDic = ExpandlabelEnList.getExpandlabelEnListForName(true, this.oleDbConnection);
                        if (expandlabelEnDic != null && expandlabelEnDic.Count > 0)
                        {
                            foreach (KeyValuePair<string, Expandlabel> pair in expandlabelEnDic)
                            {
                                topList.Add(pair.Key);
                            }
                        }
                        // The spreadsheet calls return false instead of throwing, for example when
                        // the file is open in another program, so a failed write is thrown here.
                        if (!NpoiOperateExcel.rowCreate(writeContentList, saveFileName, 1, 1, "人员基本信息"))
                        {
                            throw new IOException("写入文件失败：" + saveFileName);
                        }
                        // The header occupies the row before this one. writeRow always equals 2
                        // plus the number of people written so far.
                        int writeRow = 2;
                        for (int i = 1; i <= pageCnt; i++)
                        {
                            // Pages are requested from 1 through pageCnt. An empty or null page
                            // writes nothing and leaves writeRow unchanged.
                            List<Students> students = StudentsDao.queryStudents(conditionsStr, this.oleDbConnection, false, i, pageSize);
                            if (students != null && students.Count > 0)
                            {
                                // After the first page is fetched, this Clear also drops the
                                // header row, which has already been written. From then on, the
                                // list holds only the current page's rows.
                                writeContentList.Clear();

                                foreach (Students student in students)
                                {
                                    List<string> rowList = new List<string>();
                                    if (dynamicGroupDic != null && dynamicGroupDic.Count > 0)
                                    {
                                        foreach (KeyValuePair<string, Groupnames> pair in dynamicGroupDic)
                                        {
                                            // Each person gets a cell for every group even if they
                                            // have no value for it, and the empty string keeps the
                                            // later columns lined up under their headers.
                                            if (student.DynamicGroups != null && student.DynamicGroups.ContainsKey(pair.Value.GroupName))
                                            {
                                                rowList.Add(student.DynamicGroups[pair.Value.GroupName]);
                                            }
                                            else
                                            {
                                                rowList.Add("");
                                            }
                                        }
                                    }

                                    rowList.Add(student.Id);
                                    rowList.Add(student.Name);
                                    rowList.Add(student.Sex);
                                    rowList.Add(student.GradeId);
                                    rowList.Add(student.Nation);
                                    // The date is written with no zero padding, so 7 March 2001
                                    // becomes "2001/3/7". TestTime below uses the default ToString
                                    // format instead.
                                    if (student.Birthday != null)
                                        rowList.Add(student.Birthday.Value.Date.Year + "/" + student.Birthday.Value.Date.Month + "/" + student.Birthday.Value.Date.Day);
                                    else
                                        rowList.Add("");
                                    rowList.Add(student.Source);
                                    rowList.Add(student.IdCard);
                                    rowList.Add(student.Address);
                                    if (student.TestTime != null)
                                        rowList.Add(student.TestTime.Value.ToString());
                                    else
                                        rowList.Add("");
                                    rowList.Add(student.TestAddress);
                                    rowList.Add(student.Remark);
                                    rowList.Add(student.TelephoneNumber);
                                    rowList.Add(student.Mailbox);
                                    if (expandlabelEnDic != null && expandlabelEnDic.Count > 0)
                                    {
                                        foreach (KeyValuePair<string, Expandlabel> pair in expandlabelEnDic)
                                        {
                                            // An Expand value other than expand1 to expand5 adds
                                            // no cell for that row.
                                            if ("expand1".Equals(pair.Value.Expand))
                                            {
                                                rowList.Add(student.Expand1);
                                            }
                                            else if ("expand2".Equals(pair.Value.Expand))
                                            {
                                                rowList.Add(student.Expand2);
                                            }
                                            else if ("expand3".Equals(pair.Value.Expand))
                                            {
                                                rowList.Add(student.Expand3);
                                            }
                                            else if ("expand4".Equals(pair.Value.Expand))
                                            {
                                                rowList.Add(student.Expand4);
                                            }
                                            else if ("expand5".Equals(pair.Value.Expand))
                                            {
                                                rowList.Add(student.Expand5);
                                            }
                                        }
                                    }

                                    writeContentList.Add(rowList);

                                    writeRow++;

                                    // writeRow has already moved past this person, so writeRow - 2
                                    // is the number of people done so far. For 1000 people, the
                                    // 1st gives 0 and the 500th gives 50. allPersonInfoCnt is at
                                    // least 1 here, because a count of zero or less leaves
                                    // pageCnt at 0.
                                    updateExportPersonInfoPrompt(i, pageCnt, (writeRow - 2) * 100 / allPersonInfoCnt);
                                }

                                // Start row for this page is writeRow minus the page's row count.
                                // After the first full page, writeRow is 502 and the count is 500,
                                // so writing starts at row 2. The second page then starts at 502.
                                if (!NpoiOperateExcel.rowUpdate(writeContentList, saveFileName, writeRow - writeContentList.Count, 1, 1))
                                {
                                    throw new IOException("写入文件失败：" + saveFileName);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // The exception is rethrown unchanged. BackgroundWorker catches it and passes
                    // it to RunWorkerCompleted as e.Error.
                    throw;
                }
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, so the loading control can be updated directly. Reports
            // without the export tag are ignored.
            List<object> userStateList = (List<object>)e.UserState;

            string type = (string)userStateList.ElementAt(0);
            if ("导出人员信息".Equals(type))
            {
                int progressValue = e.ProgressPercentage;
                string progressText = (string)userStateList.ElementAt(1);

                dynamicLoadingPB1.ProgressBarValue = progressValue;
                dynamicLoadingPB1.DynamicText = progressText;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled, failed and finished runs all end by disposing and closing the dialog. A
            // failed run closes it with Abort, so the caller can tell the user.
            if ((e.Cancelled == true))
            {
                Dispose();
                Close();
            }
            else if (!(e.Error == null))
            {
                // The Abort result is set before Dispose and Close, so it is already in place when
                // the dialog closes.
                DialogResult = DialogResult.Abort;
                Dispose();
                Close();
            }
            else
            {
                Dispose();
                Close();
            }
        }
    }
}
