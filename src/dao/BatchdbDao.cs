/*
 * Builds Access SQL text for the batchdb table from a Batchdb object and runs it over a connection
 * the caller supplies. Each method walks the same eight fields in a fixed order and treats a null
 * or empty value as "not given". Each given value goes through AccessSqlStringJoin, which grows a
 * column list, a value list, a SET list or a WHERE list. Insert, delete and update pass the
 * finished statement to AccessOperateTool.executeNonQuery. Query reads rows back through
 * AccessOperateTool.dataReader and copies each column onto a new Batchdb. No method here opens or
 * closes the connection; it is only passed through.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.eldenix.www.entity;
using System.Data.OleDb;
using com.eldenix.www.tools;
using com.eldenix.www.biz;
using System.Data;

namespace com.eldenix.www.dao
{
    /// <summary>
    /// Holds no state, so each call depends only on its arguments, and the caller chooses which
    /// database is used and how long the connection lives.
    /// </summary>
    class BatchdbDao
    {
        /// <summary>
        /// 增加学生批量数据记录
        /// </summary>
        public static int addBatchdb(Batchdb batchdb, OleDbConnection oleDbConnection)
        {
            // Stays 0 when an argument is null or no field is set, so a 0 does not tell "nothing
            // was sent" apart from a statement that changed no rows.
            int result = 0;
            if (oleDbConnection == null || batchdb == null)
            {
                return result;

            }

            string insertColumns = null;
            string insertValues = null;


            // Each column and its value are appended in the same branch, so the nth column name
            // always pairs with the nth value; a new field needs both calls added together. An
            // unset Id leaves the id column out of the statement, so the database fills it.
            if (batchdb.Id != null)
            {
                insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "id");
                // The extra false argument appears only with the numeric id, the #-wrapped dates
                // and the null keyword; text fields use the two-argument overload.
                insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, batchdb.Id.ToString(), false);
            }
            if (!String.IsNullOrEmpty(batchdb.Label))
            {
                insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "label");
                insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, batchdb.Label);
            }
            if (!String.IsNullOrEmpty(batchdb.Name))
            {
                insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "name");
                insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, batchdb.Name);
            }
            if (batchdb.CreatDate != null)
            {
                insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "creatDate");
                // Access SQL writes date literals between # signs. Taking .Date and formatting as
                // yyyy-MM-dd drops any time of day, so a creation time of 14:30 is stored as
                // midnight of that same day.
                insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, "#" + batchdb.CreatDate.Value.Date.ToString("yyyy-MM-dd") + "#", false);
            }
            if (!String.IsNullOrEmpty(batchdb.DbName))
            {
                insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "dbName");
                insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, batchdb.DbName);
            }
            if (!String.IsNullOrEmpty(batchdb.ServerUrl))
            {
                insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "serverUrl");
                insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, batchdb.ServerUrl);
            }
            if (!String.IsNullOrEmpty(batchdb.ServerIP))
            {
                insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "serverIP");
                insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, batchdb.ServerIP);
            }
            if (!String.IsNullOrEmpty(batchdb.ServerPort))
            {
                insertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(insertColumns, "serverPort");
                insertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(insertValues, batchdb.ServerPort);
            }
            // If every field was null or empty, there is no column list and nothing is sent to the
            // database.
            if (!String.IsNullOrEmpty(insertColumns))
            {

                // With only Name and DbName set, the column list names just those two columns, in
                // that order, and the value list holds their two values in the same order.
                string sqlString = "INSERT INTO batchdb(" + insertColumns + ") VALUES(" + insertValues + ")";
                result = AccessOperateTool.executeNonQuery(sqlString, oleDbConnection);
            }
            return result;
        }
        /// <summary>
        /// 删除学生批量数据记录
        /// </summary>
        public static int deleteBatchdb(Batchdb batchdb, OleDbConnection oleDbConnection)
        {
            int result = 0;
            if (oleDbConnection == null || batchdb == null)
            {
                return result;

            }
            // Each set field adds one condition through whereSqlStringJoin, and that helper
            // decides how the conditions are joined together. An empty string counts as not set,
            // so it cannot be used to match rows that hold empty text.
            string whereColumns = null;



            if (batchdb.Id != null)
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "id", batchdb.Id.ToString(), false);
            }
            if (!String.IsNullOrEmpty(batchdb.Label))
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "label", batchdb.Label);
            }
            if (!String.IsNullOrEmpty(batchdb.Name))
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "name", batchdb.Name);
            }
            if (batchdb.CreatDate != null)
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "creatDate", "#" + batchdb.CreatDate.Value.Date.ToString("yyyy-MM-dd") + "#", false);
            }
            if (!String.IsNullOrEmpty(batchdb.DbName))
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "dbName", batchdb.DbName);
            }
            if (!String.IsNullOrEmpty(batchdb.ServerUrl))
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "serverUrl", batchdb.ServerUrl);
            }
            if (!String.IsNullOrEmpty(batchdb.ServerIP))
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "serverIP", batchdb.ServerIP);
            }
            if (!String.IsNullOrEmpty(batchdb.ServerPort))
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "serverPort", batchdb.ServerPort);
            }
            // If no field is set on the argument, no WHERE clause is added and the DELETE covers
            // every row of batchdb. A Batchdb with only Id set limits the delete to rows with that
            // id.
            string sqlString = "DELETE FROM batchdb";
            if (!String.IsNullOrEmpty(whereColumns))
            {
                sqlString += " WHERE " + whereColumns;
            }
            // Passes on whatever executeNonQuery reports. Unlike insert, the statement is sent
            // even when no condition was built.
            result = AccessOperateTool.executeNonQuery(sqlString, oleDbConnection);


            return result;
        }



        /// <summary>
        /// 修改学生批量数据记录
        /// </summary>
        public static int updateBatchdb(Batchdb batchdbCondition, Batchdb batchdbUpdateInformation, bool updateNullValue, OleDbConnection oleDbConnection)
        {
            // batchdbCondition selects the rows and batchdbUpdateInformation supplies the new
            // values. updateNullValue decides whether an empty field in the update object is
            // written as null or left untouched.
            int result = 0;
            if (batchdbCondition == null || batchdbUpdateInformation == null || oleDbConnection == null)
            {
                return result;

            }

            // Id never enters the SET list, so this method cannot change a row's id. The id is
            // read only from batchdbCondition, and only to select rows.
            string setColumns = null;
            if (!String.IsNullOrEmpty(batchdbUpdateInformation.Label))
            {
                setColumns = AccessSqlStringJoin.updateSetSqlStringJoin(setColumns, "label", batchdbUpdateInformation.Label);
            }
            else
            {
                // With updateNullValue true, a null or empty Label clears the column to SQL null;
                // with false, the column keeps its value. For example, an update object with only
                // Name set and updateNullValue true sets name and nulls the other six columns.
                if (updateNullValue)
                {
                    // The word null is passed with the false flag, the same form used for the id
                    // and date literals, not through the text overload.
                    setColumns = AccessSqlStringJoin.updateSetSqlStringJoin(setColumns, "label", "null", false);
                }
            }
            if (!String.IsNullOrEmpty(batchdbUpdateInformation.Name))
            {
                setColumns = AccessSqlStringJoin.updateSetSqlStringJoin(setColumns, "name", batchdbUpdateInformation.Name);
            }
            else
            {
                if (updateNullValue)
                {
                    setColumns = AccessSqlStringJoin.updateSetSqlStringJoin(setColumns, "name", "null", false);
                }
            }
            if (batchdbUpdateInformation.CreatDate != null)
            {
                // Uses the same date-only # literal as the insert, so any time of day on the new
                // value is lost.
                setColumns = AccessSqlStringJoin.updateSetSqlStringJoin(setColumns, "creatDate", "#" + batchdbUpdateInformation.CreatDate.Value.Date.ToString("yyyy-MM-dd") + "#", false);
            }
            else
            {
                if (updateNullValue)
                {
                    setColumns = AccessSqlStringJoin.updateSetSqlStringJoin(setColumns, "creatDate", "null", false);
                }
            }
            if (!String.IsNullOrEmpty(batchdbUpdateInformation.DbName))
            {
                setColumns = AccessSqlStringJoin.updateSetSqlStringJoin(setColumns, "dbName", batchdbUpdateInformation.DbName);
            }
            else
            {
                if (updateNullValue)
                {
                    setColumns = AccessSqlStringJoin.updateSetSqlStringJoin(setColumns, "dbName", "null", false);
                }
            }
            if (!String.IsNullOrEmpty(batchdbUpdateInformation.ServerUrl))
            {
                setColumns = AccessSqlStringJoin.updateSetSqlStringJoin(setColumns, "serverUrl", batchdbUpdateInformation.ServerUrl);
            }
            else
            {
                if (updateNullValue)
                {
                    setColumns = AccessSqlStringJoin.updateSetSqlStringJoin(setColumns, "serverUrl", "null", false);
                }
            }
            if (!String.IsNullOrEmpty(batchdbUpdateInformation.ServerIP))
            {
                setColumns = AccessSqlStringJoin.updateSetSqlStringJoin(setColumns, "serverIP", batchdbUpdateInformation.ServerIP);
            }
            else
            {
                if (updateNullValue)
                {
                    setColumns = AccessSqlStringJoin.updateSetSqlStringJoin(setColumns, "serverIP", "null", false);
                }
            }
            if (!String.IsNullOrEmpty(batchdbUpdateInformation.ServerPort))
            {
                setColumns = AccessSqlStringJoin.updateSetSqlStringJoin(setColumns, "serverPort", batchdbUpdateInformation.ServerPort);
            }
            else
            {
                if (updateNullValue)
                {
                    setColumns = AccessSqlStringJoin.updateSetSqlStringJoin(setColumns, "serverPort", "null", false);
                }
            }
            // When nothing is to be set, meaning all update fields are empty and updateNullValue
            // is false, the method returns 0. It builds no condition and sends nothing.
            if (!String.IsNullOrEmpty(setColumns))
            {
                string sqlString = "UPDATE batchdb SET " + setColumns;
                // The condition comes from batchdbCondition field by field, in the same way
                // deleteBatchdb builds its filter. A condition object with no field set yields no
                // WHERE clause, and the SET then applies to every row.
                string whereColumns = null;
                if (batchdbCondition.Id != null)
                {
                    whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "id", batchdbCondition.Id.ToString(), false);
                }
                if (!String.IsNullOrEmpty(batchdbCondition.Label))
                {
                    whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "label", batchdbCondition.Label);
                }
                if (!String.IsNullOrEmpty(batchdbCondition.Name))
                {
                    whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "name", batchdbCondition.Name);
                }
                if (batchdbCondition.CreatDate != null)
                {
                    whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "creatDate", "#" + batchdbCondition.CreatDate.Value.Date.ToString("yyyy-MM-dd") + "#", false);
                }
                if (!String.IsNullOrEmpty(batchdbCondition.DbName))
                {
                    whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "dbName", batchdbCondition.DbName);
                }
                if (!String.IsNullOrEmpty(batchdbCondition.ServerUrl))
                {
                    whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "serverUrl", batchdbCondition.ServerUrl);
                }
                if (!String.IsNullOrEmpty(batchdbCondition.ServerIP))
                {
                    whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "serverIP", batchdbCondition.ServerIP);
                }
                if (!String.IsNullOrEmpty(batchdbCondition.ServerPort))
                {
                    whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "serverPort", batchdbCondition.ServerPort);
                }
                if (!String.IsNullOrEmpty(whereColumns))
                {
                    sqlString += " WHERE " + whereColumns;
                }
                // Returns executeNonQuery's result only when a SET list existed; every other path
                // returns 0.
                result = AccessOperateTool.executeNonQuery(sqlString, oleDbConnection);
            }

            return result;
        }
        /// <summary>
        /// 查询学生批量数据记录
        /// </summary>
        public static List<Batchdb> queryBatchdb(Batchdb batchdb, OleDbConnection oleDbConnection)
        {
            // Stays null when an argument is null or when AccessOperateTool.dataReader returns
            // null. Otherwise a list is returned, and it is empty when no row matches, so callers
            // must handle null and an empty list separately.
            List<Batchdb> batchdbs = null;
            if (batchdb == null || oleDbConnection == null)
            {
                return batchdbs;

            }

            // The filter is built exactly as in deleteBatchdb. A Batchdb with no field set
            // produces no WHERE clause and returns every row of the table.
            string whereColumns = null;
            if (batchdb.Id != null)
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "id", batchdb.Id.ToString(), false);
            }
            if (!String.IsNullOrEmpty(batchdb.Label))
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "label", batchdb.Label);
            }
            if (!String.IsNullOrEmpty(batchdb.Name))
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "name", batchdb.Name);
            }
            if (batchdb.CreatDate != null)
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "creatDate", "#" + batchdb.CreatDate.Value.Date.ToString("yyyy-MM-dd") + "#", false);
            }
            if (!String.IsNullOrEmpty(batchdb.DbName))
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "dbName", batchdb.DbName);
            }
            if (!String.IsNullOrEmpty(batchdb.ServerUrl))
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "serverUrl", batchdb.ServerUrl);
            }
            if (!String.IsNullOrEmpty(batchdb.ServerIP))
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "serverIP", batchdb.ServerIP);
            }
            if (!String.IsNullOrEmpty(batchdb.ServerPort))
            {
                whereColumns = AccessSqlStringJoin.whereSqlStringJoin(whereColumns, "serverPort", batchdb.ServerPort);
            }
            // The columns of SELECT * are read below by name, not by position, so the order of
            // columns in the table does not matter. Each of the eight names must still exist in
            // the result, or the reader's indexer throws.
            string sqlString = "SELECT * FROM batchdb";
            if (!String.IsNullOrEmpty(whereColumns))
            {
                sqlString += " WHERE " + whereColumns;
            }
            OleDbDataReader dataReader = AccessOperateTool.dataReader(sqlString, oleDbConnection);
            if (dataReader != null)
            {
                batchdbs = new List<Batchdb>();
                while (dataReader.Read())
                {
                    Batchdb tempBatchdb = new Batchdb();
                    // A database null reads back as DBNull, whose ToString is empty, so null
                    // columns are skipped and the matching property keeps its default. Empty text
                    // is skipped the same way, so it comes back as unset, not as an empty string.
                    if (dataReader["id"] != null && !String.IsNullOrEmpty(dataReader["id"].ToString()))
                    {
                        // GetInt32 expects the id column to hold a 32-bit integer. GetString and
                        // GetDateTime below likewise expect text and date columns, so changing a
                        // column type in the table needs a matching change here.
                        tempBatchdb.Id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
                    }
                    if (dataReader["label"] != null && !String.IsNullOrEmpty(dataReader["label"].ToString()))
                    {
                        tempBatchdb.Label = dataReader.GetString(dataReader.GetOrdinal("label"));
                    }
                    if (dataReader["name"] != null && !String.IsNullOrEmpty(dataReader["name"].ToString()))
                    {
                        tempBatchdb.Name = dataReader.GetString(dataReader.GetOrdinal("name"));
                    }
                    if (dataReader["creatDate"] != null && !String.IsNullOrEmpty(dataReader["creatDate"].ToString()))
                    {
                        // Returns the full stored date and time, although rows written through
                        // this class hold only the date part at midnight.
                        tempBatchdb.CreatDate = dataReader.GetDateTime(dataReader.GetOrdinal("creatDate"));
                    }
                    if (dataReader["dbName"] != null && !String.IsNullOrEmpty(dataReader["dbName"].ToString()))
                    {
                        tempBatchdb.DbName = dataReader.GetString(dataReader.GetOrdinal("dbName"));
                    }
                    if (dataReader["serverUrl"] != null && !String.IsNullOrEmpty(dataReader["serverUrl"].ToString()))
                    {
                        tempBatchdb.ServerUrl = dataReader.GetString(dataReader.GetOrdinal("serverUrl"));
                    }
                    if (dataReader["serverIP"] != null && !String.IsNullOrEmpty(dataReader["serverIP"].ToString()))
                    {
                        tempBatchdb.ServerIP = dataReader.GetString(dataReader.GetOrdinal("serverIP"));
                    }
                    if (dataReader["serverPort"] != null && !String.IsNullOrEmpty(dataReader["serverPort"].ToString()))
                    {
                        tempBatchdb.ServerPort = dataReader.GetString(dataReader.GetOrdinal("serverPort"));
                    }
                    // Each row gets its own new Batchdb, so the returned objects share nothing
                    // with the filter object or with each other.
                    batchdbs.Add(tempBatchdb);
                }
                // The reader is closed only after the last row has been read, and the list is
                // returned after that; the connection object itself is not touched here.
                dataReader.Close();
            }
            return batchdbs;
        }
    }
}
