/*
 * Imports test-environment settings from an Excel sheet into the per-item Access tables, while a
 * modal progress dialog stays up. startImportTestEnvironment starts a BackgroundWorker and then
 * blocks in ShowDialog. The worker runs backgroundLoadInfoAction, which reads the sheet in pages
 * of onePageInfoCnt rows and, for each row, asks getExecuteSqlString for one UPDATE statement,
 * then runs it on a connection opened for that page. getExecuteSqlString and that loop share
 * sqlParameterValues, so a row's SQL and its parameter values must be used before the next row is
 * built. Bad rows are written to the log table and set loadErrorFlag, which the caller gets back
 * once RunWorkerCompleted closes the form.
 */
using com.eldenix.www.biz;
using com.eldenix.www.controls.userContrl;
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Threading;


namespace com.eldenix.www.forms.dataMenu
{
    public partial class ImportTestEnvironment : MyFormBase
    {


        /// <summary>
        /// 导入成功，并不代表信息都是正确的，不正确的地方会记录到日志表中
        /// </summary>
        bool loadErrorFlag = false;

        /// <summary>
        /// 一页500条信息
        /// </summary>
        int onePageInfoCnt = 500;


        /// <summary>
        /// Holds nullable column indexes (no value means the column is not mapped), the file path,
        /// and the row and column counts. backgroundLoadInfoAction and getExecuteSqlString both
        /// read it.
        /// </summary>
        TestEnvironmentExcelTitleIndex testEnvironmentExcelTitleIndex;

        /// <summary>
        /// 当前SQL语句中按顺序对应各个?占位符的参数值
        /// </summary>
        List<String> sqlParameterValues = new List<String>();

        /// <summary>
        /// The index object must not be null, because the worker dereferences it without a check.
        /// </summary>
        public ImportTestEnvironment(TestEnvironmentExcelTitleIndex testEnvironmentExcelTitleIndex)
        {
            InitializeComponent();
            this.testEnvironmentExcelTitleIndex = testEnvironmentExcelTitleIndex;
        }

        /// <summary>
        /// Returns true if any row, or the whole import, was logged as an error. If the worker is
        /// already busy, no new run starts, but the dialog is still shown.
        /// </summary>
        public Boolean startImportTestEnvironment()
        {

            if (!backgroundWorker1.IsBusy)
            {
                // The first element tags the operation. DoWork only runs the import when it equals
                // this exact string.
                List<Object> bgworkInput = new List<Object>();
                bgworkInput.Add("导入测试环境");
                backgroundWorker1.RunWorkerAsync(bgworkInput);
            }


            // Blocks until RunWorkerCompleted closes the form. Worker events are raised back on
            // this UI thread, so they are handled inside the dialog's message loop.
            this.ShowDialog();
            return loadErrorFlag;
        }


        /// <summary>
        /// 更新导入环境信息提示信息
        /// </summary>
        /// <param name="currentPage"></param>
        /// <param name="allPage"></param>
        /// <param name="progressValue"></param>
        private void updateImportInfoPrompt(int currentPage, int allPage, int progressValue)
        {
            // Element 0 is the tag and element 1 is the text. This is the layout that
            // backgroundWorker1_ProgressChanged reads back.
            List<object> reportProgressList = new List<object>();
            reportProgressList.Add("导入测试环境");
            reportProgressList.Add("导入进度：" + currentPage + "/" + allPage);
            backgroundWorker1.ReportProgress(progressValue, reportProgressList);
            //睡眠0毫秒，让工作线程主动释放，此时UI线程将会刷新
            Thread.Sleep(0);
        }



