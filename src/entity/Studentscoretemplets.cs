namespace com.eldenix.www.entity
{
    class Studentscoretemplets
    {
        private int? id;
        private int? itemId;
        private string gradeId;
        private string sex;
        private float? lowerScore;
        private float? topScore;
        private float? lowerWeight;
        private float? topWeight;
        private float? grade;
        private string rank;
        private string result;
        private string ES;

        public int? Id { get => id; set => id = value; }
        public int? ItemId { get => itemId; set => itemId = value; }
        public string GradeId { get => gradeId; set => gradeId = value; }
        public string Sex { get => sex; set => sex = value; }
        public float? LowerScore { get => lowerScore; set => lowerScore = value; }
        public float? TopScore { get => topScore; set => topScore = value; }
        public float? LowerWeight { get => lowerWeight; set => lowerWeight = value; }
        public float? TopWeight { get => topWeight; set => topWeight = value; }
        public float? Grade { get => grade; set => grade = value; }
        public string Rank { get => rank; set => rank = value; }
        public string Result { get => result; set => result = value; }
        public string P_ES { get => ES; set => ES = value; }
    }
}
