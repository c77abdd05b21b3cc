using System;
namespace com.eldenix.www.biz
{
    class AccessSqlStringJoin
    {
        public static string insertColumnsSqlStringJoin(string columns, string column)
        {
            string columns2 = null;
            if (string.IsNullOrEmpty(columns))
            {
                if (!string.IsNullOrEmpty(column))
                {
                    columns2 = column;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(column))
                {
                    columns2 = columns + "," + column;
                }
                else
                {
                    columns2 = columns;
                }
            }
            return columns2;
        }
        public static string insertValuesSqlStringJoin(string values, string value, bool valueStringType = true)
        {
            string values2 = null;
            if (string.IsNullOrEmpty(values))
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (valueStringType)
                    {
                        values2 = "'" + value.Replace("'", "''") + "'";
                    }
                    else
                    {
                        values2 = value;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (valueStringType)
                    {
                        values2 = values + ",'" + value.Replace("'", "''") + "'";
                    }
                    else
                    {
                        values2 = values + "," + value;
                    }
                }
                else
                {
                    values2 = values;
                }
            }
            return values2;
        }
        public static string whereSqlStringJoin(string wheres, string whereName, string whereValue, bool whereValueStringType = true)
        {
            string wheres2 = null;
            if (string.IsNullOrEmpty(wheres))
            {
                if (!string.IsNullOrEmpty(whereName) && !string.IsNullOrEmpty(whereValue))
                {
                    if (whereValueStringType)
                    {
                        wheres2 = whereName + "='" + whereValue.Replace("'", "''") + "'";
                    }
                    else
                    {
                        wheres2 = whereName + "=" + whereValue;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(whereName) && !string.IsNullOrEmpty(whereValue))
                {
                    if (whereValueStringType)
                    {
                        wheres2 = wheres + " AND " + whereName + "='" + whereValue.Replace("'", "''") + "'";
                    }
                    else
                    {
                        wheres2 = wheres + " AND " + whereName + "=" + whereValue;
                    }
                }
                else
                {
                    wheres2 = wheres;
                }
            }
            return wheres2;
        }
        public static string updateSetSqlStringJoin(string setInformations, string setInfoName, string setInfoValue, bool setInfoValueType = true)
        {
            string setInformations2 = null;
            if (string.IsNullOrEmpty(setInformations))
            {
                if (!string.IsNullOrEmpty(setInfoName) && !string.IsNullOrEmpty(setInfoValue))
                {
                    if (setInfoValueType)
                    {
                        setInformations2 = setInfoName + "='" + setInfoValue.Replace("'", "''") + "'";
                    }
                    else
                    {
                        setInformations2 = setInfoName + "=" + setInfoValue;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(setInfoName) && !string.IsNullOrEmpty(setInfoValue))
                {
                    if (setInfoValueType)
                    {
                        setInformations2 = setInformations + "," + setInfoName + "='" + setInfoValue.Replace("'", "''") + "'";
                    }
                    else
                    {
                        setInformations2 = setInformations + "," + setInfoName + "=" + setInfoValue;
                    }
                }
                else
                {
                    setInformations2 = setInformations;
                }
            }
            return setInformations2;
        }
    }
}
