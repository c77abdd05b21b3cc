/*
 * Exports the students picked by a SQL condition into five Excel files in one folder, and shows
 * progress in a loading panel while it works. Loading the form starts the background worker, whose
 * DoWork runs the five exports in a fixed order. Each export writes a header row with rowCreate
 * and then its data rows with rowUpdate, starting at sheet row 2. All five read the four fields
 * set by the constructor and query the same OleDb connection. Progress goes through ReportProgress
 * to ProgressChanged on the UI thread, in the bands 0–10, 10–20, 20–30, 30–60 and 60–100, and
 * RunWorkerCompleted closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Threading;
using System.Data;
using System.IO;

using com.eldenix.www.biz;
using com.eldenix.www.controls.userContrl;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using com.eldenix.www.dao;

namespace com.eldenix.www.forms.dataMenu
{
    public partial class ExportCountryReportData : MyFormBase
    {
        /// <summary>
        /// Folder the five .xls files go into. Each path is built by appending a backslash and a
        /// fixed file name.
        /// </summary>
        private string folderName;
        /// <summary>
        /// Total number of students to export, supplied by the caller. It sets how many 500-row
        /// pages steps 4 and 5 read and is the divisor of their progress values. When it is zero,
        /// neither step writes a file.
        /// </summary>
        private int allPersonInfoCnt;
        /// <summary>
        /// SQL condition text without the WHERE keyword, inserted into the queries as is; null or
        /// empty selects every student. Steps 1 to 3 use it only to pick the distinct groups, and
        /// steps 4 and 5 pass it to StudentsDao.queryStudents.
        /// </summary>
        private string conditionsStr;
        /// <summary>
        /// Connection that every query in this form runs on, used from the worker thread. This form
        /// never opens or closes it itself.
        /// </summary>
        private OleDbConnection oleDbConnection;

        /// <summary>
        /// Only stores its arguments. InitializeComponent wires the Load and worker events, and no
        /// export starts until the form is loaded.
        /// </summary>
        public ExportCountryReportData(string folderName, int allPersonInfoCnt, string conditionsStr, OleDbConnection oleDbConnection):base()
        {
            InitializeComponent();
            this.folderName = folderName;
            this.allPersonInfoCnt = allPersonInfoCnt;
            this.conditionsStr = conditionsStr;
            this.oleDbConnection = oleDbConnection;
        }

        private void ExportCountryReportData_Load(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is still running,
            // so this check keeps a second Load from starting a second export.
            if (!backgroundWorker1.IsBusy)
            {
                // The first element is the operation label that DoWork compares; the exports run
                // only when it matches exactly.
                List<object> paramList = new List<object> { "导出国家上报数据" };
                backgroundWorker1.RunWorkerAsync(paramList);
            }
        }

        /// <summary>
        /// Runs on the worker thread. ReportProgress marshals the value and text to the UI thread,
        /// where ProgressChanged applies them. currentPage and allPage are the file step, out of
        /// five, and are not page numbers. progressValue must stay within 0..100, or ProgressChanged
        /// throws when it sets the progress bar.
        /// </summary>
        private void updateExportPersonInfoPrompt(int currentPage, int allPage, int progressValue)
        {
            // The first element is the label ProgressChanged checks, and the second becomes the
            // panel's dynamic text; for example, step 3 shows "导出进度：3/5".
            List<object> userStateList = new List<object> { "导出国家上报数据", "导出进度：" + currentPage + "/" + allPage };
            backgroundWorker1.ReportProgress(progressValue, userStateList);

            // Sleep(0) gives up the rest of the worker's time slice, so other ready threads, such
            // as the UI thread applying the progress, can run.
            Thread.Sleep(0);
        }

        //导出测试环境
        private void exportTestEnvironment()
        {
            // The list first holds only the header row for rowCreate; later it is cleared and
            // reused for the data rows.
            List<List<String>> contentList = new List<List<String>>();
            List<String> titleRowList = new List<String>();
            contentList.Add(titleRowList);

            titleRowList.Add("年级");
            titleRowList.Add("班级班号");
            titleRowList.Add("班级名称");
            titleRowList.Add("项目名称");
            titleRowList.Add("测试老师");
            titleRowList.Add("测试时间");
            titleRowList.Add("测试地点");
            titleRowList.Add("测试器材");
            titleRowList.Add("测试方式(手工/仪器)");
            // Writes the header row first, so the file exists with a title row even when no data
            // matches. Data rows are then written from sheet row 2 by rowUpdate. rowCreate returns
            // false instead of throwing, for example when the file is open in another program, so
            // a file that can't be written is thrown here and ends the export.
            if (!NpoiOperateExcel.rowCreate(contentList, folderName + "\\测试环境.xls", 1, 1, null))
            {
                throw new IOException("写入文件失败：" + folderName + "\\测试环境.xls");
            }

            // The grade and class columns in the students table have names the user configures.
            // These look up the actual column names by their fixed Chinese labels. A missing label
            // throws KeyNotFoundException, which ends the export, so this file and every later file
            // are not written and the form closes with Abort.
            Dictionary<String, Groupnames> labelForDynamicGroupsDict = DynamicGroups.getDynamicGroupsForLabel(false, oleDbConnection);
            String gradeStr = labelForDynamicGroupsDict["年级编号"].GroupName;
            String classIdStr = labelForDynamicGroupsDict["班级编号"].GroupName;
            String classNameStr = labelForDynamicGroupsDict["班级名称"].GroupName;
            // Comma-separated column list for the DISTINCT queries, so each result row is one
            // combination of grade, class ID and class name.
            String pkStr = gradeStr + "," + classIdStr + "," + classNameStr;

            String sqlStr;
            // The count wraps the same DISTINCT query the reader runs below, so rowCnt equals the
            // number of groups the loop reads and serves as its progress divisor.
            if (!String.IsNullOrEmpty(conditionsStr))
            {
                sqlStr = "SELECT COUNT(*) AS rowCnt FROM (SELECT DISTINCT " + pkStr + " FROM students WHERE " + conditionsStr + ")";
            }
            else
            {
                sqlStr = "SELECT COUNT(*) AS rowCnt FROM (SELECT DISTINCT " + pkStr + " FROM students)";
            }
            // The result is unboxed as int, so this relies on dataSingle returning a boxed Int32.
            Object rowCnt = AccessOperateTool.dataSingle(sqlStr, oleDbConnection);
            // No count, or a count of zero, skips the data part, and the file keeps only its
            // header row.
            if ((rowCnt != null) && ((int)rowCnt > 0))
            {
                if (!String.IsNullOrEmpty(conditionsStr))
                {
                    sqlStr = "SELECT DISTINCT " + pkStr + " FROM students WHERE " + conditionsStr;
                }
                else
                {
                    sqlStr = "SELECT DISTINCT " + pkStr + " FROM students";
                }
                // A null reader also leaves the file with only its header.
                OleDbDataReader reader = AccessOperateTool.dataReader(sqlStr, oleDbConnection);
                if (reader != null)
                {
                    // The header row was already written, so it is removed here; otherwise
                    // rowUpdate would write it again at row 2.
                    contentList.Clear();
                    int currentProcessCnt = 0;
                    while (reader.Read())
                    {
                        currentProcessCnt++;
                        // Integer division keeps step 1 within 0..10. With 4 groups the values are
                        // 1*10/4=2, then 5, 7 and 10.
                        updateExportPersonInfoPrompt(1, 5, currentProcessCnt * 10 / (int)rowCnt);

                        String yearValue = null;
                        String classIdValue = null;
                        String classNameValue = null;

                        // A database NULL comes back as DBNull, whose ToString is empty. Both NULL
                        // and empty text therefore leave the value null, and GetString, which
                        // needs a text column, is only called for real text.
                        if ((reader[gradeStr] != null) && !String.IsNullOrEmpty(reader[gradeStr].ToString()))
                        {
                            yearValue = reader.GetString(reader.GetOrdinal(gradeStr));
                        }

                        if ((reader[classIdStr] != null) && !String.IsNullOrEmpty(reader[classIdStr].ToString()))
                        {
                            classIdValue = reader.GetString(reader.GetOrdinal(classIdStr));
                        }

                        if ((reader[classNameStr] != null) && !String.IsNullOrEmpty(reader[classNameStr].ToString()))
                        {
                            classNameValue = reader.GetString(reader.GetOrdinal(classNameStr));
                        }

                        // Builds a filter that matches this exact group. A non-empty value becomes
                        // a quoted literal with each apostrophe doubled, so it stays one literal,
                        // and an empty value becomes IS NULL. An empty grade, class ID 3 and class
                        // name 1班 give "<grade> IS NULL AND <classId>='3' AND <className>='1班'",
                        // using the configured column names.
                        String whereStr = null;
                        if (!String.IsNullOrEmpty(yearValue))
                        {
                            whereStr = gradeStr + "='" + yearValue.Replace("'", "''") + "'";
                        }
                        else
                        {
                            whereStr = gradeStr + " IS NULL";
                        }

                        if (!String.IsNullOrEmpty(classIdValue))
                        {
                            whereStr = whereStr + " AND " + classIdStr + "='" + classIdValue.Replace("'", "''") + "'";
                        }
                        else
                        {
                            whereStr = whereStr + " AND " + classIdStr + " IS NULL";
                        }

                        if (!String.IsNullOrEmpty(classNameValue))
                        {
                            whereStr = whereStr + " AND " + classNameStr + "='" + classNameValue.Replace("'", "''") + "'";
                        }
                        else
                        {
                            whereStr = whereStr + " AND " + classNameStr + " IS NULL";
                        }

                        // Reads page 1 with size 1, so the group's test environment comes from the
                        // first matching student only. This filter holds only the three group
                        // columns and does not include conditionsStr.
                        List<Students> studentsList = StudentsDao.queryStudents(whereStr, oleDbConnection, true, 1, 1);
                        if ((studentsList != null) && (studentsList.Count > 0))
                        {
                            Students students = studentsList[0];

                            // Each item this student has becomes its own row, so a class with
                            // eight tested items gives eight rows, less any of the four items
                            // skipped below.
                            if ((students.Itemtemplets != null) && (students.Itemtemplets.Count > 0))
                            {
                                foreach (KeyValuePair<int?, Itemtemplet> keyValuePair in students.Itemtemplets)
                                {
                                    // Keys are compared as int?. The four items named by these
                                    // GlobalData IDs are skipped and never get a row.
                                    if ((keyValuePair.Key != GlobalData.HeightWeightIndexItemID)
                                        && (keyValuePair.Key != GlobalData.VitalCapacityWeightIndexItemID)
                                        && (keyValuePair.Key != GlobalData.GripPowerWeightIndexItemID)
                                        && (keyValuePair.Key != GlobalData.BackStrengthWeightIndexItemID))
                                    {
                                        List<String> rowList = new List<String>();
                                        rowList.Add(yearValue);
                                        rowList.Add(classIdValue);
                                        rowList.Add(classNameValue);
                                        // The item ID must be in ItemListForID; a missing ID
                                        // throws KeyNotFoundException and ends the whole export.
                                        rowList.Add(GlobalData.ItemListForID[keyValuePair.Key].EName);
                                        rowList.Add(keyValuePair.Value.TestTeacher);
                                        // Test time is written as year/month/day, with no zero
                                        // padding and no time of day; a null time gives an empty
                                        // cell.
                                        if (keyValuePair.Value.TestTime != null)
                                        {
                                            rowList.Add(keyValuePair.Value.TestTime.Value.Year + "/" + keyValuePair.Value.TestTime.Value.Month + "/" + keyValuePair.Value.TestTime.Value.Day);
                                        }
                                        else
                                        {
                                            rowList.Add("");
                                        }
                                        rowList.Add(keyValuePair.Value.TestAddress);
                                        rowList.Add(keyValuePair.Value.TestInstrument);
                                        rowList.Add(keyValuePair.Value.TestMode);
                                        contentList.Add(rowList);
                                    }
                                }

                            }
                        }
                    }
                    // Closing the reader here frees it before the file is written and before step
                    // 2 opens its own reader on the connection.
                    reader.Close();

                    // When groups exist but none has an item row, nothing more is written and the
                    // file keeps only its header.
                    if (contentList.Count > 0)
                    {
                        // Data rows start at sheet row 2, right under the header that rowCreate
                        // wrote.
                        NpoiOperateExcel.rowUpdate(contentList, folderName + "\\测试环境.xls", 2, 1, 1);
                    }
                }
            }
        }

        //导出选测项目编号
        private void exportSelectTestItemID()
        {
            List<List<String>> contentList = new List<List<String>>();
            List<String> titleRowList = new List<String>();
            contentList.Add(titleRowList);

            titleRowList.Add("年级编号");
            titleRowList.Add("男选测项目编号");
            titleRowList.Add("女选测项目编号");
            // As in step 1, the header is written before any query, and a failed write throws
            // IOException, which ends the export.
            if (!NpoiOperateExcel.rowCreate(contentList, folderName + "\\选测项目编号.xls", 1, 1, null))
            {
                throw new IOException("写入文件失败：" + folderName + "\\选测项目编号.xls");
            }

            Dictionary<String, Groupnames> labelForDynamicGroupsDict = DynamicGroups.getDynamicGroupsForLabel(false, oleDbConnection);
            // Only the grade column is needed here; a missing grade label throws
            // KeyNotFoundException.
            String gradeStr = labelForDynamicGroupsDict["年级编号"].GroupName;

            String sqlStr;
            if (!String.IsNullOrEmpty(conditionsStr))
            {
                // Counts the distinct sex and grade pairs, which is also the number of rows the
                // reader below returns and the progress divisor.
                sqlStr = "SELECT COUNT(*) AS rowCnt FROM (SELECT DISTINCT sex," + gradeStr + " FROM students WHERE " + conditionsStr + ")";
            }
            else
            {
                sqlStr = "SELECT COUNT(*) AS rowCnt FROM (SELECT DISTINCT sex," + gradeStr + " FROM students)";
            }
            Object rowCnt = AccessOperateTool.dataSingle(sqlStr, oleDbConnection);
            if ((rowCnt != null) && ((int)rowCnt > 0))
            {
                if (!String.IsNullOrEmpty(conditionsStr))
                {
                    sqlStr = "SELECT DISTINCT sex," + gradeStr + " FROM students WHERE " + conditionsStr;
                }
                else
                {
                    sqlStr = "SELECT DISTINCT sex," + gradeStr + " FROM students";
                }
                OleDbDataReader reader = AccessOperateTool.dataReader(sqlStr, oleDbConnection);
                if (reader != null)
                {
                    // The header is already in the file, so the list is emptied for data rows, as
                    // in step 1.
                    contentList.Clear();
                    int currentProcessCnt = 0;
                    while (reader.Read())
                    {
                        currentProcessCnt++;
                        // Step 2 uses the 10..20 band. With 3 pairs the values are 10+10/3=13,
                        // then 16 and 20.
                        updateExportPersonInfoPrompt(2, 5, 10 + currentProcessCnt * 10 / (int)rowCnt);

                        String yearValue = null;
                        String sexValue = null;

                        if ((reader[gradeStr] != null) && !String.IsNullOrEmpty(reader[gradeStr].ToString()))
                        {
                            yearValue = reader.GetString(reader.GetOrdinal(gradeStr));
                        }

                        if ((reader["sex"] != null) && !String.IsNullOrEmpty(reader["sex"].ToString()))
                        {
                            sexValue = reader.GetString(reader.GetOrdinal("sex"));
                        }

                        // Pairs with an empty grade or sex add no row but still count toward
                        // progress.
                        if (!String.IsNullOrEmpty(yearValue) && !String.IsNullOrEmpty(sexValue))
                        {
                            // Filters only by sex and grade, not by conditionsStr. The first
                            // matching student's chosen-item list stands for the whole pair.
                            String whereStr = "sex='" + sexValue.Replace("'", "''") + "' AND " + gradeStr + "='" + yearValue.Replace("'", "''") + "'";
                            List<Students> studentsList = StudentsDao.queryStudents(whereStr, oleDbConnection, false, 1, 1);
                            if ((studentsList != null) && (studentsList.Count > 0))
                            {
                                Students students = studentsList[0];

                                if (!String.IsNullOrEmpty(students.LocalChooseItemSet))
                                {
                                    // The chosen items are item IDs joined by underscores, so
                                    // "3_7" gives two rows, one for item 3 and one for item 7.
                                    String[] idStrings = students.LocalChooseItemSet.Split('_');
                                    if ((idStrings != null) && (idStrings.Length > 0))
                                    {
                                        foreach (String idStr in idStrings)
                                        {
                                            // int.Parse throws FormatException on any part that is
                                            // not a number, including an empty part from a doubled
                                            // or trailing underscore, and that ends the export.
                                            int itemId = int.Parse(idStr);
                                            // IDs that are not in ItemListForID are skipped
                                            // without a row.
                                            if (GlobalData.ItemListForID.ContainsKey(itemId))
                                            {
                                                // Boys' item codes go in the second column and
                                                // girls' codes in the third, with the other column
                                                // left empty. Each item gets its own row, so rows
                                                // for the same grade are not merged. A sex value
                                                // other than these two adds no row.
                                                if ("男".Equals(sexValue))
                                                {
                                                    List<String> rowValues = new List<String>();
                                                    rowValues.Add(yearValue);
                                                    rowValues.Add(GlobalData.ItemListForID[itemId].EId);
                                                    rowValues.Add("");
                                                    contentList.Add(rowValues);
                                                }
                                                else if ("女".Equals(sexValue))
                                                {
                                                    List<String> rowValues = new List<String>();
                                                    rowValues.Add(yearValue);
                                                    rowValues.Add("");
                                                    rowValues.Add(GlobalData.ItemListForID[itemId].EId);
                                                    contentList.Add(rowValues);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The reader is closed before the file is written and before step 3 queries
                    // the connection.
                    reader.Close();

                    if (contentList.Count > 0)
                    {
                        NpoiOperateExcel.rowUpdate(contentList, folderName + "\\选测项目编号.xls", 2, 1, 1);
                    }
                }
            }
        }

        //导出分组信息
        private void exportGroupInfo()
        {
            List<List<String>> contentList = new List<List<String>>();
            List<String> titleRowList = new List<String>();
            contentList.Add(titleRowList);

            titleRowList.Add("年级编号");
            titleRowList.Add("班级编号");
            titleRowList.Add("班级名称");
            if (!NpoiOperateExcel.rowCreate(contentList, folderName + "\\分组信息.xls", 1, 1, null))
            {
                throw new IOException("写入文件失败：" + folderName + "\\分组信息.xls");
            }

            // Uses the same group columns as step 1; a missing label throws KeyNotFoundException,
            // and this file and the later ones are not written.
            Dictionary<String, Groupnames> labelForDynamicGroupsDict = DynamicGroups.getDynamicGroupsForLabel(false, oleDbConnection);
            String gradeStr = labelForDynamicGroupsDict["年级编号"].GroupName;
            String classIdStr = labelForDynamicGroupsDict["班级编号"].GroupName;
            String classNameStr = labelForDynamicGroupsDict["班级名称"].GroupName;
            String pkStr = gradeStr + "," + classIdStr + "," + classNameStr;

            String sqlStr;
            if (!String.IsNullOrEmpty(conditionsStr))
            {
                sqlStr = "SELECT COUNT(*) AS rowCnt FROM (SELECT DISTINCT " + pkStr + " FROM students WHERE " + conditionsStr + ")";
            }
            else
            {
                sqlStr = "SELECT COUNT(*) AS rowCnt FROM (SELECT DISTINCT " + pkStr + " FROM students)";
            }
            Object rowCnt = AccessOperateTool.dataSingle(sqlStr, oleDbConnection);
            if ((rowCnt != null) && ((int)rowCnt > 0))
            {
                if (!String.IsNullOrEmpty(conditionsStr))
                {
                    sqlStr = "SELECT DISTINCT " + pkStr + " FROM students WHERE " + conditionsStr;
                }
                else
                {
                    sqlStr = "SELECT DISTINCT " + pkStr + " FROM students";
                }
                // Same DISTINCT query as the count above; a null reader leaves only the header.
                OleDbDataReader reader = AccessOperateTool.dataReader(sqlStr, oleDbConnection);
                if (reader != null)
                {
                    contentList.Clear();
                    int currentProcessCnt = 0;
                    while (reader.Read())
                    {
                        currentProcessCnt++;
                        // Step 3 uses the 20..30 band and is computed like step 1.
                        updateExportPersonInfoPrompt(3, 5, 20 + currentProcessCnt * 10 / (int)rowCnt);

                        String yearValue = null;
                        String classIdValue = null;
                        String classNameValue = null;

                        if ((reader[gradeStr] != null) && !String.IsNullOrEmpty(reader[gradeStr].ToString()))
                        {
                            yearValue = reader.GetString(reader.GetOrdinal(gradeStr));
                        }

                        if ((reader[classIdStr] != null) && !String.IsNullOrEmpty(reader[classIdStr].ToString()))
                        {
                            classIdValue = reader.GetString(reader.GetOrdinal(classIdStr));
                        }

                        if ((reader[classNameStr] != null) && !String.IsNullOrEmpty(reader[classNameStr].ToString()))
                        {
                            classNameValue = reader.GetString(reader.GetOrdinal(classNameStr));
                        }

                        // One row per distinct group, with no further query. A NULL or empty value
                        // is passed to rowUpdate as null.
                        List<String> rowValues = new List<String>();
                        rowValues.Add(yearValue);
                        rowValues.Add(classIdValue);
                        rowValues.Add(classNameValue);
                        contentList.Add(rowValues);
                    }
                    reader.Close();

                    if (contentList.Count > 0)
                    {
                        NpoiOperateExcel.rowUpdate(contentList, folderName + "\\分组信息.xls", 2, 1, 1);
                    }
                }
            }
        }

        //导出人员基本信息
        private void exportPersonalInfo()
        {
            // Steps 4 and 5 read students 500 at a time. The page count is the ceiling of
            // allPersonInfoCnt / 500: for 1201 students, 1201 % 500 = 201 > 0, so 2 + 1 = 3 pages,
            // and exactly 1000 students give 2.
            int currentPageSize = 500;
            int pageCnt;
            if (allPersonInfoCnt % currentPageSize > 0)
            {
                pageCnt = allPersonInfoCnt / currentPageSize + 1;
            }
            else
            {
                pageCnt = allPersonInfoCnt / currentPageSize;
            }

            // With zero students there are no pages, and unlike steps 1 to 3 no file is created,
            // not even a header. This also keeps the progress division below from dividing by
            // zero.
            if (pageCnt > 0)
            {
                List<List<String>> contentList = new List<List<String>>();
                List<String> titleRowList = new List<String>();
                contentList.Add(titleRowList);

                titleRowList.Add("年级编号");
                titleRowList.Add("班级编号");
                titleRowList.Add("班级名称");
                titleRowList.Add("学籍号");
                titleRowList.Add("民族代码");
                titleRowList.Add("姓名");
                titleRowList.Add("性别");
                titleRowList.Add("出生日期");
                titleRowList.Add("学生来源");
                titleRowList.Add("身份证号");
                titleRowList.Add("家庭住址");
                // A failed header write throws IOException, which ends the export before step 5.
                if (!NpoiOperateExcel.rowCreate(contentList, folderName + "\\人员基本信息.xls", 1, 1, null))
                {
                    throw new IOException("写入文件失败：" + folderName + "\\人员基本信息.xls");
                }

                Dictionary<String, Groupnames> labelForDynamicGroupsDict = DynamicGroups.getDynamicGroupsForLabel(false, oleDbConnection);
                // Maps label names to expand labels. It is only used to find which expand field
                // holds the student code, and a missing entry is handled by the fallback below.
                Dictionary<String, Expandlabel> expandLabelDict = ExpandlabelEnList.getExpandlabelEnListForName(true, oleDbConnection);

                String gradeStr = labelForDynamicGroupsDict["年级编号"].GroupName;
                String classIdStr = labelForDynamicGroupsDict["班级编号"].GroupName;
                String classNameStr = labelForDynamicGroupsDict["班级名称"].GroupName;

                // Next sheet row to fill, starting under the header. It rises by one per student,
                // so rowIndex - 2 is the number of students written so far.
                int rowIndex = 2;
                for (int page = 1; page <= pageCnt; page++)
                {
                    // conditionsStr is passed to the DAO unchanged, and page numbers count from 1.
                    List<Students> pageStudentsList = StudentsDao.queryStudents(conditionsStr, oleDbConnection, false, page, currentPageSize);
                    if ((pageStudentsList != null) && (pageStudentsList.Count > 0))
                    {
                        // Each page's rows are written on their own, so the list is cleared for
                        // every page; on the first page this also drops the header row.
                        contentList.Clear();

                        // Every student on the page becomes exactly one row, in the order the DAO
                        // returns them.
                        foreach (Students students in pageStudentsList)
                        {
                            List<String> rowList = new List<String>();

                            // DynamicGroups is keyed by the configured column names found above; a
                            // student without one of them gets an empty cell.
                            if ((students.DynamicGroups != null) && (students.DynamicGroups.ContainsKey(gradeStr)))
                            {
                                rowList.Add(students.DynamicGroups[gradeStr]);
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            if ((students.DynamicGroups != null) && (students.DynamicGroups.ContainsKey(classIdStr)))
                            {
                                rowList.Add(students.DynamicGroups[classIdStr]);
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            if ((students.DynamicGroups != null) && (students.DynamicGroups.ContainsKey(classNameStr)))
                            {
                                rowList.Add(students.DynamicGroups[classNameStr]);
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            // The student code is stored in whichever of the five expand fields
                            // the "学籍号" label points to; for example, "expand2" reads Expand2. Any
                            // other value leaves the code null.
                            String studentCodeValue = null;
                            if ((expandLabelDict != null) && (expandLabelDict.ContainsKey("学籍号")))
                            {
                                if ("expand1".Equals(expandLabelDict["学籍号"].Expand))
                                {
                                    studentCodeValue = students.Expand1;
                                }
                                else if ("expand2".Equals(expandLabelDict["学籍号"].Expand))
                                {
                                    studentCodeValue = students.Expand2;
                                }
                                else if ("expand3".Equals(expandLabelDict["学籍号"].Expand))
                                {
                                    studentCodeValue = students.Expand3;
                                }
                                else if ("expand4".Equals(expandLabelDict["学籍号"].Expand))
                                {
                                    studentCodeValue = students.Expand4;
                                }
                                else if ("expand5".Equals(expandLabelDict["学籍号"].Expand))
                                {
                                    studentCodeValue = students.Expand5;
                                }
                            }

                            // When no expand field is mapped, or the mapped one is empty, the
                            // student's Id is written instead.
                            if (!String.IsNullOrEmpty(studentCodeValue))
                            {
                                rowList.Add(studentCodeValue);
                            }
                            else
                            {
                                rowList.Add(students.Id);
                            }

                            // Converts the student's stored nation name into its code through
                            // NationNameAndCode.
                            rowList.Add(NationNameAndCode.getNationCodeFromNationName(students.Nation));
                            rowList.Add(students.Name);

                            // Sex is written as 1 for "男" and as 2 for anything else, including
                            // null or empty.
                            if ("男".Equals(students.Sex))
                            {
                                rowList.Add("1");
                            }
                            else
                            {
                                rowList.Add("2");
                            }

                            // Birthday is written as year/month/day with no zero padding; a
                            // missing birthday gives an empty cell.
                            if (students.Birthday.HasValue)
                            {
                                rowList.Add(students.Birthday.Value.Date.Year + "/" + students.Birthday.Value.Date.Month + "/" + students.Birthday.Value.Date.Day);
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            // Source, ID card and address are written as stored.
                            rowList.Add(students.Source);
                            rowList.Add(students.IdCard);
                            rowList.Add(students.Address);

                            contentList.Add(rowList);

                            rowIndex++;
                            // Step 4 spans 30..60. With 1201 students, after 600 rows the value is
                            // 30 + 600 * 30 / 1201 = 30 + 14 = 44. It reaches 60 only when the
                            // rows written equal allPersonInfoCnt, and it stays within its band as
                            // long as the pages return no more students than that count.
                            updateExportPersonInfoPrompt(4, 5, 30 + (rowIndex - 2) * 30 / allPersonInfoCnt);
                        }

                        // rowIndex - contentList.Count is the sheet row of this page's first
                        // student. After a first page of 500, rowIndex is 502, so that page starts
                        // at row 2; a second page of 500 ends at 1002 and starts at row 502.
                        NpoiOperateExcel.rowUpdate(contentList, folderName + "\\人员基本信息.xls", rowIndex - contentList.Count, 1, 1);
                    }
                }
            }
        }

        //导出测试数据
        private void exportTestData()
        {
            // Same paging as step 4, so both files split the students into the same 500-row pages.
            int currentPageSize = 500;
            int pageCnt;
            if (allPersonInfoCnt % currentPageSize > 0)
            {
                pageCnt = allPersonInfoCnt / currentPageSize + 1;
            }
            else
            {
                pageCnt = allPersonInfoCnt / currentPageSize;
            }

            // No students means no pages and no file, as in step 4.
            if (pageCnt > 0)
            {
                List<List<String>> contentList = new List<List<String>>();
                List<String> titleRowList = new List<String>();
                contentList.Add(titleRowList);

                // 27 columns: 9 personal ones, then 18 test items. The row built below must append
                // its cells in exactly this order.
                titleRowList.Add("年级编号");
                titleRowList.Add("班级编号");
                titleRowList.Add("班级名称");
                titleRowList.Add("学籍号");
                titleRowList.Add("民族代码");
                titleRowList.Add("姓名");
                titleRowList.Add("性别");
                titleRowList.Add("出生日期");
                titleRowList.Add("家庭住址");
                titleRowList.Add("身高");
                titleRowList.Add("体重");
                titleRowList.Add("50米跑");
                titleRowList.Add("坐位体前屈");
                titleRowList.Add("一分钟跳绳");
                titleRowList.Add("一分钟仰卧起坐");
                titleRowList.Add("肺活量");
                titleRowList.Add("50米x8往返跑");
                titleRowList.Add("立定跳远");
                titleRowList.Add("引体向上");
                titleRowList.Add("800米跑");
                titleRowList.Add("1000米跑");
                titleRowList.Add("左眼视力");
                titleRowList.Add("右眼视力");
                titleRowList.Add("左眼串镜");
                titleRowList.Add("右眼串镜");
                titleRowList.Add("左眼屈光不正");
                titleRowList.Add("右眼屈光不正");
                if (!NpoiOperateExcel.rowCreate(contentList, folderName + "\\人员测试数据.xls", 1, 1, null))
                {
                    throw new IOException("写入文件失败：" + folderName + "\\人员测试数据.xls");
                }

                Dictionary<String, Groupnames> labelForDynamicGroupsDict = DynamicGroups.getDynamicGroupsForLabel(false, oleDbConnection);
                Dictionary<String, Expandlabel> expandLabelDict = ExpandlabelEnList.getExpandlabelEnListForName(true, oleDbConnection);

                String gradeStr = labelForDynamicGroupsDict["年级编号"].GroupName;
                String classIdStr = labelForDynamicGroupsDict["班级编号"].GroupName;
                String classNameStr = labelForDynamicGroupsDict["班级名称"].GroupName;

                int rowIndex = 2;
                for (int page = 1; page <= pageCnt; page++)
                {
                    // Passes true where step 4 passes false; this step reads each student's
                    // Itemtemplets scores.
                    List<Students> pageStudentsList = StudentsDao.queryStudents(conditionsStr, oleDbConnection, true, page, currentPageSize);
                    if ((pageStudentsList != null) && (pageStudentsList.Count > 0))
                    {
                        // Cleared per page, as in step 4, so each rowUpdate writes only this
                        // page's rows.
                        contentList.Clear();

                        foreach (Students students in pageStudentsList)
                        {
                            List<String> rowList = new List<String>();

                            if ((students.DynamicGroups != null) && (students.DynamicGroups.ContainsKey(gradeStr)))
                            {
                                rowList.Add(students.DynamicGroups[gradeStr]);
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            if ((students.DynamicGroups != null) && (students.DynamicGroups.ContainsKey(classIdStr)))
                            {
                                rowList.Add(students.DynamicGroups[classIdStr]);
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            if ((students.DynamicGroups != null) && (students.DynamicGroups.ContainsKey(classNameStr)))
                            {
                                rowList.Add(students.DynamicGroups[classNameStr]);
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            String studentCodeValue = null;
                            if ((expandLabelDict != null) && (expandLabelDict.ContainsKey("学籍号")))
                            {
                                if ("expand1".Equals(expandLabelDict["学籍号"].Expand))
                                {
                                    studentCodeValue = students.Expand1;
                                }
                                else if ("expand2".Equals(expandLabelDict["学籍号"].Expand))
                                {
                                    studentCodeValue = students.Expand2;
                                }
                                else if ("expand3".Equals(expandLabelDict["学籍号"].Expand))
                                {
                                    studentCodeValue = students.Expand3;
                                }
                                else if ("expand4".Equals(expandLabelDict["学籍号"].Expand))
                                {
                                    studentCodeValue = students.Expand4;
                                }
                                else if ("expand5".Equals(expandLabelDict["学籍号"].Expand))
                                {
                                    studentCodeValue = students.Expand5;
                                }
                            }

                            if (!String.IsNullOrEmpty(studentCodeValue))
                            {
                                rowList.Add(studentCodeValue);
                            }
                            else
                            {
                                rowList.Add(students.Id);
                            }

                            rowList.Add(NationNameAndCode.getNationCodeFromNationName(students.Nation));
                            rowList.Add(students.Name);

                            if ("男".Equals(students.Sex))
                            {
                                rowList.Add("1");
                            }
                            else
                            {
                                rowList.Add("2");
                            }

                            if (students.Birthday.HasValue)
                            {
                                rowList.Add(students.Birthday.Value.Date.Year + "/" + students.Birthday.Value.Date.Month + "/" + students.Birthday.Value.Date.Day);
                            }
                            else
                            {
                                rowList.Add("");
                            }
                            // This file has no source or ID card columns, so address follows
                            // birthday directly.
                            rowList.Add(students.Address);

                            // Each item is looked up by its Chinese name in ItemListForName, and
                            // its ID then keys the student's Itemtemplets. A name that is missing
                            // from ItemListForName throws KeyNotFoundException and ends the
                            // export.
                            int? itemId = GlobalData.ItemListForName["身高"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                // The score is turned into text by getStringFromFloatScore, using
                                // the item name and its unit; a student without this item, or with
                                // no Itemtemplets, gets an empty cell.
                                rowList.Add(GlobalData.getStringFromFloatScore("身高", GlobalData.ItemListForName["身高"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            itemId = GlobalData.ItemListForName["体重"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("体重", GlobalData.ItemListForName["体重"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            itemId = GlobalData.ItemListForName["50米跑"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("50米跑", GlobalData.ItemListForName["50米跑"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            itemId = GlobalData.ItemListForName["坐位体前屈"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("坐位体前屈", GlobalData.ItemListForName["坐位体前屈"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            // The header reads 一分钟跳绳, but the value comes from the item named 跳绳;
                            // the next item likewise fills 一分钟仰卧起坐 from 仰卧起坐.
                            itemId = GlobalData.ItemListForName["跳绳"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("跳绳", GlobalData.ItemListForName["跳绳"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            itemId = GlobalData.ItemListForName["仰卧起坐"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("仰卧起坐", GlobalData.ItemListForName["仰卧起坐"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            itemId = GlobalData.ItemListForName["肺活量"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("肺活量", GlobalData.ItemListForName["肺活量"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            // The item name uses an upper-case X while the header uses a
                            // lower-case x; the lookup needs the exact item name.
                            itemId = GlobalData.ItemListForName["50米X8往返跑"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("50米X8往返跑", GlobalData.ItemListForName["50米X8往返跑"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            itemId = GlobalData.ItemListForName["立定跳远"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("立定跳远", GlobalData.ItemListForName["立定跳远"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            itemId = GlobalData.ItemListForName["引体向上"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("引体向上", GlobalData.ItemListForName["引体向上"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            itemId = GlobalData.ItemListForName["800米跑"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("800米跑", GlobalData.ItemListForName["800米跑"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            itemId = GlobalData.ItemListForName["1000米跑"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("1000米跑", GlobalData.ItemListForName["1000米跑"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            // The six eye items alternate left then right, in the same order as
                            // the last six header columns.
                            itemId = GlobalData.ItemListForName["左眼视力"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("左眼视力", GlobalData.ItemListForName["左眼视力"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            itemId = GlobalData.ItemListForName["右眼视力"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("右眼视力", GlobalData.ItemListForName["右眼视力"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            itemId = GlobalData.ItemListForName["左眼串镜"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("左眼串镜", GlobalData.ItemListForName["左眼串镜"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            itemId = GlobalData.ItemListForName["右眼串镜"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("右眼串镜", GlobalData.ItemListForName["右眼串镜"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            itemId = GlobalData.ItemListForName["左眼屈光不正"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("左眼屈光不正", GlobalData.ItemListForName["左眼屈光不正"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            itemId = GlobalData.ItemListForName["右眼屈光不正"].Id;
                            if ((students.Itemtemplets != null) && students.Itemtemplets.ContainsKey(itemId))
                            {
                                rowList.Add(GlobalData.getStringFromFloatScore("右眼屈光不正", GlobalData.ItemListForName["右眼屈光不正"].EUnit, students.Itemtemplets[itemId].Score));
                            }
                            else
                            {
                                rowList.Add("");
                            }

                            // One row per student; its 27 cells line up with the header.
                            contentList.Add(rowList);

                            rowIndex++;
                            // Step 5 spans 60..100 and is computed as in step 4, with 40 in place
                            // of 30. With 1201 students the last row gives 60 + 1201 * 40 / 1201 =
                            // 100.
                            updateExportPersonInfoPrompt(5, 5, 60 + (rowIndex - 2) * 40 / allPersonInfoCnt);
                        }

                        // Uses the same start-row arithmetic as step 4.
                        NpoiOperateExcel.rowUpdate(contentList, folderName + "\\人员测试数据.xls", rowIndex - contentList.Count, 1, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the five file exports in order on the worker thread. Any exception ends the rest and
        /// is passed on to RunWorkerCompleted as the error of the run.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the list built in Load. Any other label skips every export, and the
            // run then completes without error, so the form closes without Abort.
            List<object> paramList = (List<object>)e.Argument;
            String operatePrompt = (String)paramList.ElementAt(0);

            if ("导出国家上报数据".Equals(operatePrompt))
            {
                try
                {
                    // The steps must run in this order for the progress bands to rise from step 1
                    // to step 5. A failure in one step leaves the later files unwritten, while
                    // files already written stay in the folder.
                    exportTestEnvironment();
                    exportSelectTestItemID();
                    exportGroupInfo();
                    exportPersonalInfo();
                    exportTestData();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The user state is the list from updateExportPersonInfoPrompt. Only the label check
            // guards the casts, so both elements must be present.
            List<object> userStateList = (List<object>)e.UserState;
            if ("导出国家上报数据".Equals(userStateList.ElementAt(0)))
            {

                int progressValue = e.ProgressPercentage;

                String promptStr = (String)userStateList.ElementAt(1);
                // This handler runs on the UI thread, so the panel's properties are set directly.
                this.dynamicLoadingPB1.ProgressBarValue = progressValue;
                this.dynamicLoadingPB1.DynamicText = promptStr;
            }
        }

        /// <summary>
        /// Both branches dispose and close the form, so it goes away whether the export fails or
        /// succeeds. A failed run closes it with Abort, so the caller can tell the user.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled || (e.Error != null))
            {
                // Abort marks a failed run for the caller; a successful run leaves DialogResult
                // unchanged.
                this.DialogResult = DialogResult.Abort;
                this.Dispose();
                this.Close();
            }
            else
            {
                this.Dispose();
                this.Close();
            }
        }
    }
}
