using com.eldenix.www.controls.userContrl;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using com.eldenix.www.tools;
using com.eldenix.www.entity;
using com.eldenix.www.biz;
using com.eldenix.www.dao;

namespace com.eldenix.www.forms.gradeMenu
{
    /// <summary>
    /// Modal progress form that imports exercise prescriptions from an Excel file on a background
    /// worker and replaces all existing prescriptions.
    /// </summary>
    public class ImportExercisePrescription:MyFormBase
    {
        private DynamicLoadingPB dynamicLoadingPB1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        //模式窗体关闭时，清理非托管资源
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 模式窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            dynamicLoadingPB1 = new DynamicLoadingPB();
            backgroundWorker1 = new BackgroundWorker();
            SuspendLayout();
            // 
            // dynamicLoadingPB1
            // 
            dynamicLoadingPB1.BackColor = System.Drawing.Color.FromArgb(140, 180, 250);
            dynamicLoadingPB1.DynamicText = "导入进度：0/0";
            dynamicLoadingPB1.DynamicTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            dynamicLoadingPB1.DynamicTextForeColor = System.Drawing.SystemColors.ControlText;
            dynamicLoadingPB1.Location = new System.Drawing.Point(0, 0);
            dynamicLoadingPB1.Maximum = 100;
            dynamicLoadingPB1.Minimum = 0;
            dynamicLoadingPB1.MinimumSize = new System.Drawing.Size(450, 105);
            dynamicLoadingPB1.Name = "dynamicLoadingPB1";
            dynamicLoadingPB1.ProgressBarValue = 0;
            dynamicLoadingPB1.Size = new System.Drawing.Size(450, 105);
            dynamicLoadingPB1.TabIndex = 0;
            dynamicLoadingPB1.TitleText = "导入运动处方。。。";
            dynamicLoadingPB1.TitleTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            dynamicLoadingPB1.TitleTextForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // backgroundWorker1
            // 
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.ProgressChanged += backgroundWorker1_ProgressChanged;
            backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
            // 
            // ImportExercisePrescription
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(450, 105);
            Controls.Add(dynamicLoadingPB1);
            Name = "ImportExercisePrescription";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "导入运动处方";
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //创建字段，用于记录窗体加载遍历excel时是否产生了错误
        private bool loadErrorFlag = false;
        //创建字段，用于记录导入的excel文件名
        private string loadFilePath;
        //创建字段，用于记录excel文件中有多少行
        private int rowCnt;
        //创建字段，用于记录excel文件中有多少列
        private int colCnt;


        //创建字段，用于记录列索引
        private int itemNameIndex, rankIndex, prescriptionIndex;

        /// <summary>
        /// The three column indexes are zero-based positions within each row list that is read.
        /// rowCnt is the last Excel row read and also the progress denominator.
        /// </summary>
        public ImportExercisePrescription(string loadFilePath, int rowCnt, int colCnt,int itemNameIndex, int rankIndex, int prescriptionIndex)
        {
            InitializeComponent();

            //为字段赋值
            this.loadFilePath = loadFilePath;
            this.rowCnt = rowCnt;
            this.colCnt = colCnt;
            this.itemNameIndex = itemNameIndex;
            this.rankIndex = rankIndex;
            this.prescriptionIndex = prescriptionIndex;
        }

        #region//窗体自定义函数
        /// <summary>
        /// Blocks in ShowDialog until the completion handler closes the form. Returns true when any
        /// row was skipped or the import failed.
        /// </summary>
        public bool startImportExercisePrescription() {
            if (!backgroundWorker1.IsBusy) {
                List<object> parameterList = new List<object>();
                parameterList.Add("导入运动处方");
                backgroundWorker1.RunWorkerAsync(parameterList);
            }
            ShowDialog();
            return loadErrorFlag;
        }
        #endregion

        #region//公共函数
        //每完成对一行的处理后更新进度条的公共函数
        private void updateLoadBasicInfoPrompt(int currentPage, int allPage, int progressValue) {
            // Called on the worker thread. ReportProgress hands the text and percentage to
            // ProgressChanged, which updates the bar on the UI thread. Sleep(0) yields the rest of
            // the time slice.
            List<object> workerFunctionList = new List<object>();
            workerFunctionList.Add("导入运动处方");
            workerFunctionList.Add("导入进度：" + currentPage + "/" + allPage);
            backgroundWorker1.ReportProgress(progressValue, workerFunctionList);
            Thread.Sleep(0);
        }
        #endregion

