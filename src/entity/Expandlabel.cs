namespace com.eldenix.www.entity
{
    class Expandlabel
    {
        private int? id;
        private string expand;	// students 表中的列名 expand1…expand5
        private string name;
        private string updateFlag;
        private string enableFlag;

        public int? Id { get => id; set => id = value; }
        public string Expand { get => expand; set => expand = value; }
        public string Name { get => name; set => name = value; }
        public string UpdateFlag { get => updateFlag; set => updateFlag = value; }
        public string EnableFlag { get => enableFlag; set => enableFlag = value; }
    }
}
