/*
 * Imports person records from an Excel sheet into the students table of an Access database, using
 * a BackgroundWorker while a modal progress dialog is shown. startLoadInformation starts the
 * worker and then blocks in ShowDialog. The worker reads the sheet in pages of onePagePersonalCnt
 * rows, turns each row into an INSERT with a fallback UPDATE through getExecuteSqlString, and
 * reports progress that the UI thread copies onto the progress control. Row problems are written
 * to the log table and set loadErrorFlag instead of stopping the import. When the worker finishes,
 * the completion handler closes the dialog, and startLoadInformation then returns the flag to its
 * caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using com.eldenix.www.tools;
using System.Threading;
using com.eldenix.www.biz;
using System.Data.OleDb;
using com.eldenix.www.entity;
using System.Text.RegularExpressions;
using com.eldenix.www.dao;
using com.eldenix.www.controls.userContrl;

namespace com.eldenix.www.forms.dataMenu {
    public partial class LoadInformation : MyFormBase {
        /// <summary>
        /// Set to true on the worker thread when a row is rejected, a cell is invalid or a row
        /// throws, and by the completion handler when the whole import fails. startLoadInformation
        /// returns it after the dialog closes, so true means at least one problem was logged.
        /// Nothing shown here sets it back to false.
        /// </summary>
        private bool loadErrorFlag = false;
        /// <summary>
        /// Rows per page. Each page is read from the Excel file in one call and written over one
        /// database connection. With 1203 data rows the import runs three pages of 500, 500 and
        /// 203.
        /// </summary>
        private int onePagePersonalCnt = 500;
        /// <summary>
        /// Column map of the chosen sheet. Each nullable index points at the cell that holds a
        /// field in a row list, and null means the column is not imported. It also carries the file
        /// path, the row and column counts, and the header maps for dynamic groups and expand
        /// fields.
        /// </summary>
        private PersonalInfoExcelTitleIndex personalInfoExcelTitleIndex;

        /// <summary>
        /// Only stores the map; the import does not begin until startLoadInformation is called.
        /// </summary>
        public LoadInformation(PersonalInfoExcelTitleIndex personalInfoExcelTitleIndex) {
            InitializeComponent();
            this.personalInfoExcelTitleIndex = personalInfoExcelTitleIndex;
        }

        /// <summary>
        /// Starts the import and blocks the caller until it ends. Returns true if any problem was
        /// logged during the import.
        /// </summary>
        public bool startLoadInformation() {
            // The IsBusy guard stops a second RunWorkerAsync from throwing while a run is already
            // going. The dialog is shown in either case.
            if (!backgroundWorker1.IsBusy) {
                List<object> argumentList = new List<object>();
                // DoWork, ProgressChanged and RunWorkerCompleted each compare against this tag, so
                // all of them must use exactly the same text.
                argumentList.Add("导入人员信息");

                backgroundWorker1.RunWorkerAsync(argumentList);
            }

            // The dialog is modal, so this call returns only after the completion handler closes
            // the form. By then the flag read below is final.
            this.ShowDialog();

            return loadErrorFlag;
        }

        /// <summary>
        /// 更新正在把excel数据导入数据库的提示信息
        /// </summary>
        /// <param name="currentPage"></param>
        /// <param name="allPage"></param>
        /// <param name="progressValue"></param>
        private void updateLoadBasicInfoPrompt(int currentPage, int allPage, int progressValue) {
            // Packs the tag with a "current page / all pages" text. ReportProgress passes both to
            // backgroundWorker1_ProgressChanged on the UI thread, which copies the percentage and
            // the text onto the progress control. Called from the worker thread once per row.
            List<object> userStateList = new List<object>();
            userStateList.Add("导入人员信息");
            userStateList.Add("导入进度：" + currentPage + "/" + allPage);
            backgroundWorker1.ReportProgress(progressValue, userStateList);
            // Gives up the rest of the worker's time slice after each report so that other
            // threads, such as the UI thread, get a chance to run.
            Thread.Sleep(0);
        }

        /// <summary>
        /// 得到当前页数应该导入的人员数量（excel文件中人员基本信息，分多页导入数据库）
        /// </summary>
        /// <param name="currentPage"></param>
        /// <param name="allPage"></param>
        /// <param name="allPersonCnt"></param>
        /// <returns></returns>
        private int getPersonCntOfCurrentPage(int currentPage, int allPage, int allPersonCnt) {
            // Pages are numbered from 1. Every page before the last holds a full
            // onePagePersonalCnt rows; the last holds the remainder, or a full page when the count
            // divides evenly. With 500 per page, 1203 rows on page 3 of 3 give 1203 % 500 = 203,
            // and 1000 rows on page 2 of 2 give remainder 0 and so 500.
            int personCnt = 0;
            if (allPage > 1) {
                if (currentPage < allPage) {
                    personCnt = this.onePagePersonalCnt;
                } else {
                    if ((allPersonCnt % this.onePagePersonalCnt) > 0) {
                        personCnt = allPersonCnt % this.onePagePersonalCnt;
                    } else {
                        personCnt = this.onePagePersonalCnt;
                    }
                }
            } else {
                // A single page takes every row. backgroundLoadInfoAction produces one page only
                // when there are at most 500 people.
                personCnt = allPersonCnt;
            }
            return personCnt;
        }


        /// <summary>
        /// Holds the two statements for one row: the INSERT that is tried first and the UPDATE that
        /// runs when the insert returns 0.
        /// </summary>
        private class ExecuteSqlString {
            private string insertSqlString;
            private string updateSqlString;

            public string InsertSqlString {
                get {
                    return insertSqlString;
                }

                set {
                    insertSqlString = value;
                }
            }

            public string UpdateSqlString {
                get {
                    return updateSqlString;
                }

                set {
                    updateSqlString = value;
                }
            }
        }

        /// <summary>
        /// Builds the statements for one sheet row, or returns null when the row is unusable. The
        /// row number written to the log is currentPersonIndex + 1, so the first data row (index 1)
        /// is reported as sheet row 2, below the header.
        /// </summary>
        private ExecuteSqlString getExecuteSqlString(List<string> singlePersonInfo, int currentPersonIndex, OleDbConnection oleDbConnection) {
            // Stays null unless the statements are built at the end; null tells the caller to
            // write nothing for this row.
            ExecuteSqlString executeSqlString = null;
            // One Log object is refilled and written for each problem found in this row.
            Log logg = new Log();

            string personID = null;
            string personName = null;
            string personSex = null;

            // Test number, name and sex are required. Each mapped column must be non-blank, or the
            // row is logged and skipped. If one of these three columns is not mapped at all, its
            // value stays null and the row is skipped without a log entry.
            if (this.personalInfoExcelTitleIndex.Id != null) {
                string information = singlePersonInfo[this.personalInfoExcelTitleIndex.Id.Value];
                if (information == null || string.IsNullOrEmpty(information.Trim())) {
                    logg.setAllLogInformation(DateTime.Now, "导入人员信息", "excel文件中第" + (currentPersonIndex + 1) + "行的【测试编号】列，内容不能为空！");
                    LogDao.addLog(logg, oleDbConnection);
                    this.loadErrorFlag = true;
                } else {
                    // Every whitespace character is removed from the id and the name, inner as
                    // well as outer, so " A 01 " is stored as "A01".
                    personID = Regex.Replace(information, @"\s", "");
                }
            }

            if (this.personalInfoExcelTitleIndex.Name != null) {
                string information = singlePersonInfo[this.personalInfoExcelTitleIndex.Name.Value];
                if (information == null || string.IsNullOrEmpty(information.Trim())) {
                    logg.setAllLogInformation(DateTime.Now, "导入人员信息", "excel文件中第" + (currentPersonIndex + 1) + "行的【姓名】列，内容不能为空！");
                    LogDao.addLog(logg, oleDbConnection);
                    this.loadErrorFlag = true;
                } else {
                    personName = Regex.Replace(information, @"\s", "");
                }
            }

            if (this.personalInfoExcelTitleIndex.Sex != null) {
                string information = singlePersonInfo[this.personalInfoExcelTitleIndex.Sex.Value];
                if (information != null && !string.IsNullOrEmpty(information.Trim())) {
                    // After trimming, sex must be exactly 男 or 女; any other text is logged as
                    // invalid.
                    if (("男".Equals(information.Trim())) || ("女".Equals(information.Trim()))) {
                        personSex = information.Trim();
                    } else {
                        logg.setAllLogInformation(DateTime.Now, "导入人员信息", "excel文件中第" + (currentPersonIndex + 1) + "行的【性别】列，内容只能为‘男’或‘女’！");
                        LogDao.addLog(logg, oleDbConnection);
                        this.loadErrorFlag = true;
                    }
                } else {
                    logg.setAllLogInformation(DateTime.Now, "导入人员信息", "excel文件中第" + (currentPersonIndex + 1) + "行的【性别】列，内容不能为空！");
                    LogDao.addLog(logg, oleDbConnection);
                    this.loadErrorFlag = true;
                }
            }

            // Statements are built only when all three required values are present. Otherwise null
            // is returned.
            if (!string.IsNullOrEmpty(personID) && !string.IsNullOrEmpty(personName) && !string.IsNullOrEmpty(personSex)) {
                string insertColumns = null;
                string insertValues = null;
                string updateSet = null;

                #region 把动态分组添加到相应的insert和update语句中

                // Dynamic group columns. A header key counts only if it is also in the dictionary
                // read from the database. The database column used is that entry's GroupName, not
                // the header text.
                if (this.personalInfoExcelTitleIndex.DynamicGroups.Count > 0) {
                    Dictionary<string, Groupnames> dynamicGroupsKeyValue = DynamicGroups.getDynamicGroupsForLabel(false, oleDbConnection);
                    if (dynamicGroupsKeyValue != null && dynamicGroupsKeyValue.Count > 0) {
                        foreach (KeyValuePair<string, int?> item in this.personalInfoExcelTitleIndex.DynamicGroups) {
                            if (dynamicGroupsKeyValue.ContainsKey(item.Key)) {
                                string information = singlePersonInfo[item.Value.Value];
                                if (information != null && !string.IsNullOrEmpty(information.Trim())) {
                                    // Each column added to insertColumns is paired with a value
                                    // added to insertValues in the same order, which keeps the two
                                    // lists aligned. A blank cell adds nothing to the insert.
                                    insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, dynamicGroupsKeyValue[item.Key].GroupName);
                                    insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, information.Trim(), true);
                                    updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, dynamicGroupsKeyValue[item.Key].GroupName, information.Trim(), true);
                                } else {
                                    // A blank cell still goes into the UPDATE, as the text null
                                    // with the flag false (the same flag the date literals use).
                                    // Re-importing a row with an empty cell therefore sets that
                                    // column to null.
                                    updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, dynamicGroupsKeyValue[item.Key].GroupName, "null", false);
                                }
                            }
                        }
                    }
                }

                #endregion

                // id, name and sex are appended after any dynamic group columns, so insertColumns
                // is never empty from here on.
                insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "id");
                insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, personID, true);
                updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "id", personID, true);

                insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "name");
                insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, personName, true);
                updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "name", personName, true);

                insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "sex");
                insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, personSex, true);
                updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "sex", personSex, true);

                // Every optional column below follows the same pattern. An unmapped column is left
                // out of both statements, a filled cell goes into both, and a blank cell is left
                // out of the INSERT but set to null by the UPDATE.
                if (this.personalInfoExcelTitleIndex.GradeId != null) {
                    string information = singlePersonInfo[this.personalInfoExcelTitleIndex.GradeId.Value];
                    if (information != null && !string.IsNullOrEmpty(information.Trim())) {
                        insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "gradeId");
                        insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, information.Trim(), true);
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "gradeId", information.Trim(), true);
                    } else {
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "gradeId", "null", false);
                    }
                }

                if (this.personalInfoExcelTitleIndex.Nation != null) {
                    string information = singlePersonInfo[this.personalInfoExcelTitleIndex.Nation.Value];
                    if (information != null && !string.IsNullOrEmpty(information.Trim())) {
                        // The nation cell is passed through
                        // NationNameAndCode.getNationNameFromNationCode, and the text it returns
                        // is what gets stored.
                        information = NationNameAndCode.getNationNameFromNationCode(information.Trim());
                        insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "nation");
                        insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, information, true);
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "nation", information, true);
                    } else {
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "nation", "null", false);
                    }
                }

                if (this.personalInfoExcelTitleIndex.Birthday != null) {
                    string information = singlePersonInfo[this.personalInfoExcelTitleIndex.Birthday.Value];
                    if (information != null && !string.IsNullOrEmpty(information.Trim())) {
                        information = information.Trim();
                        try {
                            // First tries whatever DateTime.Parse accepts under the current
                            // culture. Only the date part is kept, written as an Access
                            // #yyyy-MM-dd# literal with the flag false.
                            DateTime date = DateTime.Parse(information);
                            insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "birthday");
                            insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, "#" + date.Date.ToString("yyyy-MM-dd") + "#", false);
                            updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "birthday", "#" + date.Date.ToString("yyyy-MM-dd") + "#", false);
                        } catch (Exception) {
                            // Fallback for compact dates. An 8-character value gets dashes at
                            // positions 4 and 7, so "19900512" becomes "1990-0512" and then
                            // "1990-05-12" before a second parse.
                            if (information.Length == 8) {
                                information=information.Insert(4, "-");
                                information=information.Insert(7, "-");
                                try {
                                    DateTime date = DateTime.Parse(information);
                                    insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "birthday");
                                    insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, "#" + date.Date.ToString("yyyy-MM-dd") + "#", false);
                                    updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "birthday", "#" + date.Date.ToString("yyyy-MM-dd") + "#", false);
                                } catch (Exception) {
                                    // An unreadable birthday is logged but does not drop the row.
                                    // The column is left out of both statements, so the UPDATE
                                    // keeps any birthday already stored.
                                    logg.setAllLogInformation(DateTime.Now, "导入人员信息", "excel文件中第" + (currentPersonIndex + 1) + "行的【出生日期】列，内容不合法’！");
                                    LogDao.addLog(logg, oleDbConnection);
                                    this.loadErrorFlag = true;
                                }
                            } else {
                                logg.setAllLogInformation(DateTime.Now, "导入人员信息", "excel文件中第" + (currentPersonIndex + 1) + "行的【出生日期】列，内容不合法’！");
                                LogDao.addLog(logg, oleDbConnection);
                                this.loadErrorFlag = true;
                            }
                        }
                    } else {
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "birthday", "null", false);
                    }
                }

                if (this.personalInfoExcelTitleIndex.Source != null) {
                    string information = singlePersonInfo[this.personalInfoExcelTitleIndex.Source.Value];
                    if (information != null && !string.IsNullOrEmpty(information.Trim())) {
                        insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "source");
                        insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, information.Trim(), true);
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "source", information.Trim(), true);
                    } else {
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "source", "null", false);
                    }
                }

                if (this.personalInfoExcelTitleIndex.IdCard != null) {
                    string information = singlePersonInfo[this.personalInfoExcelTitleIndex.IdCard.Value];
                    if (information != null && !string.IsNullOrEmpty(information.Trim())) {
                        insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "idCard");
                        insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, information.Trim(), true);
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "idCard", information.Trim(), true);
                    } else {
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "idCard", "null", false);
                    }
                }

                if (this.personalInfoExcelTitleIndex.Address != null) {
                    string information = singlePersonInfo[this.personalInfoExcelTitleIndex.Address.Value];
                    if (information != null && !string.IsNullOrEmpty(information.Trim())) {
                        insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "address");
                        insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, information.Trim(), true);
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "address", information.Trim(), true);
                    } else {
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "address", "null", false);
                    }
                }

                if (this.personalInfoExcelTitleIndex.TestTime != null) {
                    string information = singlePersonInfo[this.personalInfoExcelTitleIndex.TestTime.Value];
                    if (information != null && !string.IsNullOrEmpty(information.Trim())) {
                        try {
                            // Test time keeps the time of day, as #yyyy-MM-dd HH:mm:ss#. Unlike
                            // birthday, it has no 8-digit fallback, so any unparsable value is
                            // logged and left out.
                            DateTime date = DateTime.Parse(information.Trim());
                            insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "testTime");
                            insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, "#" + date.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
                            updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "testTime", "#" + date.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
                        } catch (Exception) {
                            logg.setAllLogInformation(DateTime.Now, "导入人员信息", "excel文件中第" + (currentPersonIndex + 1) + "行的【预测时间】列，内容不合法’！");
                            LogDao.addLog(logg, oleDbConnection);
                            this.loadErrorFlag = true;
                        }
                    } else {
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "testTime", "null", false);
                    }

                }

                if (this.personalInfoExcelTitleIndex.TestAddress != null) {
                    string information = singlePersonInfo[this.personalInfoExcelTitleIndex.TestAddress.Value];
                    if (information != null && !string.IsNullOrEmpty(information.Trim())) {
                        insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "testAddress");
                        insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, information.Trim(), true);
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "testAddress", information.Trim(), true);
                    } else {
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "testAddress", "null", false);
                    }
                }

                if (this.personalInfoExcelTitleIndex.Remark != null) {
                    string information = singlePersonInfo[this.personalInfoExcelTitleIndex.Remark.Value];
                    if (information != null && !string.IsNullOrEmpty(information.Trim())) {
                        insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "remark");
                        insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, information.Trim(), true);
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "remark", information.Trim(), true);
                    } else {
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "remark", "null", false);
                    }
                }

                if (this.personalInfoExcelTitleIndex.TelephoneNumber != null) {
                    string information = singlePersonInfo[this.personalInfoExcelTitleIndex.TelephoneNumber.Value];
                    if (information != null && !string.IsNullOrEmpty(information.Trim())) {
                        insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "telephoneNumber");
                        insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, information.Trim(), true);
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "telephoneNumber", information.Trim(), true);
                    } else {
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "telephoneNumber", "null", false);
                    }
                }

                if (this.personalInfoExcelTitleIndex.Mailbox != null) {
                    string information = singlePersonInfo[this.personalInfoExcelTitleIndex.Mailbox.Value];
                    if (information != null && !string.IsNullOrEmpty(information.Trim())) {
                        insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "mailbox");
                        insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, information.Trim(), true);
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "mailbox", information.Trim(), true);
                    } else {
                        updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, "mailbox", "null", false);
                    }
                }

                #region 把拓展字段添加到相应的insert和update语句中

                // Expand columns work like the dynamic groups. The header key must exist in the
                // dictionary read from the database, and that entry's Expand value names the
                // column that is written.
                if (this.personalInfoExcelTitleIndex.Expands.Count > 0) {
                    Dictionary<string, Expandlabel> ExpandlabelEnListKeyValue = ExpandlabelEnList.getExpandlabelEnListForName(false, oleDbConnection);
                    if (ExpandlabelEnListKeyValue != null && ExpandlabelEnListKeyValue.Count > 0) {
                        foreach (KeyValuePair<string, int?> item in this.personalInfoExcelTitleIndex.Expands) {
                            if (ExpandlabelEnListKeyValue.ContainsKey(item.Key)) {
                                string information = singlePersonInfo[item.Value.Value];
                                if (information != null && !string.IsNullOrEmpty(information.Trim())) {
                                    insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, ExpandlabelEnListKeyValue[item.Key].Expand);
                                    insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, information.Trim(), true);
                                    updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, ExpandlabelEnListKeyValue[item.Key].Expand, information.Trim(), true);
                                } else {
                                    updateSet = AccessSqlStringJoin.updateSetSqlStringJoin(updateSet, ExpandlabelEnListKeyValue[item.Key].Expand, "null", false);
                                }
                            }
                        }
                    }
                }

                #endregion

                // Always true at this point because id was appended above. Both statements target
                // the students table.
                if (!string.IsNullOrEmpty(insertColumns) && !string.IsNullOrEmpty(insertValues)) {
                    if (executeSqlString == null) {
                        executeSqlString = new ExecuteSqlString();
                    }
                    executeSqlString.InsertSqlString = "INSERT INTO students(" + insertColumns + ") VALUES(" + insertValues + ")";
                    // The UPDATE matches on the cleaned personID. Each single quote is doubled so
                    // the id stays inside the SQL string literal.
                    executeSqlString.UpdateSqlString = "UPDATE students SET " + updateSet + " WHERE id='" + personID.Replace("'", "''") + "'";
                }
            }
            return executeSqlString;
        }


        /// <summary>
        /// 后台导入人员信息
        /// </summary>
        private void backgroundLoadInfoAction() {
            // Runs on the worker thread. Exceptions thrown while handling a row are logged and the
            // loop goes on. Anything thrown outside that, such as while reading the file or
            // opening a connection, ends the import, and DoWork turns it into a failure result.
            int allPage = 0;
            // RowCnt includes the header row, so a sheet of 1204 rows holds 1203 people.
            int allPersonCnt = this.personalInfoExcelTitleIndex.RowCnt.Value - 1;

            // The page count is the ceiling of people / 500: 1203 people give 2 + 1 = 3 pages, and
            // 1000 give exactly 2.
            if ((allPersonCnt % onePagePersonalCnt) > 0) {
                allPage = (allPersonCnt / onePagePersonalCnt) + 1;
            } else {
                allPage = allPersonCnt / onePagePersonalCnt;
            }

            // A sheet with only a header gives zero pages. Nothing is read, and the progress
            // division below is never reached with a zero divisor.
            if (allPage > 0) {
                // Running 1-based index of the current person across all pages. The sheet row is
                // index + 1 because of the header.
                int currentPersonIndex = 1;
                for (int i = 1; i <= allPage; i++) {
                    int currentPersonCnt = getPersonCntOfCurrentPage(i, allPage, allPersonCnt);
                    if (currentPersonCnt > 0) {
                        // Reads sheet rows currentPersonIndex + 1 through currentPersonIndex +
                        // currentPersonCnt, across columns 1 to ColCnt. That is rows 2 to 501 on
                        // the first page, then 502 to 1001, because the index has advanced by 500
                        // in between. Each inner list is one row, and its positions match the
                        // indices in personalInfoExcelTitleIndex.
                        List<List<string>> allPersonInfo = NpoiOperateExcel.rowReadSection(this.personalInfoExcelTitleIndex.FilePath, currentPersonIndex + 1, currentPersonIndex + currentPersonCnt, 1, this.personalInfoExcelTitleIndex.ColCnt.Value, 1);

                        if (allPersonInfo != null && allPersonInfo.Count > 0) {
                            // One connection is opened per page and closed in the finally below,
                            // even if the row loop throws.
                            OleDbConnection oleDbConnection = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                            if (oleDbConnection != null) {
                                try {
                                    foreach (List<string> row in allPersonInfo) {
                                        try {
                                            ExecuteSqlString executeSqlString = this.getExecuteSqlString(row, currentPersonIndex, oleDbConnection);
                                            if (executeSqlString != null) {
                                                // The insert runs first; the update runs only when
                                                // the insert returns 0.
                                                int execResult = AccessOperateTool.executeNonQuery(executeSqlString.InsertSqlString, oleDbConnection);
                                                if (execResult == 0) {
                                                    AccessOperateTool.executeNonQuery(executeSqlString.UpdateSqlString, oleDbConnection);
                                                }
                                            }
                                        } catch (Exception) {
                                            // A failing row is logged with its sheet row number,
                                            // and the loop continues with the next row.
                                            Log logg = new Log();
                                            logg.setAllLogInformation(DateTime.Now, "导入人员信息", "excel文件中第" + (currentPersonIndex + 1) + "行，导入时产生了异常！");
                                            LogDao.addLog(logg, oleDbConnection);
                                            this.loadErrorFlag = true;
                                        }
                                        // Progress is measured over all people, not per page,
                                        // using integer division. After person 250 of 1203 it is
                                        // 25000 / 1203 = 20, and the last person gives exactly
                                        // 100.
                                        updateLoadBasicInfoPrompt(i, allPage, currentPersonIndex * 100 / allPersonCnt);
                                        // Advances once per row read, so the next page starts on
                                        // the row after this page's last one.
                                        currentPersonIndex++;
                                    }
                                } finally {
                                    AccessOperateTool.closeConnection(oleDbConnection);
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 导入人员信息后台线程主方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
            // Runs on the worker thread. The argument is the list built in startLoadInformation,
            // and its first element selects the job.
            List<object> argumentList = (List<object>)e.Argument;
            string operateType = (string)argumentList.ElementAt(0);

            if ("导入人员信息".Equals(operateType)) {
                try {
                    this.backgroundLoadInfoAction();
                } catch (Exception) {
                    List<object> resultList = new List<object>();
                    resultList.Add("导入人员信息");
                    resultList.Add("导入人员信息时产生了异常");

                    e.Result = resultList;
                    return;
                }

                // The result list is [tag, status]. RunWorkerCompleted compares the status against
                // these exact strings, so the texts must match.
                List<object> resultList2 = new List<object>();
                resultList2.Add("导入人员信息");
                resultList2.Add("导入人员信息完成");

                e.Result = resultList2;
            }
        }

        /// <summary>
        /// 导入人员信息后台线程进度变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            // Raised on the UI thread by ReportProgress, so the progress control can be updated
            // here directly. The user state is the list built in updateLoadBasicInfoPrompt: the
            // tag at position 0 and the page text at position 1.
            List<object> userState = (List<object>)e.UserState;

            if ("导入人员信息".Equals(userState.ElementAt(0))) {
                int progressValue = e.ProgressPercentage;
                string progressText = (string)userState.ElementAt(1);
                this.dynamicLoadingPB1.ProgressBarValue = progressValue;
                this.dynamicLoadingPB1.DynamicText = progressText;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // Every path disposes and closes the form. That ends ShowDialog in
            // startLoadInformation and lets it return loadErrorFlag.
            if (!e.Cancelled && e.Error == null) {
                List<object> result = (List<object>)e.Result;
                if ("导入人员信息".Equals(result.ElementAt(0))) {
                    if ("导入人员信息时产生了异常".Equals(result.ElementAt(1))) {
                        // Opens a separate connection only to log the failure. If no connection is
                        // returned, the log entry is skipped, but the flag is still set below.
                        OleDbConnection oleDbConnection = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                        if (oleDbConnection != null) {
                            Log logg = new Log();
                            logg.Timee = DateTime.Now;
                            logg.Typee = "导入人员信息";
                            logg.Commentt = "导入人员信息时产生了异常,可能是因为Excel内容不是文本格式！";
                            LogDao.addLog(logg, oleDbConnection);

                            AccessOperateTool.closeConnection(oleDbConnection);
                        }

                        this.loadErrorFlag = true;
                        this.Dispose();
                        this.Close();
                    } else if ("导入人员信息完成".Equals(result.ElementAt(1))) {
                        this.Dispose();
                        this.Close();
                    }
                }
            } else {
                // If the worker was cancelled or DoWork itself threw, the form is only closed.
                // loadErrorFlag keeps whatever value the import had set.
                this.Dispose();
                this.Close();
            }
        }
    }
}
