using System;

namespace com.eldenix.www.entity
{
    public class Itemtemplet
    {
        private string id;	// 测试编号
        private float? score;
        private string unit;
        private float? grade;
        private string rank;
        private string result;
        private string ES;
        private string gradeFlag;
        private string interimLog;
        private string abnormal;
        private float? weight;
        private string upload;
        private DateTime? scoreUpdateTime;
        private string mustSelectFlag;
        private string testTeacher;
        private DateTime? testTime;
        private string testAddress;
        private string testInstrument;
        private string testMode;

        public string Id { get => id; set => id = value; }
        public float? Score { get => score; set => score = value; }
        public string Unit { get => unit; set => unit = value; }
        public float? Grade { get => grade; set => grade = value; }
        public string Rank { get => rank; set => rank = value; }
        public string Result { get => result; set => result = value; }
        public string P_ES { get => ES; set => ES = value; }
        public string GradeFlag { get => gradeFlag; set => gradeFlag = value; }
        public string InterimLog { get => interimLog; set => interimLog = value; }
        public string Abnormal { get => abnormal; set => abnormal = value; }
        public float? Weight { get => weight; set => weight = value; }
        public string Upload { get => upload; set => upload = value; }
        public DateTime? ScoreUpdateTime { get => scoreUpdateTime; set => scoreUpdateTime = value; }
        public string MustSelectFlag { get => mustSelectFlag; set => mustSelectFlag = value; }
        public string TestTeacher { get => testTeacher; set => testTeacher = value; }
        public DateTime? TestTime { get => testTime; set => testTime = value; }
        public string TestAddress { get => testAddress; set => testAddress = value; }
        public string TestInstrument { get => testInstrument; set => testInstrument = value; }
        public string TestMode { get => testMode; set => testMode = value; }
    }
}