        /// <summary>
        /// 获取每页的信息数量
        /// </summary>
        /// <param name="currentPage"></param>
        /// <param name="allPage"></param>
        /// <param name="allInfoCnt"></param>
        /// <returns></returns>
        private int getInfoCntOfCurrentPage(int currentPage, int allPage, int allInfoCnt)
        {
            // Every page before the last holds onePageInfoCnt rows, and the last holds the
            // remainder. Example: 1234 rows in 3 pages gives 500, 500 and 234. With 1000 rows in 2
            // pages, the remainder is 0, so the last page gets a full 500.
            int infoCountOfCurrentPage = 0;
            if (allPage > 1)
            {
                if (currentPage < allPage)
                {
                    infoCountOfCurrentPage = onePageInfoCnt;
                }
                else
                {
                    if (allInfoCnt % onePageInfoCnt > 0)
                    {
                        infoCountOfCurrentPage = allInfoCnt % onePageInfoCnt;
                    }
                    else
                    {
                        infoCountOfCurrentPage = onePageInfoCnt;
                    }
                }
            }
            else
            {
                // With a single page, the whole count is used, which may be below 500 or even 0.
                infoCountOfCurrentPage = allInfoCnt;
            }
            return infoCountOfCurrentPage;
        }

        private static String quoteColumnName(String columnName)
        {
            // Rejects any name that already contains '[' or ']', because it could end the
            // bracketed identifier early. The ArgumentException is logged as that row's error by
            // the per-row catch in backgroundLoadInfoAction.
            if (columnName.IndexOf('[') >= 0 || columnName.IndexOf(']') >= 0)
            {
                throw new ArgumentException(columnName);
            }
            // For example, the key class becomes [class], so it can stand as an Access column name
            // in the WHERE clause.
            return "[" + columnName + "]";
        }

