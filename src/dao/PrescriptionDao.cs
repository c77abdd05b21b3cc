/*
 * Builds INSERT, DELETE, UPDATE and SELECT statements for the prescription table out of a
 * Prescription object and runs them on a connection the caller supplies. Only set properties,
 * meaning a non-null Id or ItemId or a non-empty Rank or Content, add a clause, in the fixed order
 * of the if blocks. Statements run through AccessOperateTool; the first three methods return its
 * row count, or 0 when an argument is null or there is nothing to write, and the query turns each
 * row into a new Prescription.
 */
using com.eldenix.www.biz;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using System.Collections.Generic;
using System.Data.OleDb;

namespace com.eldenix.www.dao
{
    /// <summary>
    /// 操作处方表的类
    /// 如果需要显示的设置可以为NULL值的话，需设置updateNullValue为true，否则忽略
    /// </summary>
    class PrescriptionDao
    {
        /// <summary>
        /// 向处方表添加数据
        /// 成功返回增加信息条数
        /// 失败返回0
        /// </summary>
        public static int addPrescription(Prescription prescription,OleDbConnection oleDbConnection)
        {
            // Stays 0 unless an INSERT is actually run.
            int result = 0;//存放添加结果

            if (prescription == null || oleDbConnection == null)
                return result;

            // Columns and values are built in step, so the nth column always pairs with the nth
            // value.
            string columnsString = null;//列字符串
            string valuesString = null;//值字符串
            // The two numeric keys are tested only against null, so a value of 0 is written; they
            // pass the flag false while Rank and Content pass true.
            if (prescription.Id != null)
            {
                columnsString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsString, "id");
                valuesString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesString, prescription.Id.ToString(), false);
            }
            if (prescription.ItemId != null)
            {
                columnsString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsString, "itemId");
                valuesString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesString, prescription.ItemId.ToString(), false);
            }
            // An empty Rank or Content counts as unset and its column is left out.
            if (!string.IsNullOrEmpty(prescription.Rank))
            {
                columnsString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsString, "rank");
                valuesString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesString, prescription.Rank, true);
            }
            if (!string.IsNullOrEmpty(prescription.Content))
            {
                columnsString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsString, "content");
                valuesString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesString, prescription.Content, true);
            }
            
            // With no property set no INSERT is sent and 0 is returned.
            if(!string.IsNullOrEmpty(columnsString))
            {
                string addSqlString="INSERT INTO prescription("+columnsString+") VALUES("+valuesString+")";//需执行添加操作的SQL语句
                result = AccessOperateTool.executeNonQuery(addSqlString,oleDbConnection);
            }

            return result;
        }

        /// <summary>
        /// 删除处方表数据
        /// 成功返回删除信息条数
        /// 失败返回0
        /// </summary>
        public static int deletePrescription(Prescription prescription,OleDbConnection oleDbConnection)
        {
            int result = 0;//存放删除结果

            if (prescription == null || oleDbConnection == null)
                return result;

            // Each set property adds one condition to the filter, Id first and Content last.
            string whereString = null;//位置字符串
            if (prescription.Id != null)
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "id", prescription.Id.ToString(), false);
            }
            if (prescription.ItemId != null)
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "itemId", prescription.ItemId.ToString(), false);
            }
            if (!string.IsNullOrEmpty(prescription.Rank))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "rank", prescription.Rank, true);
            }
            if (!string.IsNullOrEmpty(prescription.Content))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "content", prescription.Content, true);
            }
            
            // With no condition set, no WHERE is appended and the DELETE applies to every row of
            // the table.
            string deleteSqlString = "DELETE FROM prescription";//需执行删除操作的SQl语句
            if (!string.IsNullOrEmpty(whereString))
            {
                deleteSqlString += " WHERE " + whereString;
            }
            result = AccessOperateTool.executeNonQuery(deleteSqlString,oleDbConnection);

            return result;
        }

        /// <summary>
        /// 更新处方表数据
        /// 成功返回更新信息条数
        /// 失败返回0
        /// 根据条件对象中已设置的属性进行数据更新操作
        /// 如果需要显示的设置可以为NULL值的话，需设置updateNullValue为true，否则忽略
        /// </summary>
        public static int updatePrescription(Prescription prescriptionCondition, Prescription prescriptionUpdateInformation, bool updateNullValue,OleDbConnection oleDbConnection)
        {
            int result = 0;//存放更新结果

            if (prescriptionCondition == null || prescriptionUpdateInformation == null || oleDbConnection == null)
                return result;

            // SET clauses cover ItemId, Rank and Content only; Id is never changed by this method.
            string updateSetString = null;//设置字符串
            // Unset values are skipped, unless updateNullValue is true, in which case the literal
            // text null is written with the flag false. Example: a null ItemId with the flag true
            // sets itemId to null.
            if (prescriptionUpdateInformation.ItemId != null)
            {
                updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "itemId", prescriptionUpdateInformation.ItemId.ToString(), false);
            }
            else
            {
                if (updateNullValue)
                {
                    updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "itemId", "null", false);
                }
            }
            // An empty Rank counts as unset, so with updateNullValue true it stores null rather
            // than an empty text.
            if (!string.IsNullOrEmpty(prescriptionUpdateInformation.Rank))
            {
                updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "rank", prescriptionUpdateInformation.Rank, true);
            }
            else
            {
                if (updateNullValue)
                {
                    updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "rank", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(prescriptionUpdateInformation.Content))
            {
                updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "content", prescriptionUpdateInformation.Content, true);
            }
            else
            {
                if (updateNullValue)
                {
                    updateSetString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSetString, "content", "null", false);
                }
            }

            // The WHERE is built only inside this block, so with nothing to set no SQL runs and
            // the result stays 0.
            if (!string.IsNullOrEmpty(updateSetString))
            {
                string updateSqlString = "UPDATE prescription SET " + updateSetString;//需执行的更新操作的SQL语句

                // Conditions come from the separate condition object, and Id may be used here even
                // though it is never updated.
                string whereString = null;//位置字符串
                if (prescriptionCondition.Id != null)
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "id", prescriptionCondition.Id.ToString(), false);
                }
                if (prescriptionCondition.ItemId != null)
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "itemId", prescriptionCondition.ItemId.ToString(), false);
                }
                if (!string.IsNullOrEmpty(prescriptionCondition.Rank))
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "rank", prescriptionCondition.Rank, true);
                }
                if (!string.IsNullOrEmpty(prescriptionCondition.Content))
                {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "content", prescriptionCondition.Content, true);
                }
                
                // With no condition set, no WHERE is appended and the UPDATE changes every row of
                // the table.
                if (!string.IsNullOrEmpty(whereString))
                {
                    updateSqlString += " WHERE " + whereString;
                }

                result = AccessOperateTool.executeNonQuery(updateSqlString, oleDbConnection);
            }

            return result;
        }

        /// <summary>
        /// 查询处方表数据
        /// 成功返回有关处方表的集合
        /// 失败返回null
        /// </summary>
        public static List<Prescription> queryPrescription(Prescription prescription, OleDbConnection oleDbConnection)
        {
            // Null means a null argument or no reader; an empty list means the query ran and
            // matched no rows.
            List<Prescription> result = null;//存放查询结果

            if (prescription == null || oleDbConnection == null)
                return result;

            // Same filter rules as the delete: no set property selects the whole table.
            string whereString = null;//位置字符串
            if (prescription.Id != null)
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "id", prescription.Id.ToString(), false);
            }
            if (prescription.ItemId != null)
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "itemId", prescription.ItemId.ToString(), false);
            }
            if (!string.IsNullOrEmpty(prescription.Rank))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "rank", prescription.Rank, true);
            }
            if (!string.IsNullOrEmpty(prescription.Content))
            {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "content", prescription.Content, true);
            }
            
            string querySqlString = "SELECT * FROM prescription";//需执行的查询操作的SQL语句
            if (!string.IsNullOrEmpty(whereString))
            {
                querySqlString += " WHERE " + whereString;
            }

            // The list below is created only when a reader comes back.
            OleDbDataReader oleDbDataReader = AccessOperateTool.dataReader(querySqlString, oleDbConnection);//数据集
            Prescription prescriptionTemp;//处方对象，临时对象
            if (oleDbDataReader != null)
            {
                result = new List<Prescription>();
                while (oleDbDataReader.Read())
                {
                    prescriptionTemp = new Prescription();
                    // A database NULL reaches the indexer as DBNull.Value, whose ToString is
                    // empty, so the IsNullOrEmpty test skips NULL columns and leaves the property
                    // at its default.
                    if (oleDbDataReader["id"] != null && !string.IsNullOrEmpty(oleDbDataReader["id"].ToString()))
                    {
                        prescriptionTemp.Id = oleDbDataReader.GetInt32(oleDbDataReader.GetOrdinal("id"));
                    }
                    // GetInt32 needs itemId to hold a 32-bit integer, as with id; Rank and Content
                    // are read with GetString.
                    if (oleDbDataReader["itemId"] != null && !string.IsNullOrEmpty(oleDbDataReader["itemId"].ToString()))
                    {
                        prescriptionTemp.ItemId = oleDbDataReader.GetInt32(oleDbDataReader.GetOrdinal("itemId"));
                    }
                    if (oleDbDataReader["rank"] != null && !string.IsNullOrEmpty(oleDbDataReader["rank"].ToString()))
                    {
                        prescriptionTemp.Rank = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("rank"));
                    }
                    if (oleDbDataReader["content"] != null && !string.IsNullOrEmpty(oleDbDataReader["content"].ToString()))
                    {
                        prescriptionTemp.Content = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("content"));
                    }
                    result.Add(prescriptionTemp);
                }
                // Closing the reader frees the connection, which stays busy serving an open
                // reader, for the caller's next command.
                oleDbDataReader.Close();
            }

            return result;
        } 
    }
}
