/*
 * Imports age-based score templates from the .xls files in a chosen folder, replacing an item's
 * stored templates with the rows of the file named after that item.
 * startImportNationalGradeTemplate starts the background worker and blocks in a modal progress
 * dialog. DoWork scans the folder, checks each file's header row, and hands each accepted file to
 * backgroundLoadInfoAction inside its own transaction on the global database. Row-level problems
 * become log entries in the login database and only raise loadErrorFlag, while an exception stops
 * the scan. The completion handler logs any failure, then disposes and closes the form, which lets
 * the modal call return loadErrorFlag.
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
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace com.eldenix.www.forms.gradeMenu
{
    public class ImportNationalGradeTemplate : MyFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private DynamicLoadingPB dynamicLoadingPB1;
        /// <summary>
        /// Does the import off the UI thread while the modal dialog shows progress; its handlers
        /// are attached in InitializeComponent.
        /// </summary>
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Starts false and is only ever set to true: by a rejected row, or by the failure branch
        /// of the completion handler after a caught import exception.
        /// startImportNationalGradeTemplate returns it once the dialog closes.
        /// </summary>
        private bool loadErrorFlag = false;
        /// <summary>
        /// Directory whose top-level files are scanned; subfolders are not searched because
        /// GetFiles is called without a search option.
        /// </summary>
        String folderName;
        public ImportNationalGradeTemplate(String folderName)
        {
            InitializeComponent();
            this.folderName = folderName;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the progress control and wires the worker's three events. WorkerReportsProgress
        /// must stay true, because ReportProgress throws an InvalidOperationException on a worker
        /// that does not report progress.
        /// </summary>
        private void InitializeComponent()
        {
            this.dynamicLoadingPB1 = new DynamicLoadingPB();
            this.backgroundWorker1 = new BackgroundWorker();
            this.SuspendLayout();
            // 
            // dynamicLoadingPB1
            // 
            this.dynamicLoadingPB1.BackColor = Color.FromArgb(140, 180, 250);
            this.dynamicLoadingPB1.DynamicText = "导入进度：0/0";
            this.dynamicLoadingPB1.DynamicTextFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dynamicLoadingPB1.DynamicTextForeColor = SystemColors.ControlText;
            this.dynamicLoadingPB1.Location = new Point(0, 0);
            this.dynamicLoadingPB1.Maximum = 100;
            this.dynamicLoadingPB1.Minimum = 0;
            this.dynamicLoadingPB1.MinimumSize = new Size(450, 105);
            this.dynamicLoadingPB1.Name = "dynamicLoadingPB1";
            this.dynamicLoadingPB1.ProgressBarValue = 0;
            this.dynamicLoadingPB1.Size = new Size(450, 105);
            this.dynamicLoadingPB1.TabIndex = 0;
            this.dynamicLoadingPB1.TitleText = "导入国民评分模板。。。";
            this.dynamicLoadingPB1.TitleTextFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dynamicLoadingPB1.TitleTextForeColor = SystemColors.ControlText;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // ImportNationalGradeTemplate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(450, 105);
            this.Controls.Add(this.dynamicLoadingPB1);
            this.Name = "ImportNationalGradeTemplate";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "导入国民评分模板";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Starts the import only if the worker is idle, then blocks in ShowDialog until the
        /// completion handler closes the form, so the returned flag already reflects the whole run.
        /// The first list element names the operation and is the value that DoWork, ProgressChanged
        /// and RunWorkerCompleted compare against.
        /// </summary>
        public bool startImportNationalGradeTemplate()
        {
            if (!backgroundWorker1.IsBusy)
            {
                List<object> states1 = new List<object>();
                states1.Add("导入国民评分模板");
                backgroundWorker1.RunWorkerAsync(states1);
            }
            ShowDialog();
            return loadErrorFlag;
        }

        /// <summary>
        /// Called on the worker thread; ReportProgress hands the percentage and the list to
        /// ProgressChanged on the UI thread. For file 3 of 8 the text reads 3/8 and the caller
        /// passes 3 * 100 / 8 = 37 under integer division.
        /// </summary>
        private void updateLoadBasicInfoPrompt(int currentPage, int allPage, int progressValue)
        {
            List<object> states1 = new List<object>();
            states1.Add("导入国民评分模板");
            states1.Add("导入进度：" + currentPage + "/" + allPage);
            backgroundWorker1.ReportProgress(progressValue, states1);
            // Sleep(0) gives up the rest of the worker thread's time slice.
            System.Threading.Thread.Sleep(0);
        }

        /// <summary>
        /// Deletes all existing templates for itemID before reading, inside the caller's
        /// transaction, which is rolled back when every new row is rejected. Each row stops at its
        /// first bad field, gets one log entry, and is skipped. Returns whether any row was saved.
        /// </summary>
        private bool backgroundLoadInfoAction(OleDbConnection globalOleDbConnection, OleDbConnection loginOleDbConnection, String fileName, Nullable<int> itemID, GradeTemplateExcelTitleIndex gradeTemplateExcelTitleIndex)
        {
            Agescoretemplets deleteCondition = new Agescoretemplets();
            deleteCondition.ItemId = itemID;
            AgescoretempletsDao.deleteAgescoretemplets(deleteCondition, globalOleDbConnection);

            // Reads from row 2 through RowCnt, the data below the header row, across all ColCnt
            // columns. Each inner list holds one row's cell text, indexed by the 0-based header
            // positions found in DoWork.
            List<List<String>> result = NpoiOperateExcel.rowReadSection(gradeTemplateExcelTitleIndex.FilePath, 2, gradeTemplateExcelTitleIndex.RowCnt.Value, 1, gradeTemplateExcelTitleIndex.ColCnt.Value, 1);
            if (result != null && result.Count > 0)
            {
                // One Log instance is reused for every message; setAllLogInformation overwrites
                // its fields before each addLog call.
                Log log = new Log();
                // Incremented before each row is processed, so the first data row is reported as
                // row 2 and the fourth as row 5. This matches the sheet's numbering, with the
                // header as row 1.
                int currentRow = 1;
                List<Agescoretemplets> agescoretempletsList = new List<Agescoretemplets>();
                foreach (List<String> line in result)
                {
                    currentRow++;
                    Agescoretemplets agescoretemplets = new Agescoretemplets();
                    agescoretemplets.ItemId = itemID;
                    // The catch also covers a null cell, whose Trim throws, as well as text that
                    // float.Parse rejects under the current culture's number format. Every
                    // rejection logs through the login connection, which is outside the
                    // transaction, so the messages are kept even when the caller rolls back.
                    try
                    {
                        agescoretemplets.LowerAge = float.Parse(line[gradeTemplateExcelTitleIndex.LowerAge.Value].Trim());
                    }
                    catch (Exception e)
                    {
                        log.setAllLogInformation(DateTime.Now, "导入国民评分模板", "【" + fileName + "】文件中第" + currentRow + "行的【下限年龄】列，内容不是合法数字！");
                        LogDao.addLog(log, loginOleDbConnection);
                        loadErrorFlag = true;
                        continue;
                    }

                    try
                    {
                        agescoretemplets.TopAge = float.Parse(line[gradeTemplateExcelTitleIndex.TopAge.Value].Trim());
                    }
                    catch (Exception e)
                    {
                        log.setAllLogInformation(DateTime.Now, "导入国民评分模板", "【" + fileName + "】文件中第" + currentRow + "行的【上限年龄】列，内容不是合法数字！");
                        LogDao.addLog(log, loginOleDbConnection);
                        loadErrorFlag = true;
                        continue;
                    }

                    // The sex cell must be non-blank and, after trimming, exactly 男 or 女; anything
                    // else rejects the row.
                    String cellText = line[gradeTemplateExcelTitleIndex.Sex.Value];
                    if (!string.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                    {
                        if ("男".Equals(cellText.Trim()) || "女".Equals(cellText.Trim()))
                        {
                            agescoretemplets.Sex = cellText.Trim();
                        }
                        else
                        {
                            log.setAllLogInformation(DateTime.Now, "导入国民评分模板", "【" + fileName + "】文件中第" + currentRow + "行的【性别】列，内容只能为‘男’或‘女’！");
                            LogDao.addLog(log, loginOleDbConnection);
                            loadErrorFlag = true;
                            continue;
                        }
                    }
                    else
                    {
                        log.setAllLogInformation(DateTime.Now, "导入国民评分模板", "【" + fileName + "】文件中第" + currentRow + "行的【性别】列，内容不能为空！");
                        LogDao.addLog(log, loginOleDbConnection);
                        loadErrorFlag = true;
                        continue;
                    }

                    cellText = line[gradeTemplateExcelTitleIndex.LowerScore.Value];
                    if (!string.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                    {
                        // The item's name and unit from GlobalData decide how the score text
                        // becomes a float. A null result means the text did not fit that item's
                        // format, and the row is rejected.
                        agescoretemplets.LowerScore = GlobalData.getFloatScoreFromString(GlobalData.ItemListForID[itemID].Name, GlobalData.ItemListForID[itemID].Unit, cellText.Trim());
                        if (agescoretemplets.LowerScore == null)
                        {
                            log.setAllLogInformation(DateTime.Now, "导入国民评分模板", "【" + fileName + "】文件中第" + currentRow + "行的【下限成绩】列，内容格式不合法！");
                            LogDao.addLog(log, loginOleDbConnection);
                            loadErrorFlag = true;
                            continue;
                        }
                    }
                    else
                    {
                        log.setAllLogInformation(DateTime.Now, "导入国民评分模板", "【" + fileName + "】文件中第" + currentRow + "行的【下限成绩】列，内容不能为空！");
                        LogDao.addLog(log, loginOleDbConnection);
                        loadErrorFlag = true;
                        continue;
                    }

                    cellText = line[gradeTemplateExcelTitleIndex.TopScore.Value];
                    if (!string.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                    {
                        agescoretemplets.TopScore = GlobalData.getFloatScoreFromString(GlobalData.ItemListForID[itemID].Name, GlobalData.ItemListForID[itemID].Unit, cellText.Trim());
                        if (agescoretemplets.TopScore == null)
                        {
                            log.setAllLogInformation(DateTime.Now, "导入国民评分模板", "【" + fileName + "】文件中第" + currentRow + "行的【上限成绩】列，内容格式不合法！");
                            LogDao.addLog(log, loginOleDbConnection);
                            loadErrorFlag = true;
                            continue;
                        }
                    }
                    else
                    {
                        log.setAllLogInformation(DateTime.Now, "导入国民评分模板", "【" + fileName + "】文件中第" + currentRow + "行的【上限成绩】列，内容不能为空！");
                        LogDao.addLog(log, loginOleDbConnection);
                        loadErrorFlag = true;
                        continue;
                    }

                    // The weight columns are optional in the header. When present, a blank cell
                    // leaves the weight unset, and only non-numeric text rejects the row.
                    if (gradeTemplateExcelTitleIndex.LowerWeight != null)
                    {
                        cellText = line[gradeTemplateExcelTitleIndex.LowerWeight.Value];
                        if (!string.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                        {
                            try
                            {
                                agescoretemplets.LowerWeight = float.Parse(cellText.Trim());
                            }
                            catch (Exception e)
                            {
                                log.setAllLogInformation(DateTime.Now, "导入国民评分模板", "【" + fileName + "】文件中第" + currentRow + "行的【下限体重】列，内容不是合法数字！");
                                LogDao.addLog(log, loginOleDbConnection);
                                loadErrorFlag = true;
                                continue;
                            }
                        }
                    }

                    if (gradeTemplateExcelTitleIndex.TopWeight != null)
                    {
                        cellText = line[gradeTemplateExcelTitleIndex.TopWeight.Value];
                        if (!string.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                        {
                            try
                            {
                                agescoretemplets.TopWeight = float.Parse(cellText.Trim());
                            }
                            catch (Exception e)
                            {
                                log.setAllLogInformation(DateTime.Now, "导入国民评分模板", "【" + fileName + "】文件中第" + currentRow + "行的【上限体重】列，内容不是合法数字！");
                                LogDao.addLog(log, loginOleDbConnection);
                                loadErrorFlag = true;
                                continue;
                            }
                        }
                    }

                    // Grade has no blank check: an empty cell fails the parse and is reported as
                    // not a valid number, as the age columns are.
                    try
                    {
                        agescoretemplets.Grade = float.Parse(line[gradeTemplateExcelTitleIndex.Grade.Value].Trim());
                    }
                    catch (Exception e)
                    {
                        log.setAllLogInformation(DateTime.Now, "导入国民评分模板", "【" + fileName + "】文件中第" + currentRow + "行的【得分】列，内容不是合法数字！");
                        LogDao.addLog(log, loginOleDbConnection);
                        loadErrorFlag = true;
                        continue;
                    }

                    // The rank, result and evaluation titles must exist in the header, but a blank
                    // cell here is allowed and simply leaves the property unset.
                    cellText = line[gradeTemplateExcelTitleIndex.Rank.Value];
                    if (!string.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                    {
                        agescoretemplets.Rank = cellText.Trim();
                    }

                    cellText = line[gradeTemplateExcelTitleIndex.Result.Value];
                    if (!string.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                    {
                        agescoretemplets.Result = cellText.Trim();
                    }

                    cellText = line[gradeTemplateExcelTitleIndex.P_ES.Value];
                    if (!string.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                    {
                        agescoretemplets.P_ES = cellText.Trim();
                    }

                    // Reached only by rows that passed every check above; any continue skips this
                    // add.
                    agescoretempletsList.Add(agescoretemplets);
                }
                // Inserts run only after the whole sheet has been parsed, so rejected rows never
                // reach the database. An insert that fails throws, so the caller rolls the whole
                // file back.
                foreach (Agescoretemplets agescoretempletsForOne in agescoretempletsList)
                {
                    if (AgescoretempletsDao.addAgescoretemplets(agescoretempletsForOne, globalOleDbConnection) == 0)
                    {
                        throw new Exception("【" + fileName + "】文件中的国民评分模板写入失败");
                    }
                }
                // With 10 data rows of which 3 are rejected, 7 rows are inserted and this returns
                // true, while loadErrorFlag is also true.
                return agescoretempletsList.Count > 0;
            }
            // An empty or null read returns false with no log entry and without setting
            // loadErrorFlag.
            return false;
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it touches no controls and reports progress only
        /// through updateLoadBasicInfoPrompt.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            List<object> states1 = (List<object>)e.Argument;
            String comdName = (String)states1.ElementAt(0);
            if ("导入国民评分模板".Equals(comdName))
            {
                // Templates and their transaction use the global database, while log entries go
                // through a separate login-database connection and so are written independently of
                // that transaction. If either connection is null, the file scan is skipped
                // entirely.
                OleDbConnection globalOleDbConnection = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
                OleDbConnection loginOleDbConnection = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                try
                {
                    if (globalOleDbConnection != null && loginOleDbConnection != null)
                    {
                        if (!string.IsNullOrEmpty(folderName) && Directory.Exists(folderName))
                        {
                            DirectoryInfo theFolder = new DirectoryInfo(folderName);
                            FileInfo[] theFiles = theFolder.GetFiles();
                            if (theFiles != null && theFiles.Length > 0)
                            {
                                int index = 0;
                                foreach (FileInfo nextFile in theFiles)
                                {
                                    String loadFile = nextFile.FullName;
                                    String fileName = nextFile.Name;
                                    // 将文件的名称与itemName匹配上
                                    if (fileName.EndsWith(".xls"))
                                    {
                                        String itemName = fileName.Replace(".xls", "");
                                        // Only files whose name matches an item in
                                        // GlobalData.ItemListForName are imported. Others are
                                        // skipped without a log entry, though progress still
                                        // advances.
                                        if (GlobalData.ItemListForName.ContainsKey(itemName))
                                        {
                                            Nullable<int> itemID = GlobalData.ItemListForName[itemName].Id;
                                            int rowCnt = NpoiOperateExcel.rowORcolAllCount(loadFile, 1, true);
                                            int colCnt = NpoiOperateExcel.rowORcolAllCount(loadFile, 1, false);
                                            // Requires a header row plus at least one data row,
                                            // and at least nine columns for the nine required
                                            // titles; smaller sheets are skipped silently.
                                            if (rowCnt >= 2 && colCnt >= 9)
                                            {
                                                List<List<String>> result = NpoiOperateExcel.rowReadSection(loadFile, 1, 1, 1, colCnt, 1);
                                                if (result != null && result.Count > 0)
                                                {
                                                    List<String> oneLineTitle = result[0];
                                                    // Contains compares whole strings, so each required
                                                    // header cell must equal its title exactly as the
                                                    // reader returns it, or the file is skipped.
                                                    if (oneLineTitle.Contains("下限年龄") && oneLineTitle.Contains("上限年龄")
                                                            && oneLineTitle.Contains("性别") && oneLineTitle.Contains("下限成绩")
                                                            && oneLineTitle.Contains("上限成绩") && oneLineTitle.Contains("得分")
                                                            && oneLineTitle.Contains("等级") && oneLineTitle.Contains("是否合格")
                                                            && oneLineTitle.Contains("评价"))
                                                    {
                                                        // 记录读到的Excel文件的行数，列数等左边信息的索引
                                                        GradeTemplateExcelTitleIndex gradeTemplateExcelTitleIndex = new GradeTemplateExcelTitleIndex();
                                                        gradeTemplateExcelTitleIndex.RowCnt = rowCnt;
                                                        gradeTemplateExcelTitleIndex.ColCnt = colCnt;
                                                        gradeTemplateExcelTitleIndex.FilePath = loadFile;
                                                        // IndexOf gives the 0-based position in the header
                                                        // list, which is then used directly on each data
                                                        // row; for a repeated title the first occurrence
                                                        // wins.
                                                        gradeTemplateExcelTitleIndex.LowerAge = oneLineTitle.IndexOf("下限年龄");
                                                        gradeTemplateExcelTitleIndex.TopAge = oneLineTitle.IndexOf("上限年龄");
                                                        gradeTemplateExcelTitleIndex.Sex = oneLineTitle.IndexOf("性别");
                                                        gradeTemplateExcelTitleIndex.LowerScore = oneLineTitle.IndexOf("下限成绩");
                                                        gradeTemplateExcelTitleIndex.TopScore = oneLineTitle.IndexOf("上限成绩");
                                                        gradeTemplateExcelTitleIndex.Grade = oneLineTitle.IndexOf("得分");
                                                        gradeTemplateExcelTitleIndex.Rank = oneLineTitle.IndexOf("等级");
                                                        gradeTemplateExcelTitleIndex.Result = oneLineTitle.IndexOf("是否合格");
                                                        gradeTemplateExcelTitleIndex.P_ES = oneLineTitle.IndexOf("评价");
                                                        // The weight positions stay null when their titles
                                                        // are absent, and that null is what makes
                                                        // backgroundLoadInfoAction skip those columns.
                                                        if (oneLineTitle.Contains("下限体重"))
                                                        {
                                                            gradeTemplateExcelTitleIndex.LowerWeight = oneLineTitle.IndexOf("下限体重");
                                                        }
                                                        if (oneLineTitle.Contains("上限体重"))
                                                        {
                                                            gradeTemplateExcelTitleIndex.TopWeight = oneLineTitle.IndexOf("上限体重");
                                                        }
                                                        // 删除原有模板和写入新模板在同一个事务里：出错或没有一行合格时回滚，保留该项目原有的模板
                                                        OleDbTransaction transaction = AccessOperateTool.beginTransaction(globalOleDbConnection);
                                                        try
                                                        {
                                                            if (backgroundLoadInfoAction(globalOleDbConnection, loginOleDbConnection, fileName, itemID, gradeTemplateExcelTitleIndex))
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
                                                            AccessOperateTool.transactionRollback(transaction);
                                                            // Rethrowing after the rollback lets the outer catch
                                                            // turn the exception into the failure result.
                                                            throw;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Counts every file, imported or skipped, so the bar reaches
                                    // 100 on the last one. With 8 files the values run 12, 25, 37,
                                    // 50, 62, 75, 87, 100.
                                    index++;
                                    updateLoadBasicInfoPrompt(index, theFiles.Length, index * 100 / theFiles.Length);
                                }
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    // Any exception stops the remaining files. Files already imported keep their
                    // rows; the failing file's item keeps its old rows. The finally block still closes both connections after this return.
                    List<object> states2 = new List<object>();
                    states2.Add("导入国民评分模板");
                    states2.Add("导入国民评分模板时产生了异常");
                    e.Result = states2;
                    return;
                }
                finally
                {
                    AccessOperateTool.closeConnection(globalOleDbConnection);
                    AccessOperateTool.closeConnection(loginOleDbConnection);
                }
                // Reached only when the try block finished without an exception; both connections
                // are already closed by then.
                List<object> states3 = new List<object>();
                states3.Add("导入国民评分模板");
                states3.Add("导入国民评分模板完成");
                e.Result = states3;
            }
        }

        /// <summary>
        /// Runs on the UI thread, so it may update the progress control directly; element 1 of the
        /// state list is the text built by updateLoadBasicInfoPrompt.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            List<Object> states = ((List<Object>)(e.UserState));
            Object opreationName = states.ElementAt(0);
            if ("导入国民评分模板".Equals(opreationName))
            {
                int progressValue = e.ProgressPercentage;
                String progressValueName = (String)states.ElementAt(1);
                dynamicLoadingPB1.ProgressBarValue = progressValue;
                dynamicLoadingPB1.DynamicText = progressValueName;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancellation is never requested on this worker. e.Error is set only by an exception
            // that escapes DoWork's own catch.
            if (!(e.Cancelled) && e.Error == null)
            {
                List<Object> states = ((List<Object>)(e.Result));
                Object opreationName = states.ElementAt(0);
                if ("导入国民评分模板".Equals(opreationName))
                {
                    if ("导入国民评分模板时产生了异常".Equals(states.ElementAt(1)))
                    {
                        // A new connection is opened here because DoWork closed its login
                        // connection in its finally block.
                        OleDbConnection loginOleDbConnection = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                        if (loginOleDbConnection != null)
                        {
                            Log log = new Log();
                            log.Timee = DateTime.Now;
                            log.Typee = "导入国民评分模板";
                            log.Commentt = "导入国民评分模板时产生了异常,可能是因为Excel内容不是文本格式！";
                            LogDao.addLog(log, loginOleDbConnection);
                            AccessOperateTool.closeConnection(loginOleDbConnection);
                        };
                        // Set before closing, so that startImportNationalGradeTemplate, still
                        // waiting in ShowDialog, returns true once the form goes away.
                        loadErrorFlag = true;
                        Dispose();
                        Close();
                        return;
                    }
                    else if ("导入国民评分模板完成".Equals(states.ElementAt(1)))
                    {
                        // Closing the form ends ShowDialog; loadErrorFlag keeps whatever the row
                        // checks set.
                        Dispose();
                        Close();
                        return;
                    }
                }
            }
            else
            {
                // An error or cancellation closes the form without a log entry and without setting
                // loadErrorFlag.
                Dispose();
                Close();
                return;
            }
        }
    }
}
