/*
 * Checks the login form and the main window's person filter. The first fact adds three persons to
 * the shipped batch and clears the login globals. It then checks that Login preselects the shipped
 * batch and that its button1 sets the global batch name, label and success flag. It next filters
 * MainBody's grid by sex, group and name, where each query combines every filter still set. The
 * second fact checks that button2 leaves the program logged out. AddPerson is internal so the
 * other test classes can reuse it, and Ids reads the first grid column.
 */
using com.eldenix.www.biz;
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.forms;
using com.eldenix.www.tools;
using System.Windows.Forms;
using Xunit;

namespace FitnessData.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoginPicksTheShippedBatchAndTheMainWindowFiltersItsPersons()
        {
            TestEnv.FreshDatabases();
            AddPerson("A01", "张三", "男", "一年级");
            AddPerson("A02", "李四", "女", "一年级");
            AddPerson("A03", "王五", "男", "二年级");
            // Clearing the globals means the asserts after the click can pass only if Login itself
            // set them.
            GlobalData.LoginDataBaseName = null;
            GlobalData.LoginSucceedFlag = false;

            Login login = new Login();
            login.Show();
            Assert.Equal("默认批次", TestEnv.Find<ComboBox>(login, "comboBox1").Text);
            TestEnv.Find<Button>(login, "button1").PerformClick();
            Assert.True(GlobalData.LoginSucceedFlag);
            Assert.Equal("batch1", GlobalData.LoginDataBaseName);
            Assert.Equal("默认批次", GlobalData.LoginDataBaseLabel);

            MainBody mainBody = new MainBody();
            mainBody.Show();
            DataGridView list = TestEnv.Find<DataGridView>(mainBody, "dataGridView1");
            // With no filter set, all three persons are listed.
            Assert.Equal(3, list.Rows.Count);

            TestEnv.Find<ComboBox>(mainBody, "sexComboBox").SelectedItem = "男";
            TestEnv.Find<Button>(mainBody, "queryButton").PerformClick();
            Assert.Equal(new[] { "A01", "A03" }, Ids(list));

            // Filters accumulate: sex is still 男, so adding group1 一年级 leaves only A01.
            TestEnv.Find<TextBox>(mainBody, "group1").Text = "一年级";
            TestEnv.Find<Button>(mainBody, "queryButton").PerformClick();
            Assert.Equal(new[] { "A01" }, Ids(list));

            // Sex is reset to 全部 and group1 is cleared so that the name filter alone decides.
            TestEnv.Find<ComboBox>(mainBody, "sexComboBox").SelectedItem = "全部";
            TestEnv.Find<TextBox>(mainBody, "group1").Text = "";
            TestEnv.Find<TextBox>(mainBody, "nameTextBox").Text = "李四";
            TestEnv.Find<Button>(mainBody, "queryButton").PerformClick();
            Assert.Equal(new[] { "A02" }, Ids(list));
            mainBody.Close();
        }

        [Fact]
        public void ClosingLoginLeavesTheProgramLoggedOut()
        {
            TestEnv.FreshDatabases();
            GlobalData.LoginSucceedFlag = false;
            Login login = new Login();
            login.Show();
            TestEnv.Find<Button>(login, "button2").PerformClick();
            Assert.False(GlobalData.LoginSucceedFlag);
        }

        /// <summary>
        /// Writes into whichever batch LoginDataBaseName names, so callers must reset the databases
        /// and set the batch first. group1 carries the grade the filters use, while group2 and
        /// group3 are fixed.
        /// </summary>
        internal static Students AddPerson(string id, string name, string sex, string grade)
        {
            Students students = new Students();
            students.Id = id;
            students.Name = name;
            students.Sex = sex;
            students.DynamicGroups.Add("group1", grade);
            students.DynamicGroups.Add("group2", "1");
            students.DynamicGroups.Add("group3", "一班");
            var conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            Assert.Equal(1, StudentsDao.addStudents(students, conn));
            AccessOperateTool.closeConnection(conn);
            return students;
        }

        static string[] Ids(DataGridView list)
        {
            string[] ids = new string[list.Rows.Count];
            for (int i = 0; i < ids.Length; i++)
            {
                // Cell 0 holds the id, which the cast expects to be a string.
                ids[i] = (string)list.Rows[i].Cells[0].Value;
            }
            return ids;
        }
    }
}
