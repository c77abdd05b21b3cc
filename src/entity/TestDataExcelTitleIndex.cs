using System.Collections.Generic;

namespace com.eldenix.www.entity
{
    /// <summary>
    /// 列序号从 0 开始，为 null 表示表格中没有该列。ItemTestDataSet 以表头“项目1、成绩1…”中的序号为键。
    /// </summary>
    public class TestDataExcelTitleIndex
    {
        private int rowCnt;
        private int colCnt;
        private string loadFilePath;
        private int? testID;
        private Dictionary<int, ItemTestDataExcelTitleIndex> itemTestDataSet = new Dictionary<int, ItemTestDataExcelTitleIndex>();

        public int RowCnt { get => rowCnt; set => rowCnt = value; }
        public int ColCnt { get => colCnt; set => colCnt = value; }
        public string LoadFilePath { get => loadFilePath; set => loadFilePath = value; }
        public int? TestID { get => testID; set => testID = value; }
        public Dictionary<int, ItemTestDataExcelTitleIndex> ItemTestDataSet { get => itemTestDataSet; set => itemTestDataSet = value; }
    }

    /// <summary>
    /// 一个项目的四列：项目、成绩、单位、测试时间。
    /// </summary>
    public class ItemTestDataExcelTitleIndex
    {
        private int? itemName;
        private int? itemScore;
        private int? itemUnit;
        private int? itemTestTime;

        public int? ItemName { get => itemName; set => itemName = value; }
        public int? ItemScore { get => itemScore; set => itemScore = value; }
        public int? ItemUnit { get => itemUnit; set => itemUnit = value; }
        public int? ItemTestTime { get => itemTestTime; set => itemTestTime = value; }
    }
}