        /// <summary>
        /// Builds the UPDATE for one sheet row. It returns null when the row is rejected (already
        /// logged) or when no SET column has a value. currentRowIndex is the count of sheet rows
        /// above this one, so currentRowIndex + 1 is the Excel row number: the first data row comes
        /// in as 1 and is logged as row 2.
        /// </summary>
        private String getExecuteSqlString(List<string> singleRowInfo, int currentRowIndex, System.Data.OleDb.OleDbConnection oleDbConnection)
        {
            String sqlStr = null;
            // The list is a field reused for every row, so the previous row's values must be
            // cleared first.
            sqlParameterValues.Clear();
            Log logg = new Log();
            String cell_str = null;
            //设置查询条件
            Students whereStudents = new Students();
            // Each mapped group column with a non-blank cell becomes an equality condition on the
            // students table. Blank cells add no condition, which widens the set of students
            // matched.
            if (testEnvironmentExcelTitleIndex.DynamicGroups != null)
            {
                foreach (KeyValuePair<String, int?> groupColumn in testEnvironmentExcelTitleIndex.DynamicGroups)
                {
                    if (groupColumn.Value.HasValue)
                    {
                        // If a mapped index is past the end of this row's list, the indexer
                        // throws. The per-row catch in backgroundLoadInfoAction then logs it.
                        cell_str = singleRowInfo[groupColumn.Value.Value];
                        if (!String.IsNullOrEmpty(cell_str) && !String.IsNullOrEmpty(cell_str.Trim()))
                        {
                            whereStudents.DynamicGroups.Add(groupColumn.Key, cell_str.Trim());
                        }
                    }
                }
            }



            // A blank sex cell is ignored. Any value other than 男 or 女 rejects the whole row.
            if (testEnvironmentExcelTitleIndex.Sex.HasValue)
            {
                cell_str = singleRowInfo[testEnvironmentExcelTitleIndex.Sex.Value];
                if (!String.IsNullOrEmpty(cell_str) && !String.IsNullOrEmpty(cell_str.Trim()))
                {
                    if ("男".Equals(cell_str.Trim()) || "女".Equals(cell_str.Trim()))
                    {
                        whereStudents.Sex = cell_str.Trim();
                    }
                    else
                    {
                        logg.setAllLogInformation(DateTime.Now, "导入测试环境", "excel文件中第" + (currentRowIndex + 1) + "行的【性别】列，内容只能为‘男’或‘女’！");
                        LogDao.addLog(logg, oleDbConnection);
                        loadErrorFlag = true;
                        return null;
                    }
                }
            }



            // itemId stays null when the ItemName column is not mapped.
            int? itemId = null;
            String itemName = null;
            if (testEnvironmentExcelTitleIndex.ItemName.HasValue)
            {
                cell_str = singleRowInfo[testEnvironmentExcelTitleIndex.ItemName.Value];
                if (!String.IsNullOrEmpty(cell_str) && !String.IsNullOrEmpty(cell_str.Trim()))
                {
                    itemName = cell_str.Trim();
                    // The trimmed name must be a key of GlobalData.ItemListForName. Its Id picks
                    // the target table, itemtemplet followed by the id.
                    if (GlobalData.ItemListForName.ContainsKey(itemName))
                    {
                        itemId = GlobalData.ItemListForName[itemName].Id;
                    }
                    else
                    {
                        logg.setAllLogInformation(DateTime.Now, "导入测试环境", "excel文件中第" + (currentRowIndex + 1) + "行的【项目名称】列，内容不是合法项目！");
                        LogDao.addLog(logg, oleDbConnection);
                        loadErrorFlag = true;
                        return null;
                    }
                }
                else
                {
                    // When the column is mapped, an empty item name rejects the row, because there
                    // is no table to update.
                    logg.setAllLogInformation(DateTime.Now, "导入测试环境", "excel文件中第" + (currentRowIndex + 1) + "行的【项目名称】列，内容不能为空！");
                    LogDao.addLog(logg, oleDbConnection);
                    loadErrorFlag = true;
                    return null;
                }
            }



            // Serves only as a holder for the values that go into the SET clause.
            Itemtemplet itemtemplet = new Itemtemplet();

            if (testEnvironmentExcelTitleIndex.TestTeacher.HasValue)
            {
                cell_str = singleRowInfo[testEnvironmentExcelTitleIndex.TestTeacher.Value];
                if (!String.IsNullOrEmpty(cell_str) && !String.IsNullOrEmpty(cell_str.Trim()))
                {
                    itemtemplet.TestTeacher = cell_str.Trim();
                }
            }

            if (testEnvironmentExcelTitleIndex.TestTime.HasValue)
            {
                cell_str = singleRowInfo[testEnvironmentExcelTitleIndex.TestTime.Value];
                if (!String.IsNullOrEmpty(cell_str) && !String.IsNullOrEmpty(cell_str.Trim()))
                {
                    // DateTime.Parse follows the current culture. A failure is logged and flagged
                    // but does not return, so the row is still updated, just without testTime.
                    try
                    {
                        itemtemplet.TestTime = DateTime.Parse(cell_str.Trim());
                    }
                    catch (Exception)
                    {
                        logg.setAllLogInformation(DateTime.Now, "导入测试环境", "excel文件中第" + (currentRowIndex + 1) + "行的【测试时间】列，内容格式不合法！");
                        LogDao.addLog(logg, oleDbConnection);
                        loadErrorFlag = true;
                    }
                }
            }

            if (testEnvironmentExcelTitleIndex.TestAddress.HasValue)
            {
                cell_str = singleRowInfo[testEnvironmentExcelTitleIndex.TestAddress.Value];
                if (!String.IsNullOrEmpty(cell_str) && !String.IsNullOrEmpty(cell_str.Trim()))
                {
                    itemtemplet.TestAddress = cell_str.Trim();
                }
            }
            if (testEnvironmentExcelTitleIndex.TestDevice.HasValue)
            {
                cell_str = singleRowInfo[testEnvironmentExcelTitleIndex.TestDevice.Value];
                if (!String.IsNullOrEmpty(cell_str) && !String.IsNullOrEmpty(cell_str.Trim()))
                {
                    itemtemplet.TestInstrument = cell_str.Trim();
                }
            }

            if (testEnvironmentExcelTitleIndex.TestMode.HasValue)
            {
                cell_str = singleRowInfo[testEnvironmentExcelTitleIndex.TestMode.Value];
                if (!String.IsNullOrEmpty(cell_str) && !String.IsNullOrEmpty(cell_str.Trim()))
                {
                    itemtemplet.TestMode = cell_str.Trim();
                }
            }


            // Group conditions come first, then sex, joined with AND, and each value is appended
            // in the same step. Example: groups class=3 and grade=7 plus sex 男 give "[class]=? AND
            // [grade]=? AND sex=?" with values 3, 7, 男.
            String whereSqlStr = null;
            List<String> whereValues = new List<String>();
            if (whereStudents.DynamicGroups != null)
            {
                foreach (KeyValuePair<String, String> groupCondition in whereStudents.DynamicGroups)
                {
                    whereSqlStr = (whereSqlStr == null ? "" : whereSqlStr + " AND ") + quoteColumnName(groupCondition.Key) + "=?";
                    whereValues.Add(groupCondition.Value);
                }
            }
            if (!String.IsNullOrEmpty(whereStudents.Sex))
            {
                whereSqlStr = (whereSqlStr == null ? "" : whereSqlStr + " AND ") + "sex=?";
                whereValues.Add(whereStudents.Sex);
            }

            // The SET parts are joined with commas. testTime is written inline as an Access date
            // literal, #yyyy-MM-dd HH:mm:ss#, so it adds no entry to setValues.
            String updateSetSqlStr = null;
            List<String> setValues = new List<String>();
            if (!String.IsNullOrEmpty(itemtemplet.TestTeacher))
            {
                updateSetSqlStr = (updateSetSqlStr == null ? "" : updateSetSqlStr + ",") + "testTeacher=?";
                setValues.Add(itemtemplet.TestTeacher);
            }
            if (itemtemplet.TestTime.HasValue)
            {
                updateSetSqlStr = (updateSetSqlStr == null ? "" : updateSetSqlStr + ",") + "testTime=#" + itemtemplet.TestTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#";
            }
            if (!String.IsNullOrEmpty(itemtemplet.TestAddress))
            {
                updateSetSqlStr = (updateSetSqlStr == null ? "" : updateSetSqlStr + ",") + "testAddress=?";
                setValues.Add(itemtemplet.TestAddress);
            }
            if (!String.IsNullOrEmpty(itemtemplet.TestInstrument))
            {
                updateSetSqlStr = (updateSetSqlStr == null ? "" : updateSetSqlStr + ",") + "testInstrument=?";
                setValues.Add(itemtemplet.TestInstrument);
            }
            if (!String.IsNullOrEmpty(itemtemplet.TestMode))
            {
                updateSetSqlStr = (updateSetSqlStr == null ? "" : updateSetSqlStr + ",") + "testMode=?";
                setValues.Add(itemtemplet.TestMode);
            }

            // If nothing is set, sqlStr stays null and the row is skipped without being flagged as
            // an error.
            if (!String.IsNullOrEmpty(updateSetSqlStr))
            {
                // OleDb binds "?" placeholders by position. The SET values must therefore come
                // before the WHERE values, matching the order the placeholders appear in the
                // statement.
                sqlParameterValues.AddRange(setValues);
                if (!String.IsNullOrEmpty(whereSqlStr))
                {
                    sqlParameterValues.AddRange(whereValues);
                }
                if (String.IsNullOrEmpty(whereSqlStr))
                {
                    // Without conditions, every student's record with interimLog='否' in that item
                    // table is updated. If ItemName is not mapped, itemId.Value throws here, and
                    // the row is logged by the per-row catch.
                    sqlStr = "UPDATE itemtemplet" + itemId.Value + " SET " + updateSetSqlStr + " WHERE interimLog='否' AND id in(SELECT id FROM students)";
                }
                else
                {
                    sqlStr = "UPDATE itemtemplet" + itemId.Value + " SET " + updateSetSqlStr + " WHERE interimLog='否' AND id in(SELECT id FROM students WHERE " + whereSqlStr + ")";
                }
            }

            return sqlStr;
        }



