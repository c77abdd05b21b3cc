/*
 * Holds static settings shared by the whole process and converts fitness-test results between the
 * float values the program stores and the text used for export and data entry. The login flags,
 * database names, application folder and fixed item IDs are plain static fields behind properties.
 * The photo folder path is rebuilt on every read. The two item dictionaries are loaded from the
 * global database through AccessOperateTool and ItemsDao on first successful read and then cached.
 * getFloatScoreFromString parses entered text into each item's stored unit,
 * getStringFromFloatScore formats a stored value for a chosen unit, and checkAbnormalItemScore
 * tests a stored value against the bounds of its item in ItemListForID.
 */
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;

namespace com.eldenix.www.biz
{
    /// <summary>
    /// Every member is static, so each value is shared by all callers in the process. Assigning a
    /// property here changes it for every later reader, and this includes the cached item
    /// dictionaries, which stay in place until a caller assigns null to them.
    /// </summary>
    class GlobalData
    {
        //登陆是否成功
        private static bool loginSucceedFlag = false;
        /// <summary>
        /// Starts false. Nothing in this class writes it, so it holds whatever a caller last
        /// assigned.
        /// </summary>
        public static bool LoginSucceedFlag
        {
            get { return GlobalData.loginSucceedFlag; }
            set { GlobalData.loginSucceedFlag = value; }
        }
        //登陆的数据库名
        private static string loginDataBaseLabel;
        /// <summary>
        /// Kept apart from LoginDataBaseName. Within this class only the name is read, in
        /// BatchPhotoPath, and the label is never read.
        /// </summary>
        public static string LoginDataBaseLabel
        {
            get { return GlobalData.loginDataBaseLabel; }
            set { GlobalData.loginDataBaseLabel = value; }
        }
        private static string loginDataBaseName;
        /// <summary>
        /// BatchPhotoPath reads this to pick a photo subfolder for each database, so it should be
        /// set before that path is used. While it is null, string concatenation treats it as empty,
        /// and the path ends in personalPhoto followed by two backslashes.
        /// </summary>
        public static string LoginDataBaseName
        {
            get { return GlobalData.loginDataBaseName; }
            set { GlobalData.loginDataBaseName = value; }
        }
        //存储指标和班级名称的数据库名称
        private static string globalDataBaseName = "globaldatabase";
        /// <summary>
        /// Names the database that both item dictionaries load from. Changing it after a dictionary
        /// has been cached does not affect that dictionary until its property is set to null, and
        /// then the next read reloads it using the new name.
        /// </summary>
        public static string GlobalDataBaseName
        {
            get { return GlobalData.globalDataBaseName; }
            set { GlobalData.globalDataBaseName = value; }
        }
        //用户选择的批量的照片路径
        private static string batchPhotoPath;
        /// <summary>
        /// The getter builds the path from AppBaseDirectory and LoginDataBaseName on every read
        /// instead of returning a stored value. For a base of D:\tool\ and a database name db1, it
        /// returns D:\tool\resources\personalPhoto\db1\ with a trailing separator, so callers can
        /// append a file name directly.
        /// </summary>
        public static string BatchPhotoPath
         {
             get
             {
                string photoPath = GlobalData.AppBaseDirectory + "resources\\personalPhoto\\" + GlobalData.LoginDataBaseName + "\\";
                // Creating the folder inside the getter gives every read a side effect on disk.
                // Directory.CreateDirectory also creates any missing parent folders, such as
                // resources and personalPhoto. If the folder cannot be created, for example when
                // permission is denied, its exception passes up to whoever read the property.
                if (!Directory.Exists(photoPath))
                {
                    Directory.CreateDirectory(photoPath);
                }
                return photoPath;
              }
             set { GlobalData.batchPhotoPath = value; }
        }
        //应用程序根目录
        private static string appBaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Initialized from AppDomain.CurrentDomain.BaseDirectory when the class is first used. The
        /// getter below normalizes the value before returning it.
        /// </summary>
        public static string AppBaseDirectory
        {
            get 
            {
                // Adds one trailing backslash and writes it back into the field, so callers can
                // append relative segments such as resources\ without adding their own separator.
                // A value that already ends in a forward slash or a backslash is kept as it is.
                // For D:\tool, the first read stores and returns D:\tool\, and later reads skip
                // the append.
                if (!GlobalData.appBaseDirectory.EndsWith("\\") && !GlobalData.appBaseDirectory.EndsWith("/"))
                {
                    GlobalData.appBaseDirectory = GlobalData.appBaseDirectory + "\\";
                }
                return GlobalData.appBaseDirectory; 
            }
            // An assigned value is stored raw and gets its trailing separator on the next read.
            // The value must not be null, because the getter calls EndsWith on the field.
            set { GlobalData.appBaseDirectory = value; }
        }
        //填写导入班级信息时，是否刷新了体质测试选项指标
        private static bool refreshConditionInterfaceFlag = false;
        /// <summary>
        /// Starts false and is only stored here. Callers decide when to set it and when to clear
        /// it.
        /// </summary>
        public static bool RefreshConditionInterfaceFlag
        {
            get { return GlobalData.refreshConditionInterfaceFlag; }
            set { GlobalData.refreshConditionInterfaceFlag = value; }
        }
        //指标表ID最小值（自定义指标ID为从MinItemID减1开始往下扣的中括号内的自然数）
        private static int minItemID = 1;
        /// <summary>
        /// The range check at the end of this class uses the MinValue and MaxValue of each loaded
        /// item, not MinItemID or MaxItemID. These two values matter only to the callers that read
        /// them.
        /// </summary>
        public static int MinItemID
        {
            get { return GlobalData.minItemID; }
            set { GlobalData.minItemID = value; }
        }
        //指标表ID最大值
        private static int maxItemID = 58;
        /// <summary>
        /// With the default bounds of 1 and 58, every fixed item ID declared below (1 to 5, 14 to
        /// 17, and 57) falls inside that range.
        /// </summary>
        public static int MaxItemID
        {
            get { return GlobalData.maxItemID; }
            set { GlobalData.maxItemID = value; }
        }
        //身高指标id
        private static int heightItemID = 1;
        /// <summary>
        /// Each fixed ID below is a default with a public setter. Looked up in ItemListForID, it
        /// finds only a loaded row whose Id equals this value, so a table with different numbering
        /// would need these IDs changed to match.
        /// </summary>
        public static int HeightItemID
        {
            get { return GlobalData.heightItemID; }
            set { GlobalData.heightItemID = value; }
        }
        //体重指标id
        private static int weightItemID = 2;
        public static int WeightItemID
        {
            get { return GlobalData.weightItemID; }
            set { GlobalData.weightItemID = value; }
        }
        //身高体重指数指标id
        private static int heightWeightIndexItemID = 3;
        /// <summary>
        /// Both conversion methods pass index values like this one through unchanged. They ignore
        /// itemUnit for index items and apply no scale factor.
        /// </summary>
        public static int HeightWeightIndexItemID
        {
            get { return GlobalData.heightWeightIndexItemID; }
            set { GlobalData.heightWeightIndexItemID = value; }
        }
        //肺活量指标id
        private static int vitalCapacityItemID = 4;
        public static int VitalCapacityItemID
        {
            get { return GlobalData.vitalCapacityItemID; }
            set { GlobalData.vitalCapacityItemID = value; }
        }
        //肺活量体重指数指标id
        private static int vitalCapacityWeightIndexItemID = 5;
        public static int VitalCapacityWeightIndexItemID
        {
            get { return GlobalData.vitalCapacityWeightIndexItemID; }
            set { GlobalData.vitalCapacityWeightIndexItemID = value; }
        }
        //握力指标id
        private static int gripPowerItemID = 14;
        /// <summary>
        /// Grip strength, like back strength further down, is converted between 千克 and 斤 by a
        /// factor of 2. The factor is applied in one direction on output and in the other on input.
        /// </summary>
        public static int GripPowerItemID
        {
            get { return GlobalData.gripPowerItemID; }
            set { GlobalData.gripPowerItemID = value; }
        }
        //握力体重指数指标id
        private static int gripPowerWeightIndexItemID = 15;
        public static int GripPowerWeightIndexItemID
        {
            get { return GlobalData.gripPowerWeightIndexItemID; }
            set { GlobalData.gripPowerWeightIndexItemID = value; }
        }
        //背力指标id
        private static int backStrengthItemID = 16;
        public static int BackStrengthItemID
        {
            get { return GlobalData.backStrengthItemID; }
            set { GlobalData.backStrengthItemID = value; }
        }
        //背力体重指数指标id
        private static int backStrengthWeightIndexItemID = 17;
        public static int BackStrengthWeightIndexItemID
        {
            get { return GlobalData.backStrengthWeightIndexItemID; }
            set { GlobalData.backStrengthWeightIndexItemID = value; }
        }
        //体脂率指标id
        private static int bodyFatRateItemID = 57;
        /// <summary>
        /// Body fat rate is one of the unitless items. Both conversion methods pass its value
        /// through as stored.
        /// </summary>
        public static int BodyFatRateItemID
        {
            get { return GlobalData.bodyFatRateItemID; }
            set { GlobalData.bodyFatRateItemID = value; }
        }
        //全局变量记录指标名跟ItemS的对应关系
        private static Dictionary<string, Items> itemListForName = null;
        /// <summary>
        /// Built on first read from the rows that ItemsDao.queryItems returns for a newly
        /// constructed Items, keyed by Name. If the connection is null, or the query returns null
        /// or no rows, the field stays null, the getter returns null, and the next read tries
        /// again. Once filled, the same dictionary is returned until null is assigned through the
        /// setter.
        /// </summary>
        public static Dictionary<string, Items> ItemListForName
        {
            get
            {
                if (GlobalData.itemListForName == null)
                {
                    // The connection is opened and closed within a single getter call, so nothing
                    // stays open between reads.
                    OleDbConnection conn = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
                    if (conn != null)
                    {
                        List<Items> itemList = ItemsDao.queryItems(new Items(), conn);
                        if (itemList != null && itemList.Count > 0)
                        {
                            GlobalData.itemListForName = new Dictionary<string, Items>();
                            foreach (Items items in itemList)
                            {
                                // Dictionary.Add throws ArgumentException when a key repeats and
                                // ArgumentNullException when a key is null. Every loaded row
                                // therefore needs a distinct, non-null Name, or the load stops
                                // with that exception.
                                GlobalData.itemListForName.Add(items.Name, items);
                            }
                        }
                        // Runs after the copy loop whenever a connection was obtained, whether or
                        // not any rows came back.
                        AccessOperateTool.closeConnection(conn);
                    }
                }
                return GlobalData.itemListForName;
            }
            set { GlobalData.itemListForName = value; }
        }
        //全局变量记录指标ID跟ItemS的对应关系
        private static Dictionary<int?, Items> itemListForID = null;
        /// <summary>
        /// Loaded the same way as ItemListForName but keyed by the nullable Id, with its own query
        /// and its own cache. Reading both properties for the first time queries the database
        /// twice, and either dictionary can be reset to null without touching the other.
        /// </summary>
        public static Dictionary<int?, Items> ItemListForID
        {
            get
            {
                if (GlobalData.itemListForID == null)
                {
                    OleDbConnection conn = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
                    if (conn != null)
                    {
                        List<Items> itemList = ItemsDao.queryItems(new Items(), conn);
                        if (itemList != null && itemList.Count>0)
                        {
                            GlobalData.itemListForID = new Dictionary<int?, Items>();
                            foreach (Items items in itemList)
                            {
                                // A null Id cannot be a Dictionary key and a repeated Id makes Add
                                // throw, so each row needs a distinct, non-null Id for the load to
                                // finish.
                                GlobalData.itemListForID.Add(items.Id, items);
                            }
                        }
                        AccessOperateTool.closeConnection(conn);
                    }
                }
                return GlobalData.itemListForID;
            }
            set { GlobalData.itemListForID = value; }
        }
        /// <summary>
        /// 根据指标成绩转换为需要的分数字符串输出。
        /// 分数字符串用于导出和登记
        /// </summary>
        /// <param name="itemName">指标名</param>
        /// <param name="itemUnit">指标单位</param>
        /// <param name="itemScore">指标成绩</param>
        /// <returns>用于导出的分数字符串</returns>
        public static String getStringFromFloatScore(String itemName, String itemUnit, float? itemScore)
        {
            // Starts empty, so an item name that matches no branch, or a unit that a
            // unit-dependent branch does not list, returns an empty string instead of throwing.
            String score = "";
            // A missing value gives the same empty string as an unknown name, so the return value
            // alone does not tell the two cases apart.
            if (!itemScore.HasValue)
            {
                return score;
            }
            // Names are compared with String.Equals, which is an exact ordinal match, and a null
            // itemName matches nothing. Stored values are in each item's base unit, centimetres
            // for height, and are converted here only for output.
            if ("身高".Equals(itemName))
            {
                if ("米".Equals(itemUnit))
                {
                    // Converts centimetres to metres, so a stored 172.5 prints as 1.725. The
                    // division keeps the value nullable, and string concatenation formats it with
                    // the current culture, so the decimal separator follows the machine's regional
                    // settings.
                    score = "" + itemScore / (float)100.0;
                }
                else if ("厘米".Equals(itemUnit))
                {
                    // The requested unit matches the stored one, so the value prints without
                    // scaling.
                    score = "" + itemScore;
                }
            }
            else if ("体重".Equals(itemName))
            {
                // Weight is stored in 千克. Output in 斤 doubles it, so a stored 60 prints as 120,
                // and any unit other than these two leaves the result empty.
                if ("斤".Equals(itemUnit))
                {
                    score = "" + itemScore * (float)2.0;
                }
                else if ("千克".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("身高体重指数".Equals(itemName))
            {
                // Index items have no unit and print as stored, whatever itemUnit holds.
                score = "" + itemScore;
            }
            else if ("肺活量".Equals(itemName))
            {
                if ("升".Equals(itemUnit))
                {
                    // Converts the stored millilitres to litres, so 3500 prints as 3.5.
                    score = "" + itemScore / (float)1000.0;
                }
                else if ("毫升".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("肺活量体重指数".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("坐位体前屈".Equals(itemName))
            {
                // Count and distance items such as this one print the stored value whatever
                // itemUnit holds. No rounding is applied, so any float digits appear in full.
                score = "" + itemScore;
            }
            else if ("跳绳".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("仰卧起坐".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("引体向上".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("立定跳远".Equals(itemName))
            {
                if ("米".Equals(itemUnit))
                {
                    // The standing long jump, like height and the girths further down, divides by
                    // 100 for 米, so a stored 215 prints as 2.15.
                    score = "" + itemScore / (float)100.0;
                }
                else if ("厘米".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("台阶试验".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("掷实心球".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("投沙包".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("握力".Equals(itemName))
            {
                if ("斤".Equals(itemUnit))
                {
                    // Doubles the stored 千克 value for 斤, so a stored 35 prints as 70.
                    score = "" + itemScore * (float)2.0;
                }
                else if ("千克".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("握力体重指数".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("背力".Equals(itemName))
            {
                if ("斤".Equals(itemUnit))
                {
                    score = "" + itemScore * (float)2.0;
                }
                else if ("千克".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("背力体重指数".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("俯卧撑".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("足球颠球".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("排球垫球".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("踢毽子".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("纵跳".Equals(itemName))
            {
                if ("米".Equals(itemUnit))
                {
                    // Vertical jump follows the same centimetre-to-metre rule, so a stored 48
                    // prints as 0.48.
                    score = "" + itemScore / (float)100.0;
                }
                else if ("厘米".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("闭眼单脚站立".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    // In the "分.秒" form the stored value is a count of seconds. It is rounded to
                    // tenths first, so a carry reaches the seconds, and the whole seconds are split
                    // into minutes and seconds below. For example, 75.3 becomes 75, which prints as
                    // 1'15", and 75.96 becomes 76, which prints as 1'16".
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    // Integer division and remainder by 60 give the minutes and the seconds within
                    // the minute. There is no hours field, so 3600 seconds or more show a minute
                    // count of 60 or more. Seconds are not zero-padded, so 62 seconds give 1'2".
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    // Appends the tenths digit of the same rounded value right after the closing
                    // double quote. The full result for 75.3 is 1'15"3 and for 75.96 is 1'16"0,
                    // and a whole number still gets a trailing 0, as when 62 gives 1'2"0.
                    // getFloatScoreFromString reads this layout back.
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("反应时".Equals(itemName))
            {
                if ("毫秒".Equals(itemUnit))
                {
                    // Reaction time is stored in seconds, and output in 毫秒 multiplies it by 1000,
                    // so 0.35 prints as about 350. Because the multiplication is done in float,
                    // the printed text can carry extra digits.
                    score = "" + itemScore * 1000;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("足球运球".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    // Same rounding and layout as the eyes-closed standing branch. Converting the
                    // float to decimal keeps at most seven significant digits, which drops float
                    // noise before the tenths rounding. AwayFromZero rounds a hundredths 5 upward,
                    // so 12.25 becomes 123 tenths and prints as 0'12"3, and 8.6 prints as 0'8"6.
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("篮球运球".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("25米X2往返跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    // Shuttle runs use the same formatting. In 秒, a stored 18.4 prints as the raw
                    // float text, with no minute split.
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("50米X8往返跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    // An 8x50 shuttle time of 105.7 seconds becomes 1057 tenths, giving 1 minute,
                    // 45 seconds and tenths digit 7, which prints as 1'45"7.
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("通用往返跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("50米跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    // A sprint time under a minute still gets the minute field, so 7.5 in 分.秒
                    // prints as 0'7"5, while 秒 prints 7.5.
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("100米跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("200米跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("通用短跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("400米跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    // 70.25 rounds to 703 tenths and prints as 1'10"3, because AwayFromZero sends
                    // the midpoint up.
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("800米跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    // 215.4 seconds becomes 2154 tenths, giving 3 minutes, 35 seconds and tenths
                    // digit 4, which prints as 3'35"4.
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("1000米跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    // A whole number such as 245 prints as 4'5"0, since the tenths digit of 2450
                    // is 0 and the seconds are not padded.
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("1500米跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("3000米跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("5000米跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("10000米跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    // Long times are not capped, so 3725.5 seconds prints as 62'5"5 rather than in
                    // hours.
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("通用中长跑".Equals(itemName))
            {
                if ("分.秒".Equals(itemUnit))
                {
                    int wholeSeconds = (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) / 10;
                    score = "" + (wholeSeconds / 60) + "'" + (wholeSeconds % 60) + "\"";
                    score = score + (int)System.Math.Round((decimal)(float)itemScore * (decimal)10.0, 0, MidpointRounding.AwayFromZero) % 10;
                }
                else if ("秒".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("左眼视力".Equals(itemName))
            {
                // The vision and refraction values below print as stored and do not consult
                // itemUnit.
                score = "" + itemScore;
            }
            else if ("右眼视力".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("左眼串镜".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("右眼串镜".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("左眼屈光不正".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("右眼屈光不正".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("胸围".Equals(itemName))
            {
                if ("米".Equals(itemUnit))
                {
                    // Chest, waist and hip girths are stored in centimetres and divided by 100 for
                    // 米, so 86 prints as 0.86.
                    score = "" + itemScore / (float)100.0;
                }
                else if ("厘米".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("腰围".Equals(itemName))
            {
                if ("米".Equals(itemUnit))
                {
                    score = "" + itemScore / (float)100.0;
                }
                else if ("厘米".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("臀围".Equals(itemName))
            {
                if ("米".Equals(itemUnit))
                {
                    score = "" + itemScore / (float)100.0;
                }
                else if ("厘米".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("皮褶厚度".Equals(itemName))
            {
                if ("毫米".Equals(itemUnit))
                {
                    // Skinfold thickness is stored in centimetres. Output in 毫米 multiplies by 10,
                    // so 1.2 prints as about 12, and 厘米 prints the stored value.
                    score = "" + itemScore * (float)10.0;
                }
                else if ("厘米".Equals(itemUnit))
                {
                    score = "" + itemScore;
                }
            }
            else if ("收缩血压".Equals(itemName))
            {
                // The blood pressure, heart rate, bone density and body fat items print as stored,
                // with no unit handling.
                score = "" + itemScore;
            }
            else if ("舒张血压".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("心率".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("骨密度T值".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("骨密度Z值".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("体脂率".Equals(itemName))
            {
                score = "" + itemScore;
            }
            else if ("双杠臂屈伸".Equals(itemName))
            {
                score = "" + itemScore;
            }
            // With an unmatched name or unit, this still holds the empty string it started with.
            return score;
        }
        /// <summary>
        /// 根据字符串类型的判定内容输出相对应的指标数据。
        /// 对于时间类型，有两种可选项，一种是使用“分'秒''毫秒时”格式，另一种是使用“分.秒毫秒时”格式。
        /// </summary>
        /// <param name="itemName">指标名</param>
        /// <param name="itemUnit">指标单位</param>
        /// <param name="scoreString">判定内容</param>
        /// <returns>指标成绩数据（如果解析异常则为null）</returns>
        public static float? getFloatScoreFromString(String itemName, String itemUnit, String scoreString)
        {
            // Null is returned for empty input, an unknown item name, a time string that matches
            // neither pattern, and text that float.Parse or int.Parse cannot read before a value
            // is assigned.
            float? itemScore = null;
            // Only itemName and scoreString are checked for emptiness. A null or empty itemUnit
            // reaches each branch's final else, which decides the default handling for that item.
            if (String.IsNullOrEmpty(itemName) || String.IsNullOrEmpty(scoreString))
            {
                return itemScore;
            }
            // Every parse below runs inside this one try. float.Parse and int.Parse throw
            // FormatException on text that is not a number, and the empty catch turns that into
            // the returned null instead of passing it up.
            try
            {
                float tempScore;
                if ("身高".Equals(itemName))
                {
                    // float.Parse follows the current culture's number format, so how a string
                    // such as 1.72 is read depends on the regional settings. The parse runs before
                    // the unit is checked, so a non-numeric string fails the same way for every
                    // unit.
                    tempScore = float.Parse(scoreString);
                    if ("厘米".Equals(itemUnit))
                    {
                        itemScore = tempScore;
                    }
                    else if ("米".Equals(itemUnit))
                    {
                        // Converts metres to the stored centimetres, so 1.5 becomes 150. This is
                        // the inverse of the division by 100 in getStringFromFloatScore.
                        itemScore = tempScore * 100;
                    }
                    else
                    {
                        itemScore = tempScore;  //默认厘米
                    }
                }
                else if ("体重".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    if ("千克".Equals(itemUnit))
                    {
                        itemScore = tempScore;
                    }
                    else if ("斤".Equals(itemUnit))
                    {
                        // Stored weight is in 千克, so input in 斤 is halved and 120 becomes 60,
                        // matching the doubling on output.
                        itemScore = tempScore / 2;
                    }
                    else
                    {
                        itemScore = tempScore;  //默认千克
                    }
                }
                else if ("身高体重指数".Equals(itemName))
                {
                    // Unitless items accept any numeric text and ignore itemUnit.
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("肺活量".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    if ("毫升".Equals(itemUnit))
                    {
                        itemScore = tempScore;
                    }
                    else if ("升".Equals(itemUnit))
                    {
                        // Converts litres to millilitres, so 3.5 becomes 3500.
                        itemScore = tempScore * 1000;
                    }
                    else
                    {
                        itemScore = tempScore;  //默认毫升 
                    }
                }
                else if ("肺活量体重指数".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("坐位体前屈".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("跳绳".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("仰卧起坐".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("引体向上".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("立定跳远".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    if ("厘米".Equals(itemUnit))
                    {
                        itemScore = tempScore;
                    }
                    else if ("米".Equals(itemUnit))
                    {
                        // Metres to centimetres again, so a jump entered as 2 in 米 is stored as
                        // 200.
                        itemScore = tempScore * 100;
                    }
                    else
                    {
                        itemScore = tempScore;  //默认厘米
                    }
                }
                else if ("台阶试验".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("掷实心球".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("投沙包".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("握力".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    if ("千克".Equals(itemUnit))
                    {
                        itemScore = tempScore;
                    }
                    else if ("斤".Equals(itemUnit))
                    {
                        // Halves 斤 input to the stored 千克, so 70 becomes 35.
                        itemScore = tempScore / 2;
                    }
                    else
                    {
                        itemScore = tempScore;  //默认千克
                    }
                }
                else if ("握力体重指数".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("背力".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    if ("千克".Equals(itemUnit))
                    {
                        itemScore = tempScore;
                    }
                    else if ("斤".Equals(itemUnit))
                    {
                        itemScore = tempScore / 2;
                    }
                    else
                    {
                        itemScore = tempScore;  //默认千克
                    }
                }
                else if ("背力体重指数".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("俯卧撑".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("足球颠球".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("排球垫球".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("踢毽子".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("纵跳".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    if ("厘米".Equals(itemUnit))
                    {
                        itemScore = tempScore;
                    }
                    else if ("米".Equals(itemUnit))
                    {
                        itemScore = tempScore * 100;
                    }
                    else
                    {
                        itemScore = tempScore;  //默认厘米
                    }
                }
                else if ("闭眼单脚站立".Equals(itemName))
                {
                    // For eyes-closed standing, 秒 and any unit other than 分.秒 read a plain decimal
                    // number of seconds. Only 分.秒 uses the minute-second pattern.
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else if ("分.秒".Equals(itemUnit))
                    {
                        // First tries the full pattern: minutes, a single quote, seconds, a double
                        // quote, then trailing digits, as in 1'15"3. Regex.Match searches anywhere
                        // in the string, so surrounding text is ignored and only the first
                        // occurrence counts.
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        // A failed Match has an empty Value. That is how the code detects no match
                        // before trying the shorter pattern without trailing digits, such as
                        // 1'15".
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        // If neither pattern matches, itemScore stays null and is returned. A
                        // plain number such as 75 is not accepted in this unit.
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            // The text before the first single quote is the minutes, and the text
                            // between that quote and the double quote is the seconds.
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            // Seconds are not checked against 60, so 1'75" reads as 135 seconds.
                            // For 1'15"3 this step gives 75.
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            // Splitting on the double quote puts the text after it in the second
                            // element. Only the first character of that text is used as tenths, so
                            // both 1'15"3 and 1'15"37 read as 75.3.
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                // The tenth is added as the digit times 0.1F, so the result is
                                // held as the nearest float, not an exact decimal.
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }

                        }
                    }
                    else
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;  //默认秒
                    }
                }
                else if ("反应时".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    if ("秒".Equals(itemUnit))
                    {
                        itemScore = tempScore;
                    }
                    else if ("毫秒".Equals(itemUnit))
                    {
                        itemScore = tempScore / 1000;
                    }
                    else
                    {
                        itemScore = tempScore;  //默认秒
                    }
                }
                else if ("足球运球".Equals(itemName))
                {
                    // Soccer dribbling uses the same three-way split as eyes-closed standing: 秒
                    // and unknown units parse a plain number, and 分.秒 uses the pattern.
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else if ("分.秒".Equals(itemUnit))
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            // For 0'8"6 this gives 8, and then 8.6 after the tenths step. That is
                            // the inverse of the formatting in getStringFromFloatScore.
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }

                        }
                    }
                    else
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;  //默认秒
                    }
                }
                else if ("篮球运球".Equals(itemName))
                {
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else if ("分.秒".Equals(itemUnit))
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            // Leading zeros are accepted by int.Parse, so 0'09"4 gives 9 seconds
                            // and then 9.4.
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                    else
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;  //默认秒
                    }
                }
                else if ("25米X2往返跑".Equals(itemName))
                {
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else if ("分.秒".Equals(itemUnit))
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            // 0'18"4 gives 18 here and 18.4 after the tenths digit is added.
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                    else
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;  //默认秒
                    }
                }
                else if ("50米X8往返跑".Equals(itemName))
                {
                    // Unlike the branches above, 8x50 shuttle uses the minute-second pattern both
                    // for 分.秒 and for any other unit, including null or empty. Only 秒 accepts a
                    // plain number.
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else if ("分.秒".Equals(itemUnit))
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                    else
                    {
                        // This default branch repeats the 分.秒 parsing. A plain number such as 95
                        // with an empty unit matches neither pattern and returns null.
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                }
                else if ("通用往返跑".Equals(itemName))
                {
                    // General shuttle follows the 8x50 shuttle layout, so only 秒 reads a plain
                    // number and every other unit expects the minute-second text.
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else if ("分.秒".Equals(itemUnit))
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                    else
                    {
                        // With an empty or unknown unit, 1'45"7 still parses to 105.7 here,
                        // because this else repeats the pattern handling.
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                }
                else if ("50米跑".Equals(itemName))
                {
                    // 50 m, 100 m, 200 m and general sprint return to the earlier layout, where an
                    // unknown unit reads a plain number of seconds.
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else if ("分.秒".Equals(itemUnit))
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            // 0'7"5 gives 7 here and 7.5 after the tenths digit.
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                    else
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;  //默认秒
                    }
                }
                else if ("100米跑".Equals(itemName))
                {
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else if ("分.秒".Equals(itemUnit))
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                    else
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;  //默认秒
                    }
                }
                else if ("200米跑".Equals(itemName))
                {
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else if ("分.秒".Equals(itemUnit))
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                    else
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;  //默认秒
                    }
                }
                else if ("通用短跑".Equals(itemName))
                {
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else if ("分.秒".Equals(itemUnit))
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                    else
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;  //默认秒
                    }
                }
                else if ("400米跑".Equals(itemName))
                {
                    // From 400 m on, every unit other than 秒 goes straight to the minute-second
                    // pattern with no separate 分.秒 test, so an empty or unknown unit expects text
                    // such as 1'05"2.
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            // 1'05"2 gives 60 + 5 = 65 here and 65.2 after the tenths digit.
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                }
                else if ("800米跑".Equals(itemName))
                {
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            // 3'35"4 gives 3 × 60 + 35 = 215, then 215.4.
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                }
                else if ("1000米跑".Equals(itemName))
                {
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            // 4'05"0 gives 245, and the tenths digit 0 leaves it at 245.
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                }
                else if ("1500米跑".Equals(itemName))
                {
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            // 5'20"1 gives 320, then 320.1.
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                }
                else if ("3000米跑".Equals(itemName))
                {
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            // Minutes are multiplied as an int, so a minute count with too many
                            // digits makes int.Parse throw OverflowException, and the catch
                            // returns null.
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                }
                else if ("5000米跑".Equals(itemName))
                {
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            // 17'30"5 gives 17 × 60 + 30 = 1050, then 1050.5.
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                }
                else if ("10000米跑".Equals(itemName))
                {
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            // Minutes are not capped at 59, so 62'5"5 reads as 3725.5, the same
                            // text getStringFromFloatScore produces for that value.
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                }
                else if ("通用中长跑".Equals(itemName))
                {
                    if ("秒".Equals(itemUnit))
                    {
                        tempScore = float.Parse(scoreString);
                        itemScore = tempScore;
                    }
                    else
                    {
                        Match match = Regex.Match(scoreString, @"\d+'\d+""\d+");
                        if (String.IsNullOrEmpty(match.Value))
                        {
                            match = Regex.Match(scoreString, @"\d+'\d+""");
                        }
                        if (!String.IsNullOrEmpty(match.Value))
                        {
                            String minute = (match.Value.Split('\'')[0]);
                            String seconds = (match.Value.Split('\'')[1].Split('"')[0]);
                            // General middle-distance follows the same rule, so a plain 300 with
                            // an empty unit matches neither pattern and returns null.
                            itemScore = (float)(int.Parse(minute) * 60 + int.Parse(seconds));
                            String[] quoteParts = (match.Value).Split('"');
                            if (quoteParts.Length == 2)
                            {
                                itemScore = itemScore + float.Parse((quoteParts[1]).Substring(0, 1)) * 0.1F;
                            }
                        }
                    }
                }
                else if ("左眼视力".Equals(itemName))
                {
                    // The eye values below read a plain number and keep it, with no unit check, so
                    // negative refraction values such as -1.25 pass through as they are.
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("右眼视力".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("左眼串镜".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("右眼串镜".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("左眼屈光不正".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("右眼屈光不正".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("胸围".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    if ("厘米".Equals(itemUnit))
                    {
                        itemScore = tempScore;
                    }
                    else if ("米".Equals(itemUnit))
                    {
                        // Converts girths in metres to the stored centimetres, so 0.86 becomes 86.
                        itemScore = tempScore * 100;
                    }
                    else
                    {
                        itemScore = tempScore;  //默认厘米
                    }
                }
                else if ("腰围".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    if ("厘米".Equals(itemUnit))
                    {
                        itemScore = tempScore;
                    }
                    else if ("米".Equals(itemUnit))
                    {
                        itemScore = tempScore * 100;
                    }
                    else
                    {
                        itemScore = tempScore;  //默认厘米
                    }
                }
                else if ("臀围".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    if ("厘米".Equals(itemUnit))
                    {
                        itemScore = tempScore;
                    }
                    else if ("米".Equals(itemUnit))
                    {
                        itemScore = tempScore * 100;
                    }
                    else
                    {
                        itemScore = tempScore;  //默认厘米
                    }
                }
                else if ("皮褶厚度".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    if ("厘米".Equals(itemUnit))
                    {
                        itemScore = tempScore;
                    }
                    else if ("毫米".Equals(itemUnit))
                    {
                        // Skinfold thickness entered in 毫米 is divided by 10 to the stored
                        // centimetres, so 12 becomes 1.2.
                        itemScore = tempScore / 10;
                    }
                    else
                    {
                        itemScore = tempScore;  //默认厘米
                    }
                }
                else if ("收缩血压".Equals(itemName))
                {
                    // The blood pressure, heart rate, bone density and body fat values below are
                    // read as plain numbers and stored as entered.
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("舒张血压".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("心率".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("骨密度T值".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("骨密度Z值".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("体脂率".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
                else if ("双杠臂屈伸".Equals(itemName))
                {
                    tempScore = float.Parse(scoreString);
                    itemScore = tempScore;  // 无计量单位
                }
            }
            catch (Exception)
            {                
            }
            // The result is null or a value in the item's stored unit: centimetres, 千克,
            // millilitres or seconds for the items that depend on a unit, and the raw number
            // otherwise.
            return itemScore;
        }
        /// <summary>
        /// 成绩在指标范围内返回false，否则返回true
        /// </summary>
        /// <param name="itemScore"></param>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public static bool checkAbnormalItemScore(float? itemScore, int? itemID)
        {
            // Starts as abnormal, so a missing score, a missing ID, or an ID not found among the
            // loaded items all return true. Only a score inside the item's bounds clears it.
            bool abnormal = true;
            if (!itemScore.HasValue || !itemID.HasValue)
            {
                return abnormal;
            }
            // Reads ItemListForID, which loads the item table on first use. The call relies on
            // that load having produced a dictionary, because ContainsKey is called on the
            // returned value directly.
            if (ItemListForID.ContainsKey(itemID))
            {
                Items item = ItemListForID[itemID];
                // Both bounds are inclusive: with a MinValue of 50 and a MaxValue of 250, scores
                // of 50 and 250 return false, while 250.1 returns true. The score is compared as
                // given, with no unit conversion, so it has to be in the same unit as the bounds.
                if (itemScore >= item.MinValue && itemScore <= item.MaxValue)
                {
                    abnormal = false;
                }
            }
            // True means the score is missing, its item is unknown, or the score lies outside the
            // range. False only for a known item with a score within its bounds.
            return abnormal;
        }
    }
}