        #region//背景线程处理函数
        //background运动处理函数
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
            // The first list element selects the task. Any other value does nothing.
            List<object> parameterForMyFunctionList = (List<object>)e.Argument;
            string functionKindString = (string)parameterForMyFunctionList.ElementAt(0);
            if ("导入运动处方".Equals(functionKindString)) {
                OleDbConnection dataConn = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
                OleDbConnection loginConn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                OleDbTransaction transaction = null;
                bool addFlag = false;
                try {
                    // If either connection is missing, nothing is read or deleted, and the result
                    // still reads "导入运动处方完成".
                    if (dataConn!=null && loginConn!=null) {
                        //删除原有运动处方和导入新处方在同一个事务里：出错或没有一行导入时回滚，保留原有处方
                        transaction = AccessOperateTool.beginTransaction(dataConn);
                        //首先，读取数据
                        List<List<string>> prescriptionInformationList = NpoiOperateExcel.rowReadSection(loadFilePath, 2, rowCnt, 1, colCnt, 1);
                        // A null or empty read skips the delete. addFlag then stays false, so the
                        // transaction is rolled back.
                        if (prescriptionInformationList != null && prescriptionInformationList.Count > 0) {
                            //将数据封装为实体
                            PrescriptionDao.deletePrescription(new Prescription(),dataConn);
                            Log errorLog = new Log();
                            string cellText;
                            // Starts at 1 and is incremented before each row, so messages name the
                            // actual Excel row. The first list entry is row 2, matching the read
                            // that starts at row 2, and the third entry is row 4.
                            int currentRow = 1;
                            foreach (List<string> everyPrescriptionInformationList in prescriptionInformationList) {
                                //循环变量
                                currentRow++;
                                Prescription everyPrescription = new Prescription();
                                // An invalid row is logged through loginConn, which is outside the
                                // transaction, so the entry stays even on rollback. The row is
                                // then skipped and the import continues with loadErrorFlag set.
                                cellText = everyPrescriptionInformationList[itemNameIndex];
                                // The second test rejects cells that contain only whitespace.
                                if (!string.IsNullOrEmpty(cellText) && !string.IsNullOrEmpty(cellText.Trim())) {
                                    if (GlobalData.ItemListForName.ContainsKey(cellText.Trim())) {
                                        everyPrescription.ItemId = GlobalData.ItemListForName[cellText.Trim()].Id;
                                    } else {
                                        errorLog.setAllLogInformation(System.DateTime.Now, "导入运动处方", "excel文件中第" + currentRow + "行的【项目名】列，内容不是合法项目！");
                                        LogDao.addLog(errorLog, loginConn);
                                        loadErrorFlag = true;
                                        continue;
                                    }
                                } else {
                                    errorLog.setAllLogInformation(System.DateTime.Now, "导入运动处方", "excel文件中第" + currentRow + "行的【项目名】列，内容不能为空！");
                                    LogDao.addLog(errorLog, loginConn);
                                    loadErrorFlag = true;
                                    continue;
                                }
                                cellText = everyPrescriptionInformationList[rankIndex];
                                if (!string.IsNullOrEmpty(cellText) && !string.IsNullOrEmpty(cellText.Trim())) {
                                    everyPrescription.Rank = cellText.Trim();
                                } else {
                                    errorLog.setAllLogInformation(System.DateTime.Now, "导入运动处方", "excel文件中第" + currentRow + "行的【等级】列，内容不能为空！");
                                    LogDao.addLog(errorLog, loginConn);
                                    loadErrorFlag = true;
                                    continue;
                                }
                                cellText = everyPrescriptionInformationList[prescriptionIndex];
                                if (!string.IsNullOrEmpty(cellText) && !string.IsNullOrEmpty(cellText.Trim())) {
                                    everyPrescription.Content = cellText.Trim();
                                } else {
                                    errorLog.setAllLogInformation(System.DateTime.Now, "导入运动处方", "excel文件中第" + currentRow + "行的【处方】列，内容不能为空！");
                                    LogDao.addLog(errorLog, loginConn);
                                    loadErrorFlag = true;
                                    continue;
                                }
                                //最终，添加到数据库
                                if (PrescriptionDao.addPrescription(everyPrescription, dataConn) == 0) {
                                    throw new Exception("excel文件中第" + currentRow + "行的运动处方写入失败");
                                }
                                // Set only after a successful insert, so a file in which every row
                                // is skipped commits nothing.
                                addFlag = true;

                                //更新进度条
                                updateLoadBasicInfoPrompt(currentRow, rowCnt, currentRow * 100 / rowCnt);
                            }
                        }
                        if (addFlag) {
                            AccessOperateTool.transactionCommit(transaction);
                        } else {
                            AccessOperateTool.transactionRollback(transaction);
                        }
                    }
                } catch (Exception) {
                    // The exception is not rethrown. It is reported through Result, so
                    // RunWorkerCompleted sees e.Error as null and takes the "异常" branch.
                    AccessOperateTool.transactionRollback(transaction);
                    //向退出参数中的msessage填充的值
                    List<object> returnValueList = new List<object>();
                    returnValueList.Add("导入运动处方");
                    returnValueList.Add("导入运动处方时产生了异常");
                    e.Result = returnValueList;
                    return;
                } finally {
                    //关闭数据库
                    AccessOperateTool.closeConnection(dataConn);
                    // The finally block closes both connections on every path, including the early
                    // return from the catch.
                    AccessOperateTool.closeConnection(loginConn);
                }
                //向退出参数中的msessage填充的值
                List<object> returnValue2List = new List<object>();
                returnValue2List.Add("导入运动处方");
                returnValue2List.Add("导入运动处方完成");

                e.Result = returnValue2List;
            }

        }

