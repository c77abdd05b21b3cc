namespace com.eldenix.www.entity
{
    /// <summary>
    /// 列序号从 0 开始，为 null 表示表格中没有该列。
    /// </summary>
    public class CardIdExcelTitleIndex
    {
        private int? rowCnt;
        private int? colCnt;
        private string filePath;
        private int? id;
        private int? cardId;

        public int? RowCnt { get => rowCnt; set => rowCnt = value; }
        public int? ColCnt { get => colCnt; set => colCnt = value; }
        public string FilePath { get => filePath; set => filePath = value; }
        public int? Id { get => id; set => id = value; }
        public int? CardId { get => cardId; set => cardId = value; }
    }
}
