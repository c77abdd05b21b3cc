namespace com.eldenix.www.entity
{
    /// <summary>
    /// 列序号从 0 开始，为 null 表示表格中没有该列。
    /// </summary>
    class GradeTemplateExcelTitleIndex
    {
        private int? rowCnt;
        private int? colCnt;
        private string filePath;
        private int? gradeID;
        private int? lowerAge;
        private int? topAge;
        private int? sex;
        private int? lowerScore;
        private int? topScore;
        private int? lowerWeight;
        private int? topWeight;
        private int? grade;
        private int? rank;
        private int? result;
        private int? p_ES;

        public int? RowCnt { get => rowCnt; set => rowCnt = value; }
        public int? ColCnt { get => colCnt; set => colCnt = value; }
        public string FilePath { get => filePath; set => filePath = value; }
        public int? GradeID { get => gradeID; set => gradeID = value; }
        public int? LowerAge { get => lowerAge; set => lowerAge = value; }
        public int? TopAge { get => topAge; set => topAge = value; }
        public int? Sex { get => sex; set => sex = value; }
        public int? LowerScore { get => lowerScore; set => lowerScore = value; }
        public int? TopScore { get => topScore; set => topScore = value; }
        public int? LowerWeight { get => lowerWeight; set => lowerWeight = value; }
        public int? TopWeight { get => topWeight; set => topWeight = value; }
        public int? Grade { get => grade; set => grade = value; }
        public int? Rank { get => rank; set => rank = value; }
        public int? Result { get => result; set => result = value; }
        public int? P_ES { get => p_ES; set => p_ES = value; }
    }
}
