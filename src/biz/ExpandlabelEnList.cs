using System;
using System.Collections.Generic;
using System.Data.OleDb;
using com.eldenix.www.dao;
using com.eldenix.www.entity;

namespace com.eldenix.www.biz
{
    /// <summary>
    /// 扩展标签（expandlabel 表）的缓存，与 DynamicGroups 一样，refreshFlag 为 true 或缓存为空时重新读取。
    /// </summary>
    class ExpandlabelEnList
    {
        private static List<Expandlabel> expandlabelList;

        //以标签名称为键
        public static Dictionary<String, Expandlabel> getExpandlabelEnListForName(Boolean refreshFlag, OleDbConnection oleDbConnection)
        {
            return getExpandlabelEnList(refreshFlag, oleDbConnection, true);
        }

        //以 students 表中的列名（expand1…expand5）为键
        public static Dictionary<String, Expandlabel> getExpandlabelEnListForExpand(Boolean refreshFlag, OleDbConnection oleDbConnection)
        {
            return getExpandlabelEnList(refreshFlag, oleDbConnection, false);
        }

        private static Dictionary<String, Expandlabel> getExpandlabelEnList(Boolean refreshFlag, OleDbConnection oleDbConnection, Boolean forName)
        {
            if (refreshFlag || expandlabelList == null)
            {
                expandlabelList = ExpandlabelDao.queryExpandlabel(new Expandlabel(), oleDbConnection);
            }

            Dictionary<String, Expandlabel> result = new Dictionary<String, Expandlabel>();
            if (expandlabelList != null)
            {
                foreach (Expandlabel expandlabel in expandlabelList)
                {
                    String key = forName ? expandlabel.Name : expandlabel.Expand;
                    if (!String.IsNullOrEmpty(key) && !result.ContainsKey(key))
                    {
                        result.Add(key, expandlabel);
                    }
                }
            }
            return result;
        }
    }
}
