/*
 * Covers the person editor opened from MainBody, GradeTool.gradeAction and MainBody.deleteAction.
 * Each fact resets the databases and adds persons with StartTests.AddPerson. GiveItems then gives
 * each person items 1 to 3, and AddTemplates supplies the index templates where grading is
 * checked. Edit drives the modal editor through TestEnv.OnShown and returns the alert texts it
 * caught, and Read loads a person back with their item rows.
 */
using com.eldenix.www.biz;
using com.eldenix.www.controls.userContrl;
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.forms;
using com.eldenix.www.forms.dialog;
using com.eldenix.www.forms.testDataTabEvent;
using com.eldenix.www.tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FitnessData.Tests
{
    public class TestDataTabTests
    {
        [Fact]
        public void SavingAPersonComputesTheHeightWeightIndexAndRegradesThem()
        {
            TestEnv.FreshDatabases();
            AddTemplates();
            StartTests.AddPerson("B01", "张三", "男", "一年级");
            GiveItems("B01", null, null);
            MainBody mainBody = new MainBody();
            mainBody.Show();

            string indexBox = null, synthesizeBox = null;
            // afterSave reads the index and total boxes while the editor is still open, after the
            // save has refilled them.
            List<string> alerts = Edit(mainBody, "B01", form =>
            {
                indexBox = TestEnv.Find<MyTextBox>(form, "itemTemplet3").Text;
                synthesizeBox = TestEnv.Find<MyTextBox>(form, "synthesize").Text;
            }, "gradeId", "11", "itemTemplet1", "170", "itemTemplet2", "65");

            Assert.Equal(new[] { "更新完成！" }, alerts);
            // An index of 65 / (1.70 × 1.70) ≈ 22.49 shows as 22.5, which lies in 18.5 to 23.9 for
            // grade id 11, giving 80 and 正常.
            Assert.Equal("22.5 （80分，正常）", indexBox);
            // The index is the only item with a weight (100), so the weighted total equals its
            // grade of 80, which ranks as 良好.
            Assert.Equal("80分（良好）", synthesizeBox);
            Students person = Read("B01");
            Assert.Equal("11", person.GradeId);
            Assert.Equal(22.5f, person.Itemtemplets[3].Score);
            Assert.Equal(80f, person.Itemtemplets[3].Grade);
            Assert.Equal("是", person.Itemtemplets[3].GradeFlag);
            // With a grade id, SumRank stays null, and Leak is 否 because every given item has a
            // score.
            Assert.Equal(new object[] { 80f, 80f, "良好", null, "否" }, new object[] { person.SumScore, person.Synthesize, person.SyRank, person.SumRank, person.Leak });
            DataGridView list = TestEnv.Find<DataGridView>(mainBody, "dataGridView1");
            // The grid's last column is refreshed with the new rank after the save.
            Assert.Equal("良好", list.Rows[0].Cells[list.ColumnCount - 1].Value);
            mainBody.Close();
        }

        [Fact]
        public void ABadSexOrAnEmptyNameIsRefusedAndNothingIsWritten()
        {
            TestEnv.FreshDatabases();
            StartTests.AddPerson("B01", "张三", "男", "一年级");
            GiveItems("B01", null, null);
            MainBody mainBody = new MainBody();
            mainBody.Show();

            Assert.Equal(new[] { "对不起，性别只能为‘男’或‘女’！" }, Edit(mainBody, "B01", null, "sex", "M", "gradeId", "11", "itemTemplet1", "170"));
            // A name of a single space counts as empty.
            Assert.Equal(new[] { "对不起，姓名不能为空！" }, Edit(mainBody, "B01", null, "name", " ", "gradeId", "11", "itemTemplet1", "170"));

            Students person = Read("B01");
            // The grade id and the item 1 score are still null, so neither refused edit wrote any
            // field.
            Assert.Equal(new object[] { "张三", "男", null, null }, new object[] { person.Name, person.Sex, person.GradeId, person.Itemtemplets[1].Score });
            mainBody.Close();
        }

        [Fact]
        public void TheGradeIdPicksTheGradeTemplatesAndOtherwiseTheAgePicksTheAgeTemplates()
        {
            TestEnv.FreshDatabases();
            AddTemplates();
            // June 1 thirty years back makes the age 29 or 30 depending on today's date, which is
            // inside the 20 to 39 band either way.
            DateTime born30YearsAgo = new DateTime(DateTime.Now.Year - 30, 6, 1);
            foreach (string id in new[] { "C01", "C02", "C03" })
            {
                StartTests.AddPerson(id, "张三", "男", "一年级");
            }
            GiveItems("C01", 170, 65, new Students { GradeId = "11", Birthday = born30YearsAgo });
            GiveItems("C02", 170, 65, new Students { Birthday = born30YearsAgo });
            // Forty-five years back gives 44 or 45, which is inside the 40 to 59 band.
            GiveItems("C03", 170, 65, new Students { Birthday = new DateTime(DateTime.Now.Year - 45, 6, 1) });
            var globalConn = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
            var conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            foreach (string id in new[] { "C01", "C02", "C03" })
            {
                // gradeAction is called directly with both connections, without the editor.
                GradeTool.gradeAction(Read(id), globalConn, conn);
            }
            AccessOperateTool.closeConnection(globalConn);
            AccessOperateTool.closeConnection(conn);

            // gradeId: the grade template of the index, the weighted total ranked against 60/80/90
            Students person = Read("C01");
            Assert.Equal(new object[] { 22.5f, 80f, "正常" }, new object[] { person.Itemtemplets[3].Score, person.Itemtemplets[3].Grade, person.Itemtemplets[3].Rank });
            Assert.Equal(new object[] { 80f, "良好", null }, new object[] { person.SumScore, person.SyRank, person.SumRank });
            // no gradeId: the age template by height and weight bands, the sum ranked by age
            person = Read("C02");
            // Without a grade id, a height of 170 (within 160 to 180) and a weight of 65 (within
            // 60 to 70) match the 20 to 39 band, giving 5 and 优秀.
            Assert.Equal(new object[] { 22.5f, 5f, "优秀" }, new object[] { person.Itemtemplets[3].Score, person.Itemtemplets[3].Grade, person.Itemtemplets[3].Rank });
            // On the age path the total is ranked into SumRank (不合格 for 5), and SyRank stays null.
            Assert.Equal(new object[] { 5f, null, "不合格" }, new object[] { person.SumScore, person.SyRank, person.SumRank });
            person = Read("C03");
            // The same height and weight in the 40 to 59 band give 3 and 合格.
            Assert.Equal(new object[] { 3f, "合格" }, new object[] { person.Itemtemplets[3].Grade, person.Itemtemplets[3].Rank });
        }

        [Fact]
        public void DeletingTestDataOfTheFilteredPersonClearsOnlyTheirScores()
        {
            TestEnv.FreshDatabases();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            StartTests.AddPerson("A02", "李四", "男", "一年级");
            GiveItems("A01", 170, 65, new Students { SumScore = 80, Leak = "否" });
            GiveItems("A02", 160, 50, new Students { SumScore = 70, Leak = "否" });
            MainBody mainBody = new MainBody();
            mainBody.Show();
            // The name filter leaves only A01 in the grid, so deleteAction affects only A01.
            TestEnv.Find<TextBox>(mainBody, "nameTextBox").Text = "张三";
            TestEnv.Find<Button>(mainBody, "queryButton").PerformClick();

            // The argument 测试数据 selects clearing test data rather than deleting persons.
            mainBody.deleteAction("测试数据");

            Assert.True(mainBody.Enabled);
            Students cleared = Read("A01"), kept = Read("A02");
            Assert.Equal(new object[] { null, "是" }, new object[] { cleared.SumScore, cleared.Leak });
            // The three item rows are kept; only their contents are cleared.
            Assert.Equal(3, cleared.Itemtemplets.Count);
            // Every item's score becomes null, and Abnormal is set to 是 on each row.
            Assert.All(cleared.Itemtemplets.Values, item => Assert.Equal(new object[] { null, "是" }, new object[] { item.Score, item.Abnormal }));
            // A02, outside the filter, keeps its total and both scores.
            Assert.Equal(new object[] { 70f, "否", 160f, 50f }, new object[] { kept.SumScore, kept.Leak, kept.Itemtemplets[1].Score, kept.Itemtemplets[2].Score });
            mainBody.Close();
        }

        [Fact]
        public void DeletingPersonsRemovesTheFilteredPersonsAndTheirItemRows()
        {
            TestEnv.FreshDatabases();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            StartTests.AddPerson("A02", "李四", "女", "一年级");
            StartTests.AddPerson("A03", "王五", "男", "二年级");
            foreach (string id in new[] { "A01", "A02", "A03" })
            {
                GiveItems(id, 170, 65);
            }
            MainBody mainBody = new MainBody();
            mainBody.Show();
            TestEnv.Find<ComboBox>(mainBody, "sexComboBox").SelectedItem = "男";
            TestEnv.Find<Button>(mainBody, "queryButton").PerformClick();

            // The argument 人员信息 deletes the filtered persons themselves.
            mainBody.deleteAction("人员信息");

            Assert.True(mainBody.Enabled);
            // The grid is refreshed and is empty because every filtered person is gone.
            Assert.Equal(0, TestEnv.Find<DataGridView>(mainBody, "dataGridView1").Rows.Count);
            Assert.Null(Read("A01"));
            Assert.Null(Read("A03"));
            Assert.Equal(3, Read("A02").Itemtemplets.Count);
            var conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            for (int item = 1; item <= 3; item++)
            {
                // Each item table keeps one row, A02's, so the deletion removed item rows by
                // person.
                Assert.Equal(1, (int)AccessOperateTool.dataSingle("SELECT COUNT(*) FROM itemtemplet" + item, conn));
            }
            AccessOperateTool.closeConnection(conn);
            mainBody.Close();
        }

        [Fact]
        public void DeletingWhenTheBatchDatabaseCannotBeOpenedSaysItFailed()
        {
            TestEnv.FreshDatabases();
            MainBody mainBody = new MainBody();
            mainBody.Show();
            // the batch's database file is gone, or another program holds it
            GlobalData.LoginDataBaseName = "batch_gone";
            Assert.Equal(new[] { "删除失败！" }, TestEnv.Alerts(() => mainBody.deleteAction("人员信息")));
            GlobalData.LoginDataBaseName = "batch1";
            mainBody.Close();
        }

        /// <summary>
        /// Opens the person's editor as a double-click in the main window does, types the boxes
        /// (pairs of box name and text), clicks 更新, hands the editor to afterSave and closes it.
        /// Returns the messages of the Alerts the save showed.
        /// </summary>
        static List<string> Edit(MainBody mainBody, string id, Action<Form> afterSave, params string[] namesAndTexts)
        {
            List<string> alerts = new List<string>();
            // OnShown runs the opener and passes every form shown during it to the handler, which
            // covers both the editor and the alerts raised by the save.
            TestEnv.OnShown(() => mainBody.updateOnePersonalInfo(id), form =>
            {
                if (form is Alert)
                {
                    alerts.Add(form.Controls.Find("messageLabel", true)[0].Text);
                    // Closing each alert lets the save continue to its next step.
                    form.Close();
                }
                else if (form is UpdateOnePersonalInfo)
                {
                    // Out of the timer's tick, so that the Alerts of the save are seen
                    form.BeginInvoke((Action)(() =>
                    {
                        // namesAndTexts is read in pairs, so it must have an even length.
                        for (int i = 0; i < namesAndTexts.Length; i += 2)
                        {
                            TestEnv.Find<MyTextBox>(form, namesAndTexts[i]).Text = namesAndTexts[i + 1];
                        }
                        TestEnv.Find<Button>(form, "myButton1").PerformClick();
                        afterSave?.Invoke(form);
                        form.Close();
                    }));
                }
            });
            return alerts;
        }

        /// <summary>
        /// Gives the person height, weight and the height-weight index (weight 100) as 设置定制项目
        /// does: the ids '_'-joined in mustTestItemSet, a row in itemtemplet&lt;N&gt; with interimLog 否.
        /// The set's other values are written to the person too.
        /// </summary>
        static void GiveItems(string id, float? height, float? weight, Students set = null)
        {
            // Without a set, a new Students is used, so only mustTestItemSet is written.
            set = set ?? new Students();
            set.MustTestItemSet = "1_2_3";
            var conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            Assert.Equal(1, StudentsDao.updateStudents(new Students { Id = id }, set, false, conn));
            // The index, item 3, starts with no score; grading or the editor fills it.
            float?[] scores = { height, weight, null };
            for (int item = 1; item <= 3; item++)
            {
                // Only item 3 gets a weight (100), which makes the weighted total equal the
                // index's grade.
                Itemtemplet itemtemplet = new Itemtemplet { Id = id, Score = scores[item - 1], InterimLog = "否", Weight = item == 3 ? 100 : (float?)null };
                // The item number picks the table itemtemplet<N> that the row goes into.
                Assert.Equal(1, ItemtempletDao.addItemtemplet(itemtemplet, conn, item));
            }
            AccessOperateTool.closeConnection(conn);
        }

        // Index 18.5-23.9 of grade id 11 gives 80; height 160-180 and weight 60-70 give 5 at 20-39 and 3 at 40-59
        static void AddTemplates()
        {
            var conn = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
            // Every template is for 男, matching the sex of every person these tests grade.
            Assert.Equal(1, StudentscoretempletsDao.addStudentscoretemplets(new Studentscoretemplets { ItemId = 3, GradeId = "11", Sex = "男", LowerScore = 18.5f, TopScore = 23.9f, Grade = 80, Rank = "正常" }, conn));
            Assert.Equal(1, AgescoretempletsDao.addAgescoretemplets(new Agescoretemplets { ItemId = 3, LowerAge = 20, TopAge = 39, Sex = "男", LowerScore = 160, TopScore = 180, LowerWeight = 60, TopWeight = 70, Grade = 5, Rank = "优秀" }, conn));
            Assert.Equal(1, AgescoretempletsDao.addAgescoretemplets(new Agescoretemplets { ItemId = 3, LowerAge = 40, TopAge = 59, Sex = "男", LowerScore = 160, TopScore = 180, LowerWeight = 60, TopWeight = 70, Grade = 3, Rank = "合格" }, conn));
            AccessOperateTool.closeConnection(conn);
        }

        static Students Read(string id)
        {
            var conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            List<Students> found = StudentsDao.queryStudents(new Students { Id = id }, conn, true);
            AccessOperateTool.closeConnection(conn);
            // A missing list or an empty result gives null, which the deletion tests expect for
            // removed persons.
            return found?.FirstOrDefault();
        }
    }
}
