/*
 * Builds SQL text fragments for INSERT column lists, INSERT value lists, WHERE conditions and
 * UPDATE SET lists by adding one item at a time to a string built so far. Each method takes that
 * string plus one new item and returns the extended text, so callers chain calls by passing each
 * result into the next one. An empty or null new item leaves the accumulated text unchanged, and
 * when both are empty the result is null, not an empty string. String-typed values are wrapped in
 * single quotes with embedded quotes doubled, while other values are inserted exactly as given.
 */
using System;
namespace com.eldenix.www.biz
{
    class AccessSqlStringJoin
    {
        /// <summary>
        /// Example: columns "a" and column "b" give "a,b"; columns null and column "b" give "b";
        /// both empty give null.
        /// </summary>
        public static string insertColumnsSqlStringJoin(string columns, string column)
        {
            string joinedColumns = null;
            // An empty accumulator means this is the first item, so no leading comma is written.
            if (string.IsNullOrEmpty(columns))
            {
                if (!string.IsNullOrEmpty(column))
                {
                    joinedColumns = column;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(column))
                {
                    joinedColumns = columns + "," + column;
                }
                else
                {
                    joinedColumns = columns;
                }
            }
            return joinedColumns;
        }
        /// <summary>
        /// Passing false for valueStringType appends the value without quotes, for numbers or
        /// expressions. Example: values "1" and value "O'Hara" give "1,'O''Hara'". An empty value
        /// is skipped entirely rather than written as '' or NULL.
        /// </summary>
        public static string insertValuesSqlStringJoin(string values, string value, bool valueStringType = true)
        {
            string joinedValues = null;
            if (string.IsNullOrEmpty(values))
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (valueStringType)
                    {
                        // Doubling each single quote keeps the value inside its SQL string
                        // literal, so it's becomes 'it''s'.
                        joinedValues = "'" + value.Replace("'", "''") + "'";
                    }
                    else
                    {
                        joinedValues = value;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (valueStringType)
                    {
                        joinedValues = values + ",'" + value.Replace("'", "''") + "'";
                    }
                    else
                    {
                        joinedValues = values + "," + value;
                    }
                }
                else
                {
                    joinedValues = values;
                }
            }
            return joinedValues;
        }
        /// <summary>
        /// Conditions are joined with AND, and a condition is added only when both the name and the
        /// value are non-empty. Example: wheres "id=3", name "name" and value "x" give "id=3 AND
        /// name='x'".
        /// </summary>
        public static string whereSqlStringJoin(string wheres, string whereName, string whereValue, bool whereValueStringType = true)
        {
            string joinedWheres = null;
            if (string.IsNullOrEmpty(wheres))
            {
                if (!string.IsNullOrEmpty(whereName) && !string.IsNullOrEmpty(whereValue))
                {
                    if (whereValueStringType)
                    {
                        joinedWheres = whereName + "='" + whereValue.Replace("'", "''") + "'";
                    }
                    else
                    {
                        joinedWheres = whereName + "=" + whereValue;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(whereName) && !string.IsNullOrEmpty(whereValue))
                {
                    if (whereValueStringType)
                    {
                        joinedWheres = wheres + " AND " + whereName + "='" + whereValue.Replace("'", "''") + "'";
                    }
                    else
                    {
                        joinedWheres = wheres + " AND " + whereName + "=" + whereValue;
                    }
                }
                else
                {
                    // A missing name or value returns the earlier conditions unchanged.
                    joinedWheres = wheres;
                }
            }
            return joinedWheres;
        }
        /// <summary>
        /// Works like the WHERE joining, but pairs are separated by commas for a SET clause.
        /// Example: "a='1'" plus name b and value 2 with setInfoValueType false gives "a='1',b=2".
        /// </summary>
        public static string updateSetSqlStringJoin(string setInformations, string setInfoName, string setInfoValue, bool setInfoValueType = true)
        {
            string joinedSetInformations = null;
            if (string.IsNullOrEmpty(setInformations))
            {
                if (!string.IsNullOrEmpty(setInfoName) && !string.IsNullOrEmpty(setInfoValue))
                {
                    if (setInfoValueType)
                    {
                        joinedSetInformations = setInfoName + "='" + setInfoValue.Replace("'", "''") + "'";
                    }
                    else
                    {
                        joinedSetInformations = setInfoName + "=" + setInfoValue;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(setInfoName) && !string.IsNullOrEmpty(setInfoValue))
                {
                    if (setInfoValueType)
                    {
                        joinedSetInformations = setInformations + "," + setInfoName + "='" + setInfoValue.Replace("'", "''") + "'";
                    }
                    else
                    {
                        joinedSetInformations = setInformations + "," + setInfoName + "=" + setInfoValue;
                    }
                }
                else
                {
                    joinedSetInformations = setInformations;
                }
            }
            return joinedSetInformations;
        }
    }
}
