using System;

namespace com.eldenix.www.biz
{
    /// <summary>
    /// 56 个民族的名称与两位数字代码（01 汉族 … 56 基诺族）。
    /// </summary>
    class NationNameAndCode
    {
        //下标加 1 即为民族代码
        private static readonly String[] nationNames = {
            "汉族", "蒙古族", "回族", "藏族", "维吾尔族", "苗族", "彝族",
            "壮族", "布依族", "朝鲜族", "满族", "侗族", "瑶族", "白族",
            "土家族", "哈尼族", "哈萨克族", "傣族", "黎族", "傈僳族", "佤族",
            "畲族", "高山族", "拉祜族", "水族", "东乡族", "纳西族", "景颇族",
            "柯尔克孜族", "土族", "达斡尔族", "仫佬族", "羌族", "布朗族", "撒拉族",
            "毛南族", "仡佬族", "锡伯族", "阿昌族", "普米族", "塔吉克族", "怒族",
            "乌孜别克族", "俄罗斯族", "鄂温克族", "德昂族", "保安族", "裕固族", "京族",
            "塔塔尔族", "独龙族", "鄂伦春族", "赫哲族", "门巴族", "珞巴族", "基诺族"
        };

        //民族名称转代码；不是已知名称时原样返回
        public static String getNationCodeFromNationName(String nationName)
        {
            int index = Array.IndexOf(nationNames, nationName);
            return index < 0 ? nationName : (index + 1).ToString("00");
        }

        //民族代码转名称；不是已知代码时原样返回（例如已经是名称）
        public static String getNationNameFromNationCode(String nationCode)
        {
            int code;
            if (nationCode != null && nationCode.Length == 2 && int.TryParse(nationCode, out code) && code >= 1 && code <= nationNames.Length)
            {
                return nationNames[code - 1];
            }
            return nationCode;
        }
    }
}
