/*
 * Each fact opens a fresh, shown MainBody through Start and calls one of its public menu methods
 * directly. It then reads the affected tables back as '|'-joined rows through TestEnv.Rows.
 * Templates, prescriptions and custom-item rules are written to the global database, while
 * persons, their itemtemplet<N> rows and the log go to the batch database named by
 * GlobalData.LoginDataBaseName. Bad rows are expected to be logged and skipped while the good rows
 * still import, which produces the combined warning message. Done asserts that the window is
 * enabled again and closes it, so it must be called last in every fact.
 */
using com.eldenix.www.biz;
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.forms;
using com.eldenix.www.tools;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FitnessData.Tests
{
    /// <summary>
    /// The grade menu (templates, prescriptions, clearing grades) and the custom-item menu (rules
    /// exported, imported, applied), each through the main window's opener.
    /// </summary>
    public class GradeAndItemMenuTests
    {
        [Fact]
        public void NationalTemplateFolderImportsItsItemAndLogsARowWithABadSex()
        {
            MainBody mainBody = Start();
            string folder = TestEnv.TempFolder();
            // The file name picks the item, not the sheet contents; here 身高.xls maps to itemId 1,
            // as the expected row shows.
            TestEnv.WriteXls(Path.Combine(folder, "身高.xls"),
                new[] { "下限年龄", "上限年龄", "性别", "下限成绩", "上限成绩", "得分", "等级", "是否合格", "评价" },
                new[] { "7", "8", "男", "100", "120.5", "60", "及格", "合格", "一般" },
                new[] { "7", "8", "X", "120.5", "200", "100", "优秀", "合格", "好" });
            // A file whose name matches no item is skipped without a log entry, which is why the
            // log holds exactly one row.
            TestEnv.WriteXls(Path.Combine(folder, "不是项目.xls"), new[] { "下限年龄" }, new[] { "1" });

            // Passing true selects the national, age-based templates, which are stored in
            // agescoretemplets.
            Assert.Equal("导入完成，有不合法的数据没有导入，详见日志！", mainBody.importGradeTemplate(folder, true));
            // The sheet has no weight columns, so lowerWeight and topWeight stay empty between the
            // '|' separators.
            Assert.Equal(new[] { "1|7|8|男|100|120.5|||60|及格|合格|一般" },
                TestEnv.Rows(GlobalData.GlobalDataBaseName, "SELECT itemId,lowerAge,topAge,sex,lowerScore,topScore,lowerWeight,topWeight,grade,rank,result,ES FROM agescoretemplets"));
            // Row numbers count the title row as row 1, so the second data row is reported as row
            // 3.
            Assert.Equal(new[] { "导入国民评分模板|【身高.xls】文件中第3行的【性别】列，内容只能为‘男’或‘女’！" },
                TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT typee,commentt FROM log"));
            Done(mainBody);
        }

        [Fact]
        public void StandardTemplateFolderImportsItsItemAndLogsARowWithABadSex()
        {
            MainBody mainBody = Start();
            string folder = TestEnv.TempFolder();
            // 50米跑.xls maps to itemId 30; the empty lower-weight cell in the second row does not
            // matter because that row is refused for its sex.
            TestEnv.WriteXls(Path.Combine(folder, "50米跑.xls"),
                new[] { "评分编号", "性别", "下限成绩", "上限成绩", "得分", "等级", "是否合格", "评价", "下限体重" },
                new[] { "11", "女", "8.5", "9.1", "80", "良好", "合格", "好", "30" },
                new[] { "11", "男女", "8.5", "9.1", "80", "良好", "合格", "好", "" });

            // Passing false selects the standard templates keyed by grade id, which are stored in
            // studentscoretemplets.
            Assert.Equal("导入完成，有不合法的数据没有导入，详见日志！", mainBody.importGradeTemplate(folder, false));
            // The lower-weight column fills lowerWeight with 30, while topWeight, absent from the
            // sheet, stays empty.
            Assert.Equal(new[] { "30|11|女|8.5|9.1|30||80|良好|合格|好" },
                TestEnv.Rows(GlobalData.GlobalDataBaseName, "SELECT itemId,gradeId,sex,lowerScore,topScore,lowerWeight,topWeight,grade,rank,result,ES FROM studentscoretemplets"));
            Assert.Equal(new[] { "导入标准评分模板|【50米跑.xls】文件中第3行的【性别】列，内容只能为‘男’或‘女’！" },
                TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT typee,commentt FROM log"));
            Done(mainBody);
        }

        [Fact]
        public void TemplateFilesWhoseRowsAllFailKeepTheItemsOldTemplates()
        {
            MainBody mainBody = Start();
            var conn = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
            // One old template per item is seeded so the test can see whether a failed import
            // removed it.
            StudentscoretempletsDao.addStudentscoretemplets(new Studentscoretemplets() { ItemId = 30, GradeId = "1", Sex = "男", Grade = 100 }, conn);
            AgescoretempletsDao.addAgescoretemplets(new Agescoretemplets() { ItemId = 1, LowerAge = 7, TopAge = 8, Sex = "男", Grade = 100 }, conn);
            AccessOperateTool.closeConnection(conn);
            string standard = TestEnv.TempFolder(), national = TestEnv.TempFolder();
            TestEnv.WriteXls(Path.Combine(standard, "50米跑.xls"),
                new[] { "评分编号", "性别", "下限成绩", "上限成绩", "得分", "等级", "是否合格", "评价" },
                new[] { "11", "男女", "8.5", "9.1", "80", "良好", "合格", "好" });
            TestEnv.WriteXls(Path.Combine(national, "身高.xls"),
                new[] { "下限年龄", "上限年龄", "性别", "下限成绩", "上限成绩", "得分", "等级", "是否合格", "评价" },
                new[] { "7", "8", "X", "100", "120.5", "60", "及格", "合格", "一般" });

            Assert.Equal("导入完成，有不合法的数据没有导入，详见日志！", mainBody.importGradeTemplate(standard, false));
            Assert.Equal("导入完成，有不合法的数据没有导入，详见日志！", mainBody.importGradeTemplate(national, true));
            // Every row of both files failed, and the seeded rows are still the only ones, so an
            // item's templates are not cleared when no row is valid.
            Assert.Equal(new[] { "30|1|男|100" }, TestEnv.Rows(GlobalData.GlobalDataBaseName, "SELECT itemId,gradeId,sex,grade FROM studentscoretemplets"));
            Assert.Equal(new[] { "1|7|8|男|100" }, TestEnv.Rows(GlobalData.GlobalDataBaseName, "SELECT itemId,lowerAge,topAge,sex,grade FROM agescoretemplets"));
            Done(mainBody);
        }

        [Fact]
        public void PrescriptionSheetReplacesThePrescriptionsAndASheetWithoutATitleIsRefused()
        {
            MainBody mainBody = Start();
            var conn = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
            // The old prescription belongs to item 4, which the sheet never names.
            PrescriptionDao.addPrescription(new Prescription() { ItemId = 4, Rank = "旧", Content = "旧处方" }, conn);
            AccessOperateTool.closeConnection(conn);
            string folder = TestEnv.TempFolder();
            string file = TestEnv.WriteXls(Path.Combine(folder, "处方.xls"),
                new[] { "等级", "备注", "处方", "项目名" },
                new[] { "优秀", "", "保持", "跳绳" },
                new[] { "及格", "", "多练", "不是项目" });

            Assert.Equal("导入完成，有不合法的数据没有导入，详见日志！", mainBody.importExercisePrescription(file));
            // The item 4 row is gone even though the sheet did not mention item 4, so a valid
            // import replaces the whole prescription table. 跳绳 maps to item 7, and the row naming
            // a non-existent item is refused.
            Assert.Equal(new[] { "7|优秀|保持" }, TestEnv.Rows(GlobalData.GlobalDataBaseName, "SELECT itemId,rank,content FROM prescription"));

            string noRank = TestEnv.WriteXls(Path.Combine(folder, "无等级.xls"), new[] { "项目名", "处方" }, new[] { "身高", "多练" });
            // A missing 等级 title refuses the whole file before any row is read, so the table from
            // the earlier import stays as it was.
            Assert.Equal("对不起，Excel 文件的标题行中没有【等级】列！", mainBody.importExercisePrescription(noRank));
            Assert.Equal(new[] { "7|优秀|保持" }, TestEnv.Rows(GlobalData.GlobalDataBaseName, "SELECT itemId,rank,content FROM prescription"));
            Done(mainBody);
        }

        [Fact]
        public void ClearingGradesNullsTheGradesOfTheFilteredPersonsOnly()
        {
            MainBody mainBody = Start();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            StartTests.AddPerson("A02", "李四", "女", "一年级");
            var conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            foreach (string id in new[] { "A01", "A02" })
            {
                // Both persons get graded totals and gradeFlag 是, so the test can tell which
                // person was cleared.
                AccessOperateTool.executeNonQuery("UPDATE students SET synthesize=80,sumScore=70,syRank='良好',sumRank='及格',syResult='合格',gradeFlag='是' WHERE id='" + id + "'", conn);
                ItemtempletDao.addItemtemplet(new Itemtemplet() { Id = id, Score = 150, Grade = 90, Rank = "优秀", Result = "合格", P_ES = "好", GradeFlag = "是", InterimLog = "否" }, conn, 1);
            }
            AccessOperateTool.closeConnection(conn);

            // emptyGrade works on the persons the grid currently shows, so the filter is set and
            // queried first.
            TestEnv.Find<ComboBox>(mainBody, "sexComboBox").SelectedItem = "男";
            TestEnv.Find<Button>(mainBody, "queryButton").PerformClick();
            mainBody.emptyGrade();

            // A01's derived totals become empty and gradeFlag turns to 否, while A02, outside the
            // filter, keeps every value.
            Assert.Equal(new[] { "A01||||||否", "A02|80|70|良好|及格|合格|是" },
                TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id,synthesize,sumScore,syRank,sumRank,syResult,gradeFlag FROM students ORDER BY id"));
            // The raw score of 150 survives; only the grade, rank, result, ES and flag derived
            // from it are cleared.
            Assert.Equal(new[] { "A01|150|||||否", "A02|150|90|优秀|合格|好|是" },
                TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id,score,grade,rank,result,ES,gradeFlag FROM itemtemplet1 ORDER BY id"));
            Done(mainBody);
        }

        [Fact]
        public void ClearingGradesWhenTheBatchDatabaseCannotBeOpenedSaysItFailed()
        {
            MainBody mainBody = Start();
            // the batch's database file is gone, or another program holds it
            GlobalData.LoginDataBaseName = "batch_gone";
            // TestEnv.Alerts collects the messages of the alerts the action shows; exactly one
            // failure message is expected.
            Assert.Equal(new[] { "清空评分失败！" }, TestEnv.Alerts(() => mainBody.emptyGrade()));
            // LoginDataBaseName is a static setting, so it is restored before the window closes
            // and before later tests run.
            GlobalData.LoginDataBaseName = "batch1";
            Done(mainBody);
        }

        [Fact]
        public void CustomItemRulesExportedAndImportedComeBackTheSame()
        {
            MainBody mainBody = Start();
            // There is one rule per setFlag value (0, 1 and 2), each with nulls in the columns the
            // other kinds use, so nulls also have to survive the round trip.
            AddRule("{\"年级编号\":\"一年级\"}", "男", "0", "[{\"ItemName\":\"身高\",\"ItemWeight\":\"0.5\"}]", null, null, null);
            AddRule(null, null, "2", null, null, "跳绳_仰卧起坐", 1);
            AddRule(null, "女", "1", null, "[{\"ItemName\":\"跳绳\",\"ItemWeight\":null}]", null, null);
            // Ordering by setFlag makes the comparison independent of the order in which rows are
            // inserted.
            string sql = "SELECT groupsInformation,sex,setFlag,mustTestItemSet,localChooseItemSet,studentChooseItems,studentChooseItemCnt FROM customitems ORDER BY setFlag";
            List<string> rules = TestEnv.Rows(GlobalData.GlobalDataBaseName, sql);
            string file = Path.Combine(TestEnv.TempFolder(), "定制项目.xls");

            mainBody.exportMakeItem(file);
            var conn = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
            // The table is emptied so that only the import can recreate the rows.
            AccessOperateTool.executeNonQuery("DELETE FROM customitems", conn);
            AccessOperateTool.closeConnection(conn);
            Assert.Equal("导入完成！", mainBody.importMakeItem(file));
            Assert.Equal(rules, TestEnv.Rows(GlobalData.GlobalDataBaseName, sql));

            // the same sheet again adds nothing
            Assert.Equal("导入完成！", mainBody.importMakeItem(file));
            Assert.Equal(rules, TestEnv.Rows(GlobalData.GlobalDataBaseName, sql));
            Done(mainBody);
        }

        [Fact]
        public void ExportingRulesToAFileOpenInAnotherProgramSaysItFailed()
        {
            MainBody mainBody = Start();
            AddRule(null, "男", "0", "[{\"ItemName\":\"身高\"}]", null, null, null);
            string file = Path.Combine(TestEnv.TempFolder(), "定制项目.xls");
            // FileShare.None holds the file exclusively for the rest of the block, so the export
            // cannot open it and must return false.
            using (new FileStream(file, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.False(mainBody.exportMakeItem(file));
            }
            Done(mainBody);
        }

        [Fact]
        public void CustomItemSheetWithABadRowImportsTheOthersAndSaysSo()
        {
            MainBody mainBody = Start();
            // The second data row has the out-of-range type 3 and the third has an invalid sex, so
            // only the first row is valid.
            string file = TestEnv.WriteXls(Path.Combine(TestEnv.TempFolder(), "定制项目.xls"),
                new[] { "性别", "项目类型", "必测项目" },
                new[] { "男", "0", "[{\"ItemName\":\"身高\"}]" },
                new[] { "男", "3", "" },
                new[] { "人", "0", "" });

            Assert.Equal("导入完成，有不合法的数据没有导入，详见日志！", mainBody.importMakeItem(file));
            Assert.Equal(new[] { "男|0|[{\"ItemName\":\"身高\"}]" }, TestEnv.Rows(GlobalData.GlobalDataBaseName, "SELECT sex,setFlag,mustTestItemSet FROM customitems"));
            // The log entries are ordered by id, so the row-3 message comes before the row-4
            // message, matching the order in the file.
            Assert.Equal(new[] { "excel文件中第3行的【项目类型】列，内容只能为‘0’或‘1’或‘2’！", "excel文件中第4行的【性别】列，内容只能为‘男’或‘女’！" },
                TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT commentt FROM log ORDER BY id"));
            // A sheet without the 项目类型 title is refused as a whole with its own message.
            Assert.Equal("对不起，Excel 文件的标题行中没有【项目类型】列！",
                mainBody.importMakeItem(TestEnv.WriteXls(Path.Combine(TestEnv.TempFolder(), "无类型.xls"), new[] { "性别" }, new[] { "男" })));
            Done(mainBody);
        }

        [Fact]
        public void ApplyingTheRulesSetsTheItemsOfTheMatchingFilteredPersons()
        {
            MainBody mainBody = Start();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            StartTests.AddPerson("A02", "李四", "女", "一年级");
            StartTests.AddPerson("A03", "王五", "男", "二年级");
            var conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            // A01 already has a score of 150 for item 1; A02 and A03 have rows for item 4, which
            // no rule names.
            ItemtempletDao.addItemtemplet(new Itemtemplet() { Id = "A01", Score = 150, InterimLog = "否" }, conn, 1);
            ItemtempletDao.addItemtemplet(new Itemtemplet() { Id = "A02", Score = 30, InterimLog = "否" }, conn, 4);
            ItemtempletDao.addItemtemplet(new Itemtemplet() { Id = "A03", Score = 20, InterimLog = "否" }, conn, 4);
            AccessOperateTool.closeConnection(conn);
            // The setFlag 0 rule covers males in 一年级 and requires items 1 and 30. The setFlag 1
            // rule applies to everyone and offers item 7. The setFlag 2 rule lets students choose
            // between two items.
            AddRule("{\"年级编号\":\"一年级\"}", "男", "0", "[{\"ItemName\":\"身高\",\"ItemWeight\":\"0.5\"},{\"ItemName\":\"50米跑\",\"ItemWeight\":null}]", null, null, null);
            AddRule(null, null, "1", null, "[{\"ItemName\":\"跳绳\",\"ItemWeight\":\"1\"}]", null, null);
            AddRule(null, null, "2", null, null, "跳绳_仰卧起坐", 1);

            // Filtering on group1 leaves A03, from 二年级, out of every change.
            TestEnv.Find<TextBox>(mainBody, "group1").Text = "一年级";
            TestEnv.Find<Button>(mainBody, "queryButton").PerformClick();
            mainBody.oneKeySetItem();

            // A01 matches both rules, giving 1_30 and 7. A02 is female, so only the everyone rule
            // gives her 7. A03 is outside the filter and stays empty.
            Assert.Equal(new[] { "A01|1_30|7", "A02||7", "A03||" },
                TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id,mustTestItemSet,localChooseItemSet FROM students ORDER BY id"));
            // The existing item 1 row keeps its score and gets the rule's weight of 0.5;
            // mustSelectFlag 0 marks a must-test item.
            Assert.Equal(new[] { "A01|150|0.5|否|0" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id,score,weight,interimLog,mustSelectFlag FROM itemtemplet1"));
            // A new row is created for item 30, and its weight stays empty because the rule gave
            // that item a null weight.
            Assert.Equal(new[] { "A01|||否|0" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id,score,weight,interimLog,mustSelectFlag FROM itemtemplet30"));
            // Rows for the local-choice item carry mustSelectFlag 1 and weight 1.
            Assert.Equal(new[] { "A01|1|否|1", "A02|1|否|1" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id,weight,interimLog,mustSelectFlag FROM itemtemplet7 ORDER BY id"));
            // an item no rule of the filtered persons names is marked interim; the other person's stays
            Assert.Equal(new[] { "A02|是", "A03|否" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id,interimLog FROM itemtemplet4 ORDER BY id"));
            Done(mainBody);
        }

        [Fact]
        public void ARuleWithAnItemOfNoNameStopsTheSettingAndSaysSo()
        {
            MainBody mainBody = Start();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            // The rule's entry has no ItemName key; the whole setting is expected to stop with a
            // single failure alert.
            AddRule(null, null, "0", "[{\"Item\":\"身高\"}]", null, null, null);
            Assert.Equal(new[] { "设置定制项目失败！" }, TestEnv.Alerts(() => mainBody.oneKeySetItem()));
            Done(mainBody);
        }

        static MainBody Start()
        {
            // Every fact starts from fresh databases, and the window is shown so that its load
            // fills the person grid.
            TestEnv.FreshDatabases();
            MainBody mainBody = new MainBody();
            mainBody.Show();
            return mainBody;
        }

        // The main window is usable again once the job's dialogs have closed
        static void Done(MainBody mainBody)
        {
            Assert.True(mainBody.Enabled);
            mainBody.Close();
        }

        /// <summary>
        /// Writes one customitems row to the global database and asserts that exactly one row was
        /// added; null arguments leave the matching columns null.
        /// </summary>
        static void AddRule(string groups, string sex, string setFlag, string mustTest, string localChoose, string studentChoose, int? studentChooseCnt)
        {
            Customitems customitems = new Customitems() { GroupsInformation = groups, Sex = sex, SetFlag = setFlag, MustTestItemSet = mustTest,
                LocalChooseItemSet = localChoose, StudentChooseItems = studentChoose, StudentChooseItemCnt = studentChooseCnt };
            var conn = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
            Assert.Equal(1, CustomitemsDao.addCustomitems(customitems, conn));
            AccessOperateTool.closeConnection(conn);
        }
    }
}
