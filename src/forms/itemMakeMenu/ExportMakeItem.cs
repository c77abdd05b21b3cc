/*
 * Exports every row of the customitems table to an Excel sheet through NpoiOperateExcel, in pages
 * of 500, behind a progress dialog. The caller supplies the target file, the expected row count
 * and an open connection, which this form uses but never closes. Loading the form starts the
 * worker. DoWork writes a header row, then reads each page in setFlag, id order and appends it
 * below the rows already written, reporting progress after every row. On completion the form
 * closes when its result carries the action tag, or sets DialogResult to Abort when DoWork threw.
 */
using com.eldenix.www.biz;
using com.eldenix.www.tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace com.eldenix.www.forms.itemMakeMenu
{
    public partial class ExportMakeItem : MyFormBase
    {
        /// <summary>
        /// Owned by the caller; only data readers opened here are closed here.
        /// </summary>
        private OleDbConnection oleDbConnection;
        private string saveFileName;
        /// <summary>
        /// Drives both the page count and the progress denominator; a value below the real row
        /// count would push progress past 100.
        /// </summary>
        private int allCustomitemsInfoCnt;

        public ExportMakeItem(string saveFileName, int allCustomitemsInfoCnt, OleDbConnection oleDbConnection)
        {
            InitializeComponent();
            this.saveFileName = saveFileName;
            this.allCustomitemsInfoCnt = allCustomitemsInfoCnt;
            this.oleDbConnection = oleDbConnection;
        }

        private void ExportMakeItem_Load(object sender, EventArgs e)
        {
            if (!backgroundWorker1.IsBusy)
            {
                List<Object> objs = new List<object>();
                objs.Add("导出定制项目");
                backgroundWorker1.RunWorkerAsync(objs);
            }
        }

        //通知后台程序更新文本提示和进度条
        private void updateExportMakeItemPrompt(int currentPage, int allPage, int progressValue)
        {
            List<Object> objs = new List<object>();
            objs.Add("导出定制项目");
            objs.Add("导出进度：" + currentPage + "/" + allPage);
            backgroundWorker1.ReportProgress(progressValue, objs);
            System.Threading.Thread.Sleep(0);//挂起当前线程
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            List<Object> objs = (List<Object>)e.Argument;
            string action = (string)objs.ElementAt(0);
            if ("导出定制项目".Equals(action))
            {
                // Any exception, including the IOExceptions below, leaves DoWork before e.Result
                // is set and reaches the completion handler as e.Error.
                try
                {
                    int limitCnt = 500;
                    int pageCount;
                    // Ceiling division: 1203 rows gives 1203 % 500 = 203, so 2 + 1 = 3 pages; 1000
                    // rows gives exactly 2.
                    if (allCustomitemsInfoCnt % limitCnt > 0)//分页
                    {
                        pageCount = allCustomitemsInfoCnt / limitCnt + 1;
                    }
                    else
                    {
                        pageCount = allCustomitemsInfoCnt / limitCnt;
                    }
                    // With a count of zero nothing is written, not even the header, yet the result
                    // is still set and the form closes as a success; this also keeps the later
                    // percentage from dividing by zero.
                    if (pageCount > 0)
                    {
                        // Column order must match the cell order in which each row is built below.
                        List<List<string>> dataList = new List<List<string>>();
                        List<string> titleList = new List<string>();
                        titleList.Add("分组条件");
                        titleList.Add("性别");
                        titleList.Add("项目类型");
                        titleList.Add("必测项目");
                        titleList.Add("地方选测项目");
                        titleList.Add("学生选测项目种类");
                        titleList.Add("学生选测项目个数");
                        dataList.Add(titleList);
                        //写入失败时（如文件被其他程序打开）Npoi 返回 false 而不抛出异常，这里抛出
                        if (!NpoiOperateExcel.rowCreate(dataList, saveFileName, 1, 1, "定制项目"))
                        {
                            throw new IOException("写入文件失败：" + saveFileName);
                        }
                        // Counter one past the last written row; the header went to row 1, so data
                        // starts at 2.
                        int allExcelRowCnt = 2;
                        for (int i = 1; i <= pageCount; i++)//分页导出
                        {
                            string pageSql = null;
                            if (i > 1)
                            {
                                // Skips the first (i - 1) * 500 ids, so both subqueries must use
                                // the same ORDER BY or pages overlap or miss rows. Page 3 excludes
                                // the top 1000 ids.
                                pageSql = "SELECT TOP " + limitCnt + " * FROM customitems WHERE id not in(SELECT TOP " + (i - 1) * limitCnt + " id FROM customitems ORDER BY setFlag,id ASC) ORDER BY setFlag,id ASC";
                            }
                            else//第一页
                            {
                                pageSql = "SELECT TOP " + limitCnt + " * FROM customitems ORDER BY setFlag,id ASC";
                            }
                            OleDbDataReader customitemsInfoDataReader = AccessOperateTool.dataReader(pageSql, oleDbConnection);

                            // A null reader skips the page without counting its rows, so later
                            // pages still start right after the last row actually written.
                            if (customitemsInfoDataReader != null)
                            {
                                // Removes the header, or the previous page, so rowUpdate receives
                                // only this page's rows.
                                dataList.Clear();
                                while (customitemsInfoDataReader.Read())
                                {
                                    List<string> row = new List<string>();
                                    // A DBNull value's ToString() is empty, so null fields take
                                    // the else branch and the typed getter is never called on
                                    // them.
                                    if (customitemsInfoDataReader["groupsInformation"] != null && !string.IsNullOrEmpty(customitemsInfoDataReader["groupsInformation"].ToString()))
                                    {
                                        row.Add(customitemsInfoDataReader.GetString(customitemsInfoDataReader.GetOrdinal("groupsInformation")));
                                    }
                                    else
                                    {
                                        row.Add("");
                                    }
                                    if (customitemsInfoDataReader["sex"] != null && !string.IsNullOrEmpty(customitemsInfoDataReader["sex"].ToString()))
                                    {
                                        row.Add(customitemsInfoDataReader.GetString(customitemsInfoDataReader.GetOrdinal("sex")));
                                    }
                                    else
                                    {
                                        row.Add("");
                                    }
                                    if (customitemsInfoDataReader["setFlag"] != null && !string.IsNullOrEmpty(customitemsInfoDataReader["setFlag"].ToString()))
                                    {
                                        row.Add(customitemsInfoDataReader.GetString(customitemsInfoDataReader.GetOrdinal("setFlag")));
                                    }
                                    else
                                    {
                                        row.Add("");
                                    }

                                    if (customitemsInfoDataReader["mustTestItemSet"] != null && !string.IsNullOrEmpty(customitemsInfoDataReader["mustTestItemSet"].ToString()))
                                    {
                                        row.Add(customitemsInfoDataReader.GetString(customitemsInfoDataReader.GetOrdinal("mustTestItemSet")));
                                    }
                                    else
                                    {
                                        row.Add("");
                                    }
                                    if (customitemsInfoDataReader["localChooseItemSet"] != null && !string.IsNullOrEmpty(customitemsInfoDataReader["localChooseItemSet"].ToString()))
                                    {
                                        row.Add(customitemsInfoDataReader.GetString(customitemsInfoDataReader.GetOrdinal("localChooseItemSet")));
                                    }
                                    else
                                    {
                                        row.Add("");
                                    }

                                    if (customitemsInfoDataReader["studentChooseItems"] != null && !string.IsNullOrEmpty(customitemsInfoDataReader["studentChooseItems"].ToString()))
                                    {
                                        row.Add(customitemsInfoDataReader.GetString(customitemsInfoDataReader.GetOrdinal("studentChooseItems")));
                                    }
                                    else
                                    {
                                        row.Add("");
                                    }
                                    if (customitemsInfoDataReader["studentChooseItemCnt"] != null && !string.IsNullOrEmpty(customitemsInfoDataReader["studentChooseItemCnt"].ToString()))
                                    {
                                        // GetInt32 requires an integer-typed column; another type
                                        // throws InvalidCastException and fails the export.
                                        row.Add(customitemsInfoDataReader.GetInt32(customitemsInfoDataReader.GetOrdinal("studentChooseItemCnt")).ToString());
                                    }
                                    else
                                    {
                                        row.Add("");
                                    }
                                    dataList.Add(row);
                                    allExcelRowCnt++;

                                    //通知后台程序更新文本提示和进度条
                                    updateExportMakeItemPrompt(i, pageCount, (allExcelRowCnt - 2) * 100 / allCustomitemsInfoCnt);
                                }
                                // Closed before writing the sheet, so the next page's query runs
                                // on the shared connection without this reader still open.
                                customitemsInfoDataReader.Close();
                                //更新excel文档，插入数据
                                if (!NpoiOperateExcel.rowUpdate(dataList, saveFileName, allExcelRowCnt - dataList.Count, 1, 1))
                                {
                                    throw new IOException("写入文件失败：" + saveFileName);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                List<Object> objs2 = new List<object>();
                objs2.Add("导出定制项目");
                // The completion handler closes the form only when this tag is present, so it
                // marks the export as finished.
                e.Result = objs2;//表示该工作已完成
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            List<Object> objs = (List<Object>)e.UserState;
            // The UserState list holds the tag first and the progress text second, as built in
            // updateExportMakeItemPrompt.
            if ("导出定制项目".Equals(objs.ElementAt(0)))
            {
                int progressValue = e.ProgressPercentage;
                string dynamicText = (string)objs.ElementAt(1);
                dynamicLoadingPB1.ProgressBarValue = progressValue;
                dynamicLoadingPB1.DynamicText = dynamicText;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((!(e.Cancelled)) && (e.Error == null))
            {
                List<Object> objs = (List<Object>)e.Result;
                if ("导出定制项目".Equals(objs.ElementAt(0)))
                {
                    this.Dispose();
                    this.Close();
                }
            }
            else
            {
                // On success DialogResult is left unset, so the caller can read Abort alone as
                // failure.
                this.DialogResult = DialogResult.Abort;//导出失败，由调用者提示
                this.Dispose();
                this.Close();
            }
        }
    }
}
