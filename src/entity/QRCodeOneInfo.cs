
namespace com.eldenix.www.entity
{
    public class QRCodeOneInfo
    {
        private int orderNumber;
        private string groupContent;
        private string testerID;
        private string nameAndSex;
        private string personalPhoto;
        private string testIdQRCode;
        private string itemNameList;

        public int OrderNumber { get => orderNumber; set => orderNumber = value; }
        public string GroupContent { get => groupContent; set => groupContent = value; }
        public string TesterID { get => testerID; set => testerID = value; }
        public string NameAndSex { get => nameAndSex; set => nameAndSex = value; }
        public string PersonalPhoto { get => personalPhoto; set => personalPhoto = value; }
        public string TestIdQRCode { get => testIdQRCode; set => testIdQRCode = value; }
        public string ItemNameList { get => itemNameList; set => itemNameList = value; }
    }
}
