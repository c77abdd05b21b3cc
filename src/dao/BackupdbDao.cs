/*
 * Static data-access methods for the backupdb table of an Access database over a caller-supplied
 * OleDbConnection, covering insert, delete, update and query. Each method reads the properties of
 * a Backupdb entity, turns the ones that are set into SQL fragments through AccessSqlStringJoin,
 * joins them into one statement by string concatenation, and passes it to AccessOperateTool to
 * run. A property counts as absent when it is null (Id, CreatDate) or null or empty (the string
 * fields), so one entity type serves both as a row to write and as a filter. The connection is
 * never opened or closed here; the caller owns it. Dates are written as Access #yyyy-MM-dd#
 * literals, so the time of day is dropped.
 */
using com.eldenix.www.biz;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace com.eldenix.www.dao
{
    class BackupdbDao
    {
        /// <summary>
        /// 向backupdb表中插入一条数据信息
        /// </summary>
        /// <param name="backupdb">Backupdb类型的实体模型信息</param>
        /// <param name="oleDbConnection">已建立的OleDbConnection数据库链接</param>
        /// <returns>int类型的影响行数</returns>
        public static int addBackupdb(Backupdb backupdb, OleDbConnection oleDbConnection)
        {
            int affectedRows = 0;
            // A null entity or connection returns 0 at once and never touches the database.
            if (backupdb == null || oleDbConnection == null) return affectedRows;

            //准备插入的字段名和插入值
            string setColumns = null;
            string setValues = null;
            // Each block below appends a column name and its value in step, so the nth column
            // lines up with the nth value; reordering one call without the other would pair values
            // with the wrong columns. The last flag is true for the text columns and false for id
            // and the date literal.
            if (backupdb.Id != null)
            {
                setColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(setColumns, "id");
                // Id is only written when the caller sets it; otherwise the id column is left out
                // of the statement entirely.
                setValues = AccessSqlStringJoin.insertValuesSqlStringJoin(setValues, backupdb.Id.ToString(), false);
            }
            if (!string.IsNullOrEmpty(backupdb.Label))
            {
                setColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(setColumns, "label");
                setValues = AccessSqlStringJoin.insertValuesSqlStringJoin(setValues, backupdb.Label, true);
            }
            if (!string.IsNullOrEmpty(backupdb.Name))
            {
                setColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(setColumns, "name");
                setValues = AccessSqlStringJoin.insertValuesSqlStringJoin(setValues, backupdb.Name, true);
            }
            if (backupdb.CreatDate != null)
            {
                setColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(setColumns, "creatDate");
                // The cast to DateTime and then .Date drops the time part, so a value at any hour
                // of a day is stored as midnight of that day; the # delimiters make Access read
                // the text as a date literal.
                setValues = AccessSqlStringJoin.insertValuesSqlStringJoin(setValues, "#" + ((DateTime)backupdb.CreatDate).Date.ToString("yyyy-MM-dd") + "#", false);
            }
            if (!string.IsNullOrEmpty(backupdb.DbName))
            {
                setColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(setColumns, "dbName");
                setValues = AccessSqlStringJoin.insertValuesSqlStringJoin(setValues, backupdb.DbName, true);
            }
            if (!string.IsNullOrEmpty(backupdb.ServerUrl))
            {
                setColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(setColumns, "serverUrl");
                setValues = AccessSqlStringJoin.insertValuesSqlStringJoin(setValues, backupdb.ServerUrl, true);
            }
            if (!string.IsNullOrEmpty(backupdb.ServerIP))
            {
                setColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(setColumns, "serverIP");
                setValues = AccessSqlStringJoin.insertValuesSqlStringJoin(setValues, backupdb.ServerIP, true);
            }
            if (!string.IsNullOrEmpty(backupdb.ServerPort))
            {
                setColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(setColumns, "serverPort");
                setValues = AccessSqlStringJoin.insertValuesSqlStringJoin(setValues, backupdb.ServerPort, true);
            }

            //组合成完整sql语句
            if (!string.IsNullOrEmpty(setColumns))
            {
                // Reached only if at least one property was set; an entity with every property
                // absent builds no statement and the method returns 0.
                string sql = "INSERT INTO backupdb(" + setColumns + ") VALUES(" + setValues + ")";
                // The result is whatever AccessOperateTool.executeNonQuery reports for this
                // statement.
                affectedRows = AccessOperateTool.executeNonQuery(sql, oleDbConnection);
            }

            return affectedRows;
        }

        /// <summary>
        /// 从backupdb表中删除满足条件的数据信息
        /// </summary>
        /// <param name="backupdb">Backupdb类型的实体模型信息</param>
        /// <param name="oleDbConnection">已建立的OleDbConnection数据库链接</param>
        /// <returns>int类型的影响行数</returns>
        public static int deleteBackupdb(Backupdb backupdb, OleDbConnection oleDbConnection)
        {
            int affectedRows = 0;
            if (backupdb == null || oleDbConnection == null) return affectedRows;

            //准备条件筛选语句
            string whereConditon = null;
            // Same property-to-column mapping as addBackupdb, but each property that is set
            // becomes a filter condition instead of an inserted value.
            if (backupdb.Id != null)
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "id", backupdb.Id.ToString(), false);
            }
            if (!string.IsNullOrEmpty(backupdb.Label))
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "label", backupdb.Label, true);
            }
            if (!string.IsNullOrEmpty(backupdb.Name))
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "name", backupdb.Name, true);
            }
            if (backupdb.CreatDate != null)
            {
                // The date condition uses the same truncated #yyyy-MM-dd# literal as addBackupdb,
                // so it is built the same way as the values that method writes.
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "creatDate", "#" + ((DateTime)backupdb.CreatDate).Date.ToString("yyyy-MM-dd") + "#", false);
            }
            if (!string.IsNullOrEmpty(backupdb.DbName))
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "dbName", backupdb.DbName, true);
            }
            if (!string.IsNullOrEmpty(backupdb.ServerUrl))
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "serverUrl", backupdb.ServerUrl, true);
            }
            if (!string.IsNullOrEmpty(backupdb.ServerIP))
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "serverIP", backupdb.ServerIP, true);
            }
            if (!string.IsNullOrEmpty(backupdb.ServerPort))
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "serverPort", backupdb.ServerPort, true);
            }

            //组合成完整sql语句
            string sql = "DELETE FROM backupdb";
            if (!string.IsNullOrEmpty(whereConditon))
            {
                // When the entity has no property set, the WHERE clause is left out and the
                // statement deletes every row in backupdb. An empty entity, unlike a null one,
                // therefore clears the whole table.
                sql = sql + " WHERE " + whereConditon;
            }
            // Unlike addBackupdb, a statement always runs once the null checks pass.
            affectedRows = AccessOperateTool.executeNonQuery(sql, oleDbConnection);

            return affectedRows;
        }

        /// <summary>
        /// 更新backupdb表中满足条件的数据信息
        /// </summary>
        /// <param name="backupdbCondition">Backupdb类型的实体模型信息（筛选条件）</param>
        /// <param name="backupdbUpdateInformation">Backupdb类型的实体模型信息（更新信息）</param>
        /// <param name="updateNullValue">False：遇到同样的值为null的字段，不采用更新；True：遇到同样的值为null的字段，采用更新（设为null）</param>
        /// <param name="oleDbConnection">已建立的OleDbConnection数据库链接</param>
        /// <returns>int类型的影响行数</returns>
        public static int updateBackupdb(Backupdb backupdbCondition, Backupdb backupdbUpdateInformation, bool updateNullValue, OleDbConnection oleDbConnection)
        {
            int affectedRows = 0;
            if (backupdbCondition == null || backupdbUpdateInformation == null || oleDbConnection == null) return affectedRows;

            //准备更新信息语句
            string setString = null;
            // Id is never placed in the SET list; it can appear only in the filter, so a row's id
            // cannot be changed through this method.
            if (!string.IsNullOrEmpty(backupdbUpdateInformation.Label))
            {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "label", backupdbUpdateInformation.Label, true);
            }
            else
            {
                // With updateNullValue true, an absent field is written as the bare SQL keyword
                // null (flag false), so both a null and an empty string clear the column. With it
                // false, absent fields are left untouched. For example, Label empty, Name "x" and
                // updateNullValue false set only name.
                if (updateNullValue)
                {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "label", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(backupdbUpdateInformation.Name))
            {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "name", backupdbUpdateInformation.Name, true);
            }
            else
            {
                if (updateNullValue)
                {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "name", "null", false);
                }
            }
            if (backupdbUpdateInformation.CreatDate != null)
            {
                // The date is truncated to the day in the same way as in addBackupdb.
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "creatDate", "#" + ((DateTime)backupdbUpdateInformation.CreatDate).Date.ToString("yyyy-MM-dd") + "#", false);
            }
            else
            {
                if (updateNullValue)
                {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "creatDate", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(backupdbUpdateInformation.DbName))
            {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "dbName", backupdbUpdateInformation.DbName, true);
            }
            else
            {
                if (updateNullValue)
                {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "dbName", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(backupdbUpdateInformation.ServerUrl))
            {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "serverUrl", backupdbUpdateInformation.ServerUrl, true);
            }
            else
            {
                if (updateNullValue)
                {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "serverUrl", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(backupdbUpdateInformation.ServerIP))
            {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "serverIP", backupdbUpdateInformation.ServerIP, true);
            }
            else
            {
                if (updateNullValue)
                {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "serverIP", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(backupdbUpdateInformation.ServerPort))
            {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "serverPort", backupdbUpdateInformation.ServerPort, true);
            }
            else
            {
                if (updateNullValue)
                {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "serverPort", "null", false);
                }
            }

            // If the SET list is empty (every field absent and updateNullValue false), no
            // statement runs and 0 is returned. The filter is only built after this check.
            if (!string.IsNullOrEmpty(setString))
            {
                //准备条件筛选语句
                string whereString = null;
                // The filter comes from backupdbCondition, and unlike the SET list it can include
                // Id. It is built the same way as in deleteBackupdb.
                if (backupdbCondition.Id != null)
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "id", backupdbCondition.Id.ToString(), false);
                }
                if (!string.IsNullOrEmpty(backupdbCondition.Label))
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "label", backupdbCondition.Label, true);
                }
                if (!string.IsNullOrEmpty(backupdbCondition.Name))
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "name", backupdbCondition.Name, true);
                }
                if (backupdbCondition.CreatDate != null)
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "creatDate", "#" + ((DateTime)backupdbCondition.CreatDate).Date.ToString("yyyy-MM-dd") + "#", false);
                }
                if (!string.IsNullOrEmpty(backupdbCondition.DbName))
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "dbName", backupdbCondition.DbName, true);
                }
                if (!string.IsNullOrEmpty(backupdbCondition.ServerUrl))
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "serverUrl", backupdbCondition.ServerUrl, true);
                }
                if (!string.IsNullOrEmpty(backupdbCondition.ServerIP))
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "serverIP", backupdbCondition.ServerIP, true);
                }
                if (!string.IsNullOrEmpty(backupdbCondition.ServerPort))
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "serverPort", backupdbCondition.ServerPort, true);
                }

                //组合成完整sql语句
                string sql = "UPDATE backupdb SET " + setString;
                if (!string.IsNullOrEmpty(whereString))
                {
                    // A condition entity with every property absent adds no WHERE clause, so the
                    // SET applies to every row of the table.
                    sql = sql + " WHERE " + whereString;
                }
                affectedRows = AccessOperateTool.executeNonQuery(sql, oleDbConnection);
            }

            return affectedRows;
        }

        /// <summary>
        /// 查询backupdb表中满足条件的所有数据信息
        /// </summary>
        /// <param name="backupdb">Backupdb类型的实体模型信息</param>
        /// <param name="oleDbConnection">已建立的OleDbConnection数据库链接</param>
        /// <returns>Backupdb类型的List集合</returns>
        public static List<Backupdb> queryBackupdb(Backupdb backupdb, OleDbConnection oleDbConnection)
        {
            List<Backupdb> backupdbList = null;
            // Returns null, not an empty list, when the entity or connection is null. A query that
            // matches nothing returns an empty list instead, so callers can tell the two cases
            // apart.
            if (backupdb == null || oleDbConnection == null) return backupdbList;

            //准备条件筛选语句
            string whereConditon = null;
            if (backupdb.Id != null)
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "id", backupdb.Id.ToString(), false);
            }
            if (!string.IsNullOrEmpty(backupdb.Label))
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "label", backupdb.Label, true);
            }
            if (!string.IsNullOrEmpty(backupdb.Name))
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "name", backupdb.Name, true);
            }
            if (backupdb.CreatDate != null)
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "creatDate", "#" + ((DateTime)backupdb.CreatDate).Date.ToString("yyyy-MM-dd") + "#", false);
            }
            if (!string.IsNullOrEmpty(backupdb.DbName))
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "dbName", backupdb.DbName, true);
            }
            if (!string.IsNullOrEmpty(backupdb.ServerUrl))
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "serverUrl", backupdb.ServerUrl, true);
            }
            if (!string.IsNullOrEmpty(backupdb.ServerIP))
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "serverIP", backupdb.ServerIP, true);
            }
            if (!string.IsNullOrEmpty(backupdb.ServerPort))
            {
                whereConditon = AccessSqlStringJoin.whereSqlStringJoin(whereConditon, "serverPort", backupdb.ServerPort, true);
            }

            //组合成完整sql语句
            string sql = "SELECT * FROM backupdb";
            if (!string.IsNullOrEmpty(whereConditon))
            {
                sql = sql + " WHERE " + whereConditon;
            }
            // If AccessOperateTool returns a null reader, the result also stays null.
            OleDbDataReader oleDbDataReader = AccessOperateTool.dataReader(sql, oleDbConnection);
            if (oleDbDataReader != null)
            {
                backupdbList = new List<Backupdb>();
                Backupdb backupdbRow;
                while (oleDbDataReader.Read())
                {
                    // Each row gets a new Backupdb, so entities in the list never share state.
                    backupdbRow = new Backupdb();

                    // A column is copied only when its value is non-null and its ToString is
                    // non-empty. A database NULL comes back as DBNull, whose ToString is empty, so
                    // NULL columns keep the entity's default. id is read with GetInt32 and
                    // creatDate with GetDateTime; the typed getters need the stored column types
                    // to match.
                    if (oleDbDataReader["id"] != null && !string.IsNullOrEmpty(oleDbDataReader["id"].ToString())) { backupdbRow.Id = oleDbDataReader.GetInt32(oleDbDataReader.GetOrdinal("id")); }
                    if (oleDbDataReader["label"] != null && !string.IsNullOrEmpty(oleDbDataReader["label"].ToString())) { backupdbRow.Label = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("label")); }
                    if (oleDbDataReader["name"] != null && !string.IsNullOrEmpty(oleDbDataReader["name"].ToString())) { backupdbRow.Name = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("name")); }
                    if (oleDbDataReader["creatDate"] != null && !string.IsNullOrEmpty(oleDbDataReader["creatDate"].ToString())) { backupdbRow.CreatDate = oleDbDataReader.GetDateTime(oleDbDataReader.GetOrdinal("creatDate")); }
                    if (oleDbDataReader["dbName"] != null && !string.IsNullOrEmpty(oleDbDataReader["dbName"].ToString())) { backupdbRow.DbName = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("dbName")); }
                    if (oleDbDataReader["serverUrl"] != null && !string.IsNullOrEmpty(oleDbDataReader["serverUrl"].ToString())) { backupdbRow.ServerUrl = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("serverUrl")); }
                    if (oleDbDataReader["serverIP"] != null && !string.IsNullOrEmpty(oleDbDataReader["serverIP"].ToString())) { backupdbRow.ServerIP = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("serverIP")); }
                    if (oleDbDataReader["serverPort"] != null && !string.IsNullOrEmpty(oleDbDataReader["serverPort"].ToString())) { backupdbRow.ServerPort = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("serverPort")); }

                    backupdbList.Add(backupdbRow);
                }
                // Only the reader is closed here; the connection is left to the caller.
                oleDbDataReader.Close();
            }

            return backupdbList;
        }
    }
}
