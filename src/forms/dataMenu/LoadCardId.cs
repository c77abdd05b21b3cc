/*
 * Writes card numbers from an Excel sheet into the students table of an Access database. The work
 * runs on a background worker while a modal progress dialog is shown, and afterwards per-item
 * score rows keyed by card number are moved over to student ids. startLoadCardId starts the worker
 * and blocks in ShowDialog. The worker reads the sheet in pages, turns each row into an UPDATE
 * through getExecuteSqlString and reports progress, which the UI thread shows on the loading
 * control. Rejected rows are logged to the database and set loadErrorFlag, which startLoadCardId
 * returns once RunWorkerCompleted closes the form.
 */
using com.eldenix.www.biz;
using com.eldenix.www.controls.userContrl;
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using NPOI.HSSF.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace com.eldenix.www.forms.dataMenu
{
    public class LoadCardId : MyFormBase
    {
        /// <summary>
        /// The title index supplies the file path, the row and column counts, and the column
        /// positions of the id and card number. A position left null means that value is never
        /// read, so the rows then yield no SQL.
        /// </summary>
        public LoadCardId(CardIdExcelTitleIndex cardIdExcelTitleIndex)
        {
            InitializeComponent();
            this.cardIdExcelTitleIndex = cardIdExcelTitleIndex;
        }

        private void InitializeComponent()
        {
            this.dynamicLoadingPB1 = new DynamicLoadingPB();
            this.backgroundWorker1 = new BackgroundWorker();
            this.SuspendLayout();
            // 
            // dynamicLoadingPB1
            // 
            this.dynamicLoadingPB1.BackColor = Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(180)))), ((int)(((byte)(250)))));
            this.dynamicLoadingPB1.DynamicText = "动态信息文本";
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
            this.dynamicLoadingPB1.TitleText = "正在导入物理卡号。。。";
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
            // LoadCardId
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(450, 105);
            this.Controls.Add((Control)this.dynamicLoadingPB1);
            this.Name = "LoadCardId";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "导入物理卡号";
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private DynamicLoadingPB dynamicLoadingPB1;
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Set from the worker thread whenever a row is rejected or the run fails, and read by
        /// startLoadCardId after the dialog has closed.
        /// </summary>
        private bool loadErrorFlag = false;
        private CardIdExcelTitleIndex cardIdExcelTitleIndex;

        /// <summary>
        /// Rows per page. Each page is read from the file in one call and written through its own
        /// database connection.
        /// </summary>
        private int onePagePersonalCnt = 500;

        /// <summary>
        /// Returns true if any error was logged. ShowDialog blocks until RunWorkerCompleted closes
        /// the form, so the flag is read only after the worker is done. If the worker is already
        /// busy, no new run starts, but the dialog is still shown.
        /// </summary>
        public bool startLoadCardId()
        {
            if (!backgroundWorker1.IsBusy)
            {
                List<object> argumentList = new List<object>();
                argumentList.Add("导入物理卡号");
                backgroundWorker1.RunWorkerAsync(argumentList);
            }
            this.ShowDialog();

            return loadErrorFlag;
        }

        /// <summary>
        /// allPage is passed as the page count plus one, so the item-table step shows as the last
        /// stage: with 3 pages the rows show 1/4 to 3/4 and the item tables show 4/4. The first
        /// list element is the tag that ProgressChanged checks before it updates the control.
        /// </summary>
        private void updateLoadBasicInfoPrompt(int currentPage, int allPage, int progressValue)
        {
            List<object> argumentList = new List<object>();
            argumentList.Add("导入物理卡号");
            argumentList.Add("导入进度：" + currentPage + "/" + allPage);
            backgroundWorker1.ReportProgress(progressValue, argumentList);
            Thread.Sleep(0);
        }

        /// <summary>
        /// Full pages hold onePagePersonalCnt rows and the last page holds the remainder. With 1200
        /// rows, pages 1 and 2 get 500 and page 3 gets 1200 % 500 = 200. With 1000 rows the
        /// remainder is 0, so page 2 gets a full 500. A single page gets all rows, however few.
        /// </summary>
        private int getPersonCntOfCurrentPage(int currentPage, int allPage, int allPersonCnt)
        {
            int resultInt = 0;

            if (allPage > 1)
            {
                if (currentPage < allPage)
                {
                    resultInt = onePagePersonalCnt;
                }
                else
                {
                    if (allPersonCnt % onePagePersonalCnt > 0)
                    {
                        resultInt = allPersonCnt % onePagePersonalCnt;
                    }
                    else
                    {
                        resultInt = onePagePersonalCnt;
                    }
                }
            }
            else
            {
                resultInt = allPersonCnt;
            }

            return resultInt;
        }

        /// <summary>
        /// Returns an UPDATE that sets students.cardId for the row's id, or null when the row is
        /// skipped. A row is skipped when a column position is null, a configured cell is blank, or
        /// the card number fails conversion. Each rejection writes a log entry that names the sheet
        /// row as currentPersonIndex + 1 and sets loadErrorFlag.
        /// </summary>
        private string getExecuteSqlString(List<string> singlePersonInfo, int currentPersonIndex, OleDbConnection oleDbConnection)
        {
            string resultString = null;
            Log log = new Log();
            string id = null;
            string cardId = null;

            if (cardIdExcelTitleIndex.Id != null)
            {
                string cellValue = singlePersonInfo[(int)cardIdExcelTitleIndex.Id];
                // A cell holding only spaces counts as empty too.
                if (string.IsNullOrEmpty(cellValue) || string.IsNullOrEmpty(cellValue.Trim()))
                {
                    log.setAllLogInformation(DateTime.Now, "导入物理卡号", "excel文件中第" + (currentPersonIndex + 1) + "行的【"
                      + "测试编号" + "】列，内容不能为空！");
                    LogDao.addLog(log, oleDbConnection);
                    loadErrorFlag = true;
                }
                else
                {
                    id = cellValue.Trim();
                }
            }

            if (cardIdExcelTitleIndex.CardId != null)
            {
                string cellValue = singlePersonInfo[(int)cardIdExcelTitleIndex.CardId];
                if (string.IsNullOrEmpty(cellValue) || string.IsNullOrEmpty(cellValue.Trim()))
                {
                    log.setAllLogInformation(DateTime.Now, "导入物理卡号", "excel文件中第" + (currentPersonIndex + 1) + "行的【"
                      + "物理卡号" + "】列，内容不能为空！");
                    LogDao.addLog(log, oleDbConnection);
                    loadErrorFlag = true;
                }
                else
                {
                    cardId = cellValue.Trim();
                }
            }

            // Both values must be present. When either is missing nothing is written for this row,
            // and any blank cell has already been logged above.
            if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(cardId))
            {
                try
                {
                    // The decimal card number becomes uppercase hex, then its byte pairs are
                    // reversed. For example, 12345678 becomes BC614E, which becomes 4E61BC. An odd
                    // digit count gets a leading zero to fill its first byte, so 74565 becomes
                    // 12345, then 012345, which becomes 452301.
                    cardId = (Convert.ToString(Convert.ToInt64(cardId, 10), 16)).ToUpper();
                    if (cardId.Length % 2 > 0)
                    {
                        cardId = "0" + cardId;
                    }
                    if (cardId.Length > 0 && cardId.Length % 2 == 0)
                    {
                        string reversedCardId = "";
                        for (int j = 0; j < cardId.Length; j += 2)
                        {
                            reversedCardId = reversedCardId.Insert(0, cardId.Substring(j, 2));
                        }
                        cardId = reversedCardId;

                        string executeUpdateString = null;
                        executeUpdateString = AccessSqlStringJoin.updateSetSqlStringJoin(executeUpdateString, "cardId", cardId, true);
                        if (!string.IsNullOrEmpty(executeUpdateString))
                        {
                            // Single quotes in the id are doubled so the id stays a single Access
                            // string literal.
                            resultString = "UPDATE students SET " + executeUpdateString + " WHERE id='" + id.Replace("'", "''") + "'";
                        }
                    }
                    else
                    {
                        log.setAllLogInformation(DateTime.Now, "导入物理卡号", "excel文件中第" + (currentPersonIndex + 1) + "行的【"
                          + "物理卡号" + "】列，内容不是合法物理卡号！");
                        LogDao.addLog(log, oleDbConnection);
                        loadErrorFlag = true;
                    }
                }
                catch (Exception)
                {
                    // Convert.ToInt64 throws for text that isn't a base-10 integer or that
                    // overflows a long, and such rows land here as invalid values.
                    log.setAllLogInformation(DateTime.Now, "导入物理卡号", "excel文件中第" + (currentPersonIndex + 1) + "行的【"
                      + "物理卡号" + "】列，内容不是合法数值！");
                    LogDao.addLog(log, oleDbConnection);
                    loadErrorFlag = true;
                }
            }

            return resultString;
        }

        private void backgroundLoadInfoAction()
        {
            int allPageNum = 0;
            // One row of RowCnt is left out of the person count. If RowCnt has no value, .Value
            // throws, which DoWork turns into the failure result. With 0 persons allPageNum stays
            // 0 and nothing below runs, so the divisions by allPersonCnt are never reached with
            // zero.
            int allPersonCnt = cardIdExcelTitleIndex.RowCnt.Value - 1;
            // Rounds the page count up: 1200 rows give 2 full pages plus one partial page, so 3
            // pages.
            if (allPersonCnt % onePagePersonalCnt > 0)
            {
                allPageNum = allPersonCnt / onePagePersonalCnt + 1;
            }
            else
            {
                allPageNum = allPersonCnt / onePagePersonalCnt;
            }

            if (allPageNum > 0)
            {
                // Counts rows across pages and starts at 1. The first page asks rowReadSection for
                // rows 2 to 501, and each later page continues after the last row processed.
                int currentPersonIndex = 1;
                for (int i = 1; i <= allPageNum; i++)
                {
                    int currentPagePersonCnt = getPersonCntOfCurrentPage(i, allPageNum, allPersonCnt);
                    if (currentPagePersonCnt > 0)
                    {
                        List<List<string>> currentPagePersonList = NpoiOperateExcel.rowReadSection(cardIdExcelTitleIndex.FilePath,
                          currentPersonIndex + 1, currentPersonIndex + currentPagePersonCnt, 1, (int)cardIdExcelTitleIndex.ColCnt, 1);
                        if (currentPagePersonList != null && currentPagePersonList.Count > 0)
                        {
                            // A null connection skips the whole page without logging. The finally
                            // closes the connection even when a row's SQL throws.
                            OleDbConnection oleDbConnection = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                            if (oleDbConnection != null)
                            {
                                try
                                {
                                    foreach (List<string> singlePersonInfo in currentPagePersonList)
                                    {
                                        try
                                        {
                                            string executeSqlString = getExecuteSqlString(singlePersonInfo, currentPersonIndex, oleDbConnection);
                                            if (!string.IsNullOrEmpty(executeSqlString))
                                            {
                                                AccessOperateTool.executeNonQuery(executeSqlString, oleDbConnection);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // A row that throws is logged like a rejected row, and
                                            // the rest of the page is still imported.
                                            Log log = new Log();
                                            log.setAllLogInformation(DateTime.Now, "导入物理卡号", "excel文件中第" + (currentPersonIndex + 1) + "行，导入时产生了异常！");
                                            LogDao.addLog(log, oleDbConnection);
                                            loadErrorFlag = true;
                                        }

                                        // Rows fill 0 to 70 percent of the bar: with 1200 rows,
                                        // row 600 reports 600 * 70 / 1200 = 35.
                                        updateLoadBasicInfoPrompt(i, allPageNum + 1, currentPersonIndex * 70 / allPersonCnt);
                                        currentPersonIndex++;
                                    }
                                }
                                finally
                                {
                                    AccessOperateTool.closeConnection(oleDbConnection);
                                }
                            }
                        }
                    }
                }

                // After all rows are done, each item table from MinItemID to MaxItemID is matched
                // to the new card numbers in three ordered steps. First, rows keyed by a card
                // number are relabelled to the student's id when the student has no row yet. Next,
                // where both rows exist, a non-null score from the card row is copied to the id
                // row. Last, the rows still keyed by a card number that differs from the id are
                // deleted. Deleting before the copy would lose those scores.
                OleDbConnection migrationConnection = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                if (migrationConnection != null)
                {
                    // Starts from the share the rows reached, which is 70 when every row was
                    // processed.
                    int importProgress = (currentPersonIndex - 1) * 70 / allPersonCnt;
                    for (int i = GlobalData.MinItemID; i <= GlobalData.MaxItemID; i++)
                    {
                        string executeSqlString = "update itemtemplet" + i + ", students set itemtemplet" + i
                          + ".id=students.id where students.id not in(select id from itemtemplet" + i + ") and itemtemplet"
                          + i + ".id=students.cardId;";
                        AccessOperateTool.executeNonQuery(executeSqlString, migrationConnection);
                        executeSqlString = "update itemtemplet" + i + " as it01, itemtemplet" + i + " as it02, students"
                          + " set it01.score = it02.score where it02.score is not null and it01.id=students.id and it02.id=students.cardId;";
                        AccessOperateTool.executeNonQuery(executeSqlString, migrationConnection);
                        executeSqlString = "delete from itemtemplet" + i + " where itemtemplet" + i + ".id in (select cardId from students where id<>cardId);";
                        AccessOperateTool.executeNonQuery(executeSqlString, migrationConnection);

                        // Adds up to 30 more: with MaxItemID 10, table 5 adds 5 * 30 / 10 = 15.
                        updateLoadBasicInfoPrompt(allPageNum + 1, allPageNum + 1, importProgress + i * 30 / GlobalData.MaxItemID);
                    }
                    AccessOperateTool.closeConnection(migrationConnection);
               }
            }
        }

        #region BackgroundWorker委托函数
        /// <summary>
        /// Exceptions from the import are caught here and turned into a failure message in
        /// e.Result. RunWorkerCompleted therefore usually sees e.Error as null and decides by the
        /// message.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            List<object> argumentList = (List<object>)e.Argument;
            string funcName = (string)argumentList.ElementAt(0);

            if ("导入物理卡号".Equals(funcName))
            {
                try
                {
                    backgroundLoadInfoAction();
                }
                catch (Exception)
                {
                    List<object> resultList = new List<object>();
                    resultList.Add("导入物理卡号");
                    resultList.Add("导入物理卡号时产生了异常");
                    e.Result = resultList;
                    return;
                }

                List<object> resultList2 = new List<object>();
                resultList2.Add("导入物理卡号");
                resultList2.Add("导入物理卡号完成");
                e.Result = resultList2;
             }
        }

        /// <summary>
        /// Raised on the thread that started the worker, here the UI thread, so the control can be
        /// updated directly. The first user-state element is the tag and the second is the text
        /// built by updateLoadBasicInfoPrompt.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            List<object> userStateList = (List<object>)e.UserState;
            if ("导入物理卡号".Equals(userStateList.ElementAt(0)))
            {
                int progressValue = e.ProgressPercentage;
                string showMessage = (string)userStateList.ElementAt(1);

                this.dynamicLoadingPB1.ProgressBarValue = progressValue;
                this.dynamicLoadingPB1.DynamicText = showMessage;
            }
        }

        /// <summary>
        /// Both result messages, and a cancelled or failed run, dispose and close the form, which
        /// ends ShowDialog in startLoadCardId. On the failure message, a log entry is written and
        /// loadErrorFlag is set before closing.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null)
            {
                //这里是完成后的处理
                List<object> resultList = (List<object>)e.Result;
                if ("导入物理卡号".Equals(resultList.ElementAt(0)))
                {
                    string message = (string)resultList.ElementAt(1);

                    if ("导入物理卡号时产生了异常".Equals(message))
                    {
                        // The log entry needs its own connection. If none opens, the entry is
                        // skipped but the flag is still set.
                        OleDbConnection tempOleDbConnection = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                        if (tempOleDbConnection != null)
                        {
                            Log log1 = new Log();
                            log1.Timee = DateTime.Now;
                            log1.Typee = "导入物理卡号";
                            log1.Commentt = "导入物理卡号时产生了异常,可能是因为Excel内容不是文本格式！";
                            LogDao.addLog(log1, tempOleDbConnection);
                            AccessOperateTool.closeConnection(tempOleDbConnection);
                        }
                        loadErrorFlag = true;
                        this.Dispose();
                        this.Close();
                    }
                    else if ("导入物理卡号完成".Equals(message))
                    {
                        this.Dispose();
                        this.Close();
                    }
                }
            }
            else
            {
                //取消或出错时的处理
                this.Dispose();
                this.Close();
            }
        }
        #endregion

    }
}
