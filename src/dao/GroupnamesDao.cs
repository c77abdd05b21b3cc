/*
 * Maps Groupnames objects to rows of the groupnames table in an Access database and back, through
 * four static methods for insert, delete, update and query. Each method inspects the fields of a
 * Groupnames object, skips those that are null or empty, and hands each remaining column to an
 * AccessSqlStringJoin helper that grows an SQL fragment. The finished statement runs on the
 * caller's OleDbConnection through AccessOperateTool. Because an unset field simply drops out, one
 * object shape serves as insert values, delete or query filter, update condition and update data.
 * The connection is passed in on every call, so the caller chooses which database each operation
 * touches.
 */
using com.eldenix.www.biz;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using System.Collections.Generic;
using System.Data.OleDb;

namespace com.eldenix.www.dao
{
    /// <summary>
    /// Holds no state: every member is a constant or a static method, so no instance is ever
    /// needed.
    /// </summary>
    class GroupnamesDao
    {
        //表名
        private const string s_tableName = "groupnames";
        //列名
        private const string s_id = "id";
        /// <summary>
        /// These names are used both to build SQL and, in queryGroupnames, to read columns back by
        /// name, so each must match the table schema exactly.
        /// </summary>
        private const string s_groupName = "groupName";
        private const string s_label = "label";
        private const string s_frontAddress = "frontAddress";
        private const string s_afterAddress = "afterAddress";
        private const string s_removeFlag = "removeFlag";

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="groupnames">待新增的信息</param>
        /// <param name="oleDbConnection">Access数据库连接</param>
        /// <returns>成功个数</returns>
        public static int addGroupnames(Groupnames groupnames, OleDbConnection oleDbConnection)
        {
            //返回结果
            int result = 0;

            //参数过滤
            if (groupnames == null || oleDbConnection == null)
            {
                // A null argument returns 0 without building or running any statement.
                return result;
            }

            //拼接SQL列名
            string sqlColumn = null;

            //拼接SQL列值
            string sqlColumnValue = null;

            //主键
            if (groupnames.Id != null)
            {
                // Id is written only when it is set; when it is null the id column is left out of
                // the INSERT entirely, and the database decides its value.
                sqlColumn = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlColumn, s_id);
                // Numeric fields are converted with ToString and passed with flag false, while
                // text fields pass true; keep that pairing when adding a column.
                sqlColumnValue = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlColumnValue, groupnames.Id.ToString(), false);
            }

