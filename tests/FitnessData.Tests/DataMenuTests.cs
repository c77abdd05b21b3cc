/*
 * Drives the data menu of MainBody end to end against freshly created Access databases. Each test
 * first resets the databases with TestEnv.FreshDatabases, seeds persons and item tables through
 * StartTests.AddPerson and raw SQL, then writes a sheet or exports one. It then calls an import or
 * export method on a shown MainBody and compares the tables it reads back as '|'-joined rows.
 * Imports return a message string, which is checked against Done, Rejected or a title error.
 * Exports return a bool. The card tests go through the print window, where the ReportViewer stub
 * exposes the data rows as a grid, and decode the code images with MyZxingTool.
 */
using com.eldenix.www.biz;
using com.eldenix.www.forms;
using com.eldenix.www.forms.dataMenu.QRCode;
using com.eldenix.www.tools;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FitnessData.Tests
{
    /// <summary>
    /// The data menu: imports from sheets made here, exports, and the QR-code / bar-code cards.
    /// </summary>
    public class DataMenuTests
    {
        /// <summary>
        /// Returned by an import when every row went in; Rejected is returned when at least one row
        /// was logged and skipped, as the mixed-row test below shows.
        /// </summary>
        const string Done = "导入完成！";
        const string Rejected = "导入完成，有不合法的数据没有导入，详见日志！";

        [Fact]
        public void PersonsExportedAndImportedIntoTheBatchAgainComeBackTheSame()
        {
            TestEnv.FreshDatabases();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            StartTests.AddPerson("A02", "李四", "女", "二年级");
            // Fills every exported column of A01, using Access #…# date literals, so the round
            // trip covers each field and not just the ones AddPerson sets.
            Execute("UPDATE students SET gradeId='11', nation='回族', birthday=#2010-03-07#, source='本地', idCard='110101', address='北京',"
                + " testTime=#2024-05-01 08:30:00#, testAddress='操场', remark='备注', telephoneNumber='123', mailbox='a@b.c', expand1='G001' WHERE id='A01'");
            const string persons = "SELECT id, name, sex, gradeId, nation, birthday, source, idCard, address, testTime, testAddress, remark,"
                + " telephoneNumber, mailbox, expand1, expand2, group1, group2, group3 FROM students ORDER BY id";
            // Snapshot taken before export; after the rows are deleted and pc.xls is imported, the
            // same query must give the same rows.
            List<string> before = TestEnv.Rows(GlobalData.LoginDataBaseName, persons);
            string folder = TestEnv.TempFolder();
            using (MainBody main = Open())
            {
                main.exportPersonInfo(Path.Combine(folder, "pc.xls"), "PC端");
                // Only the PC layout is imported back; the host layout is checked just for its
                // first four titles, which carry group_ prefixes and end with 测试编号.
                main.exportPersonInfo(Path.Combine(folder, "host.xls"), "主机端");
                Execute("DELETE FROM students");
                Assert.Equal(Done, main.importPersonInfo(Path.Combine(folder, "pc.xls")));
                // the progress windows, disposed while shown, hand the main window back
                Assert.True(main.Enabled);
            }
            Assert.Equal(before, TestEnv.Rows(GlobalData.LoginDataBaseName, persons));
            Assert.Equal(new[] { "group_年级编号", "group_班级编号", "group_班级名称", "测试编号" },
                NpoiOperateExcel.rowReadSection(Path.Combine(folder, "host.xls"), 1, 1, 1, 4, 1)[0]);
        }

        [Fact]
        public void ImportedTestDataSetsTheScoresOfTheNamedItems()
        {
            TestEnv.FreshDatabases();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            StartTests.AddPerson("A02", "李四", "女", "一年级");
            // A02 already has a score of 150 for item 1; the expected 160 below shows that the
            // import replaces an existing score.
            Execute("INSERT INTO itemtemplet1 (id, score) VALUES ('A02', 150)");
            // Each 项目n/成绩n pair names an item and its score. The asserts map 身高 to itemtemplet1,
            // 体重 to itemtemplet2 and 坐位体前屈 to itemtemplet6. A02 gives no time, so its
            // scoreUpdateTime stays empty.
            string file = TestEnv.WriteXls(Path.Combine(TestEnv.TempFolder(), "sheet.xls"), new[] { "测试编号", "项目1", "成绩1", "单位1", "测试时间1", "项目2", "成绩2" },
                new[] { "A01", "身高", "170.5", "厘米", "2024-05-01 09:00:00", "体重", "60" },
                new[] { "A02", "身高", "160", "", "", "坐位体前屈", "12.5" });
            using (MainBody main = Open())
            {
                Assert.Equal(Done, main.importTestData(file));
            }
            // Imported rows end with gradeFlag and abnormal set to 否.
            Assert.Equal(new[] { "A01|170.5|2024-05-01 09:00:00|否|否", "A02|160||否|否" },
                TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id, score, scoreUpdateTime, gradeFlag, abnormal FROM itemtemplet1 ORDER BY id"));
            Assert.Equal(new[] { "A01|60" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id, score FROM itemtemplet2"));
            Assert.Equal(new[] { "A02|12.5" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id, score FROM itemtemplet6"));
        }

        [Fact]
        public void ExportedTestDataImportsBackTheScores()
        {
            TestEnv.FreshDatabases();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            StartTests.AddPerson("A02", "李四", "女", "一年级");
            // Both persons get the must-test set '1_2', matching the two item tables filled below.
            Execute("UPDATE students SET mustTestItemSet='1_2'");
            Execute("INSERT INTO itemtemplet1 (id, score, scoreUpdateTime) VALUES ('A01', 170.5, #2024-05-01 09:00:00#)");
            Execute("INSERT INTO itemtemplet1 (id, score) VALUES ('A02', 160)");
            Execute("INSERT INTO itemtemplet2 (id, score) VALUES ('A01', 60)");
            Execute("INSERT INTO itemtemplet2 (id, score) VALUES ('A02', 50)");
            const string scores = "SELECT itemtemplet1.id, itemtemplet1.score AS height, itemtemplet1.scoreUpdateTime, itemtemplet2.score AS weight"
                + " FROM itemtemplet1, itemtemplet2 WHERE itemtemplet1.id = itemtemplet2.id ORDER BY itemtemplet1.id";
            List<string> before = TestEnv.Rows(GlobalData.LoginDataBaseName, scores);
            // The round trip must work with an upper-case .XLS extension as well as with .xls.
            string file = Path.Combine(TestEnv.TempFolder(), "scores.XLS"); // a name the user typed in capitals
            using (MainBody main = Open())
            {
                Assert.True(main.exportTestData(file));
                Execute("DELETE FROM itemtemplet1");
                Execute("DELETE FROM itemtemplet2");
                Assert.Equal(Done, main.importTestData(file));
            }
            // The compared join includes scoreUpdateTime, so A01's time and A02's empty time must
            // both survive export and re-import.
            Assert.Equal(before, TestEnv.Rows(GlobalData.LoginDataBaseName, scores));
        }

        [Fact]
        public void CardNumbersAreStoredInHexAndScoresKeptUnderThemMoveToTheTestNumber()
        {
            TestEnv.FreshDatabases();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            StartTests.AddPerson("A02", "李四", "女", "一年级");
            // 12345678 = 0xBC614E, stored byte-reversed; 305419896 = 0x12345678
            Execute("INSERT INTO itemtemplet1 (id, score) VALUES ('4E61BC', 170)");
            Execute("INSERT INTO itemtemplet1 (id, score) VALUES ('A02', NULL)");
            Execute("INSERT INTO itemtemplet1 (id, score) VALUES ('78563412', 160)");
            string file = TestEnv.WriteXls(Path.Combine(TestEnv.TempFolder(), "sheet.xls"), new[] { "测试编号", "物理卡号" }, new[] { "A01", "12345678" }, new[] { "A02", "305419896" });
            using (MainBody main = Open())
            {
                Assert.Equal(Done, main.importCardId(file));
            }
            Assert.Equal(new[] { "A01|4E61BC", "A02|78563412" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id, cardId FROM students ORDER BY id"));
            Assert.Equal(new[] { "A01|170", "A02|160" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id, score FROM itemtemplet1 ORDER BY id"));
        }

        [Fact]
        public void TheTestEnvironmentLandsOnTheMatchingPersonsItemRows()
        {
            TestEnv.FreshDatabases();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            StartTests.AddPerson("A02", "李四", "女", "一年级");
            StartTests.AddPerson("A03", "王五", "男", "二年级");
            foreach (string id in new[] { "A01", "A02", "A03" })
            {
                // Every person gets an item 1 row marked interimLog 否. The single environment row
                // below names 一年级, 男 and 身高, so only A01 (male, first grade) may change. A02 is
                // female and A03 is in the second grade, so their rows must stay empty.
                Execute("INSERT INTO itemtemplet1 (id, score, interimLog) VALUES ('" + id + "', 150, '否')");
            }
            string file = TestEnv.WriteXls(Path.Combine(TestEnv.TempFolder(), "sheet.xls"), new[] { "年级编号", "班级编号", "班级名称", "性别", "项目名称", "测试老师", "测试时间", "测试地点", "测试器材", "测试方式(手工/仪器)" },
                new[] { "一年级", "1", "一班", "男", "身高", "王老师", "2024-05-01 09:00:00", "操场", "身高计", "仪器" });
            using (MainBody main = Open())
            {
                Assert.Equal(Done, main.importTestEnvironment(file));
            }
            Assert.Equal(new[] { "A01|王老师|2024-05-01 09:00:00|操场|身高计|仪器", "A02|||||", "A03|||||" },
                TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id, testTeacher, testTime, testAddress, testInstrument, testMode FROM itemtemplet1 ORDER BY id"));
        }

        [Fact]
        public void TheNationalReportWritesItsFiveFiles()
        {
            TestEnv.FreshDatabases();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            StartTests.AddPerson("A02", "李四", "女", "一年级");
            // Both persons choose items 1 and 2 locally, and both get a nation and birthday,
            // because the national files carry these fields.
            Execute("UPDATE students SET localChooseItemSet='1_2', nation='汉族', birthday=#2010-03-07#");
            // A01's expand1 value GA01 shows up as its number in 人员基本信息.xls, while A02, which has
            // none, keeps its test number.
            Execute("UPDATE students SET expand1='GA01' WHERE id='A01'");
            foreach (string id in new[] { "A01", "A02" })
            {
                Execute("INSERT INTO itemtemplet1 (id, score, interimLog, testTeacher, testTime) VALUES ('" + id + "', 170.5, '否', '王老师', #2024-05-01 09:00:00#)");
                Execute("INSERT INTO itemtemplet2 (id, score, interimLog) VALUES ('" + id + "', 60, '否')");
            }
            string folder = TestEnv.TempFolder();
            using (MainBody main = Open())
            {
                main.exportCountryReportData(folder);
            }
            // Skip(1) drops the title row. The test time is written as 2024/5/1. The 体重 row has no
            // teacher or time because only the item 1 rows were given them.
            Assert.Equal(new[] { "一年级|1|一班|身高|王老师|2024/5/1|||", "一年级|1|一班|体重|||||" }, Read(folder, "测试环境.xls", 9).Skip(1));
            // Sorted ordinally, the title row comes last: its first character 年 (U+5E74) sorts
            // after 一 (U+4E00). Male A01's choices fill the second column and female A02's the
            // third.
            Assert.Equal(new[] { "一年级|1|", "一年级|2|", "一年级||1", "一年级||2", "年级编号|男选测项目编号|女选测项目编号" },
                Read(folder, "选测项目编号.xls", 3).OrderBy(row => row, System.StringComparer.Ordinal));
            Assert.Equal(new[] { "一年级|1|一班" }, Read(folder, "分组信息.xls", 3).Skip(1));
            // Sex is written as 1 for 男 and 2 for 女, and the birthday as 2010/3/7.
            Assert.Equal(new[] { "一年级|1|一班|GA01|01|张三|1|2010/3/7|||", "一年级|1|一班|A02|01|李四|2|2010/3/7|||" },
                Read(folder, "人员基本信息.xls", 11).Skip(1));
            // Only columns from the tenth on are compared; they hold the two scores, 170.5 and 60,
            // for each person.
            Assert.Equal(new[] { "170.5|60", "170.5|60" }, Read(folder, "人员测试数据.xls", 11).Skip(1).Select(row => string.Join("|", row.Split('|').Skip(9))));
        }

        [Fact]
        public void AnExportWhoseFileIsOpenInAnotherProgramSaysItFailed()
        {
            TestEnv.FreshDatabases();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            string folder = TestEnv.TempFolder();
            string file = Path.Combine(folder, "人员基本信息.xls");
            using (MainBody main = Open())
            using (new FileStream(file, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.False(main.exportPersonInfo(file, "PC端"));
                Assert.False(main.exportTestData(file));
                // the national report writes a file of that name into the folder
                Assert.False(main.exportCountryReportData(folder));
                Assert.True(main.Enabled);
            }
        }

        [Fact]
        public void ACardsQRImageDecodesToThatPersonsJson()
        {
            TestEnv.FreshDatabases();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            // A01 gets the must-test items 1, 2 and 4 and a birthday; the birthday goes into the
            // QR code's JSON.
            Execute("UPDATE students SET mustTestItemSet='1_2_4', birthday=#2010-03-07# WHERE id='A01'");
            StartTests.AddPerson("A02", "李四", "女", "一年级");
            using (MainBody main = Open())
            {
                List<string> parameters = null;
                // The title and remark reach the report as parameters, which the stub shows as
                // labels.
                DataGridViewRow row = Cards(main, "二维码", "体测卡", "请带好", viewer => parameters = viewer.Controls.OfType<Label>().Select(label => label.Text).ToList());
                // The labels are sorted because the stub adds its controls in reverse order for
                // docking, so their order in Controls is not the order of the parameters.
                Assert.Equal(new[] { "体测卡", "请带好" }, parameters.OrderBy(text => text, System.StringComparer.Ordinal));
                // The group content lines are joined with \r\n, while the item list below uses a
                // bare \n.
                Assert.Equal("年级编号：一年级\r\n班级编号：1\r\n班级名称：一班", row.Cells["groupContent01"].Value);
                Assert.Equal("张三(男)", row.Cells["nameAndSex01"].Value);
                Assert.Equal("身高体重\n肺活量", row.Cells["itemNameList01"].Value);
                // With four cards to a row, both persons land in the single row; A02 is the second
                // card.
                Assert.Equal("A02", row.Cells["testerID02"].Value);
                // The QR image encodes JSON holding the test number, name, sex and the birthday as
                // yyyy/MM/dd.
                Assert.Equal("{\"测试编号\":\"A01\",\"姓名\":\"张三\",\"性别\":\"男\",\"出生日期\":\"2010/03/07\"}", MyZxingTool.decodeQRCode(Image(row)));

                // With the 条形码 flag the card image is a bar code that holds only the test number;
                // the title and remark are left empty.
                Assert.Equal("A01", MyZxingTool.decodeBarCode(Image(Cards(main, "条形码", "", "", viewer => { }))));
            }
        }

        // The first row of cards that the print window shows (four to a row)
        static DataGridViewRow Cards(MainBody main, string flag, string title, string remark, System.Action<Control> onViewer)
        {
            DataGridView cards = null;
            // OnShown runs makeQRCode and passes each form that is shown to the callback. Only
            // PrintQRCode is handled: its reportViewer1 is found recursively and handed to
            // onViewer. The one grid the stub built for the single data set is taken, and the form
            // is closed so that makeQRCode can return.
            TestEnv.OnShown(() => main.makeQRCode(flag, title, remark), form =>
            {
                if (form is PrintQRCode)
                {
                    Control viewer = form.Controls.Find("reportViewer1", true)[0];
                    onViewer(viewer);
                    cards = viewer.Controls.OfType<DataGridView>().Single();
                    form.Close();
                }
            });
            // Two persons at four cards per row must give exactly one row.
            Assert.Equal(1, cards.Rows.Count);
            return cards.Rows[0];
        }

        // The card's code image (a file:/// URI); GDI+ reads it from a '/' path
        static string Image(DataGridViewRow row)
        {
            return ((string)row.Cells["testIdQRCode01"].Value).Substring("file:///".Length).Replace('\\', '/');
        }

        [Fact]
        public void ASheetWithoutARequiredTitleIsRefused()
        {
            TestEnv.FreshDatabases();
            // The sheet has neither 测试编号 nor 项目名称, so every import has a required title missing.
            string file = TestEnv.WriteXls(Path.Combine(TestEnv.TempFolder(), "sheet.xls"), new[] { "姓名", "性别", "备注" }, new[] { "张三", "男", "" });
            using (MainBody main = Open())
            {
                // The person, card and score imports all require 测试编号, while the environment
                // import reports 项目名称 instead.
                Assert.Equal("对不起，Excel 文件的标题行中没有【测试编号】列！", main.importPersonInfo(file));
                Assert.Equal("对不起，Excel 文件的标题行中没有【测试编号】列！", main.importCardId(file));
                Assert.Equal("对不起，Excel 文件的标题行中没有【测试编号】列！", main.importTestData(file));
                Assert.Equal("对不起，Excel 文件的标题行中没有【项目名称】列！", main.importTestEnvironment(file));
            }
            // A refused sheet must write no rows.
            Assert.Empty(TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id FROM students"));
        }

        [Fact]
        public void ARowWithABadSexOrAnUnknownItemIsLoggedAndSkippedWhileTheOthersAreImported()
        {
            TestEnv.FreshDatabases();
            // A02's sex 女生 is neither 男 nor 女, so that row is logged and skipped. A01 and A03 are
            // imported.
            string persons = TestEnv.WriteXls(Path.Combine(TestEnv.TempFolder(), "sheet.xls"), new[] { "测试编号", "姓名", "性别" }, new[] { "A01", "张三", "男" }, new[] { "A02", "李四", "女生" }, new[] { "A03", "王五", "女" });
            // 飞行 is not an item, so A01's row is logged, while A03's 身高 score of 160 is kept.
            string scores = TestEnv.WriteXls(Path.Combine(TestEnv.TempFolder(), "sheet.xls"), new[] { "测试编号", "项目1", "成绩1" }, new[] { "A01", "飞行", "1" }, new[] { "A03", "身高", "160" });
            // The first row's sex 男生 is invalid and the second row's item 飞行 is unknown; only the
            // third row, 女 and 身高, reaches A03.
            string environment = TestEnv.WriteXls(Path.Combine(TestEnv.TempFolder(), "sheet.xls"), new[] { "性别", "项目名称", "测试老师" }, new[] { "男生", "身高", "王老师" }, new[] { "女", "飞行", "王老师" }, new[] { "女", "身高", "李老师" });
            using (MainBody main = Open())
            {
                Assert.Equal(Rejected, main.importPersonInfo(persons));
                // The item rows are inserted after the person import and before the score and
                // environment imports, which change rows of persons already present.
                Execute("INSERT INTO itemtemplet1 (id, interimLog) VALUES ('A01', '否')");
                Execute("INSERT INTO itemtemplet1 (id, interimLog) VALUES ('A03', '否')");
                Assert.Equal(Rejected, main.importTestData(scores));
                Assert.Equal(Rejected, main.importTestEnvironment(environment));
            }
            Assert.Equal(new[] { "A01|张三|男", "A03|王五|女" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id, name, sex FROM students ORDER BY id"));
            // A01's item row is left untouched, with no score and no teacher.
            Assert.Equal(new[] { "A01||", "A03|160|李老师" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id, score, testTeacher FROM itemtemplet1 ORDER BY id"));
            // Log rows come in id order, one for each rejected row. Row numbers count the title as
            // row 1, so the first data row is row 2.
            Assert.Equal(new[] { "导入人员信息|excel文件中第3行的【性别】列，内容只能为‘男’或‘女’！", "导入测试数据|excel文件中第2行的【项目1】列，内容不是合法项目！",
                "导入测试环境|excel文件中第2行的【性别】列，内容只能为‘男’或‘女’！", "导入测试环境|excel文件中第3行的【项目名称】列，内容不是合法项目！" },
                TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT typee, commentt FROM log ORDER BY id"));
        }

        [Fact]
        public void TestDataTypedInExcelAsNumbersDatesAndFormulasIsImported()
        {
            TestEnv.FreshDatabases();
            StartTests.AddPerson("12345678", "张三", "男", "一年级");
            // A workbook is built by hand so the cells carry Excel types rather than text: a
            // numeric test number and score, a date with a date format, and a formula.
            NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet("Sheet1");
            string[] titles = { "测试编号", "项目1", "成绩1", "测试时间1", "项目2", "成绩2" };
            NPOI.SS.UserModel.IRow row = sheet.CreateRow(0);
            for (int i = 0; i < titles.Length; i++)
            {
                row.CreateCell(i).SetCellValue(titles[i]);
            }
            row = sheet.CreateRow(1);
            row.CreateCell(0).SetCellValue(12345678);
            row.CreateCell(1).SetCellValue("身高");
            row.CreateCell(2).SetCellValue(170.5);
            row.CreateCell(3).SetCellValue(new System.DateTime(2024, 5, 1, 9, 0, 0));
            row.GetCell(3).CellStyle = workbook.CreateCellStyle();
            row.GetCell(3).CellStyle.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("m/d/yy h:mm");
            row.CreateCell(4).SetCellValue("体重");
            row.CreateCell(5).SetCellFormula("50+10");
            // Evaluating stores 60 as the formula's cached result before the file is written.
            NPOI.HSSF.UserModel.HSSFFormulaEvaluator.EvaluateAllFormulaCells(workbook);
            string file = Path.Combine(TestEnv.TempFolder(), "sheet.xls");
            using (FileStream stream = File.Create(file))
            {
                workbook.Write(stream);
            }
            using (MainBody main = Open())
            {
                Assert.Equal(Done, main.importTestData(file));
            }
            // The numeric test number must come back as 12345678 and the date cell as its full
            // timestamp.
            Assert.Equal(new[] { "12345678|170.5|2024-05-01 09:00:00" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id, score, scoreUpdateTime FROM itemtemplet1"));
            Assert.Equal(new[] { "12345678|60" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id, score FROM itemtemplet2"));

            // logical and error cells read as Excel shows them, so the rows around them are not lost
            sheet.CreateRow(2).CreateCell(0).SetCellValue(true);
            sheet.GetRow(2).CreateCell(1).SetCellErrorValue(NPOI.SS.UserModel.FormulaError.DIV0.Code);
            using (FileStream stream = File.Create(file))
            {
                workbook.Write(stream);
            }
            // Index 2 is the third row read, the one just added, which holds the logical and error
            // cells.
            Assert.Equal(new[] { "TRUE", "#DIV/0!" }, NpoiOperateExcel.rowReadSection(file, 1, 3, 1, 2, 1)[2]);
        }

        [Fact]
        public void ARowWhoseUpdateFailsIsLoggedAndTheRowsAfterItOnThatAndLaterPagesAreImported()
        {
            TestEnv.FreshDatabases();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            Execute("INSERT INTO itemtemplet1 (id, interimLog) VALUES ('A01', '否')");
            Execute("INSERT INTO itemtemplet6 (id, interimLog) VALUES ('A01', '否')");
            // a batch without the table of 体重: that row's update throws
            Execute("DROP TABLE itemtemplet2");
            // 501 rows, two pages: rows 4…501 set nothing, row 502 is the second page's only row
            List<string[]> rows = new List<string[]> { new[] { "项目名称", "测试老师" }, new[] { "体重", "王老师" }, new[] { "身高", "李老师" } };
            // 498 rows repeat 身高 with an empty teacher; the assert below shows that they leave 李老师
            // in place.
            rows.AddRange(Enumerable.Repeat(new[] { "身高", "" }, 498));
            rows.Add(new[] { "坐位体前屈", "张老师" });
            string file = TestEnv.WriteXls(Path.Combine(TestEnv.TempFolder(), "sheet.xls"), rows.ToArray());
            using (MainBody main = Open())
            {
                Assert.Equal(Rejected, main.importTestEnvironment(file));
            }
            // The 体重 row fails because its table was dropped, yet the 身高 row after it and the
            // 坐位体前屈 row on the second page are both applied.
            Assert.Equal(new[] { "A01|李老师" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id, testTeacher FROM itemtemplet1"));
            Assert.Equal(new[] { "A01|张老师" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id, testTeacher FROM itemtemplet6"));
            // Only the failing row is logged, as row 2 of the sheet.
            Assert.Equal(new[] { "导入测试环境|excel文件中第2行，导入时产生了异常！" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT typee, commentt FROM log"));
        }

        [Fact]
        public void ACardNumberWithAnOddCountOfHexDigitsGetsALeadingZero()
        {
            TestEnv.FreshDatabases();
            StartTests.AddPerson("A01", "张三", "男", "一年级");
            // 74565 = 0x12345 = bytes 01 23 45, stored byte-reversed
            string file = TestEnv.WriteXls(Path.Combine(TestEnv.TempFolder(), "sheet.xls"), new[] { "测试编号", "物理卡号" }, new[] { "A01", "74565" });
            using (MainBody main = Open())
            {
                Assert.Equal(Done, main.importCardId(file));
            }
            // 0x12345 has five hex digits, so it is padded to 012345. Its bytes 01 23 45,
            // reversed, give 452301.
            Assert.Equal(new[] { "A01|452301" }, TestEnv.Rows(GlobalData.LoginDataBaseName, "SELECT id, cardId FROM students"));
        }

        static MainBody Open()
        {
            MainBody main = new MainBody();
            // The window is shown before returning; callers dispose it with using.
            main.Show();
            return main;
        }

        // The first columns of every row of a written sheet, '|'-joined
        static List<string> Read(string folder, string name, int colCnt)
        {
            string file = Path.Combine(folder, name);
            // Reads every row that rowORcolAllCount reports, from row 1 and the first colCnt
            // columns, title row included.
            return NpoiOperateExcel.rowReadSection(file, 1, NpoiOperateExcel.rowORcolAllCount(file, 1, true), 1, colCnt, 1)
                .Select(row => string.Join("|", row)).ToList();
        }

        static void Execute(string sql)
        {
            // Each statement opens its own connection and closes it afterwards, so tests can run
            // SQL between MainBody calls.
            var conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            AccessOperateTool.executeNonQuery(sql, conn);
            AccessOperateTool.closeConnection(conn);
        }
    }
}
