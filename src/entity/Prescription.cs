namespace com.eldenix.www.entity
{
    class Prescription
    {
        private int? id;
        private int? itemId;
        private string rank;
        private string content;

        public int? Id { get => id; set => id = value; }
        public int? ItemId { get => itemId; set => itemId = value; }
        public string Rank { get => rank; set => rank = value; }
        public string Content { get => content; set => content = value; }
    }
}
