using System;

namespace com.eldenix.www.entity
{
    class Batchdb
    {
        private int? id;
        private string label;
        private string name;
        private DateTime? creatDate;
        private string dbName;	// 数据库文件名
        private string serverUrl;
        private string serverIP;
        private string serverPort;

        public int? Id { get => id; set => id = value; }
        public string Label { get => label; set => label = value; }
        public string Name { get => name; set => name = value; }
        public DateTime? CreatDate { get => creatDate; set => creatDate = value; }
        public string DbName { get => dbName; set => dbName = value; }
        public string ServerUrl { get => serverUrl; set => serverUrl = value; }
        public string ServerIP { get => serverIP; set => serverIP = value; }
        public string ServerPort { get => serverPort; set => serverPort = value; }
    }
}
