namespace com.eldenix.www.entity
{
    class Groupnames
    {
        private int? id;
        private string groupName;	// students 表中的列名
        private string label;
        private int? frontAddress;
        private int? afterAddress;
        private string removeFlag;

        public int? Id { get => id; set => id = value; }
        public string GroupName { get => groupName; set => groupName = value; }
        public string Label { get => label; set => label = value; }
        public int? FrontAddress { get => frontAddress; set => frontAddress = value; }
        public int? AfterAddress { get => afterAddress; set => afterAddress = value; }
        public string RemoveFlag { get => removeFlag; set => removeFlag = value; }
    }
}
