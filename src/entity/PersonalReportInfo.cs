/*
 * Carries everything one person's report needs: file paths for a QR code and a photo, identity and
 * address text, scores, chart labels and values, and an exercise prescription. Nearly every field
 * is text. Only the radar and pie chart values are nullable floats, and each holds one value
 * rather than a series. The properties pass each field through unchanged, and
 * copyPersonalReportInfo builds a second instance with the same values so either can be edited
 * without touching the other.
 */
namespace com.eldenix.www.entity
{
    /// <summary>
    /// 某一个人的报告所需要的信息
    /// </summary>
    public class PersonalReportInfo
    {
        //个人二维码文件路径
        private string personalQRCodePath;
        //个人照片文件路径
        private string personalPhotoPath;
        //分组信息
        private string groupsInfo;
        //测试编号
        private string testID;
        //姓名性别
        private string nameAndSex;
        //民族生日
        private string nationAndBirthday;
        //身份证号
        private string idNumber;
        //家庭住址
        private string homeAddress;
        //学校
        private string personalSource;
        //单项得分
        private string synthesisScore;

        //总得分
        private string totalScore;
        //检测项目名称及成绩等
        private string eachItemScore;

        //雷达图项目名称
        private string radarMapNames;
        //雷达图项目成绩
        private float? radarMapValues;

        //饼状图项目名称
        private string pieChartNames;
        //饼状图项目成绩
        private float? pieChartValues;
        //饼状图项目占比
        private string pieChartPercents;

        //个人运动处方
        private string exercisePrescription;

        //复制一个副本
        public PersonalReportInfo copyPersonalReportInfo()
        {
            // The copy is built field by field on a fresh instance. Every field is a string or a
            // nullable float, so the copy shares no mutable state with the original. Any field
            // added to the class must also be copied here, or the copy will leave it null.
            PersonalReportInfo personalReportInfo = new PersonalReportInfo();
            personalReportInfo.personalQRCodePath = this.personalQRCodePath;
            personalReportInfo.personalPhotoPath = this.personalPhotoPath;
            personalReportInfo.groupsInfo = this.groupsInfo;
            personalReportInfo.testID = this.testID;
            personalReportInfo.nameAndSex = this.nameAndSex;
            personalReportInfo.nationAndBirthday = this.nationAndBirthday;
            personalReportInfo.idNumber = this.idNumber;
            personalReportInfo.homeAddress = this.homeAddress;
            personalReportInfo.personalSource = this.personalSource;
            personalReportInfo.synthesisScore = this.synthesisScore;

            personalReportInfo.totalScore = this.totalScore;
            personalReportInfo.eachItemScore = this.eachItemScore;

            personalReportInfo.radarMapNames = this.radarMapNames;
            // The radar value is a single nullable float, so a null value stays null in the copy
            // rather than becoming zero.
            personalReportInfo.radarMapValues = this.radarMapValues;

            personalReportInfo.pieChartNames = this.pieChartNames;
            // Like the radar value, the pie chart value is one nullable float. Its names and
            // percents are separate strings, and nothing here keeps the three consistent.
            personalReportInfo.pieChartValues = this.pieChartValues;
            personalReportInfo.pieChartPercents = this.pieChartPercents;

            personalReportInfo.exercisePrescription = this.exercisePrescription;
            // The original is left as it was; only the new instance is returned.
            return personalReportInfo;
        }

        /// <summary>
        /// The properties do no checking or trimming, so null or empty values reach whatever reads
        /// the report exactly as they were set.
        /// </summary>
        public string PersonalQRCodePath { get => personalQRCodePath; set => personalQRCodePath = value; }
        public string PersonalPhotoPath { get => personalPhotoPath; set => personalPhotoPath = value; }
        public string GroupsInfo { get => groupsInfo; set => groupsInfo = value; }
        public string TestID { get => testID; set => testID = value; }
        public string NameAndSex { get => nameAndSex; set => nameAndSex = value; }
        public string NationAndBirthday { get => nationAndBirthday; set => nationAndBirthday = value; }
        public string IdNumber { get => idNumber; set => idNumber = value; }
        public string HomeAddress { get => homeAddress; set => homeAddress = value; }
        public string PersonalSource { get => personalSource; set => personalSource = value; }
        public string SynthesisScore { get => synthesisScore; set => synthesisScore = value; }
        public string TotalScore { get => totalScore; set => totalScore = value; }
        public string EachItemScore { get => eachItemScore; set => eachItemScore = value; }
        public string RadarMapNames { get => radarMapNames; set => radarMapNames = value; }
        /// <summary>
        /// A missing radar score reads as null here, so readers must handle null before using it as
        /// a number.
        /// </summary>
        public float? RadarMapValues { get => radarMapValues; set => radarMapValues = value; }
        public string PieChartNames { get => pieChartNames; set => pieChartNames = value; }
        public float? PieChartValues { get => pieChartValues; set => pieChartValues = value; }
        /// <summary>
        /// Percentages are stored as text apart from PieChartValues, so a caller that changes one
        /// must update the other itself.
        /// </summary>
        public string PieChartPercents { get => pieChartPercents; set => pieChartPercents = value; }
        public string ExercisePrescription { get => exercisePrescription; set => exercisePrescription = value; }
    }
}
