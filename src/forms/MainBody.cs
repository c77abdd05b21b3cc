/*
 * Shows a paged list of people from the students table and runs data, grading, custom-item and
 * test-data operations on whoever the current query selects. At startup the form adds one query
 * text box and one grid column for each dynamic group it reads from the login database. Each
 * refresh turns the query boxes into a WHERE clause stored in `conditions` and counts the matches
 * into `allPersonCnt`. Delete, clear-grade, export and code-making actions reuse that stored
 * clause, and their confirmation prompts quote that count. Excel imports map first-row titles to
 * column indexes, hand them to a loader and turn its error flag into a message.
 */
using com.eldenix.www.biz;
using com.eldenix.www.controls.customControl;
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.forms.dataMenu;
using com.eldenix.www.forms.dataMenu.QRCode;
using com.eldenix.www.forms.dialog;
using com.eldenix.www.forms.gradeMenu;
using com.eldenix.www.forms.itemMakeMenu;
using com.eldenix.www.forms.testDataTabEvent;
using com.eldenix.www.tools;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace com.eldenix.www.forms
{
    /// <summary>
    /// 主界面：查询条件、分页的人员列表，以及数据、评分、定制项目、测试数据菜单。
    /// 菜单中的操作都针对当前查询条件选出的人员。
    /// </summary>
    public partial class MainBody : MyFormBase
    {
        //每页显示的人数
        private const int onePagePersonCnt = 50;
        /// <summary>
        /// One-based page number. The page buttons change it freely, and `refreshStudentsList` then
        /// clamps it into the range of pages that exist.
        /// </summary>
        private int currentPage = 1;
        /// <summary>
        /// Number of matches found by the last refresh. The confirmation prompts show it as the
        /// number of people an action will affect.
        /// </summary>
        private int allPersonCnt = 0;
        //当前查询条件（students 表的 WHERE 子句，不含 WHERE）
        private string conditions = null;
        //动态分组，以 students 表中的列名为键
        private Dictionary<string, Groupnames> dynamicGroups;

        public MainBody()
        {
            // The designer controls must exist before `initConditionInterface` adds to
            // `conditionPanel` and `dataGridView1`, and the group boxes must exist before the
            // first refresh reads them.
            InitializeComponent();
            label1.Text = "体质测试数据管理 —— " + GlobalData.LoginDataBaseLabel;
            initConditionInterface();
            refreshStudentsList();
        }

        #region 查询条件与人员列表

        //每个动态分组一个查询框（名称为分组列名），列表中每个分组一列
        private void initConditionInterface()
        {
            // If no connection can be opened, `dynamicGroups` stays null, no group boxes or
            // columns are added, and every later loop over the groups is skipped.
            OleDbConnection conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            if (conn != null)
            {
                dynamicGroups = DynamicGroups.getDynamicGroupsForName(true, conn);
                AccessOperateTool.closeConnection(conn);
            }
            if (dynamicGroups == null)
            {
                return;
            }
            // Each label and text box pair is moved to the front of the panel's child order, after
            // the pairs already added. With two groups that gives label A 0, box A 1, label B 2,
            // box B 3, all ahead of the designer's own condition controls.
            int index = 0;
            foreach (Groupnames groupnames in dynamicGroups.Values)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Margin = new Padding(3, 6, 0, 0);
                label.Text = groupnames.Label + "：";
                TextBox textBox = new TextBox();
                // The box is named after the group column so that `getConditionStudents` can find
                // it again through `Controls[groupName]`.
                textBox.Name = groupnames.GroupName;
                textBox.Width = 80;
                conditionPanel.Controls.Add(label);
                conditionPanel.Controls.SetChildIndex(label, index++);
                conditionPanel.Controls.Add(textBox);
                conditionPanel.Controls.SetChildIndex(textBox, index++);
                // Group columns go in before the last six grid columns. That matches the six
                // values `refreshStudentsList` appends after the group values: grade id, birthday,
                // test time, sum score, synthesize and rank. For example, with nine designer
                // columns the first group lands at index 3 and the second at index 4, because the
                // count has grown to 10.
                dataGridView1.Columns.Insert(dataGridView1.Columns.Count - 6, new DataGridViewTextBoxColumn() { Name = groupnames.GroupName, HeaderText = groupnames.Label });
            }
        }

        //由查询框得到查询条件
        internal Students getConditionStudents()
        {
            // Only criteria the user filled in are set. Blank group boxes, unchecked date pickers
            // and blank name or id boxes leave the matching fields unset.
            Students condition = new Students();
            if (dynamicGroups != null)
            {
                foreach (string groupName in dynamicGroups.Keys)
                {
                    // Text is trimmed, so a box holding only spaces adds no group criterion.
                    string text = conditionPanel.Controls[groupName].Text.Trim();
                    if (text.Length > 0)
                    {
                        condition.DynamicGroups.Add(groupName, text);
                    }
                }
            }
            // A date picker's value is used only while its check box is ticked, so an unticked
            // picker means no date filter.
            if (testTimePicker.Checked)
            {
                condition.TestTime = testTimePicker.Value;
            }
            if (signInTimePicker.Checked)
            {
                condition.SignInTime = signInTimePicker.Value;
            }
            // Unlike the text boxes, the four combo box texts are passed on as typed, with no
            // trimming and no check for being empty.
            condition.Remark = remarkComboBox.Text;
            condition.Leak = leakComboBox.Text;
            condition.Upload = uploadComboBox.Text;
            condition.Sex = sexComboBox.Text;
            if (nameTextBox.Text.Trim().Length > 0)
            {
                condition.Name = nameTextBox.Text.Trim();
            }
            if (idTextBox.Text.Trim().Length > 0)
            {
                condition.Id = idTextBox.Text.Trim();
            }
            return condition;
        }

        //符合当前查询条件的人数
        private int countStudents(OleDbConnection conn)
        {
            // A null or empty condition counts the whole table. Otherwise the stored clause is
            // added after WHERE.
            object count = AccessOperateTool.dataSingle("SELECT COUNT(*) FROM students" + (string.IsNullOrEmpty(conditions) ? "" : " WHERE " + conditions), conn);
            // A null result from the query is treated as no matches.
            return count == null ? 0 : (int)count;
        }

        //按查询条件重新读取当前页的人员
        internal void refreshStudentsList()
        {
            // The clause is rebuilt from the boxes on every refresh, including page turns. A
            // changed box therefore takes effect on the next page click even without pressing
            // query, and later menu actions use this rebuilt clause.
            conditions = DeleteAction.getConditionFromStudents(getConditionStudents());
            // Rows are cleared before connecting. If the connection fails, the grid stays empty
            // and the page label keeps its old text.
            dataGridView1.Rows.Clear();
            OleDbConnection conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            if (conn == null)
            {
                return;
            }
            allPersonCnt = countStudents(conn);
            // Page count is the count divided by the page size, rounded up, with a floor of 1. For
            // example, 101 people give (101 + 49) / 50 = 3 pages, and 0 people give 1 page.
            int allPage = Math.Max((allPersonCnt + onePagePersonCnt - 1) / onePagePersonCnt, 1);
            // Clamping undoes page moves that go too far. Previous on page 1 yields 0, which
            // becomes 1, and Next on the last of 3 pages yields 4, which becomes 3.
            currentPage = Math.Min(Math.Max(currentPage, 1), allPage);
            // The page query is skipped when nothing matches, leaving `studentsList` null and the
            // grid empty.
            List<Students> studentsList = allPersonCnt > 0 ? StudentsDao.queryStudents(conditions, conn, false, currentPage, onePagePersonCnt) : null;
            AccessOperateTool.closeConnection(conn);
            if (studentsList != null)
            {
                foreach (Students students in studentsList)
                {
                    // Id must stay first because the double-click and update handlers read the id
                    // from cell 0.
                    List<object> row = new List<object>() { students.Id, students.Name, students.Sex };
                    if (dynamicGroups != null)
                    {
                        foreach (string groupName in dynamicGroups.Keys)
                        {
                            // A person with no value for a group gets an empty cell, so the row
                            // keeps the same column count.
                            row.Add(students.DynamicGroups.ContainsKey(groupName) ? students.DynamicGroups[groupName] : null);
                        }
                    }
                    row.Add(students.GradeId);
                    row.Add(students.Birthday.HasValue ? students.Birthday.Value.ToString("yyyy-MM-dd") : null);
                    row.Add(students.TestTime.HasValue ? students.TestTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : null);
                    row.Add(students.SumScore);
                    row.Add(students.Synthesize);
                    // Shows `SyRank` when it is set, otherwise `SumRank`.
                    row.Add(students.SyRank ?? students.SumRank);
                    dataGridView1.Rows.Add(row.ToArray());
                }
            }
            pageLabel.Text = "第 " + currentPage + "/" + allPage + " 页，共 " + allPersonCnt + " 人";
        }

        private void queryButton_Click(object sender, EventArgs e)
        {
            // A new query always starts from the first page.
            currentPage = 1;
            refreshStudentsList();
        }

        private void previousPageButton_Click(object sender, EventArgs e)
        {
            currentPage--;
            refreshStudentsList();
        }

        private void nextPageButton_Click(object sender, EventArgs e)
        {
            currentPage++;
            refreshStudentsList();
        }

        #endregion

        #region 测试数据

        //读取一个人（含各项目测试数据）并打开修改窗口，关闭后刷新列表
        internal void updateOnePersonalInfo(string id)
        {
            // The lookup uses only the id, and only the first person returned is edited. If
            // nothing is found or the connection fails, no window opens.
            OleDbConnection conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            if (conn == null)
            {
                return;
            }
            Students condition = new Students();
            condition.Id = id;
            List<Students> studentsList = StudentsDao.queryStudents(condition, conn, true);
            AccessOperateTool.closeConnection(conn);
            if (studentsList != null && studentsList.Count > 0)
            {
                new UpdateOnePersonalInfo(studentsList[0]).ShowDialog(this);
                // The list is refreshed whatever result the edit window returns, so saved changes
                // show up.
                refreshStudentsList();
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header row, so header double-clicks are ignored.
            if (e.RowIndex >= 0)
            {
                updateOnePersonalInfo((string)dataGridView1.Rows[e.RowIndex].Cells[0].Value);
            }
        }

        private void updatePersonMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow != null)
            {
                updateOnePersonalInfo((string)dataGridView1.CurrentRow.Cells[0].Value);
            }
        }

        //删除当前查询条件选出人员的“测试数据”或“人员信息”
        internal void deleteAction(string deleteContentType)
        {
            // The `DeleteAction` window performs the deletion for the stored clause, and an Abort
            // result is its way of reporting failure. The list is refreshed in either case.
            if (new DeleteAction(deleteContentType, conditions).ShowDialog(this) == DialogResult.Abort)
            {
                new Alert("删除失败！").ShowDialog(this);
            }
            refreshStudentsList();
        }

        private void deleteTestDataMenuItem_Click(object sender, EventArgs e)
        {
            // The count in the prompt comes from the last refresh, which is the same clause the
            // deletion uses.
            if (confirm("确定删除所选 " + allPersonCnt + " 人的测试数据吗？"))
            {
                deleteAction("测试数据");
            }
        }

        private void deletePersonMenuItem_Click(object sender, EventArgs e)
        {
            if (confirm("确定删除所选 " + allPersonCnt + " 人的人员信息吗？"))
            {
                deleteAction("人员信息");
            }
        }

        #endregion

        #region 数据菜单

        //读取 Excel 的标题行（去掉首尾空白）；文件不能读取或没有数据行时返回 null
        private static List<string> readTitleRow(string fileName, out int rowCnt, out int colCnt)
        {
            // Needs more than one row, meaning the title row plus at least one data row, and at
            // least one column. Otherwise the file counts as unreadable or empty.
            rowCnt = NpoiOperateExcel.rowORcolAllCount(fileName, 1, true);
            colCnt = NpoiOperateExcel.rowORcolAllCount(fileName, 1, false);
            List<List<string>> titleRows = rowCnt > 1 && colCnt > 0 ? NpoiOperateExcel.rowReadSection(fileName, 1, 1, 1, colCnt, 1) : null;
            if (titleRows == null || titleRows.Count == 0)
            {
                return null;
            }
            // Null cells become empty strings and titles are trimmed, so a title cell like " 姓名 "
            // still matches "姓名".
            return titleRows[0].Select(title => title == null ? "" : title.Trim()).ToList();
        }

        //标题所在列的序号（从 0 开始），没有该标题时为 null
        private static int? titleIndex(List<string> titles, string title)
        {
            // Matching is exact, and when titles repeat the first column wins. For example, with
            // titles ["测试编号", "姓名"], "姓名" gives 1.
            int index = titles.IndexOf(title);
            return index < 0 ? (int?)null : index;
        }

        private const string noDataMessage = "对不起，文件不是有效的 Excel（.xls）文件，或者没有数据！";

        private static string lackTitleMessage(string title)
        {
            return "对不起，Excel 文件的标题行中没有【" + title + "】列！";
        }

        private static string importResultMessage(bool loadErrorFlag)
        {
            return loadErrorFlag ? "导入完成，有不合法的数据没有导入，详见日志！" : "导入完成！";
        }

        private static string exportResultMessage(bool exported)
        {
            return exported ? "导出完成！" : "导出失败，文件没有完整导出！";
        }

        //导入人员信息：标题为导出人员信息时写出的标题，分组列为分组名称，扩展列为扩展标签名称
        internal string importPersonInfo(string fileName)
        {
            int rowCnt, colCnt;
            List<string> titles = readTitleRow(fileName, out rowCnt, out colCnt);
            if (titles == null)
            {
                return noDataMessage;
            }
            PersonalInfoExcelTitleIndex index = new PersonalInfoExcelTitleIndex();
            index.RowCnt = rowCnt;
            index.ColCnt = colCnt;
            index.FilePath = fileName;
            index.Id = titleIndex(titles, "测试编号");
            index.Name = titleIndex(titles, "姓名");
            index.Sex = titleIndex(titles, "性别");
            index.GradeId = titleIndex(titles, "评分编号");
            index.Nation = titleIndex(titles, "民族");
            index.Birthday = titleIndex(titles, "出生日期");
            index.Source = titleIndex(titles, "来源");
            index.IdCard = titleIndex(titles, "身份证号");
            index.Address = titleIndex(titles, "家庭住址");
            index.TestTime = titleIndex(titles, "预测时间");
            index.TestAddress = titleIndex(titles, "预测地点");
            index.Remark = titleIndex(titles, "备注");
            index.TelephoneNumber = titleIndex(titles, "电话号码");
            index.Mailbox = titleIndex(titles, "邮箱");
            if (index.Id == null || index.Name == null || index.Sex == null)
            {
                // Only the first missing required title is reported, checked in the order id,
                // name, sex.
                return lackTitleMessage(index.Id == null ? "测试编号" : index.Name == null ? "姓名" : "性别");
            }
            if (dynamicGroups != null)
            {
                //LoadInformation 以分组名称为键
                foreach (Groupnames groupnames in dynamicGroups.Values.Where(groupnames => titles.Contains(groupnames.Label)))
                {
                    // Only groups whose label appears as a title are added, and they are keyed by
                    // label. The test-environment import keys by group column name instead.
                    index.DynamicGroups.Add(groupnames.Label, titleIndex(titles, groupnames.Label));
                }
            }
            OleDbConnection conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            if (conn != null)
            {
                // Extension columns are optional. If the connection fails they are skipped, but
                // the import still runs with the other columns.
                foreach (string name in ExpandlabelEnList.getExpandlabelEnListForName(true, conn).Keys.Where(name => titles.Contains(name)))
                {
                    index.Expands.Add(name, titleIndex(titles, name));
                }
                AccessOperateTool.closeConnection(conn);
            }
            // The loader's return value is treated as an error flag. True produces the "some data
            // not imported" message.
            return importResultMessage(new LoadInformation(index).startLoadInformation());
        }

        //导入物理卡号：测试编号、物理卡号两列
        internal string importCardId(string fileName)
        {
            int rowCnt, colCnt;
            List<string> titles = readTitleRow(fileName, out rowCnt, out colCnt);
            if (titles == null)
            {
                return noDataMessage;
            }
            CardIdExcelTitleIndex index = new CardIdExcelTitleIndex();
            index.RowCnt = rowCnt;
            index.ColCnt = colCnt;
            index.FilePath = fileName;
            index.Id = titleIndex(titles, "测试编号");
            index.CardId = titleIndex(titles, "物理卡号");
            if (index.Id == null || index.CardId == null)
            {
                return lackTitleMessage(index.Id == null ? "测试编号" : "物理卡号");
            }
            return importResultMessage(new LoadCardId(index).startLoadCardId());
        }

        //导入测试数据：测试编号，以及导出测试数据时写出的“项目1、成绩1、单位1、测试时间1……”
        internal string importTestData(string fileName)
        {
            int rowCnt, colCnt;
            List<string> titles = readTitleRow(fileName, out rowCnt, out colCnt);
            if (titles == null)
            {
                return noDataMessage;
            }
            TestDataExcelTitleIndex index = new TestDataExcelTitleIndex();
            index.RowCnt = rowCnt;
            index.ColCnt = colCnt;
            index.LoadFilePath = fileName;
            index.TestID = titleIndex(titles, "测试编号");
            // Item pairs are collected from 1 upward until the first number lacking either title.
            // For example, 项目1/成绩1, 项目2/成绩2 and a 项目3 without 成绩3 give two items.
            for (int i = 1; titleIndex(titles, "项目" + i) != null && titleIndex(titles, "成绩" + i) != null; i++)
            {
                ItemTestDataExcelTitleIndex item = new ItemTestDataExcelTitleIndex();
                item.ItemName = titleIndex(titles, "项目" + i);
                item.ItemScore = titleIndex(titles, "成绩" + i);
                // Unit and test time columns are optional for each item and stay null when absent.
                item.ItemUnit = titleIndex(titles, "单位" + i);
                item.ItemTestTime = titleIndex(titles, "测试时间" + i);
                index.ItemTestDataSet.Add(i, item);
            }
            if (index.TestID == null || index.ItemTestDataSet.Count == 0)
            {
                // The missing-title text is built so the message reads 【项目1】【成绩1】.
                return lackTitleMessage(index.TestID == null ? "测试编号" : "项目1】【成绩1");
            }
            return importResultMessage(new ImportTestData(index).startImportTestData());
        }

        //导入测试环境：分组列为分组名称，以及性别、项目名称、测试老师、测试时间、测试地点、测试器材、测试方式
        internal string importTestEnvironment(string fileName)
        {
            int rowCnt, colCnt;
            List<string> titles = readTitleRow(fileName, out rowCnt, out colCnt);
            if (titles == null)
            {
                return noDataMessage;
            }
            TestEnvironmentExcelTitleIndex index = new TestEnvironmentExcelTitleIndex();
            index.RowCnt = rowCnt;
            index.ColCnt = colCnt;
            index.LoadFilePath = fileName;
            index.Sex = titleIndex(titles, "性别");
            index.ItemName = titleIndex(titles, "项目名称");
            index.TestTeacher = titleIndex(titles, "测试老师");
            index.TestTime = titleIndex(titles, "测试时间");
            index.TestAddress = titleIndex(titles, "测试地点");
            index.TestDevice = titleIndex(titles, "测试器材");
            // Accepts either spelling of the mode title, and the plain one is preferred when both
            // exist.
            index.TestMode = titleIndex(titles, "测试方式") ?? titleIndex(titles, "测试方式(手工/仪器)");
            // Item name is the only required title here. Sex, teacher, time, place, device and
            // mode may each be absent.
            if (index.ItemName == null)
            {
                return lackTitleMessage("项目名称");
            }
            if (dynamicGroups != null)
            {
                //ImportTestEnvironment 以分组列名为键
                foreach (Groupnames groupnames in dynamicGroups.Values.Where(groupnames => titles.Contains(groupnames.Label)))
                {
                    index.DynamicGroups.Add(groupnames.GroupName, titleIndex(titles, groupnames.Label));
                }
            }
            return importResultMessage(new ImportTestEnvironment(index).startImportTestEnvironment());
        }

        private void importMenuItem_Click(object sender, EventArgs e)
        {
            if (openExcelFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            string fileName = openExcelFileDialog.FileName;
            string message;
            // One handler serves four menu items and is dispatched by sender. Any sender other
            // than the first three runs the test-environment import.
            if (sender == importPersonInfoMenuItem)
            {
                message = importPersonInfo(fileName);
            }
            else if (sender == importCardIdMenuItem)
            {
                message = importCardId(fileName);
            }
            else if (sender == importTestDataMenuItem)
            {
                message = importTestData(fileName);
            }
            else
            {
                message = importTestEnvironment(fileName);
            }
            new Alert(message).ShowDialog(this);
            // The list is refreshed after every import attempt, including ones rejected for
            // missing titles.
            refreshStudentsList();
        }

        //用批次数据库的连接打开导出窗口，窗口关闭后关闭连接
        private bool showExport(Func<OleDbConnection, Form> createExportForm)
        {
            // The connection is created here, handed to the factory, and closed only after the
            // window closes, so the export window uses it while it is open. A failed connection
            // returns false and is reported as a failed export.
            OleDbConnection conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            if (conn == null)
            {
                return false;
            }
            DialogResult result = createExportForm(conn).ShowDialog(this);
            AccessOperateTool.closeConnection(conn);
            // Only an Abort result counts as failure. OK and Cancel both count as exported.
            return result != DialogResult.Abort;
        }

        //导出人员信息（exportType 为“PC端”或“主机端”）
        internal bool exportPersonInfo(string fileName, string exportType)
        {
            // The window receives the count and the stored clause from the last refresh, so the
            // export covers the same people the list shows.
            return showExport(conn => new ExportPersonInfo(fileName, countStudents(conn), conditions, conn, exportType));
        }

        internal bool exportTestData(string fileName)
        {
            return showExport(conn => new ExportTestData(fileName, countStudents(conn), conditions, conn));
        }

        internal bool exportCountryReportData(string folderName)
        {
            return showExport(conn => new ExportCountryReportData(folderName, countStudents(conn), conditions, conn));
        }

        private void exportMenuItem_Click(object sender, EventArgs e)
        {
            bool exported;
            // The country report goes to a chosen folder, while the other exports ask for a single
            // Excel file. Cancelling either picker returns without any message.
            if (sender == exportCountryReportDataMenuItem)
            {
                if (folderBrowserDialog1.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                exported = exportCountryReportData(folderBrowserDialog1.SelectedPath);
            }
            else
            {
                if (saveExcelFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                if (sender == exportTestDataMenuItem)
                {
                    exported = exportTestData(saveExcelFileDialog.FileName);
                }
                else
                {
                    // Any sender other than the test-data and PC items exports in the host format.
                    exported = exportPersonInfo(saveExcelFileDialog.FileName, sender == exportPersonInfoPCMenuItem ? "PC端" : "主机端");
                }
            }
            new Alert(exportResultMessage(exported)).ShowDialog(this);
        }

        //制作二维码或条形码（flag 为“二维码”或“条形码”）并显示打印窗口
        internal void makeQRCode(string flag, string title, string remark)
        {
            OleDbConnection conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            if (conn == null)
            {
                return;
            }
            // Codes are made for all people matching the stored clause. The print window opens
            // only when at least one code was produced.
            List<QRCodeOneInfo> qrCodeList = new MakeQRCode(flag, countStudents(conn), conditions, conn).startMakeQRCode();
            AccessOperateTool.closeConnection(conn);
            if (qrCodeList != null && qrCodeList.Count > 0)
            {
                new PrintQRCode(flag, qrCodeList, title, remark).ShowDialog(this);
            }
        }

        private void makeQRCodeMenuItem_Click(object sender, EventArgs e)
        {
            //输入卡片的标题和备注
            Form form = new Form();
            form.Text = "卡片的标题与备注";
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = new Size(320, 120);
            TextBox titleTextBox = new TextBox() { Location = new Point(70, 15), Width = 230 };
            TextBox remarkTextBox = new TextBox() { Location = new Point(70, 48), Width = 230 };
            Button okButton = new Button() { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(122, 82) };
            form.Controls.AddRange(new Control[] { new Label() { Text = "标题：", Location = new Point(15, 18), AutoSize = true }, titleTextBox,
                new Label() { Text = "备注：", Location = new Point(15, 51), AutoSize = true }, remarkTextBox, okButton });
            // Enter triggers the OK button.
            form.AcceptButton = okButton;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // The second menu item shares this handler, and any sender except the QR item
                // produces bar codes.
                makeQRCode(sender == makeQRCodeMenuItem ? "二维码" : "条形码", titleTextBox.Text, remarkTextBox.Text);
            }
            // A form shown with `ShowDialog` is not disposed when it closes, so it is disposed
            // here after its text boxes have been read.
            form.Dispose();
        }

        #endregion

        #region 评分菜单

        //导入国民评分模板或标准评分模板：文件夹中每个“项目名称.xls”是一个项目的模板
        internal string importGradeTemplate(string folderName, bool national)
        {
            // The sender decides which template reader runs. Both return an error flag that
            // becomes the result message.
            bool loadErrorFlag = national ? new ImportNationalGradeTemplate(folderName).startImportNationalGradeTemplate()
                : new ImportStandardGradeTemplate(folderName).startImportStandardGradeTemplate();
            return importResultMessage(loadErrorFlag);
        }

        private void importGradeTemplateMenuItem_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                new Alert(importGradeTemplate(folderBrowserDialog1.SelectedPath, sender == importNationalGradeTemplateMenuItem)).ShowDialog(this);
            }
        }

        //导入运动处方：项目名、等级、处方三列
        internal string importExercisePrescription(string fileName)
        {
            int rowCnt, colCnt;
            List<string> titles = readTitleRow(fileName, out rowCnt, out colCnt);
            if (titles == null)
            {
                return noDataMessage;
            }
            // The first missing title in the order item name, level, prescription is reported.
            foreach (string title in new string[] { "项目名", "等级", "处方" })
            {
                if (!titles.Contains(title))
                {
                    return lackTitleMessage(title);
                }
            }
            // Indexes are zero-based positions in the title row.
            return importResultMessage(new ImportExercisePrescription(fileName, rowCnt, colCnt,
                titles.IndexOf("项目名"), titles.IndexOf("等级"), titles.IndexOf("处方")).startImportExercisePrescription());
        }

        private void importExercisePrescriptionMenuItem_Click(object sender, EventArgs e)
        {
            if (openExcelFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                new Alert(importExercisePrescription(openExcelFileDialog.FileName)).ShowDialog(this);
            }
        }

        //清空当前查询条件选出人员的评分
        internal void emptyGrade()
        {
            // `EmptyGrade` clears grades for the stored clause, and an Abort result reports
            // failure. The list refreshes either way so the cleared scores show.
            if (new EmptyGrade(conditions).ShowDialog(this) == DialogResult.Abort)
            {
                new Alert("清空评分失败！").ShowDialog(this);
            }
            refreshStudentsList();
        }

        private void emptyGradeMenuItem_Click(object sender, EventArgs e)
        {
            if (confirm("确定清空所选 " + allPersonCnt + " 人的评分吗？"))
            {
                emptyGrade();
            }
        }

        #endregion

        #region 定制项目菜单

        //导入定制项目：标题为导出定制项目时写出的七列
        internal string importMakeItem(string fileName)
        {
            int rowCnt, colCnt;
            List<string> titles = readTitleRow(fileName, out rowCnt, out colCnt);
            if (titles == null)
            {
                return noDataMessage;
            }
            MakeItemExcelTitleIndex index = new MakeItemExcelTitleIndex();
            index.RowCnt = rowCnt;
            index.ColCnt = colCnt;
            index.LoadFilePath = fileName;
            index.GroupsInformation = titleIndex(titles, "分组条件");
            index.Sex = titleIndex(titles, "性别");
            index.SetFlag = titleIndex(titles, "项目类型");
            index.MustTestItemSet = titleIndex(titles, "必测项目");
            index.LocalChooseItemSet = titleIndex(titles, "地方选测项目");
            index.StudentChooseItems = titleIndex(titles, "学生选测项目种类");
            index.StudentChooseItemCnt = titleIndex(titles, "学生选测项目个数");
            // Only the item-type column is required. The other six may be absent and stay null.
            if (index.SetFlag == null)
            {
                return lackTitleMessage("项目类型");
            }
            return importResultMessage(new ImportMakeItem(index).startImportMakeItem());
        }

        private void importMakeItemMenuItem_Click(object sender, EventArgs e)
        {
            if (openExcelFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                new Alert(importMakeItem(openExcelFileDialog.FileName)).ShowDialog(this);
            }
        }

        internal bool exportMakeItem(string fileName)
        {
            // Unlike the other exports, this one uses the global database rather than the login
            // database. It counts every `customitems` row, ignoring the current query.
            OleDbConnection conn = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
            if (conn == null)
            {
                return false;
            }
            object count = AccessOperateTool.dataSingle("SELECT COUNT(*) FROM customitems", conn);
            DialogResult result = new ExportMakeItem(fileName, count == null ? 0 : (int)count, conn).ShowDialog(this);
            AccessOperateTool.closeConnection(conn);
            return result != DialogResult.Abort;
        }

        private void exportMakeItemMenuItem_Click(object sender, EventArgs e)
        {
            if (saveExcelFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                new Alert(exportResultMessage(exportMakeItem(saveExcelFileDialog.FileName))).ShowDialog(this);
            }
        }

        //把定制项目设置到当前查询条件选出的人员
        internal void oneKeySetItem()
        {
            // The selection is built from the query boxes as they are now, not from the stored
            // clause. If the boxes were edited after the last refresh, the people affected can
            // differ from the count in the prompt.
            if (new OneKeySetItem(getConditionStudents()).ShowDialog(this) == DialogResult.Abort)
            {
                new Alert("设置定制项目失败！").ShowDialog(this);
            }
            refreshStudentsList();
        }

        private void oneKeySetItemMenuItem_Click(object sender, EventArgs e)
        {
            if (confirm("确定为所选 " + allPersonCnt + " 人设置定制项目吗？"))
            {
                oneKeySetItem();
            }
        }

        #endregion

        /// <summary>
        /// True only when the user answers Yes. Closing the box counts as No.
        /// </summary>
        private bool confirm(string message)
        {
            return MessageBox.Show(this, message, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private void minMaxCloseSeriesButtons1_ClickEvent(object sender, MinMaxCloseSeriesButtons.ClickEventArgs e)
        {
            // Button 0 minimizes, and button 2 closes the form.
            if (e.ButtonIndex == 0)
            {
                this.WindowState = FormWindowState.Minimized;
            }
            else if (e.ButtonIndex == 1)
            {
                // Button 1 toggles between maximized and normal. After each change it flips its
                // `FunctionIndex`, so the next click does the opposite.
                if (e.FunctionIndex == 0)
                {
                    this.WindowState = FormWindowState.Maximized;
                    (((MinMaxCloseSeriesButtons)sender).ButtonItems.ElementAt(e.ButtonIndex)).FunctionIndex = 1;
                }
                else if (e.FunctionIndex == 1)
                {
                    this.WindowState = FormWindowState.Normal;
                    (((MinMaxCloseSeriesButtons)sender).ButtonItems.ElementAt(e.ButtonIndex)).FunctionIndex = 0;
                }
            }
            else if (e.ButtonIndex == 2)
            {
                this.Close();
            }
        }
    }
}