            //组名称
            if (!string.IsNullOrEmpty(groupnames.GroupName))
            {
                sqlColumn = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlColumn, s_groupName);
                // An empty string is treated like null and omitted, so an empty group name is
                // never stored through this method.
                sqlColumnValue = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlColumnValue, groupnames.GroupName, true);
            }

            //标签
            if (!string.IsNullOrEmpty(groupnames.Label))
            {
                sqlColumn = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlColumn, s_label);
                sqlColumnValue = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlColumnValue, groupnames.Label, true);
            }

            //组内前地址
            if (groupnames.FrontAddress != null)
            {
                // FrontAddress and AfterAddress are checked only for null, so a value of 0 is
                // still inserted.
                sqlColumn = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlColumn, s_frontAddress);
                sqlColumnValue = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlColumnValue, groupnames.FrontAddress.ToString(), false);
            }

            //组内后地址
            if (groupnames.AfterAddress != null)
            {
                sqlColumn = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlColumn, s_afterAddress);
                sqlColumnValue = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlColumnValue, groupnames.AfterAddress.ToString(), false);
            }

            //删除标志
            if (!string.IsNullOrEmpty(groupnames.RemoveFlag))
            {
                sqlColumn = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlColumn, s_removeFlag);
                sqlColumnValue = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlColumnValue, groupnames.RemoveFlag, true);
            }

            //拼接SQL语句
            if (!string.IsNullOrEmpty(sqlColumn))
            {
                // Column list and value list grow through paired calls in the same order, so the
                // nth column matches the nth value. With only GroupName "A" and FrontAddress 3
                // set, the statement lists groupName then frontAddress, with values A and 3 in
                // that order.
                string sqlString = "INSERT INTO " + s_tableName + "(" + sqlColumn + ") VALUES(" + sqlColumnValue + ")";
                // Reached only when at least one field was set; otherwise no statement runs and 0
                // is returned.
                result = AccessOperateTool.executeNonQuery(sqlString, oleDbConnection);
            }

            //返回结果
            return result;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="groupnames">待删除的信息</param>
        /// <param name="oleDbConnection">Access数据库连接</param>
        /// <returns>成功个数</returns>
        public static int deleteGroupnames(Groupnames groupnames, OleDbConnection oleDbConnection)
        {
            //返回结果
            int result = 0;

            //参数过滤
            if (groupnames == null || oleDbConnection == null)
            {
                // A null argument returns 0 without touching the database.
                return result;
            }

            //拼接删除条件
            string sqlWhere = null;

            //主键
            if (groupnames.Id != null)
            {
                // Each field that is set adds one condition through whereSqlStringJoin, so the
                // argument's non-empty fields together decide which rows are deleted.
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_id, groupnames.Id.ToString(), false);
            }

            //组名称
            if (!string.IsNullOrEmpty(groupnames.GroupName))
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_groupName, groupnames.GroupName, true);
            }

            //标签
            if (!string.IsNullOrEmpty(groupnames.Label))
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_label, groupnames.Label, true);
            }

            //组内前地址
            if (groupnames.FrontAddress != null)
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_frontAddress, groupnames.FrontAddress.ToString(), false);
            }

            //组内后地址
            if (groupnames.AfterAddress != null)
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_afterAddress, groupnames.AfterAddress.ToString(), false);
            }

            //删除标志
            if (!string.IsNullOrEmpty(groupnames.RemoveFlag))
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_removeFlag, groupnames.RemoveFlag, true);
            }

            //拼接SQL语句
            string sqlString = "DELETE FROM " + s_tableName;
            // When every field of the argument is null or empty, no WHERE clause is added and the
            // DELETE applies to every row of the table.
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sqlString = sqlString + " WHERE " + sqlWhere;
            }

            //删除数据
            result = AccessOperateTool.executeNonQuery(sqlString, oleDbConnection);

            //返回结果
            return result;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="groupnamesCondition">修改条件</param>
        /// <param name="groupnamesUpdateInformation">修改信息</param>
        /// <param name="updateNullValue">是否修改空值</param>
        /// <param name="oleDbConnection">Access数据库连接</param>
        /// <returns>成功个数</returns>
        public static int updateGroupnames(Groupnames groupnamesCondition, Groupnames groupnamesUpdateInformation, bool updateNullValue, OleDbConnection oleDbConnection)
        {
            //返回结果
            int result = 0;

            //参数过滤
            if (groupnamesCondition == null || groupnamesUpdateInformation == null || oleDbConnection == null)
            {
                // A null condition, null update data or null connection returns 0 without running
                // anything.
                return result;
            }

            //拼接SQL列名
            string sqlColumn = null;

            //不修改主键

            //组名称
            if (!string.IsNullOrEmpty(groupnamesUpdateInformation.GroupName))
            {
                // Id never appears in the SET list; the key can only be used in the condition
                // below.
                sqlColumn = AccessSqlStringJoin.updateSetSqlStringJoin(sqlColumn, s_groupName, groupnamesUpdateInformation.GroupName, true);
            }
            else {
                // With updateNullValue false, an empty field is left out of SET and the stored
                // value is kept; with true, the column is set to null. Example: update data with
                // only Label "x" gives a SET with label alone when false, and when true also sets
                // groupName, frontAddress, afterAddress and removeFlag to null.
                if (updateNullValue)
                {
                    // The text null is passed with flag false, the same flag used for numeric
                    // values, whereas real text values pass true.
                    sqlColumn = AccessSqlStringJoin.updateSetSqlStringJoin(sqlColumn, s_groupName, "null", false);
                }
            }

            //标签
            if (!string.IsNullOrEmpty(groupnamesUpdateInformation.Label))
            {
                sqlColumn = AccessSqlStringJoin.updateSetSqlStringJoin(sqlColumn, s_label, groupnamesUpdateInformation.Label, true);
            }
            else {
                if (updateNullValue)
                {
                    sqlColumn = AccessSqlStringJoin.updateSetSqlStringJoin(sqlColumn, s_label, "null", false);
                }
            }

            //组内前地址
            if (groupnamesUpdateInformation.FrontAddress != null)
            {
                // Only null counts as missing here, so an address of 0 is written.
                sqlColumn = AccessSqlStringJoin.updateSetSqlStringJoin(sqlColumn, s_frontAddress, groupnamesUpdateInformation.FrontAddress.ToString(), false);
            }
            else {
                if (updateNullValue)
                {
                    sqlColumn = AccessSqlStringJoin.updateSetSqlStringJoin(sqlColumn, s_frontAddress, "null", false);
                }
            }

            //组内后地址
            if (groupnamesUpdateInformation.AfterAddress != null)
            {
                sqlColumn = AccessSqlStringJoin.updateSetSqlStringJoin(sqlColumn, s_afterAddress, groupnamesUpdateInformation.AfterAddress.ToString(), false);
            }
            else {
                if (updateNullValue)
                {
                    sqlColumn = AccessSqlStringJoin.updateSetSqlStringJoin(sqlColumn, s_afterAddress, "null", false);
                }
            }

            //删除标志
            if (!string.IsNullOrEmpty(groupnamesUpdateInformation.RemoveFlag))
            {
                sqlColumn = AccessSqlStringJoin.updateSetSqlStringJoin(sqlColumn, s_removeFlag, groupnamesUpdateInformation.RemoveFlag, true);
            }
            else {
                if (updateNullValue)
                {
                    sqlColumn = AccessSqlStringJoin.updateSetSqlStringJoin(sqlColumn, s_removeFlag, "null", false);
                }
            }

            //拼接SQL语句
            if (!string.IsNullOrEmpty(sqlColumn))
            {
                // The condition is built only once SET has content, so update data with no usable
                // field returns 0 without running any statement, whatever the condition holds.
                string sqlString = "UPDATE " + s_tableName + " SET " + sqlColumn;

                //拼接修改条件
                string sqlWhere = null;
                // The condition comes from the first object and the new values from the second;
                // the condition follows the same null and empty rules as delete and query.
                if (groupnamesCondition.Id != null)
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_id, groupnamesCondition.Id.ToString(), false);
                }
                if (!string.IsNullOrEmpty(groupnamesCondition.GroupName))
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_groupName, groupnamesCondition.GroupName, true);
                }
                if (!string.IsNullOrEmpty(groupnamesCondition.Label))
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_label, groupnamesCondition.Label, true);
                }
                if (groupnamesCondition.FrontAddress != null)
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_frontAddress, groupnamesCondition.FrontAddress.ToString(), false);
                }
                if (groupnamesCondition.AfterAddress != null)
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_afterAddress, groupnamesCondition.AfterAddress.ToString(), false);
                }
                if (!string.IsNullOrEmpty(groupnamesCondition.RemoveFlag))
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_removeFlag, groupnamesCondition.RemoveFlag, true);
                }

                //修改数据
                if (!string.IsNullOrEmpty(sqlWhere))
                {
                    // With a condition object whose fields are all null or empty, no WHERE is
                    // added and the UPDATE applies to every row.
                    sqlString = sqlString + " WHERE " + sqlWhere;
                }
                // The count returned by executeNonQuery is passed through unchanged as the
                // method's result.
                result = AccessOperateTool.executeNonQuery(sqlString, oleDbConnection);
            }

            //返回结果
            return result;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="groupnames">待查询的信息</param>
        /// <param name="oleDbConnection">Access数据库连接</param>
        /// <returns>查询的信息</returns>
        public static List<Groupnames> queryGroupnames(Groupnames groupnames, OleDbConnection oleDbConnection)
        {
            //返回结果
            List<Groupnames> result = null;

            //参数过滤
            if (groupnames == null || oleDbConnection == null)
            {
                // Unlike the other methods, a null argument yields a null list rather than 0 or an
                // empty list.
                return result;
            }

            //拼接查询条件
            string sqlWhere = null;

            //主键
            if (groupnames.Id != null)
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_id, groupnames.Id.ToString(), false);
            }

            //组名称
            if (!string.IsNullOrEmpty(groupnames.GroupName))
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_groupName, groupnames.GroupName, true);
            }

            //标签
            if (!string.IsNullOrEmpty(groupnames.Label))
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_label, groupnames.Label, true);
            }

            //组内前地址
            if (groupnames.FrontAddress != null)
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_frontAddress, groupnames.FrontAddress.ToString(), false);
            }

            //组内后地址
            if (groupnames.AfterAddress != null)
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_afterAddress, groupnames.AfterAddress.ToString(), false);
            }

            //删除标志
            if (!string.IsNullOrEmpty(groupnames.RemoveFlag))
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, s_removeFlag, groupnames.RemoveFlag, true);
            }

            //拼接SQL语句
            string sqlString = "SELECT * FROM " + s_tableName;
            // An object with no fields set produces no WHERE and selects every row.
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sqlString = sqlString + " WHERE " + sqlWhere;
            }

            //查询数据
            OleDbDataReader oleDataReader = AccessOperateTool.dataReader(sqlString, oleDbConnection);
            // If dataReader returns null the result stays null; a reader with no rows gives an
            // empty list, so null and empty mean different outcomes.
            if (oleDataReader != null)
            {
                result = new List<Groupnames>();
                while (oleDataReader.Read())
                {
                    //赋值
                    Groupnames groupnamesRow = new Groupnames();
                    // A database NULL arrives as DBNull, whose ToString is an empty string, so
                    // NULL columns fail this test and the property keeps its default.
                    if (oleDataReader[s_id] != null && !string.IsNullOrEmpty(oleDataReader[s_id].ToString()))
                    {
                        // GetInt32 requires the stored column type to be a 32-bit integer; another
                        // numeric type throws instead of being converted.
                        groupnamesRow.Id = oleDataReader.GetInt32(oleDataReader.GetOrdinal(s_id));
                    }
                    if (oleDataReader[s_groupName] != null && !string.IsNullOrEmpty(oleDataReader[s_groupName].ToString()))
                    {
                        // GetString likewise requires a text column; the indexer check above only
                        // guards against NULL, not against type.
                        groupnamesRow.GroupName = oleDataReader.GetString(oleDataReader.GetOrdinal(s_groupName));
                    }
                    if (oleDataReader[s_label] != null && !string.IsNullOrEmpty(oleDataReader[s_label].ToString()))
                    {
                        groupnamesRow.Label = oleDataReader.GetString(oleDataReader.GetOrdinal(s_label));
                    }
                    if (oleDataReader[s_frontAddress] != null && !string.IsNullOrEmpty(oleDataReader[s_frontAddress].ToString()))
                    {
                        groupnamesRow.FrontAddress = oleDataReader.GetInt32(oleDataReader.GetOrdinal(s_frontAddress));
                    }
                    if (oleDataReader[s_afterAddress] != null && !string.IsNullOrEmpty(oleDataReader[s_afterAddress].ToString()))
                    {
                        groupnamesRow.AfterAddress = oleDataReader.GetInt32(oleDataReader.GetOrdinal(s_afterAddress));
                    }
                    if (oleDataReader[s_removeFlag] != null && !string.IsNullOrEmpty(oleDataReader[s_removeFlag].ToString()))
                    {
                        groupnamesRow.RemoveFlag = oleDataReader.GetString(oleDataReader.GetOrdinal(s_removeFlag));
                    }

                    //记录添加
                    result.Add(groupnamesRow);
                }
                // Every row has already been copied into new Groupnames objects, so the returned
                // list stays usable after the reader is closed.
                oleDataReader.Close();
            }

            //返回结果
            return result;
        }
    }
}
