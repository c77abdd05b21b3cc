namespace com.eldenix.www.entity
{
    /// <summary>
    /// 列序号从 0 开始，为 null 表示表格中没有该列。
    /// </summary>
    public class MakeItemExcelTitleIndex
    {
        private int rowCnt;
        private int colCnt;
        private string loadFilePath;
        private int? groupsInformation;
        private int? sex;
        private int? setFlag;
        private int? mustTestItemSet;
        private int? localChooseItemSet;
        private int? studentChooseItems;
        private int? studentChooseItemCnt;

        public int RowCnt { get => rowCnt; set => rowCnt = value; }
        public int ColCnt { get => colCnt; set => colCnt = value; }
        public string LoadFilePath { get => loadFilePath; set => loadFilePath = value; }
        public int? GroupsInformation { get => groupsInformation; set => groupsInformation = value; }
        public int? Sex { get => sex; set => sex = value; }
        public int? SetFlag { get => setFlag; set => setFlag = value; }
        public int? MustTestItemSet { get => mustTestItemSet; set => mustTestItemSet = value; }
        public int? LocalChooseItemSet { get => localChooseItemSet; set => localChooseItemSet = value; }
        public int? StudentChooseItems { get => studentChooseItems; set => studentChooseItems = value; }
        public int? StudentChooseItemCnt { get => studentChooseItemCnt; set => studentChooseItemCnt = value; }
    }
}
