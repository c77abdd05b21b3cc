/*
 * Imports standard scoring templates from a folder of .xls spreadsheets into the global Access
 * database, one file per test item, while a modal progress window stays on screen.
 * startImportStandardGradeTemplate starts the background worker and then blocks in ShowDialog. The
 * worker's DoWork scans the folder, checks each file's header row, and for each valid file runs
 * backgroundLoadInfoAction inside a transaction that replaces that item's templates. Progress
 * reaches the UI thread through ReportProgress, and RunWorkerCompleted closes the form, which lets
 * ShowDialog return. Row errors are written to the login database's log and set loadErrorFlag,
 * which the entry method returns to its caller.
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

namespace com.eldenix.www.forms.gradeMenu
{
    public partial class ImportStandardGradeTemplate : MyFormBase
    {
        /// <summary>
        /// Disposes the designer container along with the form; RunWorkerCompleted calls Dispose
        /// before Close, so this runs when the worker finishes.
        /// </summary>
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
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Progress control that fills the 450x105 form; backgroundWorker1_ProgressChanged sets its
        /// bar value and its progress text.
        /// </summary>
        private DynamicLoadingPB dynamicLoadingPB1;
        /// <summary>
        /// Runs the import off the UI thread; InitializeComponent enables WorkerReportsProgress,
        /// which ReportProgress requires, and wires all three handlers.
        /// </summary>
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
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
            this.dynamicLoadingPB1.DynamicText = "导入进度：0/0";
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
            this.dynamicLoadingPB1.TitleText = "导入标准评分模板。。。";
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
            // ImportStandardGradeTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 105);
            this.Controls.Add(this.dynamicLoadingPB1);
            this.Name = "ImportStandardGradeTemplate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导入标准评分模板";
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Folder to scan; set once by the constructor and read on the worker thread in DoWork.
        /// </summary>
        private string folderName;

        /// <summary>
        /// Set to true when a row fails validation or the import throws, and returned by
        /// startImportStandardGradeTemplate after the dialog closes. No shown code resets it, so a
        /// form instance reports errors from a single run.
        /// </summary>
        bool loadErrorFlag = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="folderName">输入的文件夹名</param>
        public ImportStandardGradeTemplate(string folderName)
        {
            // Designer setup must run first so backgroundWorker1 exists, with its handlers wired,
            // before startImportStandardGradeTemplate uses it.
            InitializeComponent();

            this.folderName = folderName;
        }

        /// <summary>
        /// 向外提供的入口方法，开始导入标准评分模板
        /// </summary>
        /// <returns>导入时是否产生了问题</returns>
        public bool startImportStandardGradeTemplate()
        {
            // Queues work only when the worker is idle; the dialog is shown either way.
            if (!this.backgroundWorker1.IsBusy)
            {
                // The first element is the task name that DoWork compares; any other name makes
                // DoWork do nothing.
                List<Object> taskList = new List<Object>();
                taskList.Add("导入标准评分模板");
                this.backgroundWorker1.RunWorkerAsync(taskList);
            }
            // ShowDialog blocks the caller until RunWorkerCompleted closes the form, so the flag
            // returned next reflects the finished import.
            this.ShowDialog();
            return loadErrorFlag;
        }

        /// <summary>
        /// 更新进度条
        /// </summary>
        /// <param name="currentPage">当前执行到哪一个文件</param>
        /// <param name="allPage">一共执行几个文件</param>
        /// <param name="progressValue">当前进度条进度</param>
        private void updateLoadBasicInfoPrompt(int currentPage, int allPage, int progressValue)
        {
            // Puts the task name at index 0 and the display text at index 1, the layout
            // backgroundWorker1_ProgressChanged reads.
            List<Object> updateInfoList = new List<Object>();
            updateInfoList.Add("导入标准评分模板");
            updateInfoList.Add("导入进度：" + currentPage + "/" + allPage);
            // ReportProgress raises ProgressChanged on the UI thread that started the worker, so
            // the control is never touched from the worker thread.
            this.backgroundWorker1.ReportProgress(progressValue, updateInfoList);
            // Sleep(0) gives up the rest of the worker's time slice so other ready threads, such
            // as the UI thread, can run.
            Thread.Sleep(0);
        }

        /// <returns>是否有模板行写入（为false时调用方回滚事务，保留原有模板）</returns>
        private bool backgroundLoadInfoAction(OleDbConnection globalOleDbConnection, OleDbConnection loginOleDbConnection, string fileName, int? itemID, 
            GradeTemplateExcelTitleIndex gradeTemplateExcelTitleIndex)
        {
            //先删除原有标准评分模板信息
            Studentscoretemplets studentscoretemplets = new Studentscoretemplets();
            studentscoretemplets.ItemId = itemID;
            // The item's existing templates are deleted before any row is checked, inside the
            // caller's transaction, so the delete is undone when no row is saved.
            StudentscoretempletsDao.deleteStudentscoretemplets(studentscoretemplets, globalOleDbConnection);

            //读取评分模板文件内的数据
            List<List<string>> rowDataList=NpoiOperateExcel.rowReadSection(gradeTemplateExcelTitleIndex.FilePath, 2, gradeTemplateExcelTitleIndex.RowCnt.Value,
                1, gradeTemplateExcelTitleIndex.ColCnt.Value, 1);
            // Data rows are read from sheet row 2, below the header, through RowCnt; if none come
            // back the method returns false and the caller rolls back the delete.
            if (rowDataList != null && rowDataList.Count > 0)
            {
                Log log;
                int currentRow;

                string cellText;//临时字符串存储器

                // Collects rows that passed every check; nothing is inserted until the whole file
                // has been scanned.
                List<Studentscoretemplets> studentscoretempletsTempList = new List<Studentscoretemplets>();

                // Starts at 1 and is incremented at the top of each pass, so log messages use
                // sheet row numbers and skipped rows still advance the count. Example: the third
                // list entry is logged as row 4.
                currentRow = 1;
                foreach (List<string> strList in rowDataList)
                {
                    currentRow++;
                    // A fresh object per row; the ItemId set here ties every inserted template to
                    // the item named by the file.
                    studentscoretemplets = new Studentscoretemplets();
                    studentscoretemplets.ItemId = itemID;

                    //评分编号
                    cellText = strList[gradeTemplateExcelTitleIndex.GradeID.Value];
                    // A cell counts as empty when it is null, empty or only white space, the same
                    // test used for the text columns below. On a failure the row is logged with
                    // file name and row number, the flag is set and continue skips the rest of the
                    // row, so each bad row gets one log entry, for its first bad column.
                    if (!string.IsNullOrEmpty(cellText) && !string.IsNullOrEmpty(cellText.Trim()))
                    {
                        studentscoretemplets.GradeId = cellText.Trim();
                    }
                    else
                    {
                        log = new Log();
                        log.setAllLogInformation(DateTime.Now, "导入标准评分模板", 
                            "【" + fileName + "】文件中第" + currentRow + "行的【评分编号】列，内容不能为空！");
                        LogDao.addLog(log, loginOleDbConnection);
                        loadErrorFlag = true;
                        continue;
                    }

                    //性别
                    cellText = strList[gradeTemplateExcelTitleIndex.Sex.Value];
                    if (!string.IsNullOrEmpty(cellText) && !string.IsNullOrEmpty(cellText.Trim()))
                    {
                        // Only the exact trimmed values 男 or 女 are accepted; anything else is
                        // logged and the row skipped.
                        if ("男".Equals(cellText.Trim()) || "女".Equals(cellText.Trim()))
                        {
                            studentscoretemplets.Sex = cellText.Trim();
                        }
                        else
                        {
                            log = new Log();
                            log.setAllLogInformation(DateTime.Now, "导入标准评分模板",
                                "【" + fileName + "】文件中第" + currentRow + "行的【性别】列，内容只能为‘男’或‘女’！");
                            LogDao.addLog(log, loginOleDbConnection);
                            loadErrorFlag = true;
                            continue;
                        }
                    }
                    else
                    {
                        log = new Log();
                        log.setAllLogInformation(DateTime.Now, "导入标准评分模板",
                            "【" + fileName + "】文件中第" + currentRow + "行的【性别】列，内容不能为空！");
                        LogDao.addLog(log, loginOleDbConnection);
                        loadErrorFlag = true;
                        continue;
                    }

                    //下限成绩
                    cellText = strList[gradeTemplateExcelTitleIndex.LowerScore.Value];
                    if (!string.IsNullOrEmpty(cellText) && !string.IsNullOrEmpty(cellText.Trim()))
                    {
                        // The score text is converted using the item's name and unit from
                        // GlobalData.ItemListForID; a null result means the text is not in a
                        // format the conversion accepts for that item.
                        studentscoretemplets.LowerScore = GlobalData.getFloatScoreFromString(GlobalData.ItemListForID[itemID].Name,
                            GlobalData.ItemListForID[itemID].Unit, cellText.Trim());
                        if (!studentscoretemplets.LowerScore.HasValue)
                        {
                            log = new Log();
                            log.setAllLogInformation(DateTime.Now, "导入标准评分模板",
                                "【" + fileName + "】文件中第" + currentRow + "行的【下限成绩】列，内容格式不合法！");
                            LogDao.addLog(log, loginOleDbConnection);
                            loadErrorFlag = true;
                            continue;
                        }
                    }
                    else
                    {
                        log = new Log();
                        log.setAllLogInformation(DateTime.Now, "导入标准评分模板",
                            "【" + fileName + "】文件中第" + currentRow + "行的【下限成绩】列，内容不能为空！");
                        LogDao.addLog(log, loginOleDbConnection);
                        loadErrorFlag = true;
                        continue;
                    }

                    //上限成绩
                    cellText = strList[gradeTemplateExcelTitleIndex.TopScore.Value];
                    if (!string.IsNullOrEmpty(cellText) && !string.IsNullOrEmpty(cellText.Trim()))
                    {
                        // Converted with the same item-specific conversion as the lower score.
                        studentscoretemplets.TopScore = GlobalData.getFloatScoreFromString(GlobalData.ItemListForID[itemID].Name,
                            GlobalData.ItemListForID[itemID].Unit, cellText.Trim());
                        if (!studentscoretemplets.TopScore.HasValue)
                        {
                            log = new Log();
                            log.setAllLogInformation(DateTime.Now, "导入标准评分模板",
                                "【" + fileName + "】文件中第" + currentRow + "行的【上限成绩】列，内容格式不合法！");
                            LogDao.addLog(log, loginOleDbConnection);
                            loadErrorFlag = true;
                            continue;
                        }
                    }
                    else
                    {
                        log = new Log();
                        log.setAllLogInformation(DateTime.Now, "导入标准评分模板",
                            "【" + fileName + "】文件中第" + currentRow + "行的【上限成绩】列，内容不能为空！");
                        LogDao.addLog(log, loginOleDbConnection);
                        loadErrorFlag = true;
                        continue;
                    }

                    //下限体重
                    if (gradeTemplateExcelTitleIndex.LowerWeight != null)
                    {
                        // This column is optional: it is read only when DoWork found a 下限体重
                        // header, and an empty cell leaves LowerWeight unset instead of failing
                        // the row.
                        cellText = strList[gradeTemplateExcelTitleIndex.LowerWeight.Value];
                        if (!string.IsNullOrEmpty(cellText) && !string.IsNullOrEmpty(cellText.Trim()))
                        {
                            try
                            {
                                // float.Parse follows the current culture and throws on text it
                                // cannot read, which the catch turns into a logged, skipped row.
                                studentscoretemplets.LowerWeight = float.Parse(cellText.Trim());
                            }
                            catch (Exception)
                            {
                                log = new Log();
                                log.setAllLogInformation(DateTime.Now, "导入标准评分模板",
                                    "【" + fileName + "】文件中第" + currentRow + "行的【下限体重】列，内容不是合法数字！");
                                LogDao.addLog(log, loginOleDbConnection);
                                loadErrorFlag = true;
                                continue;
                            }
                        }
                    }

                    //上限体重
                    if (gradeTemplateExcelTitleIndex.TopWeight != null)
                    {
                        // Same optional handling as the lower weight, keyed on the 上限体重 header.
                        cellText = strList[gradeTemplateExcelTitleIndex.TopWeight.Value];
                        if (!string.IsNullOrEmpty(cellText) && !string.IsNullOrEmpty(cellText.Trim()))
                        {
                            try
                            {
                                studentscoretemplets.TopWeight = float.Parse(cellText.Trim());
                            }
                            catch (Exception)
                            {
                                log = new Log();
                                log.setAllLogInformation(DateTime.Now, "导入标准评分模板",
                                    "【" + fileName + "】文件中第" + currentRow + "行的【上限体重】列，内容不是合法数字！");
                                LogDao.addLog(log, loginOleDbConnection);
                                loadErrorFlag = true;
                                continue;
                            }
                        }
                    }

                    //得分
                    try
                    {
                        // There is no empty check here: a blank cell makes float.Parse throw, so
                        // it is reported as not a valid number rather than as empty.
                        studentscoretemplets.Grade = float.Parse(strList[gradeTemplateExcelTitleIndex.Grade.Value].Trim());
                    }
                    catch (Exception)
                    {
                        log = new Log();
                        log.setAllLogInformation(DateTime.Now, "导入标准评分模板",
                            "【" + fileName + "】文件中第" + currentRow + "行的【得分】列，内容不是合法数字！");
                        LogDao.addLog(log, loginOleDbConnection);
                        loadErrorFlag = true;
                        continue;
                    }

                    //等级
                    cellText = strList[gradeTemplateExcelTitleIndex.Rank.Value];
                    // 等级, 是否合格 and 评价 headers are required, but their cells may be blank in a row;
                    // blank cells leave the fields unset.
                    if (!string.IsNullOrEmpty(cellText) && !string.IsNullOrEmpty(cellText.Trim()))
                    {
                        studentscoretemplets.Rank = cellText.Trim();
                    }

                    //是否合格
                    cellText = strList[gradeTemplateExcelTitleIndex.Result.Value];
                    if (!string.IsNullOrEmpty(cellText) && !string.IsNullOrEmpty(cellText.Trim()))
                    {
                        studentscoretemplets.Result = cellText.Trim();
                    }

                    //评价
                    cellText = strList[gradeTemplateExcelTitleIndex.P_ES.Value];
                    if (!string.IsNullOrEmpty(cellText) && !string.IsNullOrEmpty(cellText.Trim()))
                    {
                        studentscoretemplets.P_ES = cellText.Trim();
                    }

                    // Reached only when no check above hit continue.
                    studentscoretempletsTempList.Add(studentscoretemplets);
                }

                //执行批量更新操作
                foreach (Studentscoretemplets studentscoretempletsForOne in studentscoretempletsTempList)
                {
                    // Rows are inserted only after every row has been validated, but a row that
                    // failed is simply left out; the valid rows of the same file are still saved.
                    // An insert that fails throws, so the caller rolls the whole file back.
                    if (StudentscoretempletsDao.addStudentscoretemplets(studentscoretempletsForOne, globalOleDbConnection) == 0)
                    {
                        // Throwing here, rather than returning false, makes DoWork roll back this
                        // file and then stop processing the remaining files.
                        throw new Exception("【" + fileName + "】文件中的标准评分模板写入失败");
                    }
                }
                // True as soon as one row was valid, even if other rows of the file failed and
                // were logged.
                return studentscoretempletsTempList.Count > 0;
            }
            // No data rows were read, so the caller rolls back and the item's earlier templates
            // are kept.
            return false;
        }

        /// <summary>
        /// Runs on a worker thread: walks the folder, validates each file's header, imports each
        /// valid file in its own transaction and reports progress after every file.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the list built in startImportStandardGradeTemplate; its first
            // element selects the task.
            List<Object> taskList = e.Argument as List<Object>;
            string taskName = taskList.ElementAt(0) as string;
            if ("导入标准评分模板".Equals(taskName))
            {
                // Templates go to the global database and validation messages to the login
                // database, on separate connections, so rolling back a file's transaction leaves
                // its log entries in place.
                OleDbConnection globalOleDbConnection = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
                OleDbConnection loginOleDbConnection = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                try
                {
                    // If either connection is null, nothing is imported and the worker falls
                    // through to the completion result below.
                    if (globalOleDbConnection != null && loginOleDbConnection != null)
                    {
                        if (!string.IsNullOrEmpty(folderName) && Directory.Exists(folderName))
                        {
                            DirectoryInfo dirInfo = new DirectoryInfo(folderName);
                            // GetFiles lists only the folder's top level; subfolders are not
                            // searched.
                            FileInfo[] files = dirInfo.GetFiles();
                            if (files != null && files.Length > 0)
                            {
                                int currentFileOrder = 0;
                                foreach (FileInfo file in files)
                                {
                                    string filepath = file.FullName;
                                    string filename = file.Name;
                                    // Only names ending in .xls match; .xlsx files and names with
                                    // an upper-case extension are skipped.
                                    if (filename.EndsWith(".xls"))
                                    {
                                        // The file name without .xls must equal an item name, e.g.
                                        // A.xls maps to item A; files that match no item are
                                        // skipped without a log entry.
                                        string itemName = filename.Replace(".xls", "");
                                        if (GlobalData.ItemListForName.ContainsKey(itemName))
                                        {
                                            int? itemID = GlobalData.ItemListForName[itemName].Id;
                                            int row = NpoiOperateExcel.rowORcolAllCount(filepath, 1, true);
                                            int col = NpoiOperateExcel.rowORcolAllCount(filepath, 1, false);
                                            // Needs a header plus at least one data row, and at
                                            // least eight columns, one per required header;
                                            // smaller sheets are skipped.
                                            if (row >= 2 && col >= 8)
                                            {
                                                // Reads only row 1, the header, across all columns.
                                                List<List<string>> titleStrList = NpoiOperateExcel.rowReadSection(filepath, 1, 1, 1, col, 1);
                                                if (titleStrList != null && titleStrList.Count > 0)
                                                {
                                                    List<string> titleList = titleStrList[0];
                                                    //判断文件是否合法，必须包含“评分编号”、“性别”、“下限成绩”、“上限成绩”、“得分”、“等级”、“是否合格”、“评价”八列
                                                    if (titleList.Contains("评分编号") && titleList.Contains("性别") &&
                                                        titleList.Contains("下限成绩") && titleList.Contains("上限成绩") &&
                                                        titleList.Contains("得分") && titleList.Contains("等级") &&
                                                        titleList.Contains("是否合格") && titleList.Contains("评价"))
                                                    {
                                                        GradeTemplateExcelTitleIndex gradeTemplateExcelTitleIndex = new GradeTemplateExcelTitleIndex();
                                                        gradeTemplateExcelTitleIndex.RowCnt = row;
                                                        gradeTemplateExcelTitleIndex.ColCnt = col;
                                                        gradeTemplateExcelTitleIndex.FilePath = filepath;
                                                        // IndexOf gives 0-based positions in the header
                                                        // list, which backgroundLoadInfoAction uses to pick
                                                        // cells from each data row, so columns may appear in
                                                        // any order; with duplicate headers the first
                                                        // occurrence is used.
                                                        gradeTemplateExcelTitleIndex.GradeID = titleList.IndexOf("评分编号");
                                                        gradeTemplateExcelTitleIndex.Sex = titleList.IndexOf("性别");
                                                        gradeTemplateExcelTitleIndex.LowerScore = titleList.IndexOf("下限成绩");
                                                        gradeTemplateExcelTitleIndex.TopScore = titleList.IndexOf("上限成绩");
                                                        gradeTemplateExcelTitleIndex.Grade = titleList.IndexOf("得分");
                                                        gradeTemplateExcelTitleIndex.Rank = titleList.IndexOf("等级");
                                                        gradeTemplateExcelTitleIndex.Result = titleList.IndexOf("是否合格");
                                                        gradeTemplateExcelTitleIndex.P_ES = titleList.IndexOf("评价");
                                                        // The weight indexes stay null when their headers
                                                        // are absent, which tells backgroundLoadInfoAction
                                                        // to skip those columns.
                                                        if (titleList.Contains("下限体重"))
                                                        {
                                                            gradeTemplateExcelTitleIndex.LowerWeight = titleList.IndexOf("下限体重");
                                                        }
                                                        if (titleList.Contains("上限体重"))
                                                        {
                                                            gradeTemplateExcelTitleIndex.TopWeight = titleList.IndexOf("上限体重");
                                                        }

                                                        //删除原有模板和写入新模板在同一个事务里：出错或没有一行合格时回滚，保留该项目原有的模板
                                                        OleDbTransaction transaction = AccessOperateTool.beginTransaction(globalOleDbConnection);
                                                        try
                                                        {
                                                            // Commits only when at least one row was inserted; a
                                                            // false result rolls back, undoing the delete of the
                                                            // old templates too.
                                                            if (backgroundLoadInfoAction(globalOleDbConnection, loginOleDbConnection, filename, itemID, gradeTemplateExcelTitleIndex))
                                                            {
                                                                AccessOperateTool.transactionCommit(transaction);
                                                            }
                                                            else
                                                            {
                                                                AccessOperateTool.transactionRollback(transaction);
                                                            }
                                                        }
                                                        catch (Exception)
                                                        {
                                                            // Rolls back this file before rethrowing, so the
                                                            // outer catch ends the run; files committed earlier
                                                            // stay in the database.
                                                            AccessOperateTool.transactionRollback(transaction);
                                                            throw;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Counted for every file in the folder, skipped ones included,
                                    // so the bar reaches 100 at the last file.
                                    currentFileOrder++;
                                    // Integer percentage: with 4 files, after the third the bar
                                    // shows 3*100/4 = 75 and the text reads 导入进度：3/4.
                                    updateLoadBasicInfoPrompt(currentFileOrder, files.Length, (currentFileOrder * 100) / files.Length);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception ends the whole run; the marker text at index 1 tells
                    // RunWorkerCompleted to log the failure and set the error flag.
                    List<Object> resultList = new List<Object>();
                    resultList.Add("导入标准评分模板");
                    resultList.Add("导入标准评分模板时产生了异常");

                    e.Result = resultList;
                    // The finally block below still closes both connections after this return.
                    return;
                }
                finally
                {
                    AccessOperateTool.closeConnection(globalOleDbConnection);
                    AccessOperateTool.closeConnection(loginOleDbConnection);
                }

                // Reached whenever no exception occurred, including when a connection or the
                // folder was unavailable.
                List<Object> taskList2 = new List<Object>();
                taskList2.Add("导入标准评分模板");
                taskList2.Add("导入标准评分模板完成");

                e.Result = taskList2;
            }
        }

        /// <summary>
        /// Runs on the UI thread; takes the percentage from the event and the progress text from
        /// index 1 of the list built by updateLoadBasicInfoPrompt.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            List<Object> updateInfoList = e.UserState as List<Object>;
            string taskString = updateInfoList.ElementAt(0) as string;
            if ("导入标准评分模板".Equals(taskString))
            {
                int updateProgressValue = e.ProgressPercentage;
                string updateProgressText = updateInfoList.ElementAt(1) as string;

                this.dynamicLoadingPB1.ProgressBarValue = updateProgressValue;
                this.dynamicLoadingPB1.DynamicText = updateProgressText;
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends and is what closes the form, letting ShowDialog
        /// in startImportStandardGradeTemplate return.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // BackgroundWorker throws when e.Result is read while Error is set, so a cancelled or
            // failed run skips straight to closing.
            if (!e.Cancelled && e.Error == null)
            {
                List<Object> resultList = e.Result as List<Object>;
                string taskString = resultList.ElementAt(0) as string;
                if ("导入标准评分模板".Equals(taskString))
                {
                    if ("导入标准评分模板时产生了异常".Equals(resultList.ElementAt(1)))
                    {
                        // The worker's connections were closed in its finally block, so a fresh
                        // login-database connection is opened just to record the failure; if it
                        // cannot be opened the log entry is skipped but the flag is still set.
                        OleDbConnection conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                        if (conn != null)
                        {
                            Log myLog = new Log();
                            myLog.Timee = DateTime.Now;
                            myLog.Typee = "导入标准评分模板";
                            myLog.Commentt = "导入标准评分模板时产生了异常,可能是因为Excel内容不是文本格式！";
                            LogDao.addLog(myLog, conn);
                            AccessOperateTool.closeConnection(conn);
                        }

                        // Marks the run as failed for the caller of
                        // startImportStandardGradeTemplate.
                        loadErrorFlag = true;
                        this.Dispose();
                        this.Close();
                    }
                    else if ("导入标准评分模板完成".Equals(resultList.ElementAt(1)))
                    {
                        // A normal finish leaves loadErrorFlag as the row checks set it.
                        this.Dispose();
                        this.Close();
                    }
                }
            }
            else
            {
                // A cancelled or errored run closes the form without changing loadErrorFlag.
                this.Dispose();
                this.Close();
            }
        }
    }
}
