using com.eldenix.www.biz;
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.forms.testDataTabEvent;
using com.eldenix.www.tools;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace FitnessData.Tests
{
    public class DataLayerTests
    {
        [Fact]
        public void TheItemCachesHoldThe58ShippedItems()
        {
            TestEnv.FreshDatabases();
            // A fresh database gives both caches the same 58 items, one keyed by name and one by
            // ID.
            Assert.Equal(58, GlobalData.ItemListForName.Count);
            Assert.Equal(58, GlobalData.ItemListForID.Count);
            Assert.Equal(GlobalData.HeightItemID, GlobalData.ItemListForName["身高"].Id);
            Assert.Equal(GlobalData.BodyFatRateItemID, GlobalData.ItemListForName["体脂率"].Id);
            // The index item keeps its formula as plain text.
            Assert.Equal("T / (S * S)", GlobalData.ItemListForID[GlobalData.HeightWeightIndexItemID].Indexformule);
        }

        [Fact]
        public void APersonAndTwoItemRowsComeBackAsWritten()
        {
            TestEnv.FreshDatabases();
            Students person = StartTests.AddPerson("B01", "赵六", "女", "一年级");
            var conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            Students update = new Students();
            update.Birthday = new DateTime(2010, 3, 4);
            update.TestTime = new DateTime(2026, 5, 1, 9, 30, 0);
            update.MustTestItemSet = "1_2";
            StudentsDao.updateStudents(person, update, false, conn);
            // The last argument picks the item whose row is written, and the read keys the row by
            // that item ID. The second row gets no update time.
            ItemtempletDao.addItemtemplet(new Itemtemplet() { Id = "B01", Score = 150.5f, ScoreUpdateTime = new DateTime(2026, 5, 1, 10, 0, 0) }, conn, 1);
            ItemtempletDao.addItemtemplet(new Itemtemplet() { Id = "B01", Score = 41.2f }, conn, 2);

            Students read = StudentsDao.queryStudents(new Students() { Id = "B01" }, conn, true).Single();
            AccessOperateTool.closeConnection(conn);
            Assert.Equal("赵六", read.Name);
            // The grade given to AddPerson comes back as dynamic group group1.
            Assert.Equal("一年级", read.DynamicGroups["group1"]);
            Assert.Equal(new DateTime(2010, 3, 4), read.Birthday);
            Assert.Equal(new DateTime(2026, 5, 1, 9, 30, 0), read.TestTime);
            // Floats are compared exactly, so a score must come back without any rounding.
            Assert.Equal(150.5f, read.Itemtemplets[1].Score);
            Assert.Equal(new DateTime(2026, 5, 1, 10, 0, 0), read.Itemtemplets[1].ScoreUpdateTime);
            Assert.Equal(41.2f, read.Itemtemplets[2].Score);
        }

        [Fact]
        public void PagesAndDateFiltersSelectTheRightPersons()
        {
            TestEnv.FreshDatabases();
            for (int i = 1; i <= 5; i++)
            {
                StartTests.AddPerson("C0" + i, "人" + i, i % 2 == 0 ? "女" : "男", "一年级");
            }
            var conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            // A null condition selects all persons. Page 2 with a page size of 2 over C01…C05
            // gives C03 and C04.
            Assert.Equal(new[] { "C03", "C04" }, StudentsDao.queryStudents((string)null, conn, false, 2, 2).Select(s => s.Id));
            // The males are C01, C03 and C05, so page 3 with a page size of 1 is C05.
            Assert.Equal(new[] { "C05" }, StudentsDao.queryStudents("sex='男'", conn, false, 3, 1).Select(s => s.Id));

            AccessOperateTool.executeNonQuery("UPDATE students SET testTime=#2026-05-01 10:20:00# WHERE id='C02'", conn);
            AccessOperateTool.executeNonQuery("UPDATE students SET testTime=#2026-05-02 08:00:00# WHERE id='C03'", conn);
            string conditions = DeleteAction.getConditionFromStudents(new Students() { TestTime = new DateTime(2026, 5, 1) });
            // A date-only TestTime matches the whole day: C02 at 10:20 that day matches, and C03
            // on the next day does not.
            Assert.Equal(new[] { "C02" }, StudentsDao.queryStudents(conditions, conn, false, 1, 50).Select(s => s.Id));
            AccessOperateTool.closeConnection(conn);
        }

        [Fact]
        public void AMissingDatabaseGivesNoConnection()
        {
            TestEnv.FreshDatabases();
            // A batch with no database file gives null rather than an exception.
            Assert.Null(AccessOperateTool.getConnection("nosuchbatch"));
        }

        [Fact]
        public void APersonWithElevenItemsIsReadWhole()
        {
            TestEnv.FreshDatabases();
            Students person = StartTests.AddPerson("D01", "钱七", "男", "一年级");
            var conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            // Eleven items are set and each gets a row. All eleven must come back, keyed 1 to 11.
            StudentsDao.updateStudents(person, new Students() { MustTestItemSet = string.Join("_", Enumerable.Range(1, 11)) }, false, conn);
            for (int itemID = 1; itemID <= 11; itemID++)
            {
                ItemtempletDao.addItemtemplet(new Itemtemplet() { Id = "D01", Score = itemID }, conn, itemID);
            }
            Students read = StudentsDao.queryStudents("id='D01'", conn, true, 1, 500).Single();
            AccessOperateTool.closeConnection(conn);
            Assert.Equal(11, read.Itemtemplets.Count);
            Assert.Equal(11f, read.Itemtemplets[11].Score);
        }

        [Fact]
        public void APersonWithoutARowInOneItemTableKeepsTheOtherItems()
        {
            TestEnv.FreshDatabases();
            Students person = StartTests.AddPerson("E01", "孙八", "女", "一年级");
            var conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            StudentsDao.updateStudents(person, new Students() { MustTestItemSet = "1_2_3" }, false, conn);
            ItemtempletDao.addItemtemplet(new Itemtemplet() { Id = "E01", Score = 160f }, conn, 1);
            ItemtempletDao.addItemtemplet(new Itemtemplet() { Id = "E01", Score = 3f }, conn, 3);
            Students read = StudentsDao.queryStudents("id='E01'", conn, true, 1, 500).Single();
            AccessOperateTool.closeConnection(conn);
            // Item 2 is set but has no row. It is left out of the map instead of hiding items 1
            // and 3.
            Assert.Equal(new int?[] { 1, 3 }, read.Itemtemplets.Keys.OrderBy(k => k));
            Assert.Equal(3f, read.Itemtemplets[3].Score);
        }

        [Fact]
        public void AGroupIsNotInsertedUnderALabelAlreadyUsed()
        {
            TestEnv.FreshDatabases();
            var conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            // A label that is already used returns false, and the groups stay three, in their
            // order.
            Assert.False(DynamicGroups.insertDynamicGroup("班级名称", "班级编号", conn));
            Dictionary<string, Groupnames> groups = DynamicGroups.getDynamicGroupsForLabel(true, conn);
            AccessOperateTool.closeConnection(conn);
            Assert.Equal(new[] { "年级编号", "班级编号", "班级名称" }, groups.Keys);
        }

        [Fact]
        public void TimesInMinutesAndSecondsCarryTheRoundedTenths()
        {
            Assert.Equal("1'15\"3", GlobalData.getStringFromFloatScore("800米跑", "分.秒", 75.3f));
            // 75.96 rounds to 76.0 s, which is 1'16"0. The tenths are rounded before the minutes
            // are split off.
            Assert.Equal("1'16\"0", GlobalData.getStringFromFloatScore("800米跑", "分.秒", 75.96f));
            // 59.97 rounds to 60.0 s, which carries into 1'0"0. The seconds are not zero-padded.
            Assert.Equal("1'0\"0", GlobalData.getStringFromFloatScore("1000米跑", "分.秒", 59.97f));
        }
    }
}