        /// <summary>
        /// 后台加载导入环境相关的信息
        /// </summary>
        private void backgroundLoadInfoAction()
        {
            /**读取测试环境信息allRowCnt行：从第二行开始到最后一行*/
            int allRowCnt = testEnvironmentExcelTitleIndex.RowCnt - 1;
            // Rounds up to whole pages: 1234 rows give 3 pages, 1000 give 2, and 0 give 0.
            int allPageCnt = 0;
            if (allRowCnt % onePageInfoCnt > 0)
            {
                allPageCnt = allRowCnt / onePageInfoCnt + 1;
            }
            else
            {
                allPageCnt = allRowCnt / onePageInfoCnt;
            }


            // When RowCnt is 1 or less, there are no data rows, nothing is read, and the flag
            // stays false.
            if (allPageCnt > 0)
            {
                //记录当前所在Excel的行数
                int sumRow = 1;
                //分次加载
                for (int currentPage = 1; currentPage <= allPageCnt; currentPage++)
                {
                    //每页的信息数量
                    int infoCountOfCurrentPage = getInfoCntOfCurrentPage(currentPage, allPageCnt, allRowCnt);
                    if (infoCountOfCurrentPage > 0)
                    {
                        //读取{信息数量}行内容
                        List<List<String>> currentPageLoadInfo = NpoiOperateExcel.rowReadSection(testEnvironmentExcelTitleIndex.LoadFilePath, sumRow + 1, sumRow + infoCountOfCurrentPage, 1, testEnvironmentExcelTitleIndex.ColCnt, 1);
                        // The requested sheet rows run from sumRow + 1 to sumRow + the page size.
                        // With sumRow at 1, page 1 asks for rows 2 to 501. An empty or null page
                        // is skipped without moving sumRow.
                        if (currentPageLoadInfo != null && currentPageLoadInfo.Count > 0)
                        {
                            // One connection serves a whole page and is closed in the finally
                            // block below.
                            System.Data.OleDb.OleDbConnection mconn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                            if (mconn != null)
                            {
                                // A row that throws is logged with its Excel row and the rest of
                                // the page still runs. Every row, failed or not, is counted by
                                // sumRow, so later row numbers in the log and the next page's
                                // start row stay aligned with the sheet.
                                try
                                {
                                    foreach (List<String> singleRowInfo in currentPageLoadInfo)
                                    {
                                        try
                                        {
                                            // Passing sumRow makes the row numbers in this
                                            // method's log entries match the catch below: both use
                                            // sumRow + 1.
                                            String updateSqlStr = this.getExecuteSqlString(singleRowInfo, sumRow, mconn);
                                            if (!String.IsNullOrEmpty(updateSqlStr))
                                            {
                                                using (OleDbCommand command = new OleDbCommand(updateSqlStr, mconn))
                                                {
                                                    // The values come from the getExecuteSqlString call
                                                    // just above, in placeholder order. The "?" name is
                                                    // ignored by positional binding.
                                                    foreach (String parameterValue in sqlParameterValues)
                                                    {
                                                        command.Parameters.AddWithValue("?", parameterValue);
                                                    }
                                                    command.ExecuteNonQuery();
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            Log logg = new Log();
                                            logg.setAllLogInformation(DateTime.Now, "导入测试环境", "excel文件中第" + (sumRow + 1) + "行，导入时产生了异常！");
                                            LogDao.addLog(logg, mconn);
                                            loadErrorFlag = true;
                                        }
                                        // The percentage is computed before sumRow moves on. With
                                        // 1234 rows, the first row reports 0, row 617 reports 50,
                                        // and the last reports 100.
                                        this.updateImportInfoPrompt(currentPage, allPageCnt, (sumRow * 100) / allRowCnt);
                                        sumRow++;
                                    }
                                }
                                finally
                                {
                                    AccessOperateTool.closeConnection(mconn);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 执行操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //获取当前操作信息
            List<Object> bgworkInput = e.Argument as List<Object>;
            // Assumes the argument is the list built in startImportTestEnvironment. The tag at
            // element 0 selects the work.
            String operateType = (String)bgworkInput.ElementAt(0);

            if ("导入测试环境".Equals(operateType))
            {
                // Exceptions that escape the per-row handling, such as a failed Excel read, become
                // a result message instead of e.Error. RunWorkerCompleted then takes its normal
                // branch and logs them.
                try
                {
                    this.backgroundLoadInfoAction();
                }
                catch (Exception)
                {
                    //捕获异常错误，保存操作结果信息
                    List<Object> errorAsyncInfo = new List<Object>();
                    errorAsyncInfo.Add("导入测试环境");
                    errorAsyncInfo.Add("导入测试环境时产生了异常");
                    //通过arg把操作结果信息传递到processCompleted中
                    e.Result = errorAsyncInfo;
                    // Leaves early so the success result below does not overwrite the error
                    // result.
                    return;
                }


                //保存操作结果信息
                List<Object> asyncInfo = new List<Object>();
                asyncInfo.Add("导入测试环境");
                asyncInfo.Add("导入测试环境完成");
                //通过arg把操作结果信息传递到processCompleted中
                e.Result = asyncInfo;
            }

        }


        /// <summary>
        /// 得到操作进度，方便在UI控件上显示进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            //获取异步信息
            List<Object> dynamicInfo = e.UserState as List<Object>;
            // Runs on the UI thread, so it can set the progress control directly. It expects the
            // list shape built in updateImportInfoPrompt.
            if ("导入测试环境".Equals(dynamicInfo.ElementAt(0)))
            {
                //进度
                int progressValue = e.ProgressPercentage;
                //显示的进度提示文本
                String progressText = (String)dynamicInfo.ElementAt(1);
                dynamicLoadingPB1.ProgressBarValue = progressValue;
                dynamicLoadingPB1.DynamicText = progressText;
            }


        }

        /// <summary>
        /// 异步操作完成后，通知UI界面进行相关新操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Cancellation is never requested here. e.Error is set only when something throws
            // outside DoWork's own try, for example a malformed argument list.
            if (!(e.Cancelled) && e.Error == null)
            {
                //获取操作结果信息
                List<Object> doWorkResult = e.Result as List<Object>;
                //操作类型和操作结果信息
                if ("导入测试环境".Equals(doWorkResult.ElementAt(0)))
                {
                    // Compared against the exact text set in DoWork's catch.
                    if ("导入测试环境时产生了异常".Equals(doWorkResult.ElementAt(1)))
                    {
                        // Opens a separate connection, because the page connections are already
                        // closed by this point.
                        System.Data.OleDb.OleDbConnection mconn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                        if (mconn != null)
                        {
                            Log logg = new Log();
                            logg.Timee = DateTime.Now;
                            logg.Typee = "导入测试环境";
                            logg.Commentt = "导入测试环境时产生了异常,可能是因为Excel内容不是文本格式！";
                            LogDao.addLog(logg, mconn);
                            AccessOperateTool.closeConnection(mconn);
                        }
                        // Makes startImportTestEnvironment return true for a failed import.
                        loadErrorFlag = true;
                        // Closing the form ends ShowDialog, and startImportTestEnvironment then
                        // returns loadErrorFlag.
                        this.Dispose();
                        this.Close();
                    }
                    else if ("导入测试环境完成".Equals(doWorkResult.ElementAt(1)))
                    {
                        this.Dispose();
                        this.Close();
                    }
                }

            }
            else
            {
                // This path closes the dialog without setting loadErrorFlag, so the caller sees
                // whatever the rows had already flagged.
                this.Dispose();
                this.Close();
            }
        }



    }
}
