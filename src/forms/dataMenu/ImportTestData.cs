/*
 * Imports test scores from an Excel sheet into the Access database while a modal progress dialog
 * is shown. startImportTestData starts a BackgroundWorker and then blocks in ShowDialog. The
 * worker reads the sheet in pages of up to 500 people, turns each row into one Itemtemplet per
 * recognised item, and updates or adds each record in the database. Every rejected cell or failing
 * row is written to the log table and sets loadErrorFlag, which the caller gets back once
 * RunWorkerCompleted closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using com.eldenix.www.biz;
using com.eldenix.www.controls.userContrl;
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.forms.dataMenu;
using com.eldenix.www.tools;

namespace com.eldenix.www.forms.dataMenu
{
    /// <summary>
    /// All import settings come from the TestDataExcelTitleIndex given to the constructor. It
    /// supplies the file path, the row and column counts, and the column positions of the test ID
    /// and of each item's name, score, unit and test time.
    /// </summary>
    public class ImportTestData : MyFormBase
    {
        //导入测试数据时，每页读取的个人数
        private int onePagePersonalCnt = 500;

        //Excel表的标题内容索引对象
        private TestDataExcelTitleIndex testDataExcelTitleIndex;

        //是否读取错误标志
        private bool loadErrorFlag = false;

        /// <summary>
        /// The index object is held by reference and read on the worker thread, so the caller must
        /// not change it while the import runs.
        /// </summary>
        public ImportTestData(TestDataExcelTitleIndex  testDataExcelTitleIndex)
        {
            InitializeComponent();
            this.testDataExcelTitleIndex = testDataExcelTitleIndex;
        }

        //启动导入测试数据
        //true：导入测试数据过程中，出现了错误；false：导入测试数据过程中，没有出现错误
        public bool startImportTestData()
        {
            // When the worker is already busy, no new run is started.
            if (!backgroundWorker1.IsBusy)
            {
                List<object> param = new List<object>();
                param.Add("导入测试数据");
                // The first element of the argument list is the job name. DoWork only acts when it
                // matches this text exactly.
                backgroundWorker1.RunWorkerAsync(param);
            }
            // ShowDialog blocks until RunWorkerCompleted closes the form, so loadErrorFlag is read
            // only after the worker has finished.
            ShowDialog();
            return loadErrorFlag;
        }
        #region 与读取数据相关的方法
        //导入测试数据过程中，动态提示信息
        private void updateLoadBasicInfoPrompt(int currentPage, int allPage, int progressValue)
        {
            // Each report is a list with the job name first, which ProgressChanged filters on, and
            // the display text second. Page 2 of 3 shows 2/3.
            List<object> returnList = new List<object>();
            returnList.Add("导入测试数据");
            returnList.Add("导入进度：" + currentPage + "/" + allPage);
            backgroundWorker1.ReportProgress(progressValue, returnList);
            // Sleep(0) gives up the rest of the worker's time slice after each report.
            Thread.Sleep(0);
        }

        //获取当前页所含的个人数
        private int getPersonCntOfCurrentPage(int currentPage, int allPage, int allPersonCnt)
        {
            // Every page but the last is full. The last page holds the remainder, or a full page
            // when the count divides evenly. With 1200 people, pages 1 and 2 give 500 and page 3
            // gives 1200 % 500 = 200. With 1000 people, page 2 gives 500 because the remainder is
            // 0.
            int personalCnt = 0;
            if (allPage > 1)
            {
                if (currentPage < allPage)
                {
                    personalCnt = onePagePersonalCnt;
                }
                else
                {
                    if (allPersonCnt % onePagePersonalCnt > 0)
                    {
                        personalCnt = allPersonCnt % onePagePersonalCnt;
                    }
                    else
                    {
                        personalCnt = onePagePersonalCnt;
                    }
                }
            }
            else
            {
                // A single page returns the whole count, which may be less than 500.
                personalCnt = allPersonCnt;
            }
            return personalCnt;
        }

        /// <summary>
        /// 获取指定个人的项目模板对象
        /// </summary>
        /// <param name="singlePersonInfo">读取的一个人的基本信息</param>
        /// <param name="currentPersonIndex">当前是第几个人（从1开始）</param>
        /// <param name="oleDbConnection">与数据库的链接</param>
        /// <returns></returns>
        private Dictionary<int?, entity.Itemtemplet> getItemtemplets(List<string> singlePersonInfo, int currentPersonIndex, OleDbConnection oleDbConnection)
        {
            // The result stays null when the test ID is blank or when no item column yields a
            // usable score. The caller treats null the same as an empty dictionary.
            Dictionary<int?, entity.Itemtemplet> result = null;
            // One Log object is reused. Each rejection overwrites its fields before writing it, so
            // each addLog call records only the current message.
            entity.Log log = new entity.Log();
            //1、检查测试编号
            string content = singlePersonInfo[testDataExcelTitleIndex.TestID.Value]; ;
            // A blank or whitespace-only test ID rejects the whole row with a single log entry,
            // and no item columns are read.
            if (!string.IsNullOrEmpty(content) && !string.IsNullOrEmpty(content.Trim()))
            {
                string testId = content.Trim();
                // Each entry describes one group of item columns. Its key is used only to name the
                // failing group in log messages.
                foreach (var kv in testDataExcelTitleIndex.ItemTestDataSet)
                {
                    //2、项目名称
                    content = singlePersonInfo[kv.Value.ItemName.Value];
                    if (!string.IsNullOrEmpty(content) && !string.IsNullOrEmpty(content.Trim()))
                    {
                        // After trimming, the item name must match a known item name exactly. That
                        // item's id becomes the key of the returned dictionary.
                        if (GlobalData.ItemListForName.ContainsKey(content.Trim()))
                        {
                            string itemName = content.Trim();
                            int? itemId = GlobalData.ItemListForName[itemName].Id;
                            //3、项目成绩
                            content = singlePersonInfo[kv.Value.ItemScore.Value];
                            if (!string.IsNullOrEmpty(content) && !string.IsNullOrEmpty(content.Trim()))
                            {
                                string itemScore = content.Trim();

                                string itemScoreUnit = null;
                                DateTime? itemScoreUpdateTime = null;
                                //4、项目成绩单位
                                if (kv.Value.ItemUnit != null)
                                {
                                    // The unit and test time columns are optional for each group.
                                    // When a column is absent or blank, the unit or time stays
                                    // null and the score is still imported.
                                    content = singlePersonInfo[kv.Value.ItemUnit.Value];
                                    if (!string.IsNullOrEmpty(content) && !string.IsNullOrEmpty(content.Trim()))
                                    {
                                        itemScoreUnit = content.Trim();
                                    }
                                }
                                //5、项目测试时间
                                if (kv.Value.ItemTestTime != null)
                                {
                                    content = singlePersonInfo[kv.Value.ItemTestTime.Value];
                                    if (!string.IsNullOrEmpty(content) && !string.IsNullOrEmpty(content.Trim()))
                                    {
                                        try
                                        {
                                            // A time that DateTime.Parse rejects is logged and
                                            // flagged, but the score is still stored with a null
                                            // test time.
                                            itemScoreUpdateTime = DateTime.Parse(content.Trim());
                                        }
                                        catch (Exception)
                                        {
                                            // The Excel row number reported is the person index
                                            // plus one, so the first person (index 1) appears as
                                            // row 2.
                                            log.setAllLogInformation(DateTime.Now, "导入测试数据", "excel文件中第" + (currentPersonIndex + 1) + "行的【测试时间" + kv.Key + "】列，内容不合法！");
                                            LogDao.addLog(log, oleDbConnection);
                                            this.loadErrorFlag = true;
                                        }
                                    }
                                }
                                //6、判断成绩是否异常

                                float? floatScore = GlobalData.getFloatScoreFromString(itemName, itemScoreUnit, itemScore);
                                // A null from getFloatScoreFromString means the text could not
                                // become a score for this item and unit. That cell is logged and
                                // skipped, while the other groups in the row are still processed.
                                if (floatScore != null)
                                {
                                    Itemtemplet itemtemplet = new Itemtemplet();
                                    itemtemplet.Id = testId;
                                    itemtemplet.Score = floatScore;
                                    itemtemplet.ScoreUpdateTime = itemScoreUpdateTime;
                                    itemtemplet.GradeFlag = "否";
                                    // An out-of-range score is still stored, marked Abnormal, and
                                    // is also logged and flagged.
                                    if (GlobalData.checkAbnormalItemScore(floatScore, itemId))
                                    {
                                        itemtemplet.Abnormal = "是";
                                        log.setAllLogInformation(DateTime.Now, "导入测试数据", "excel文件中第" + (currentPersonIndex + 1) + "行的【成绩" + kv.Key + "】列，测试编号为【" + testId + "】的测试者成绩值不在合法范围内！");
                                        LogDao.addLog(log, oleDbConnection);
                                        this.loadErrorFlag = true;
                                    }
                                    else
                                    {
                                        itemtemplet.Abnormal = "否";
                                    }
                                    if (result == null)
                                    {
                                        result = new Dictionary<int?, entity.Itemtemplet>();
                                    }
                                    // When two column groups name the same item, the first group's
                                    // score is kept and the later one is dropped without a log
                                    // entry.
                                    if (!result.ContainsKey(itemId))
                                    {
                                        result.Add(itemId, itemtemplet);
                                    }
                                }
                                else
                                {
                                    log.setAllLogInformation(DateTime.Now, "导入测试数据", "excel文件中第" + (currentPersonIndex + 1) + "行的【成绩" + kv.Key + "】列，内容不合法！");
                                    LogDao.addLog(log, oleDbConnection);
                                    this.loadErrorFlag = true;
                                }

                            }
                            else
                            {
                                log.setAllLogInformation(DateTime.Now, "导入测试数据", "excel文件中第" + (currentPersonIndex + 1) + "行的【成绩" + kv.Key + "】列，内容不能为空！");
                                LogDao.addLog(log, oleDbConnection);
                                this.loadErrorFlag = true;
                            }
                        }
                        else
                        {
                            log.setAllLogInformation(DateTime.Now, "导入测试数据", "excel文件中第" + (currentPersonIndex + 1) + "行的【项目" + kv.Key + "】列，内容不是合法项目！");
                            LogDao.addLog(log, oleDbConnection);
                            this.loadErrorFlag = true;
                        }
                    }
                    else
                    {
                        log.setAllLogInformation(DateTime.Now, "导入测试数据", "excel文件中第" + (currentPersonIndex + 1) + "行的【项目" + kv.Key + "】列，内容不能为空！");
                        LogDao.addLog(log, oleDbConnection);
                        this.loadErrorFlag = true;
                    }
                }
            }
            else
            {
                log.setAllLogInformation(DateTime.Now, "导入测试数据", "excel文件中第" + (currentPersonIndex + 1) + "行的【测试编号】列，内容不能为空！");
                LogDao.addLog(log, oleDbConnection);
                this.loadErrorFlag = true;
            }
            return result;
        }

        //后台读取数据的方法
        private void backgroundLoadInfoAction()
        {
            //1、获取要读取的人数
            int allPage = 0;
            // RowCnt minus one rows are treated as people. With 1201 rows that gives 1200, and
            // 1200 % 500 = 200 leaves a partial page, so allPage becomes 1200 / 500 + 1 = 3.
            int allPersonCnt = testDataExcelTitleIndex.RowCnt - 1;
            if (allPersonCnt % onePagePersonalCnt > 0)
            {
                allPage = allPersonCnt / onePagePersonalCnt + 1;
            }
            else
            {
                allPage = allPersonCnt / onePagePersonalCnt;
            }

            // With one row or none in the sheet, the person count is zero or negative. Integer
            // division then leaves allPage at 0, and nothing is read.
            if (allPage > 0)
            {
                // This index runs across all pages and advances once per row handled. It supplies
                // the Excel row number in log messages and the progress percentage.
                int currentLoadPersonIndexNumber = 1;//当前正在读取的个人索引（从1开始）
                for (int currentPage = 1; currentPage <= allPage; currentPage++)
                {
                    //获取当前页所含的个人数
                    int currentCnt = getPersonCntOfCurrentPage(currentPage, allPage, allPersonCnt);
                    // currentCnt is positive whenever there are people to read. The section read
                    // spans rows index + 1 through index + currentCnt, the same one-row offset the
                    // log messages use, across columns 1 to ColCnt.
                    if (currentCnt > 0)
                    {
                        //获取当前页的基本信息
                        List<List<string>> personalInfoList = NpoiOperateExcel.
                            rowReadSection(testDataExcelTitleIndex.LoadFilePath, currentLoadPersonIndexNumber + 1,
                            currentLoadPersonIndexNumber + currentCnt, 1, testDataExcelTitleIndex.ColCnt, 1);
                        if (personalInfoList != null && personalInfoList.Count > 0)
                        {
                            //将结果写入到【数据库】                            
                            OleDbConnection oleDbConnection = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                            // A connection is opened for each page and closed in the finally
                            // block, even when an exception escapes the row loop.
                            if (oleDbConnection != null)
                            {
                                try
                                {
                                    foreach (List<string> singlePersonInfo in personalInfoList)
                                    {
                                        try
                                        {
                                            // Validation inside getItemtemplets logs through this
                                            // same connection. A row's bad cells are therefore
                                            // recorded while its valid items are still saved.
                                            Dictionary<int?, Itemtemplet> itemtempletDic = getItemtemplets(singlePersonInfo, currentLoadPersonIndexNumber, oleDbConnection);
                                            if (itemtempletDic != null && itemtempletDic.Count > 0)
                                            {
                                                foreach (var kv in itemtempletDic)
                                                {
                                                    // GradeFlag is set to 否 again before saving, the
                                                    // same value getItemtemplets already assigned.
                                                    kv.Value.GradeFlag = "否";
                                                    Itemtemplet oldItemtemplet = new Itemtemplet();
                                                    oldItemtemplet.Id = kv.Value.Id;
                                                    // An old Itemtemplet holding only the test ID is
                                                    // passed to the update along with the item id. A
                                                    // result of zero or less means no record was
                                                    // updated, so the record is added instead.
                                                    int updatedRowCnt = ItemtempletDao.updateItemtemplet(oldItemtemplet, kv.Value, false, oleDbConnection, kv.Key);
                                                    if (updatedRowCnt <= 0)
                                                    {
                                                        ItemtempletDao.addItemtemplet(kv.Value, oleDbConnection, kv.Key);
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // A row that throws is logged like a rejected row, and
                                            // the rest of the page is still imported.
                                            entity.Log log = new entity.Log();
                                            log.setAllLogInformation(DateTime.Now, "导入测试数据", "excel文件中第" + (currentLoadPersonIndexNumber + 1) + "行，导入时产生了异常！");
                                            LogDao.addLog(log, oleDbConnection);
                                            this.loadErrorFlag = true;
                                        }
                                        // Progress is the share of people handled so far and is
                                        // reported for rejected rows too. Person 600 of 1200
                                        // reports 600 * 100 / 1200 = 50.
                                        updateLoadBasicInfoPrompt(currentPage, allPage, currentLoadPersonIndexNumber * 100 / allPersonCnt);
                                        // The index advances after the report, so the next row's
                                        // log messages and progress use its own position.
                                        currentLoadPersonIndexNumber++;
                                    }
                                }
                                finally
                                {
                                    // Closing here releases the page's connection whether the rows
                                    // succeeded or not.
                                    AccessOperateTool.closeConnection(oleDbConnection);
                                }
                            }

                        }

                    }
                }
            }
        }
        #endregion

        #region 按键时间处理

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            List<object> param = (List<object>)e.Argument;
            // The first element of the worker argument names the job, and only the import job is
            // handled.
            string type = (string)param.ElementAt(0);
            if ("导入测试数据".Equals(type))
            {
                try
                {
                    // An exception escaping the whole import becomes a failure result rather than
                    // e.Error. RunWorkerCompleted then logs it and sets the error flag.
                    backgroundLoadInfoAction();                    
                }
                catch (Exception)
                {
                    List<object> returnList = new List<object>();
                    returnList.Add("导入测试数据");
                    returnList.Add("导入测试数据时产生了异常");
                    e.Result = returnList;
                    return;
                }

                // This point is reached only when no exception escaped. Row-level problems are
                // reported through loadErrorFlag, not through this result.
                List<object> returnListTwo = new List<object>();
                returnListTwo.Add("导入测试数据");
                returnListTwo.Add("导入测试数据完成");
                e.Result = returnListTwo;                    
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // This handler runs on the UI thread. UserState is the list built in
            // updateLoadBasicInfoPrompt, with the display text at index 1.
            List<object> param = (List<object>)e.UserState;
            if ("导入测试数据".Equals(param.ElementAt(0)))
            {
                int progressValue = e.ProgressPercentage;
                string textValue = (string)param.ElementAt(1);
                dynamicLoadingPB1.ProgressBarValue = progressValue;
                dynamicLoadingPB1.DynamicText = textValue;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // e.Result is read only when the worker was neither cancelled nor ended by an error,
            // because reading it after an error throws.
            if (!e.Cancelled && e.Error == null)
            {
                List<object> param = (List<object>)e.Result;
                if ("导入测试数据".Equals(param.ElementAt(0)))
                {
                    if ("导入测试数据时产生了异常".Equals(param.ElementAt(1)))
                    {
                        // A new connection is opened here because the worker's page connections
                        // are already closed. If none can be opened, the log entry is skipped but
                        // the flag is still set.
                        OleDbConnection connection = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                        if (connection != null)
                        {
                            entity.Log log = new entity.Log();
                            log.Timee = DateTime.Now;
                            log.Typee = "导入测试数据";
                            log.Commentt = "导入测试数据时产生了异常,可能是因为Excel内容不是文本格式！";
                            LogDao.addLog(log, connection);
                            AccessOperateTool.closeConnection(connection);
                        }
                        this.loadErrorFlag = true;
                        // Disposing and closing the form ends the ShowDialog call in
                        // startImportTestData, which then returns loadErrorFlag.
                        base.Dispose();
                        Close();
                    }
                    else if ("导入测试数据完成".Equals(param.ElementAt(1)))
                    {
                        // A clean finish closes the form without changing loadErrorFlag, so any
                        // row-level errors logged earlier are still reported.
                        base.Dispose();
                        Close();
                    }                    
                }                
            }
            else//后台作业被异常中断
            {               
                // On cancellation or an error, the form closes without setting loadErrorFlag, so
                // the caller sees only what the rows had flagged.
                base.Dispose();
                Close();
            }
        }
        #endregion

        #region 组成部分
        /// <summary>
        /// This control shows the percentage and text that ProgressChanged passes to it.
        /// </summary>
        private DynamicLoadingPB dynamicLoadingPB1;
        /// <summary>
        /// InitializeComponent enables progress reporting on this worker and wires its DoWork,
        /// ProgressChanged and RunWorkerCompleted handlers.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only during an explicit dispose, and only when it was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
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
            this.dynamicLoadingPB1.TitleText = "导入测试数据。。。";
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
            // ImportTestData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 105);
            this.Controls.Add(this.dynamicLoadingPB1);
            this.IsResize = false;
            this.Name = "ImportTestData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导入测试数据";
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
