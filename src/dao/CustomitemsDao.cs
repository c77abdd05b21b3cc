/*
 * Builds INSERT, DELETE, UPDATE and SELECT statements for the customitems table out of a
 * Customitems object and runs them on a connection the caller supplies. A property becomes part of
 * a statement only when it is set, meaning a non-null number or a non-empty string. Each method
 * starts a string at null and passes it through one AccessSqlStringJoin call per set property, so
 * the order of the if blocks is the order of the clauses in the SQL. Statements run through
 * AccessOperateTool, and the query turns each returned row back into a new Customitems. The last
 * two methods only format an object into display text and do not touch the database.
 */
using com.eldenix.www.biz;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using System.Collections.Generic;
using System.Data.OleDb;

namespace com.eldenix.www.dao
{
    /// <summary>
    /// 操作定制项目表的类
    /// 如果需要显示的设置可以为NULL值的话，需设置updateNullValue为true，否则忽略
    /// </summary>
    class CustomitemsDao
    {
        /// <summary>
        /// 向定制项目表添加数据
        /// 成功返回增加信息条数
        /// 失败返回0
        /// </summary>
        public static int addCustomitems(Customitems customitems,OleDbConnection oleDbConnection)
        {
            // Stays 0 unless an INSERT is actually run, so a null argument and an object with no
            // set property both report zero rows added.
            int result = 0;//存放添加结果

            // This method does not open or close the connection, so its state is left to the
            // caller.
            if (customitems == null || oleDbConnection == null)
                return result;

            // The two strings grow in step: each set property adds its column name to one and its
            // value to the other, so the nth column always pairs with the nth value.
            string columnsString = null;//列字符串
            string valuesString = null;//值字符串
            // Id is tested only against null, so an Id of 0 is still written; its ToString text
            // goes in with the flag false, as with the other numeric property, while the text
            // properties pass true.
            if (customitems.Id != null)
            {
                columnsString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsString, "id");
                valuesString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesString, customitems.Id.ToString(), false);
            }
            // Text properties use IsNullOrEmpty, so an empty string counts as unset and its column
            // is left out of the INSERT entirely.
            if (!string.IsNullOrEmpty(customitems.GroupsInformation))
            {
                columnsString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsString, "groupsInformation");
                valuesString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesString, customitems.GroupsInformation, true);
            }
            if (!string.IsNullOrEmpty(customitems.Sex))
            {
                columnsString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsString, "sex");
                valuesString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesString, customitems.Sex, true);
            }
            if (!string.IsNullOrEmpty(customitems.SetFlag))
            {
                columnsString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsString, "setFlag");
                valuesString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesString, customitems.SetFlag, true);
            }
            if (!string.IsNullOrEmpty(customitems.MustTestItemSet))
            {
                columnsString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsString, "mustTestItemSet");
                valuesString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesString, customitems.MustTestItemSet, true);
            }
            if (!string.IsNullOrEmpty(customitems.LocalChooseItemSet))
            {
                columnsString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsString, "localChooseItemSet");
                valuesString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesString, customitems.LocalChooseItemSet, true);
            }
            if (!string.IsNullOrEmpty(customitems.StudentChooseItems))
            {
                columnsString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsString, "studentChooseItems");
                valuesString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesString, customitems.StudentChooseItems, true);
            }
            // For example, with only Sex and StudentChooseItemCnt set, the column string holds sex
            // then studentChooseItemCnt, and the value string holds their two values in the same
            // order.
            if (customitems.StudentChooseItemCnt != null)
            {
                columnsString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsString, "studentChooseItemCnt");
                valuesString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesString, customitems.StudentChooseItemCnt.ToString(), false);
            }
            
            // With no property set the column string is still null, and this check keeps an INSERT
            // with empty column and value lists from being sent.
            if (!string.IsNullOrEmpty(columnsString))
            {
                string addSqlString = "INSERT INTO customitems(" + columnsString + ") VALUES(" + valuesString + ")";//需执行添加操作的SQL语句
                // The row count is whatever executeNonQuery reports for the statement.
                result = AccessOperateTool.executeNonQuery(addSqlString,oleDbConnection);
            }

            return result;
        }

        /// <summary>
        /// 删除定制项目数据
        /// 成功返回删除信息条数
        /// 失败返回0
        /// </summary>
        public static int deleteCustomitems(Customitems customitems, OleDbConnection oleDbConnection)
        {
            // 0 only when an argument is null; otherwise the value reported by executeNonQuery is
            // returned, whatever the filter.
            int result = 0;//存放删除结果

            if (customitems == null || oleDbConnection == null)
                return result;

            // Every set property adds one more condition to this string, in a fixed order starting
            // with Id; how conditions are joined is decided inside whereSqlStringJoin.
            string whereString = null;//位置字符串
            if (customitems.Id != null)
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "id", customitems.Id.ToString(), false);
            }
            if (!string.IsNullOrEmpty(customitems.GroupsInformation))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "groupsInformation", customitems.GroupsInformation, true);
            }
            if (!string.IsNullOrEmpty(customitems.Sex))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "sex", customitems.Sex, true);
            }
            if (!string.IsNullOrEmpty(customitems.SetFlag))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "setFlag", customitems.SetFlag, true);
            }
            if (!string.IsNullOrEmpty(customitems.MustTestItemSet))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "mustTestItemSet", customitems.MustTestItemSet, true);
            }
            if (!string.IsNullOrEmpty(customitems.LocalChooseItemSet))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "localChooseItemSet", customitems.LocalChooseItemSet, true);
            }
            if (!string.IsNullOrEmpty(customitems.StudentChooseItems))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "studentChooseItems", customitems.StudentChooseItems, true);
            }
            if (customitems.StudentChooseItemCnt != null)
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "studentChooseItemCnt", customitems.StudentChooseItemCnt.ToString(), false);
            }
            
            // With no property set, no WHERE is appended and the DELETE applies to every row of
            // the table; unlike addCustomitems there is no early return for an empty object.
            string deleteSqlString = "DELETE FROM customitems";//需执行删除操作的SQL语句
            if (!string.IsNullOrEmpty(whereString))
            {
                deleteSqlString += " WHERE " + whereString;
            }
            result = AccessOperateTool.executeNonQuery(deleteSqlString,oleDbConnection);

            return result;
        }

        /// <summary>
        /// 更新定制项目表数据
        /// 成功返回更新信息条数
        /// 失败返回0
        /// 根据条件对象中已设置的属性进行数据更新操作
        /// 如果需要显示的设置可以为NULL值的话，需设置updateNullValue为true，否则忽略
        /// </summary>
        public static int updateCustomitems(Customitems customitemsCondition, Customitems customitemsUpdateInformation, bool updateNullValue,OleDbConnection oleDbConnection)
        {
            // Stays 0 when an argument is null or when there is nothing to SET.
            int result = 0;//存放更新结果

            if (customitemsCondition == null || customitemsUpdateInformation == null || oleDbConnection == null)
                return result;

            // SET clauses come only from the update object, and Id is not among them, so this
            // method never changes the id column.
            string updateSetString = null;//设置字符串
            // Each column follows the same three cases: a set value is written; an unset value
            // with updateNullValue true writes the literal text null with the flag false; an unset
            // value with updateNullValue false leaves the column out of the SET.
            if (!string.IsNullOrEmpty(customitemsUpdateInformation.GroupsInformation))
            {
                updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "groupsInformation", customitemsUpdateInformation.GroupsInformation, true);
            }
            else
            {
                // An empty string counts as unset here too, so with this flag true an empty
                // GroupsInformation stores null rather than an empty text.
                if (updateNullValue)
                {
                    updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "groupsInformation", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(customitemsUpdateInformation.Sex))
            {
                updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "sex", customitemsUpdateInformation.Sex, true);
            }
            else
            {
                if (updateNullValue)
                {
                    updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "sex", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(customitemsUpdateInformation.SetFlag))
            {
                updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "setFlag", customitemsUpdateInformation.SetFlag, true);
            }
            else
            {
                if (updateNullValue)
                {
                    updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "setFlag", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(customitemsUpdateInformation.MustTestItemSet))
            {
                updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "mustTestItemSet", customitemsUpdateInformation.MustTestItemSet, true);
            }
            else
            {
                if (updateNullValue)
                {
                    updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "mustTestItemSet", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(customitemsUpdateInformation.LocalChooseItemSet))
            {
                updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "localChooseItemSet", customitemsUpdateInformation.LocalChooseItemSet, true);
            }
            else
            {
                if (updateNullValue)
                {
                    updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "localChooseItemSet", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(customitemsUpdateInformation.StudentChooseItems))
            {
                updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "studentChooseItems", customitemsUpdateInformation.StudentChooseItems, true);
            }
            else
            {
                if (updateNullValue)
                {
                    updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "studentChooseItems", "null", false);
                }
            }
            // For example, a null StudentChooseItemCnt with updateNullValue true adds a clause
            // setting studentChooseItemCnt to null; with the flag false the column keeps its
            // stored value.
            if (customitemsUpdateInformation.StudentChooseItemCnt != null)
            {
                updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "studentChooseItemCnt", customitemsUpdateInformation.StudentChooseItemCnt.ToString(), false);
            }
            else
            {
                if (updateNullValue)
                {
                    updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "studentChooseItemCnt", "null", false);
                }
            }
            
            // The WHERE is built only inside this block, so with nothing to set no SQL runs and
            // the result stays 0.
            if (!string.IsNullOrEmpty(updateSetString))
            {
                string updateSqlString = "UPDATE customitems SET " + updateSetString;//需执行的更新操作的SQL语句

                // Conditions come from a separate object, so a row can be found by its Id and
                // other values while the update object describes only the new values.
                string whereString = null;//位置字符串
                if (customitemsCondition.Id != null)
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "id", customitemsCondition.Id.ToString(), false);
                }
                if (!string.IsNullOrEmpty(customitemsCondition.GroupsInformation))
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "groupsInformation", customitemsCondition.GroupsInformation, true);
                }
                if (!string.IsNullOrEmpty(customitemsCondition.Sex))
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "sex", customitemsCondition.Sex, true);
                }
                if (!string.IsNullOrEmpty(customitemsCondition.SetFlag))
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "setFlag", customitemsCondition.SetFlag, true);
                }
                if (!string.IsNullOrEmpty(customitemsCondition.MustTestItemSet))
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "mustTestItemSet", customitemsCondition.MustTestItemSet, true);
                }
                if (!string.IsNullOrEmpty(customitemsCondition.LocalChooseItemSet))
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "localChooseItemSet", customitemsCondition.LocalChooseItemSet, true);
                }
                if (!string.IsNullOrEmpty(customitemsCondition.StudentChooseItems))
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "studentChooseItems", customitemsCondition.StudentChooseItems, true);
                }
                if (customitemsCondition.StudentChooseItemCnt != null)
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "studentChooseItemCnt", customitemsCondition.StudentChooseItemCnt.ToString(), false);
                }
                
                // With no condition set, no WHERE is appended and the UPDATE changes every row of
                // the table.
                if (!string.IsNullOrEmpty(whereString))
                {
                    updateSqlString += " WHERE " + whereString;
                }

                // The count returned is the number of rows executeNonQuery reports as changed.
                result = AccessOperateTool.executeNonQuery(updateSqlString,oleDbConnection);
            }

            return result;
        }

        /// <summary>
        /// 查询定制项目表数据
        /// 成功返回有关定制项目表的集合
        /// 失败返回null
        /// </summary>
        public static List<Customitems> queryCustomitems(Customitems customitems, OleDbConnection oleDbConnection)
        {
            // Null means a null argument or no reader; an empty list means the query ran and
            // matched no rows.
            List<Customitems> result = null;//存放查询结果

            if (customitems == null || oleDbConnection == null)
                return result;

            // Filters follow the same rules as the delete: only set properties add conditions, and
            // none at all selects the whole table.
            string whereString = null;//位置字符串
            if (customitems.Id != null)
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "id", customitems.Id.ToString(), false);
            }
            if (!string.IsNullOrEmpty(customitems.GroupsInformation))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "groupsInformation", customitems.GroupsInformation, true);
            }
            if (!string.IsNullOrEmpty(customitems.Sex))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "sex", customitems.Sex, true);
            }
            if (!string.IsNullOrEmpty(customitems.SetFlag))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "setFlag", customitems.SetFlag, true);
            }
            if (!string.IsNullOrEmpty(customitems.MustTestItemSet))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "mustTestItemSet", customitems.MustTestItemSet, true);
            }
            if (!string.IsNullOrEmpty(customitems.LocalChooseItemSet))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "localChooseItemSet", customitems.LocalChooseItemSet, true);
            }
            if (!string.IsNullOrEmpty(customitems.StudentChooseItems))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "studentChooseItems", customitems.StudentChooseItems, true);
            }
            if (customitems.StudentChooseItemCnt != null)
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "studentChooseItemCnt", customitems.StudentChooseItemCnt.ToString(), false);
            }
            
            string querySqlString = "SELECT * FROM customitems";//需执行的查询操作的SQL语句
            if (!string.IsNullOrEmpty(whereString))
            {
                querySqlString += " WHERE " + whereString;
            }

            // The reader comes back from dataReader; the null check below is the only sign here
            // that the query could not run.
            OleDbDataReader oleDbDataReader = AccessOperateTool.dataReader(querySqlString, oleDbConnection);//数据集
            Customitems customitemsTemp;//定制项目对象，临时对象
            if (oleDbDataReader != null)
            {
                // The list is created only once a reader exists, which is what separates the null
                // and empty-list results.
                result = new List<Customitems>();
                while (oleDbDataReader.Read())
                {
                    // A fresh object per row; any column skipped below leaves its property at the
                    // default of a new Customitems.
                    customitemsTemp = new Customitems();
                    // The reader's indexer gives DBNull.Value rather than null for a database
                    // NULL, and DBNull's ToString is the empty string, so the IsNullOrEmpty test
                    // is the one that skips NULL columns; an empty text column is skipped the same
                    // way.
                    if (oleDbDataReader["id"] != null && !string.IsNullOrEmpty(oleDbDataReader["id"].ToString()))
                    {
                        // GetInt32 needs the column to hold a 32-bit integer; a column of another
                        // numeric type makes it throw InvalidCastException.
                        customitemsTemp.Id = oleDbDataReader.GetInt32(oleDbDataReader.GetOrdinal("id"));
                    }
                    if (oleDbDataReader["groupsInformation"] != null && !string.IsNullOrEmpty(oleDbDataReader["groupsInformation"].ToString()))
                    {
                        customitemsTemp.GroupsInformation = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("groupsInformation"));
                    }
                    if (oleDbDataReader["sex"] != null && !string.IsNullOrEmpty(oleDbDataReader["sex"].ToString()))
                    {
                        customitemsTemp.Sex = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("sex"));
                    }
                    if (oleDbDataReader["setFlag"] != null && !string.IsNullOrEmpty(oleDbDataReader["setFlag"].ToString()))
                    {
                        customitemsTemp.SetFlag=oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("setFlag"));
                    }
                    if (oleDbDataReader["mustTestItemSet"] != null && !string.IsNullOrEmpty(oleDbDataReader["mustTestItemSet"].ToString()))
                    {
                        customitemsTemp.MustTestItemSet = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("mustTestItemSet"));
                    }
                    if (oleDbDataReader["localChooseItemSet"] != null && !string.IsNullOrEmpty(oleDbDataReader["localChooseItemSet"].ToString()))
                    {
                        customitemsTemp.LocalChooseItemSet = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("localChooseItemSet"));
                    }
                    if (oleDbDataReader["studentChooseItems"] != null && !string.IsNullOrEmpty(oleDbDataReader["studentChooseItems"].ToString()))
                    {
                        customitemsTemp.StudentChooseItems = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("studentChooseItems"));
                    }
                    // studentChooseItemCnt is read as an integer like id; the other six columns
                    // are read with GetString.
                    if (oleDbDataReader["studentChooseItemCnt"] != null && !string.IsNullOrEmpty(oleDbDataReader["studentChooseItemCnt"].ToString()))
                    {
                        customitemsTemp.StudentChooseItemCnt = oleDbDataReader.GetInt32(oleDbDataReader.GetOrdinal("studentChooseItemCnt"));
                    }
                    result.Add(customitemsTemp);
                }
                // While the reader is open the connection is busy serving it, so closing it here
                // frees the connection for the caller's next command.
                oleDbDataReader.Close();
            }

            return result;
        } 

        /// <summary>
        /// 从定制项目对象中获取必测项目描述
        /// </summary>
        public static string getStringFromMustTestCustomitems(Customitems customitems)
        {
            // Stays null only when the object itself is null.
            string result = null;

            if (customitems != null)
            {
                // Group text, when present, opens the result with the condition label.
                if (!string.IsNullOrEmpty(customitems.GroupsInformation))
                {
                    result = "定制条件：" + customitems.GroupsInformation;
                }
                // Sex is added after a comma when group text came first, otherwise it opens the
                // text; an empty Sex is shown as all, so this step leaves the result non-empty
                // whenever the object is not null.
                if (!string.IsNullOrEmpty(customitems.Sex))
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        result = "定制条件：性别（" + customitems.Sex + "）";
                    }
                    else
                    {
                        result += "，性别（" + customitems.Sex + "）";
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        result = "定制条件：性别（全部）";
                    }
                    else
                    {
                        result += "，性别（全部）";
                    }
                }
                // Appended after a semicolon only when set; because the sex step left text in the
                // result, this append never starts from null. Example: group text A, empty Sex and
                // MustTestItemSet B give 定制条件：A，性别（全部）；定制内容：B.
                if (!string.IsNullOrEmpty(customitems.MustTestItemSet))
                {
                    result += "；定制内容：" + customitems.MustTestItemSet;
                }
            }
            
            return result;
        }

        /// <summary>
        /// 从定制项目对象中获取客户端选择项目
        /// </summary>
        public static string getStringFromLocalSelectTestCustomitems(Customitems customitems)
        {
            // Stays null only when the object itself is null.
            string result = null;

            if (customitems != null)
            {
                if (!string.IsNullOrEmpty(customitems.GroupsInformation))
                {
                    result = "定制条件：" + customitems.GroupsInformation;
                }
                // Same layout as the required-item text: the sex part is shown as all when Sex is
                // empty, so the result is non-empty for any object.
                if (!string.IsNullOrEmpty(customitems.Sex))
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        result = "定制条件：性别（" + customitems.Sex + "）";
                    }
                    else
                    {
                        result += "，性别（" + customitems.Sex + "）";
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        result = "定制条件：性别（全部）";
                    }
                    else
                    {
                        result += "，性别（全部）";
                    }
                }
                // Differs from getStringFromMustTestCustomitems only here, where
                // LocalChooseItemSet supplies the content part instead of MustTestItemSet.
                if (!string.IsNullOrEmpty(customitems.LocalChooseItemSet))
                {
                    result += "；定制内容：" + customitems.LocalChooseItemSet;
                }
            }
            
            return result;
        }

    }
}
