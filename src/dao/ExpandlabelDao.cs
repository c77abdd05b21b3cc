/*
 * Builds INSERT, DELETE, UPDATE and SELECT statements for the expandlabel table from Expandlabel
 * objects and runs them through AccessOperateTool on an OleDbConnection the caller supplies. Each
 * method treats a null Id, or a null or empty string field, as not set. Only the fields that are
 * set become columns, SET entries or WHERE conditions, each appended by an AccessSqlStringJoin
 * helper that starts from a null string. The three write methods return the count from
 * executeNonQuery, or 0 when an argument is null or there is nothing to write. The query returns a
 * list of rows, or null. No method here opens or closes the connection.
 */
using com.eldenix.www.biz;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;

namespace com.eldenix.www.dao
{
    class ExpandlabelDao
    {
        /// <summary>
        /// 向数据库expandlabel表中增加数据
        /// </summary>
        /// <param name="expandlabel">“表”实体Expandlabel对象（为方便起见，Expandlabel对象在Dao层中，表示“Expandlabel对象-表-实体Expandlabel对象”）</param>
        /// <param name="oleDbConnection">实现对数据库操作的OleDbConnection对象</param>
        public static int addExpandlabel(Expandlabel expandlabel, OleDbConnection oleDbConnection)
        {
            //元组总增加条数（用于返回，也可用于快速判断是否正确操作）
            int tupleNumber = 0;

            // A null argument returns 0 without touching the database, so a caller cannot tell
            // this case apart from a statement that changed nothing.
            if (expandlabel == null || oleDbConnection == null)
            {
                return tupleNumber;
            }

            // The column list and the value list are built in step: each set field appends to both
            // in the same order, so the nth column always pairs with the nth value.
            string columnNames = null;
            string values = null;

            if (expandlabel.Id != null)
            {
                columnNames = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnNames, "id");
                // Id is turned into text by concatenation and passed with the flag false, the same
                // flag used for the bare null keyword in updates, while every string field passes
                // true; for Id 7 the value text is 7.
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, expandlabel.Id + "", false);
            }
            // An empty string counts as unset, so an empty value can never be inserted through
            // this method; its column is left out of the statement altogether.
            if (!string.IsNullOrEmpty(expandlabel.Expand))
            {
                columnNames = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnNames, "expand");

                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, expandlabel.Expand, true);
            }
            if (!string.IsNullOrEmpty(expandlabel.Name))
            {
                columnNames = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnNames, "name");

                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, expandlabel.Name, true);
            }
            if (!string.IsNullOrEmpty(expandlabel.UpdateFlag))
            {
                columnNames = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnNames, "updateFlag");

                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, expandlabel.UpdateFlag, true);
            }
            if (!string.IsNullOrEmpty(expandlabel.EnableFlag))
            {
                columnNames = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnNames, "enableFlag");

                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, expandlabel.EnableFlag, true);
            }

            // If no field is set, no statement runs and 0 is returned, because an INSERT with an
            // empty column list would not be valid SQL.
            if (!string.IsNullOrEmpty(columnNames))
            {
                // Example: with Id 7 and Name set, columnNames holds id and then name, and values
                // holds 7 and then the name text, giving one INSERT of two columns.
                string sql = "INSERT INTO expandlabel(" + columnNames + ") VALUES(" + values + ")";
                tupleNumber = AccessOperateTool.executeNonQuery(sql, oleDbConnection);
            }

            return tupleNumber;
        }


        /// <summary>
        /// 删除符合条件的数据
        /// </summary>
        /// <param name="expandlabel">“表”Expandlabel 对象(为方便起见，Expandlabel 对象在Dao层中，表示“Expandlabel对象-表-实体Expandlabel对象”)</param>
        /// <param name="oleDbConnection">实现对数据库操作的OleDbConnection对象</param>
        public static int deleteExpandlabel(Expandlabel expandlabel, OleDbConnection oleDbConnection)
        {
            //元组删除总条数（用于返回，也可用于快速判断是否正确操作）
            int tupleNumber = 0;

            if (expandlabel == null || oleDbConnection == null)
            {
                return tupleNumber;
            }

            // The conditions come from the same five fields as the insert, one per set field, each
            // appended by whereSqlStringJoin.
            string where = null;

            if (expandlabel.Id != null)
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "id", expandlabel.Id + "", false);
            }
            if (!string.IsNullOrEmpty(expandlabel.Expand))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "expand", expandlabel.Expand, true);
            }
            if (!string.IsNullOrEmpty(expandlabel.Name))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "name", expandlabel.Name, true);
            }
            if (!string.IsNullOrEmpty(expandlabel.UpdateFlag))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "updateFlag", expandlabel.UpdateFlag, true);
            }
            if (!string.IsNullOrEmpty(expandlabel.EnableFlag))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "enableFlag", expandlabel.EnableFlag, true);
            }

            // When no field is set, the WHERE clause is left off, so an Expandlabel with every
            // field unset deletes every row of the table.
            string sql = "DELETE FROM expandlabel";

            if (!string.IsNullOrEmpty(where))
            {
                sql = sql + " WHERE " + where;
            }

            tupleNumber = AccessOperateTool.executeNonQuery(sql, oleDbConnection);

            return tupleNumber;
        }


        /// <summary>
        /// 修改数据表中的数据
        /// 在程序中由于Integer等封装类型的使用，
        /// 如果相关的Integer对象等封装类型为null则将其认为是  “没有设置值。而不是设置值为null！”
        /// 所以：将空值也更新到数据库中，应当使用另外的更新函数。
        /// </summary>
        /// <param name="expandlabelCondition">Expandlabel对象作为修改的查询条件（为方便起见，Expandlabel对象在Dao层中，表示“Expandlabel对象-表-实体Expandlabel对象”）</param>
        /// <param name="expandlabelUpdateInformation">Expandlabel对象由于更新数据表中的数据</param>
        /// <param name="oleDbConnection">实现对数据库操作的OleDbConnection对象</param>
        public static int updateExpandlabel(Expandlabel expandlabelCondition, Expandlabel expandlabelUpdateInformation, bool updateNullValue, OleDbConnection oleDbConnection)
        {
            //元组更新总条数（用于返回，也可用于快速判断是否正确操作）
            int tupleNumber = 0;

            // The first object supplies the WHERE conditions and the second the SET values. Id is
            // read only from the condition, so this method never changes a row's id.
            if (expandlabelCondition == null || expandlabelUpdateInformation == null || oleDbConnection == null)
            {
                return tupleNumber;
            }

            string update = null;

            // For each of the four text columns, a set value becomes a SET entry. An unset value
            // is skipped, or, when updateNullValue is true, written as the bare null keyword with
            // the flag false so the column is cleared.
            if (!string.IsNullOrEmpty(expandlabelUpdateInformation.Expand))
            {
                update = AccessSqlStringJoin.updateSetSqlStringJoin(update, "expand", expandlabelUpdateInformation.Expand, true);
            }
            else
            {
                if (updateNullValue)
                {
                    update = AccessSqlStringJoin.updateSetSqlStringJoin(update, "expand", "null", false);
                }
            }
            // Example: with Name set, the other three empty and updateNullValue true, name gets
            // its text and expand, updateFlag and enableFlag are set to null.
            if (!string.IsNullOrEmpty(expandlabelUpdateInformation.Name))
            {
                update = AccessSqlStringJoin.updateSetSqlStringJoin(update, "name", expandlabelUpdateInformation.Name, true);
            }
            else
            {
                if (updateNullValue)
                {
                    update = AccessSqlStringJoin.updateSetSqlStringJoin(update, "name", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(expandlabelUpdateInformation.UpdateFlag))
            {
                update = AccessSqlStringJoin.updateSetSqlStringJoin(update, "updateFlag", expandlabelUpdateInformation.UpdateFlag, true);
            }
            else
            {
                if (updateNullValue)
                {
                    update = AccessSqlStringJoin.updateSetSqlStringJoin(update, "updateFlag", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(expandlabelUpdateInformation.EnableFlag))
            {
                update = AccessSqlStringJoin.updateSetSqlStringJoin(update, "enableFlag", expandlabelUpdateInformation.EnableFlag, true);
            }
            else
            {
                if (updateNullValue)
                {
                    update = AccessSqlStringJoin.updateSetSqlStringJoin(update, "enableFlag", "null", false);
                }
            }


            // With updateNullValue false and all four fields unset, update stays null, no SQL runs
            // and 0 is returned; with it true, all four columns are always in the SET list.
            if (!string.IsNullOrEmpty(update))
            {
                string sql = "UPDATE expandlabel SET " + update;

                string where = null;

                // The WHERE part is built only once the SET part is known to be non-empty, using
                // the same five fields as delete and query.
                if (expandlabelCondition.Id != null)
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where, "id", expandlabelCondition.Id + "", false);
                }
                if (!string.IsNullOrEmpty(expandlabelCondition.Expand))
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where, "expand", expandlabelCondition.Expand, true);
                }
                if (!string.IsNullOrEmpty(expandlabelCondition.Name))
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where, "name", expandlabelCondition.Name, true);
                }
                if (!string.IsNullOrEmpty(expandlabelCondition.UpdateFlag))
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where, "updateFlag", expandlabelCondition.UpdateFlag, true);
                }
                if (!string.IsNullOrEmpty(expandlabelCondition.EnableFlag))
                {
                    where = AccessSqlStringJoin.whereSqlStringJoin(where, "enableFlag", expandlabelCondition.EnableFlag, true);
                }

                // A condition object with every field unset leaves out WHERE, so the SET list is
                // applied to every row.
                if (!string.IsNullOrEmpty(where))
                {
                    sql = sql + " WHERE " + where;
                }

                tupleNumber = AccessOperateTool.executeNonQuery(sql, oleDbConnection);
            }

            return tupleNumber;
        }

        /// <summary>
        /// 根据条件查询数据库Expandlabel表中的数据
        /// </summary>
        /// <param name="expandlabel">“Expandlabel”对象（为方便起见，Expandlabel对象在Dao层中，表示“Expandlabel对象-表-实体Expandlabel对象”）</param>
        /// <param name="oleDbConnection">实现对数据库操作的OleDbConnection对象</param>
        public static List<Expandlabel> queryExpandlabel(Expandlabel expandlabel, OleDbConnection oleDbConnection) 
        {

            // Null arguments give null rather than an empty list, so callers must check for null
            // before iterating.
            if (expandlabel == null || oleDbConnection == null)
            {
                return null;
            }

            string where = null;

            // The filter follows the same rules as delete, so an object with every field unset
            // selects every row.
            if (expandlabel.Id != null)
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "id", expandlabel.Id + "", false);
            }
            if (!string.IsNullOrEmpty(expandlabel.Expand))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "expand", expandlabel.Expand, true);
            }
            if (!string.IsNullOrEmpty(expandlabel.Name))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "name", expandlabel.Name, true);
            }
            if (!string.IsNullOrEmpty(expandlabel.UpdateFlag))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "updateFlag", expandlabel.UpdateFlag, true);
            }
            if (!string.IsNullOrEmpty(expandlabel.EnableFlag))
            {
                where = AccessSqlStringJoin.whereSqlStringJoin(where, "enableFlag", expandlabel.EnableFlag, true);
            }

            // SELECT * is used and the loop below reads columns by name, so the result must
            // contain the columns id, expand, name, updateFlag and enableFlag.
            string sql = "SELECT * FROM expandlabel";

            if (!string.IsNullOrEmpty(where))
            {
                sql = sql + " WHERE " + where;
            }

            //查询数据库，并获取相应记录
            OleDbDataReader resultOleDbDataReader = AccessOperateTool.dataReader(sql, oleDbConnection);

            // resultList stays null only if no reader was obtained. Once a reader exists, the list
            // is created, so a query that matches nothing returns an empty list.
            List<Expandlabel> resultList = null;
            Expandlabel resultExpandlabel;
            if (resultOleDbDataReader != null) 
            {
                resultList = new List<Expandlabel>();

                while (resultOleDbDataReader.Read()) 
                {
                    // A new object for each row keeps the entries independent; any column that is
                    // null in the database is left unset on it.
                    resultExpandlabel = new Expandlabel();
                    //Expandlabel expandlabel id
                    if (resultOleDbDataReader["id"] != null && !string.IsNullOrEmpty(resultOleDbDataReader["id"] + "")) 
                    {
                        resultExpandlabel.Id = resultOleDbDataReader.GetInt32(resultOleDbDataReader.GetOrdinal("id"));
                    }
                    //Expandlabel expandlabel expand
                    if (resultOleDbDataReader["expand"] != null && !string.IsNullOrEmpty(resultOleDbDataReader["expand"] + ""))
                    {
                        resultExpandlabel.Expand = resultOleDbDataReader.GetString(resultOleDbDataReader.GetOrdinal("expand"));
                    }
                    //Expandlabel expandlabel name
                    if (resultOleDbDataReader["name"] != null && !string.IsNullOrEmpty(resultOleDbDataReader["name"] + ""))
                    {
                        resultExpandlabel.Name = resultOleDbDataReader.GetString(resultOleDbDataReader.GetOrdinal("name"));
                    }
                    //Expandlabel expandlabel updateFlag
                    if (resultOleDbDataReader["updateFlag"] != null && !string.IsNullOrEmpty(resultOleDbDataReader["updateFlag"] + ""))
                    {
                        resultExpandlabel.UpdateFlag = resultOleDbDataReader.GetString(resultOleDbDataReader.GetOrdinal("updateFlag"));
                    }
                    //Expandlabel expandlabel enableFlag
                    if (resultOleDbDataReader["enableFlag"] != null && !string.IsNullOrEmpty(resultOleDbDataReader["enableFlag"] + ""))
                    {
                        resultExpandlabel.EnableFlag = resultOleDbDataReader.GetString(resultOleDbDataReader.GetOrdinal("enableFlag"));
                    }
                    resultList.Add(resultExpandlabel);
                }

                //操作资源释放
                resultOleDbDataReader.Close();
            }
            return resultList;
        }
    }
}
