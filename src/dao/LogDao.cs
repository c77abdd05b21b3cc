/*
 * Builds and runs INSERT, DELETE, UPDATE and SELECT statements against the log table of an Access
 * database through an OleDbConnection the caller opens and owns. Each method turns the set fields
 * of a Log into SQL fragments with AccessSqlStringJoin and runs the finished text through
 * AccessOperateTool. A null or empty field is left out of the statement, so a partly filled Log
 * acts as a filter or a partial row. Write methods return the count from executeNonQuery, and
 * queryLog maps reader rows back into Log objects.
 */
using com.eldenix.www.biz;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;

namespace com.eldenix.www.dao
{
    class LogDao
    {
        /// <summary>
        /// Inserts one row made only of the fields that are set. A null log or connection returns 0
        /// without touching the database.
        /// </summary>
        public static int addLog(Log log, OleDbConnection oleDbConnection)
        {
            int result = 0;
            if (log == null || oleDbConnection == null)
            {
                return result;
            }
            string columnStringJoin = null;
            string valueStringJoin = null;
            // Id is written only when the caller supplies it. Otherwise the column is omitted and
            // the database decides its value.
            if (log.Id != null)
            {
                columnStringJoin = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnStringJoin, "id");
                valueStringJoin = AccessSqlStringJoin.insertValuesSqlStringJoin(valueStringJoin, "" + log.Id, false);
            }
            if (log.Timee != null)
            {
                columnStringJoin = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnStringJoin, "timee");
                // The date is wrapped in # marks, the Access date literal, and formatted with a
                // 24-hour clock, so 2 pm becomes 14. It is flagged false like the id, while the
                // text fields below are flagged true.
                valueStringJoin = AccessSqlStringJoin.insertValuesSqlStringJoin(valueStringJoin, "#" + ((DateTime)log.Timee).ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            }
            if (!String.IsNullOrEmpty(log.Typee))
            {
                columnStringJoin = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnStringJoin, "typee");
                valueStringJoin = AccessSqlStringJoin.insertValuesSqlStringJoin(valueStringJoin, log.Typee, true);
            }
            if (!String.IsNullOrEmpty(log.Commentt))
            {
                columnStringJoin = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnStringJoin, "commentt");
                valueStringJoin = AccessSqlStringJoin.insertValuesSqlStringJoin(valueStringJoin, log.Commentt, true);
            }
            // If no field was set, no statement is run and 0 is returned.
            if (!String.IsNullOrEmpty(columnStringJoin))
            {
                String insertSql = "INSERT INTO log(" + columnStringJoin + ") VALUES(" + valueStringJoin + ")";
                result = AccessOperateTool.executeNonQuery(insertSql, oleDbConnection);
            }
            return result;
        }

        /// <summary>
        /// Deletes the rows matching every set field of log. The conditions are chained by
        /// whereSqlStringJoin, so adding a field narrows the match.
        /// </summary>
        public static int deleteLog(Log log, OleDbConnection oleDbConnection)
        {
            int result = 0;
            if (log == null || oleDbConnection == null)
            {
                return result;
            }
            string whereStringJoin = null;
            if (log.Id != null)
            {
                whereStringJoin = AccessSqlStringJoin.whereSqlStringJoin(whereStringJoin, "id", "" + log.Id, false);
            }
            if (log.Timee != null)
            {
                whereStringJoin = AccessSqlStringJoin.whereSqlStringJoin(whereStringJoin, "timee", "#" + ((DateTime)log.Timee).ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            }
            if (!String.IsNullOrEmpty(log.Typee))
            {
                whereStringJoin = AccessSqlStringJoin.whereSqlStringJoin(whereStringJoin, "typee", log.Typee, true);
            }
            if (!String.IsNullOrEmpty(log.Commentt))
            {
                whereStringJoin = AccessSqlStringJoin.whereSqlStringJoin(whereStringJoin, "commentt", log.Commentt, true);
            }
            // A Log with no fields set leaves whereStringJoin null, so the statement has no WHERE
            // clause and applies to the whole table.
            string deleteSql = "DELETE FROM log";
            if (!String.IsNullOrEmpty(whereStringJoin))
            {
                deleteSql = deleteSql + " WHERE " + whereStringJoin;
            }
            result = AccessOperateTool.executeNonQuery(deleteSql, oleDbConnection);
            return result;
        }

        /// <summary>
        /// Updates the rows matched by logCondition with the values in logUpdateInformation. The id
        /// is never part of the SET list, only of the condition.
        /// </summary>
        public static int updateLog(Log logCondition, Log logUpdateInformation, bool updateNullValue, OleDbConnection oleDbConnection)
        {
            int result = 0;
            if (logCondition == null || logUpdateInformation == null || oleDbConnection == null)
            {
                return result;
            }
            string setStringJoin = null;
            // When updateNullValue is true, a null or empty field writes the literal null, flagged
            // false like the id and date. For example, a Typee of "" with updateNullValue true
            // sets typee to null rather than an empty string. With updateNullValue false, such
            // fields are left unchanged.
            if (logUpdateInformation.Timee != null)
            {
                setStringJoin = AccessSqlStringJoin.updateSetSqlStringJoin(setStringJoin, "timee", "#" + ((DateTime)logUpdateInformation.Timee).ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            }
            else
            {
                if (updateNullValue)
                {
                    setStringJoin = AccessSqlStringJoin.updateSetSqlStringJoin(setStringJoin, "timee", "null", false);
                }
            }
            if (!String.IsNullOrEmpty(logUpdateInformation.Typee))
            {
                setStringJoin = AccessSqlStringJoin.updateSetSqlStringJoin(setStringJoin, "typee", logUpdateInformation.Typee, true);
            }
            else
            {
                if (updateNullValue)
                {
                    setStringJoin = AccessSqlStringJoin.updateSetSqlStringJoin(setStringJoin, "typee", "null", false);
                }
            }
            if (!String.IsNullOrEmpty(logUpdateInformation.Commentt))
            {
                setStringJoin = AccessSqlStringJoin.updateSetSqlStringJoin(setStringJoin, "commentt", logUpdateInformation.Commentt, true);
            }
            else
            {
                if (updateNullValue)
                {
                    setStringJoin = AccessSqlStringJoin.updateSetSqlStringJoin(setStringJoin, "commentt", "null", false);
                }
            }
            // When nothing is left to set, the method returns 0 without running any SQL, even if
            // logCondition has fields.
            if (!String.IsNullOrEmpty(setStringJoin))
            {
                string updateSql = "UPDATE log SET " + setStringJoin;
                // The WHERE clause is built the same way as in deleteLog and queryLog. An empty
                // logCondition therefore produces no WHERE, and every row gets the new values.
                string whereStringJoin = null;
                if (logCondition.Id != null)
                {
                    whereStringJoin = AccessSqlStringJoin.whereSqlStringJoin(whereStringJoin, "id", "" + logCondition.Id, false);
                }
                if (logCondition.Timee != null)
                {
                    whereStringJoin = AccessSqlStringJoin.whereSqlStringJoin(whereStringJoin, "timee", "#" + ((DateTime)logCondition.Timee).ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
                }
                if (!String.IsNullOrEmpty(logCondition.Typee))
                {
                    whereStringJoin = AccessSqlStringJoin.whereSqlStringJoin(whereStringJoin, "typee", logCondition.Typee, true);
                }
                if (!String.IsNullOrEmpty(logCondition.Commentt))
                {
                    whereStringJoin = AccessSqlStringJoin.whereSqlStringJoin(whereStringJoin, "commentt", logCondition.Commentt, true);
                }
                if (!String.IsNullOrEmpty(whereStringJoin))
                {
                    updateSql = updateSql + " WHERE " + whereStringJoin;
                }
                result = AccessOperateTool.executeNonQuery(updateSql, oleDbConnection);
            }
            return result;
        }

        /// <summary>
        /// Returns null when log or the connection is null, or when AccessOperateTool.dataReader
        /// returns null. Otherwise it returns a list, which is empty when no row matches.
        /// </summary>
        public static List<Log> queryLog(Log log, OleDbConnection oleDbConnection)
        {
            List<Log> results = null;
            if (log == null || oleDbConnection == null)
            {
                return results;
            }
            string whereStringJoin = null;
            if (log.Id != null)
            {
                whereStringJoin = AccessSqlStringJoin.whereSqlStringJoin(whereStringJoin, "id", "" + log.Id, false);
            }
            if (log.Timee != null)
            {
                whereStringJoin = AccessSqlStringJoin.whereSqlStringJoin(whereStringJoin, "timee", "#" + ((DateTime)log.Timee).ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            }
            if (!String.IsNullOrEmpty(log.Typee))
            {
                whereStringJoin = AccessSqlStringJoin.whereSqlStringJoin(whereStringJoin, "typee", log.Typee, true);
            }
            if (!String.IsNullOrEmpty(log.Commentt))
            {
                whereStringJoin = AccessSqlStringJoin.whereSqlStringJoin(whereStringJoin, "commentt", log.Commentt, true);
            }
            // A Log with no fields set selects every row of the table.
            string querySql = "SELECT * FROM log";
            if (!String.IsNullOrEmpty(whereStringJoin))
            {
                querySql = querySql + " WHERE " + whereStringJoin;
            }
            OleDbDataReader oleDbDataReader = AccessOperateTool.dataReader(querySql, oleDbConnection);
            if (oleDbDataReader != null)
            {
                results = new List<Log>();
                Log logItem;
                while (oleDbDataReader.Read())
                {
                    logItem = new Log();
                    // A database NULL comes back as DBNull, whose ToString is empty, so the check
                    // skips it. The typed getter is only reached for real values, and the matching
                    // Log property stays null.
                    if (oleDbDataReader["id"] != null && !String.IsNullOrEmpty(oleDbDataReader["id"].ToString()))
                    {
                        logItem.Id = oleDbDataReader.GetInt32(oleDbDataReader.GetOrdinal("id"));
                    }
                    if (oleDbDataReader["timee"] != null && !String.IsNullOrEmpty(oleDbDataReader["timee"].ToString()))
                    {
                        logItem.Timee = oleDbDataReader.GetDateTime(oleDbDataReader.GetOrdinal("timee"));
                    }
                    // An empty-string text column is skipped as well, so it reads back as null,
                    // the same as a NULL column.
                    if (oleDbDataReader["typee"] != null && !String.IsNullOrEmpty(oleDbDataReader["typee"].ToString()))
                    {
                        logItem.Typee = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("typee"));
                    }
                    if (oleDbDataReader["commentt"] != null && !String.IsNullOrEmpty(oleDbDataReader["commentt"].ToString()))
                    {
                        logItem.Commentt = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("commentt"));
                    }
                    results.Add(logItem);
                }
                // The reader is closed after the last row. The connection stays open and remains
                // the caller's to close.
                oleDbDataReader.Close();
            }
            return results;
        }
    }
}