        //用于向用户报告进度
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            // Runs on the UI thread, so the loading control can be updated directly.
            List<object> parameterForMyFunctionList = (List<object>)e.UserState;
            string functionKindString = (string)parameterForMyFunctionList.ElementAt(0);
            if ("导入运动处方".Equals(functionKindString)) {
                int progressValue = e.ProgressPercentage;
                string progressText = (string)parameterForMyFunctionList.ElementAt(1);

                dynamicLoadingPB1.ProgressBarValue = progressValue;
                dynamicLoadingPB1.DynamicText = progressText;
            }
        }

        //运行结束后的处理函数
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // Cancellation and worker errors close the form without touching loadErrorFlag.
            if (e.Cancelled == true) {
                //The user canceled the operation.
                Dispose();
                Close();
            } else if (e.Error != null) {
                //There was an error during the operation.
                Dispose();
                Close();
            } else {
                //The operation completed normally.
                List<object> myFunctionResultList = (List<object>)e.Result;
                //执行结束后，更新主窗体
                string functionKindString = (string)myFunctionResultList.ElementAt(0);
                if ("导入运动处方".Equals(functionKindString)) {
                    string excuteState = (string)myFunctionResultList.ElementAt(1);
                    // These state strings must match the ones DoWork puts in Result exactly.
                    if ("导入运动处方时产生了异常".Equals(excuteState)) {
                        //将错误记录到日志中
                        OleDbConnection loginConn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                        if (loginConn != null) {
                            Log errorLog = new Log();
                            errorLog.Timee = DateTime.Now;
                            errorLog.Typee = "导入运动处方";
                            errorLog.Commentt = "导入运动处方时产生了异常,可能是因为Excel内容不是文本格式！";
                            LogDao.addLog(errorLog, loginConn);
                            AccessOperateTool.closeConnection(loginConn);
                        }
                        //日志记录后，关闭当前窗体
                        loadErrorFlag = true;
                        // The flag is set before the form closes so that
                        // startImportExercisePrescription returns it once ShowDialog ends.
                        Dispose();
                        Close();
                    } else if ("导入运动处方完成".Equals(excuteState)) {
                        //运动处方导入之后，关闭当前窗体
                        Dispose();
                        Close();
                    }
                }
            }

        }
        #endregion

    }
}
