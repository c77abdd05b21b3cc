using System;
using System.Collections.Generic;

namespace com.eldenix.www.entity
{
    public class Students
    {
        private string id;	// 测试编号
        private string name;
        private string sex;
        private string gradeId;	// 评分编号
        private string nation;
        private DateTime? birthday;
        private string source;
        private string idCard;
        private string address;
        private DateTime? testTime;
        private string testAddress;
        private string remark;
        private string expand1;
        private string expand2;
        private string expand3;
        private string expand4;
        private string expand5;
        private string mustTestItemSet;	// 必测项目，项目序号以_连接
        private string localChooseItemSet;
        private string studentChooseItemSet;
        private string studentChooseItems;
        private int? studentChooseItemCnt;
        private string studentChooseSetEn;
        private string studentChooseLeak;
        private string leak;
        private float? synthesize;
        private float? sumScore;
        private string syRank;
        private string sumRank;
        private string syResult;
        private string upload;
        private string gradeFlag;
        private string status;
        private DateTime? signInTime;
        private DateTime? signOutTime;
        private string cardId;
        private string passwordd;
        private string telephoneNumber;
        private string mailbox;
        private Dictionary<string, string> dynamicGroups = new Dictionary<string, string>();	// 分组列名 -> 分组内容
        private Dictionary<int?, Itemtemplet> itemtemplets = new Dictionary<int?, Itemtemplet>();	// 项目序号 -> 测试数据

        public string Id { get => id; set => id = value; }
        public string Name { get => name; set => name = value; }
        public string Sex { get => sex; set => sex = value; }
        public string GradeId { get => gradeId; set => gradeId = value; }
        public string Nation { get => nation; set => nation = value; }
        public DateTime? Birthday { get => birthday; set => birthday = value; }
        public string Source { get => source; set => source = value; }
        public string IdCard { get => idCard; set => idCard = value; }
        public string Address { get => address; set => address = value; }
        public DateTime? TestTime { get => testTime; set => testTime = value; }
        public string TestAddress { get => testAddress; set => testAddress = value; }
        public string Remark { get => remark; set => remark = value; }
        public string Expand1 { get => expand1; set => expand1 = value; }
        public string Expand2 { get => expand2; set => expand2 = value; }
        public string Expand3 { get => expand3; set => expand3 = value; }
        public string Expand4 { get => expand4; set => expand4 = value; }
        public string Expand5 { get => expand5; set => expand5 = value; }
        public string MustTestItemSet { get => mustTestItemSet; set => mustTestItemSet = value; }
        public string LocalChooseItemSet { get => localChooseItemSet; set => localChooseItemSet = value; }
        public string StudentChooseItemSet { get => studentChooseItemSet; set => studentChooseItemSet = value; }
        public string StudentChooseItems { get => studentChooseItems; set => studentChooseItems = value; }
        public int? StudentChooseItemCnt { get => studentChooseItemCnt; set => studentChooseItemCnt = value; }
        public string StudentChooseSetEn { get => studentChooseSetEn; set => studentChooseSetEn = value; }
        public string StudentChooseLeak { get => studentChooseLeak; set => studentChooseLeak = value; }
        public string Leak { get => leak; set => leak = value; }
        public float? Synthesize { get => synthesize; set => synthesize = value; }
        public float? SumScore { get => sumScore; set => sumScore = value; }
        public string SyRank { get => syRank; set => syRank = value; }
        public string SumRank { get => sumRank; set => sumRank = value; }
        public string SyResult { get => syResult; set => syResult = value; }
        public string Upload { get => upload; set => upload = value; }
        public string GradeFlag { get => gradeFlag; set => gradeFlag = value; }
        public string Status { get => status; set => status = value; }
        public DateTime? SignInTime { get => signInTime; set => signInTime = value; }
        public DateTime? SignOutTime { get => signOutTime; set => signOutTime = value; }
        public string CardId { get => cardId; set => cardId = value; }
        public string Passwordd { get => passwordd; set => passwordd = value; }
        public string TelephoneNumber { get => telephoneNumber; set => telephoneNumber = value; }
        public string Mailbox { get => mailbox; set => mailbox = value; }
        public Dictionary<string, string> DynamicGroups { get => dynamicGroups; set => dynamicGroups = value; }
        public Dictionary<int?, Itemtemplet> Itemtemplets { get => itemtemplets; set => itemtemplets = value; }
    }
}
