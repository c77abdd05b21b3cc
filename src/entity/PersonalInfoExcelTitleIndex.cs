using System.Collections.Generic;

namespace com.eldenix.www.entity
{
    /// <summary>
    /// 列序号从 0 开始，为 null 表示表格中没有该列。DynamicGroups 以分组名称为键，Expands 以扩展标签名称为键。
    /// </summary>
    public class PersonalInfoExcelTitleIndex
    {
        private int? rowCnt;
        private int? colCnt;
        private string filePath;
        private int? id;
        private int? name;
        private int? sex;
        private int? gradeId;
        private int? nation;
        private int? birthday;
        private int? source;
        private int? idCard;
        private int? address;
        private int? testTime;
        private int? testAddress;
        private int? remark;
        private int? telephoneNumber;
        private int? mailbox;
        private Dictionary<string, int?> dynamicGroups = new Dictionary<string, int?>();
        private Dictionary<string, int?> expands = new Dictionary<string, int?>();

        public int? RowCnt { get => rowCnt; set => rowCnt = value; }
        public int? ColCnt { get => colCnt; set => colCnt = value; }
        public string FilePath { get => filePath; set => filePath = value; }
        public int? Id { get => id; set => id = value; }
        public int? Name { get => name; set => name = value; }
        public int? Sex { get => sex; set => sex = value; }
        public int? GradeId { get => gradeId; set => gradeId = value; }
        public int? Nation { get => nation; set => nation = value; }
        public int? Birthday { get => birthday; set => birthday = value; }
        public int? Source { get => source; set => source = value; }
        public int? IdCard { get => idCard; set => idCard = value; }
        public int? Address { get => address; set => address = value; }
        public int? TestTime { get => testTime; set => testTime = value; }
        public int? TestAddress { get => testAddress; set => testAddress = value; }
        public int? Remark { get => remark; set => remark = value; }
        public int? TelephoneNumber { get => telephoneNumber; set => telephoneNumber = value; }
        public int? Mailbox { get => mailbox; set => mailbox = value; }
        public Dictionary<string, int?> DynamicGroups { get => dynamicGroups; set => dynamicGroups = value; }
        public Dictionary<string, int?> Expands { get => expands; set => expands = value; }
    }
}
