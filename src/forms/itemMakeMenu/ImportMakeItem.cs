/*
 * Imports custom-item rows from an Excel file into a database on a background thread while a modal
 * progress dialog is shown. startImportMakeItem starts the BackgroundWorker and then blocks in
 * ShowDialog. DoWork runs backgroundLoadInfoAction, which reads the sheet in pages, turns each row
 * into a Customitems via getCustomitems, and inserts it only when a query finds no matching
 * record. Row problems are written to the log database and set the shared loadErrorFlag, which the
 * caller gets once RunWorkerCompleted closes the dialog. Every message passed between the worker
 * handlers is a List<object> whose first element is the operation flag string.
 */
using com.eldenix.www.biz;
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.eldenix.www.forms.itemMakeMenu
{
    public partial class ImportMakeItem : MyFormBase
    {
        /// <summary>
        /// Supplies the nullable column indexes (null means the column is not mapped), the row and
        /// column counts and the file path for the whole import; it is set once, in the
        /// constructor.
        /// </summary>
        MakeItemExcelTitleIndex makeItemExcelTitleIndex;

        public ImportMakeItem(MakeItemExcelTitleIndex makeItemExcelTitleIndex)
        {
            InitializeComponent();
            this.makeItemExcelTitleIndex = makeItemExcelTitleIndex;
        }

        /**
         * 开启导入定制项目
         **/
        public Boolean startImportMakeItem()
        {
            // A worker that is already busy is not restarted, but the dialog is still shown. The
            // flag string added below must equal the one DoWork checks, or the worker does
            // nothing.
            if (!backgroundWorker1.IsBusy)
            {
                List<object> parameter = new List<object>();
                parameter.Add("导入定制项目");
                backgroundWorker1.RunWorkerAsync(parameter);
            }
            // ShowDialog blocks until RunWorkerCompleted closes the form, so the flag returned
            // next reflects the finished import.
            this.ShowDialog();
            return loadErrorFlag;
        }

        /**
         * 更新导入进度
         **/
        private void updateLoadMakeItemPrompt(int currentPage, int allPage, int progressValue)
        {
            List<object> parameter = new List<object>();
            parameter.Add("导入定制项目");
            // The second element becomes the dialog's dynamic text, e.g. page 2 of 3 gives the
            // text ending in "2/3".
            parameter.Add("导入进度：" + currentPage + "/" + allPage);
            // ReportProgress only works because the designer sets WorkerReportsProgress to true;
            // ProgressChanged receives this list as UserState.
            this.backgroundWorker1.ReportProgress(progressValue, parameter);
            // Sleep(0) gives up the rest of this thread's time slice to any other ready thread.
            System.Threading.Thread.Sleep(0);
        }

        /**
         * loadErrorFlag在导入定制项目中，值为true表示有错误，false表示没有错误
         **/
        private Boolean loadErrorFlag = false;

        /**
         * 每页显示500条定制项目记录
         **/
        private int onePageMakeItemCnt = 500;

        /**
          * 获取指定页面的项目个数
          **/
        private int getMakeItemCntOfCurrentPage(int currentPage, int allPage, int allMakeItemCnt)
        {
            // Every page before the last holds a full page. The last page holds the remainder, or
            // a full page when the total divides evenly. Example: 1203 items over 3 pages give
            // 500, 500 and 1203 % 500 = 203; 1000 items over 2 pages give 500 and 500. With one
            // page the whole total is returned, e.g. 120.
            int cnt = 0;
            if (allPage > 1)
            {
                if (currentPage < allPage)
                {
                    cnt = onePageMakeItemCnt;
                }
                else
                {
                    if ((allMakeItemCnt % onePageMakeItemCnt) > 0)
                    {
                        cnt = allMakeItemCnt % onePageMakeItemCnt;
                    }
                    else
                    {
                        cnt = onePageMakeItemCnt;
                    }
                }
            }
            else
            {
                cnt = allMakeItemCnt;
            }
            return cnt;
        }

        /**
         * 读取一行的定制项目信息，返回封装了定制项目信息的对象
         **/
        private Customitems getCustomitems(List<string> singleMakeItemInfo, int currentMakeItemIndex, System.Data.OleDb.OleDbConnection oleDbConnection)
        {
            // Fills a Customitems from one row, reading each mapped column by its index. A blank
            // or whitespace-only cell leaves that field unset. A validation failure logs the Excel
            // row number, sets loadErrorFlag and returns null so the caller skips the row. The
            // caller passes loadedCnt, which starts at 1, so the first data row is reported as row
            // 2, below the header.
            Customitems customitems = new Customitems();
            Log log = new Log();
            String cellText;
            if (makeItemExcelTitleIndex.GroupsInformation != null)
            {
                // An index beyond the row's cell count throws here; the exception reaches the
                // per-row catch in backgroundLoadInfoAction.
                cellText = singleMakeItemInfo[makeItemExcelTitleIndex.GroupsInformation.Value];
                if (!String.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                {
                    customitems.GroupsInformation = cellText.Trim();
                }
            }
            if (makeItemExcelTitleIndex.Sex != null)
            {
                cellText = singleMakeItemInfo[makeItemExcelTitleIndex.Sex.Value];
                if (!String.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                {
                    // Only the two exact trimmed values are accepted; anything else rejects the
                    // whole row.
                    if ("男".Equals(cellText.Trim()) || "女".Equals(cellText.Trim()))
                    {
                        customitems.Sex = cellText.Trim();
                    }
                    else
                    {
                        log.setAllLogInformation(DateTime.Now, "导入定制项目", "excel文件中第" + (currentMakeItemIndex + 1) + "行的【性别】列，内容只能为‘男’或‘女’！");
                        LogDao.addLog(log, oleDbConnection);
                        loadErrorFlag = true;
                        return null;
                    }
                }
            }
            // This is the one mapped column that is required: a blank cell is an error here, while
            // other blank columns are simply left unset.
            if (makeItemExcelTitleIndex.SetFlag != null)
            {
                cellText = singleMakeItemInfo[makeItemExcelTitleIndex.SetFlag.Value];
                if (!String.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                {
                    if ("0".Equals(cellText.Trim()) || "1".Equals(cellText.Trim()) || "2".Equals(cellText.Trim()))
                    {
                        customitems.SetFlag = cellText.Trim();
                    }
                    else
                    {
                        log.setAllLogInformation(DateTime.Now, "导入定制项目", "excel文件中第" + (currentMakeItemIndex + 1) + "行的【项目类型】列，内容只能为‘0’或‘1’或‘2’！");
                        LogDao.addLog(log, oleDbConnection);
                        loadErrorFlag = true;
                        return null;
                    }
                }
                else
                {
                    log.setAllLogInformation(DateTime.Now, "导入定制项目", "excel文件中第" + (currentMakeItemIndex + 1) + "行的【项目类型】列，内容不能为空！");
                    LogDao.addLog(log, oleDbConnection);
                    loadErrorFlag = true;
                    return null;
                }
            }
            if (makeItemExcelTitleIndex.MustTestItemSet != null)
            {
                cellText = singleMakeItemInfo[makeItemExcelTitleIndex.MustTestItemSet.Value];
                if (!String.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                {
                    customitems.MustTestItemSet = cellText.Trim();
                }
            }
            if (makeItemExcelTitleIndex.LocalChooseItemSet != null)
            {
                cellText = singleMakeItemInfo[makeItemExcelTitleIndex.LocalChooseItemSet.Value];
                if (!String.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                {
                    customitems.LocalChooseItemSet = cellText.Trim();
                }
            }
            if (makeItemExcelTitleIndex.StudentChooseItems != null)
            {
                cellText = singleMakeItemInfo[makeItemExcelTitleIndex.StudentChooseItems.Value];
                if (!String.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                {
                    customitems.StudentChooseItems = cellText.Trim();
                }
            }
            if (makeItemExcelTitleIndex.StudentChooseItemCnt != null)
            {
                cellText = singleMakeItemInfo[makeItemExcelTitleIndex.StudentChooseItemCnt.Value];
                if (!String.IsNullOrEmpty(cellText) && !String.IsNullOrEmpty(cellText.Trim()))
                {
                    try
                    {
                        // int.Parse throws on text such as "abc", "3.5" or a number outside the
                        // int range. The cell is trimmed first, so surrounding spaces are
                        // accepted.
                        customitems.StudentChooseItemCnt = int.Parse(cellText.Trim());
                    }
                    catch (Exception)
                    {
                        log.setAllLogInformation(DateTime.Now, "导入定制项目", "excel文件中第" + (currentMakeItemIndex + 1) + "行的【学生选测项目个数】列，内容不是合法数字！");
                        LogDao.addLog(log, oleDbConnection);
                        loadErrorFlag = true;
                        return null;
                    }
                }
            }
            return customitems;
        }

        /*
         后台导入定制项目信息
         */
        private void backgroundLoadInfoAction()
        {
            //EXCEL中定制项目总数据个数
            int allMakeItemCnt = makeItemExcelTitleIndex.RowCnt - 1;

            //计算出要循环读取Excel总页数，以方便一次加载500条记录到内存中
            int allPage = 0;

            // RowCnt counts the header row, hence the minus one above. Example: RowCnt 1204 gives
            // 1203 items, and 1203 % 500 = 203 > 0, so allPage = 2 + 1 = 3. When RowCnt is 1 there
            // are no items, allPage is 0 and nothing is read or reported.
            if ((allMakeItemCnt % onePageMakeItemCnt) > 0)
            {
                allPage = (allMakeItemCnt / onePageMakeItemCnt) + 1;
            }
            else
            {
                allPage = (allMakeItemCnt / onePageMakeItemCnt);
            }

            if (allPage > 0)
            {
                //开始读取excel文件中所有定制项目信息
                int loadedCnt = 1;
                // loadedCnt is both the offset of the next unread row and the row number used in
                // log text, so it carries over from page to page.
                for (int r = 1; r <= allPage; r++)
                {
                    //用当前是第几页和allPage算出该页要读取多少条定制项目记录
                    int currentPageMakeItemCnt = this.getMakeItemCntOfCurrentPage(r, allPage, allMakeItemCnt);
                    // The page's rows are requested from loadedCnt + 1 to loadedCnt + count. With
                    // loadedCnt at 1 the first page asks for rows 2 to 501; after that loop
                    // loadedCnt is 501, so the next page asks for rows 502 to 1001.
                    if (currentPageMakeItemCnt > 0)
                    {
                        //加载这页中的定制项目
                        List<List<String>> rowDataList = NpoiOperateExcel.rowReadSection(this.makeItemExcelTitleIndex.LoadFilePath, loadedCnt + 1, (loadedCnt + currentPageMakeItemCnt), 1, this.makeItemExcelTitleIndex.ColCnt, 1);
                        // A null or empty read skips the page, and loadedCnt is not advanced for
                        // it.
                        if (rowDataList != null && rowDataList.Count > 0)
                        {
                            //定制项目表的连接
                            System.Data.OleDb.OleDbConnection oleDbConnection = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
                            //log connection
                            System.Data.OleDb.OleDbConnection logConnection = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                            // A row that throws is logged with its Excel row and the rest of the
                            // page is still imported; the finally closes both connections before
                            // the next page is read.
                            try
                            {
                                foreach (List<string> singleMakeItemInfo in rowDataList)
                                {
                                    // The inner try keeps one bad row from stopping the rest of
                                    // the page; only this row is logged.
                                    try
                                    {
                                        //接收excel解析出的一行数据封装后的对象
                                        Customitems customitems = getCustomitems(singleMakeItemInfo, loadedCnt, logConnection);
                                        // Null means getCustomitems already logged the problem and
                                        // set the error flag.
                                        if (customitems != null)
                                        {
                                            //向数据库中插入数据
                                            //先判断该记录是否已经存在，如果存在则不执行插入
                                            List<Customitems> queryRrsult = CustomitemsDao.queryCustomitems(customitems, oleDbConnection);
                                            // An existing matching record makes the row a silent
                                            // skip; it is not counted as an error.
                                            if (queryRrsult != null && queryRrsult.Count > 0)
                                            {
                                            }
                                            else
                                            {
                                                CustomitemsDao.addCustomitems(customitems, oleDbConnection);
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // The row number uses loadedCnt + 1, the same numbering as
                                        // getCustomitems, so both kinds of log entry point at the
                                        // same Excel row.
                                        Log log = new Log();
                                        log.setAllLogInformation(DateTime.Now, "导入定制项目", "excel文件中第" + (loadedCnt + 1) + "行，导入时产生了异常！");
                                        LogDao.addLog(log, logConnection);
                                        loadErrorFlag = true;
                                    }
                                    //显示当前导入进度
                                    updateLoadMakeItemPrompt(r, allPage, loadedCnt * 100 / allMakeItemCnt);
                                    // The progress just reported used loadedCnt before this
                                    // increment. Example with 1203 items: after the first row it
                                    // is 1 * 100 / 1203 = 0, and after the last row 1203 * 100 /
                                    // 1203 = 100.
                                    loadedCnt = loadedCnt + 1;
                                }
                            }
                            finally
                            {
                                AccessOperateTool.closeConnection(oleDbConnection);
                                AccessOperateTool.closeConnection(logConnection);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exceptions from the import are caught here, so the worker's Error stays null. The
        /// failure is passed instead as the marker text in Result, which RunWorkerCompleted
        /// compares. Any other flag leaves Result null.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            List<object> parameter = (List<object>)e.Argument;
            //获取要进行的操作标志
            string flag = (string)parameter.ElementAt(0);
            if ("导入定制项目".Equals(flag))
            {
                try
                {
                    backgroundLoadInfoAction();
                }
                catch (Exception)
                {
                    List<object> exceptionResult = new List<object>();
                    exceptionResult.Add("导入定制项目");
                    exceptionResult.Add("导入定制项目时产生了异常");
                    e.Result = exceptionResult;
                    return;
                }
                //导入完成
                List<object> backParameter = new List<object>();
                backParameter.Add("导入定制项目");
                backParameter.Add("导入定制项目完成");
                e.Result = backParameter;
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the synchronization context that started the worker,
        /// which in this form is the UI thread, so the progress control can be changed directly.
        /// The first element of UserState is the flag and the second is the text.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            //获取后台线程传递的信息
            List<object> reportstatus = (List<object>)e.UserState;
            //获取要进行的操作标志
            string flag = (string)reportstatus.ElementAt(0);
            if ("导入定制项目".Equals(flag))
            {
                //获取完成任务的百分比
                int progressPercentage = e.ProgressPercentage;
                //获取当前要显示的文本信息
                String showText = (string)reportstatus.ElementAt(1);
                this.dynamicLoadingPB1.ProgressBarValue = progressPercentage;
                this.dynamicLoadingPB1.DynamicText = showText;
            }
        }

        /// <summary>
        /// Closing the form in any branch ends ShowDialog in startImportMakeItem. Result is read
        /// only when the run was neither cancelled nor faulted, because reading it while Error is
        /// set throws.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //没有出异常
            if ((!e.Cancelled) && (e.Error == null))
            {
                List<object> parameter = (List<object>)e.Result;
                //获取要进行的操作标志
                string flag = (string)parameter.ElementAt(0);
                if ("导入定制项目".Equals(flag))
                {
                    //产生了异常
                    if (("导入定制项目时产生了异常").Equals((string)parameter.ElementAt(1)))
                    {
                        // This general log entry is written only if a connection is obtained;
                        // loadErrorFlag is set either way.
                        System.Data.OleDb.OleDbConnection oleDbConnection = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                        //获取到了连接
                        if (oleDbConnection != null)
                        {
                            Log log = new Log();
                            log.Timee = DateTime.Now;
                            log.Typee = "导入定制项目";
                            log.Commentt = "导入定制项目时产生了异常,可能是因为Excel内容不是文本格式！";
                            LogDao.addLog(log, oleDbConnection);
                            AccessOperateTool.closeConnection(oleDbConnection);
                        }
                        loadErrorFlag = true;
                        //关闭对话框
                        this.Dispose();
                        this.Close();
                    }
                    //导入完成
                    else if (("导入定制项目完成").Equals((string)parameter.ElementAt(1)))
                    {
                        //关闭对话框
                        this.Dispose();
                        this.Close();
                    }
                }
            }
            //出了异常
            else
            {
                //关闭对话框
                this.Dispose();
                // For a cancelled or faulted run the dialog closes without writing a log entry or
                // setting loadErrorFlag.
                this.Close();
            }
        }
    }
}
