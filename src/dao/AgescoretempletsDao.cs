/*
 * Builds and runs Access SQL insert, delete, update and select statements for the agescoretemplets
 * table from Agescoretemplets objects. Each method walks the object's fields in a fixed order,
 * from id through ES, and skips any numeric field that is null and any text field that is null or
 * empty. It passes each remaining field to AccessSqlStringJoin together with the text built so
 * far, and each call returns the longer text. The finished statement goes to AccessOperateTool
 * with the caller's OleDbConnection, which these methods never open or close. Because unset fields
 * are left out, one partly filled object can act as the row to write or as the filter.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;
using com.eldenix.www.entity;
using com.eldenix.www.biz;
using com.eldenix.www.tools;

namespace com.eldenix.www.dao
{
    /// <summary>
    /// 与数据库中表AgeScoreTemplets对应的数据访问类
    /// </summary>
    class AgescoretempletsDao
    {
        /// <summary>
        /// 添加一条记录
        /// </summary>
        /// <param name="agescoretemplets"></param>
        /// <param name="oleDbConnection"></param>
        /// <returns></returns>
        public static int addAgescoretemplets(Agescoretemplets agescoretemplets, OleDbConnection oleDbConnection)
        {
            // Returns whatever AccessOperateTool.executeNonQuery reports for the INSERT. It
            // returns 0 without touching the database when the object or the connection is null,
            // or when no field is set.
            int addCount = 0;
            if (agescoretemplets == null || oleDbConnection == null)
            {
                return addCount;
            }

            // Both lists start null and grow together field by field, so the nth column name
            // always lines up with the nth value. Adding a field to one list without the other
            // would put values in the wrong columns.
            string sqlInsertColumns = null;
            string sqlInsertValues = null;

            if (agescoretemplets.Id != null)//检测id是否不为空
            {
                sqlInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlInsertColumns, "id");
                // Id is written only when the caller sets it. When Id is null the column is left
                // out of the statement, and its value is left to the table.
                sqlInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlInsertValues, agescoretemplets.Id.ToString(), false);
            }

            // Numeric fields are tested against null only, so a value of 0 is still written. Every
            // numeric field passes false as the last argument.
            if (agescoretemplets.ItemId != null)//检测itemId是否不为空
            {
                sqlInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlInsertColumns, "itemId");
                sqlInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlInsertValues, agescoretemplets.ItemId.ToString(), false);
            }

            // Age, score and weight each come as a lower and top pair, and each end is written on
            // its own. Nothing here checks that the lower value is below the top one, so a stored
            // row may hold one end of a range or a reversed range.
            if (agescoretemplets.LowerAge != null)//检测lowerAge是否不为空
            {
                sqlInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlInsertColumns, "lowerAge");
                // The float is turned into text with ToString before it is joined into the
                // statement, and the same happens for every numeric field in all four methods.
                sqlInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlInsertValues, agescoretemplets.LowerAge.ToString(), false);
            }

            if (agescoretemplets.TopAge != null)//检测topAge是否不为空
            {
                sqlInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlInsertColumns, "topAge");
                sqlInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlInsertValues, agescoretemplets.TopAge.ToString(), false);
            }

            // Text fields use IsNullOrEmpty, so an empty string is treated like null and the
            // column is left out of the INSERT. Every text field passes true as the last argument,
            // unlike the numeric fields.
            if (!string.IsNullOrEmpty(agescoretemplets.Sex))//检测sex是否不为空
            {
                sqlInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlInsertColumns, "sex");
                sqlInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlInsertValues, agescoretemplets.Sex, true);
            }

            if (agescoretemplets.LowerScore != null)//检测lowerScore是否不为空
            {
                sqlInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlInsertColumns, "lowerScore");
                sqlInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlInsertValues, agescoretemplets.LowerScore.ToString(), false);
            }

            if (agescoretemplets.TopScore != null)//检测topScore是否不为空
            {
                sqlInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlInsertColumns, "topScore");
                sqlInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlInsertValues, agescoretemplets.TopScore.ToString(), false);
            }

            if (agescoretemplets.LowerWeight != null)//检测lowerWeight是否不为空
            {
                sqlInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlInsertColumns, "lowerWeight");
                sqlInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlInsertValues, agescoretemplets.LowerWeight.ToString(), false);
            }

            if (agescoretemplets.TopWeight != null)//检测topWeight是否不为空
            {
                sqlInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlInsertColumns, "topWeight");
                sqlInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlInsertValues, agescoretemplets.TopWeight.ToString(), false);
            }

            if (agescoretemplets.Grade != null)//检测grade是否不为空
            {
                sqlInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlInsertColumns, "grade");
                sqlInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlInsertValues, agescoretemplets.Grade.ToString(), false);
            }

            if (!string.IsNullOrEmpty(agescoretemplets.Rank))//检测rank是否不为空
            {
                sqlInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlInsertColumns, "rank");
                sqlInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlInsertValues, agescoretemplets.Rank, true);
            }

            if (!string.IsNullOrEmpty(agescoretemplets.Result))//检测result是否不为空
            {
                sqlInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlInsertColumns, "result");
                sqlInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlInsertValues, agescoretemplets.Result, true);
            }

            // The property P_ES maps to the column ES. Every other field uses a column named after
            // its property, so this pair must be kept in step by hand in all four methods.
            if (!string.IsNullOrEmpty(agescoretemplets.P_ES))//检测ES是否不为空
            {
                sqlInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(sqlInsertColumns, "ES");
                sqlInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(sqlInsertValues, agescoretemplets.P_ES, true);
            }


            //开始准备sql语句
            string sql;
            // If every field was null or empty there is nothing to insert, so no statement is sent
            // and 0 is returned. For example, an object with only ItemId 3 and Sex set produces a
            // column list of itemId and sex and a matching two-value list.
            if (!string.IsNullOrEmpty(sqlInsertColumns))//判断sqlInsertColumns是否为空或内容为空字符串
            {
                sql = "INSERT INTO agescoretemplets(" + sqlInsertColumns + ") VALUES(" + sqlInsertValues + ")";
                addCount = AccessOperateTool.executeNonQuery(sql, oleDbConnection);
            }
            return addCount;
        }
        /// <summary>
        /// 根据查询条件删除记录
        /// </summary>
        /// <param name="agescoretemplets"></param>
        /// <param name="oleDbConnection"></param>
        /// <returns></returns>
        public static int deleteAgescoretemplets(Agescoretemplets agescoretemplets, OleDbConnection oleDbConnection)
        {
            // Returns the count reported by executeNonQuery. It returns 0 without touching the
            // database when the filter object or the connection is null.
            int deleteCount = 0;
            if (agescoretemplets == null || oleDbConnection == null)
            {
                return deleteCount;
            }
            // Each set field adds one condition through whereSqlStringJoin, which appends to the
            // text built so far. The conditions therefore appear in the fixed field order from id
            // through ES.
            string sqlWhere = null;
            // Id takes part in the filter here, so an object holding only an Id deletes the rows
            // with that id.
            if (agescoretemplets.Id != null)//检测id是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "id", agescoretemplets.Id.ToString(), false);
            }

            if (agescoretemplets.ItemId != null)//检测itemId是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "itemId", agescoretemplets.ItemId.ToString(), false);
            }

            if (agescoretemplets.LowerAge != null)//检测lowerAge是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "lowerAge", agescoretemplets.LowerAge.ToString(), false);
            }

            if (agescoretemplets.TopAge != null)//检测topAge是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "topAge", agescoretemplets.TopAge.ToString(), false);
            }

            // An empty Sex string adds no condition, so this method cannot target rows by an empty
            // text value. The same holds for rank, result and ES.
            if (!string.IsNullOrEmpty(agescoretemplets.Sex))//检测sex是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "sex", agescoretemplets.Sex, true);
            }

            if (agescoretemplets.LowerScore != null)//检测lowerScore是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "lowerScore", agescoretemplets.LowerScore.ToString(), false);
            }

            if (agescoretemplets.TopScore != null)//检测topScore是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "topScore", agescoretemplets.TopScore.ToString(), false);
            }

            if (agescoretemplets.LowerWeight != null)//检测lowerWeight是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "lowerWeight", agescoretemplets.LowerWeight.ToString(), false);
            }

            if (agescoretemplets.TopWeight != null)//检测topWeight是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "topWeight", agescoretemplets.TopWeight.ToString(), false);
            }

            if (agescoretemplets.Grade != null)//检测grade是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "grade", agescoretemplets.Grade.ToString(), false);
            }

            if (!string.IsNullOrEmpty(agescoretemplets.Rank))//检测rank是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "rank", agescoretemplets.Rank, true);
            }

            if (!string.IsNullOrEmpty(agescoretemplets.Result))//检测result是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "result", agescoretemplets.Result, true);
            }

            if (!string.IsNullOrEmpty(agescoretemplets.P_ES))//检测ES是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "ES", agescoretemplets.P_ES, true);
            }

            //组装删除语句
            string sql = "DELETE FROM agescoretemplets";
            // When no field was set there is no WHERE clause, and the DELETE applies to every row.
            // An empty filter object therefore clears the whole table.
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sql = sql + " WHERE " + sqlWhere;
            }
            //执行SQL删除语句
            deleteCount = AccessOperateTool.executeNonQuery(sql, oleDbConnection);
            return deleteCount;
        }
        /// <summary>
        /// 根据查询条件更新记录
        /// </summary>
        /// <param name="agescoretempletsCondition"></param>
        /// <param name="agescoretempletsUpdateInformation"></param>
        /// <param name="oleDbConnection"></param>
        /// <returns></returns>
        public static int updateAgescoretemplets(Agescoretemplets agescoretempletsCondition, Agescoretemplets agescoretempletsUpdateInformation, bool updateNullValue, OleDbConnection oleDbConnection)
        {
            // The first object picks the rows and the second supplies the new values. The method
            // returns the executeNonQuery count, or 0 when either object or the connection is
            // null, or when the SET list ends up empty.
            int updateCount = 0;
            if (agescoretempletsCondition == null || agescoretempletsUpdateInformation == null || oleDbConnection == null)
            {
                return updateCount;
            }
            // The SET list is built only from agescoretempletsUpdateInformation, and that object's
            // Id is never read. This method can therefore never change a row's id.
            string sqlUpdateSet = null;
            // Each of the twelve settable fields below makes the same choice: a set value is
            // written, and an unset one is skipped or written as null depending on
            // updateNullValue.
            if (agescoretempletsUpdateInformation.ItemId != null)//检测agescoretempletsUpdateInformation.itemId是否不为空
            {
                sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "itemId", agescoretempletsUpdateInformation.ItemId.ToString(), false);
            }
            else
            {
                // updateNullValue decides what an unset field means: false leaves the column
                // unchanged and true writes null into it. For example, with only Grade set, false
                // gives a SET list of grade alone, while true gives grade plus the other eleven
                // columns assigned null.
                if (updateNullValue == true)
                {
                    // The word null is passed with the flag false, the same flag the numeric
                    // fields use, rather than the flag true that the text fields pass.
                    sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "itemId", "null", false);
                }
            }


            if (agescoretempletsUpdateInformation.LowerAge != null)//检测agescoretempletsUpdateInformation.lowerAge是否不为空
            {
                sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "lowerAge", agescoretempletsUpdateInformation.LowerAge.ToString(), false);
            }
            else
            {
                if (updateNullValue == true)
                {
                    sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "lowerAge", "null", false);
                }
            }


            if (agescoretempletsUpdateInformation.TopAge != null)//检测agescoretempletsUpdateInformation.topAge是否不为空
            {
                sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "topAge", agescoretempletsUpdateInformation.TopAge.ToString(), false);
            }
            else
            {
                if (updateNullValue == true)
                {
                    sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "topAge", "null", false);
                }
            }


            // For text fields an empty string also counts as unset. An empty Sex therefore writes
            // null when updateNullValue is true and leaves the column as it is when it is false,
            // so an empty string can never be stored through this method.
            if (!string.IsNullOrEmpty(agescoretempletsUpdateInformation.Sex))//检测agescoretempletsUpdateInformation.sex是否不为空
            {
                sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "sex", agescoretempletsUpdateInformation.Sex, true);
            }
            else
            {
                if (updateNullValue == true)
                {
                    sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "sex", "null", false);
                }
            }


            if (agescoretempletsUpdateInformation.LowerScore != null)//检测agescoretempletsUpdateInformation.lowerScore是否不为空
            {
                sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "lowerScore", agescoretempletsUpdateInformation.LowerScore.ToString(), false);
            }
            else
            {
                if (updateNullValue == true)
                {
                    sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "lowerScore", "null", false);
                }
            }


            if (agescoretempletsUpdateInformation.TopScore != null)//检测agescoretempletsUpdateInformation.topScore是否不为空
            {
                sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "topScore", agescoretempletsUpdateInformation.TopScore.ToString(), false);
            }
            else
            {
                if (updateNullValue == true)
                {
                    sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "topScore", "null", false);
                }
            }


            if (agescoretempletsUpdateInformation.LowerWeight != null)//检测agescoretempletsUpdateInformation.lowerWeight是否不为空
            {
                sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "lowerWeight", agescoretempletsUpdateInformation.LowerWeight.ToString(), false);
            }
            else
            {
                if (updateNullValue == true)
                {
                    sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "lowerWeight", "null", false);
                }
            }


            if (agescoretempletsUpdateInformation.TopWeight != null)//检测agescoretempletsUpdateInformation.topWeight是否不为空
            {
                sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "topWeight", agescoretempletsUpdateInformation.TopWeight.ToString(), false);
            }
            else
            {
                if (updateNullValue == true)
                {
                    sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "topWeight", "null", false);
                }
            }


            if (agescoretempletsUpdateInformation.Grade != null)//检测agescoretempletsUpdateInformation.grade是否不为空
            {
                sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "grade", agescoretempletsUpdateInformation.Grade.ToString(), false);
            }
            else
            {
                if (updateNullValue == true)
                {
                    sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "grade", "null", false);
                }
            }


            if (!string.IsNullOrEmpty(agescoretempletsUpdateInformation.Rank))//检测agescoretempletsUpdateInformation.rank是否不为空
            {
                sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "rank", agescoretempletsUpdateInformation.Rank, true);
            }
            else
            {
                if (updateNullValue == true)
                {
                    sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "rank", "null", false);
                }
            }


            if (!string.IsNullOrEmpty(agescoretempletsUpdateInformation.Result))//检测agescoretempletsUpdateInformation.result是否不为空
            {
                sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "result", agescoretempletsUpdateInformation.Result, true);
            }
            else
            {
                if (updateNullValue == true)
                {
                    sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "result", "null", false);
                }
            }


            if (!string.IsNullOrEmpty(agescoretempletsUpdateInformation.P_ES))//检测agescoretempletsUpdateInformation.ES是否不为空
            {
                sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "ES", agescoretempletsUpdateInformation.P_ES, true);
            }
            else
            {
                if (updateNullValue == true)
                {
                    sqlUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(sqlUpdateSet, "ES", "null", false);
                }
            }



            //开始准备sql语句
            string sql;
            // The WHERE clause is built only when there is something to set. With an empty SET
            // list no statement is sent at all, and the condition object is not even inspected.
            if (!string.IsNullOrEmpty(sqlUpdateSet))
            {
                sql = "UPDATE agescoretemplets SET " + sqlUpdateSet;

                // The condition fields are checked exactly as in deleteAgescoretemplets, including
                // Id, even though Id is excluded from the SET list.
                string sqlWhere = null;
                if (agescoretempletsCondition.Id != null)//检测agescoretempletsCondition.id是否不为空
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "id", agescoretempletsCondition.Id.ToString(), false);
                }
                if (agescoretempletsCondition.ItemId != null)//检测agescoretempletsCondition.itemId是否不为空
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "itemId", agescoretempletsCondition.ItemId.ToString(), false);
                }
                if (agescoretempletsCondition.LowerAge != null)//检测agescoretempletsCondition.lowerAge是否不为空
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "lowerAge", agescoretempletsCondition.LowerAge.ToString(), false);
                }
                if (agescoretempletsCondition.TopAge != null)//检测agescoretempletsCondition.topAge是否不为空
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "topAge", agescoretempletsCondition.TopAge.ToString(), false);
                }
                // Empty text in the condition object adds no condition, mirroring how empty text
                // counts as unset when building the SET list.
                if (!string.IsNullOrEmpty(agescoretempletsCondition.Sex))//检测agescoretempletsCondition.sex是否不为空
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "sex", agescoretempletsCondition.Sex, true);
                }
                if (agescoretempletsCondition.LowerScore != null)//检测agescoretempletsCondition.lowerScore是否不为空
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "lowerScore", agescoretempletsCondition.LowerScore.ToString(), false);
                }
                if (agescoretempletsCondition.TopScore != null)//检测agescoretempletsCondition.topScore是否不为空
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "topScore", agescoretempletsCondition.TopScore.ToString(), false);
                }
                if (agescoretempletsCondition.LowerWeight != null)//检测agescoretempletsCondition.lowerWeight是否不为空
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "lowerWeight", agescoretempletsCondition.LowerWeight.ToString(), false);
                }
                if (agescoretempletsCondition.TopWeight != null)//检测agescoretempletsCondition.topWeight是否不为空
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "topWeight", agescoretempletsCondition.TopWeight.ToString(), false);
                }
                if (agescoretempletsCondition.Grade != null)//检测agescoretempletsCondition.grade是否不为空
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "grade", agescoretempletsCondition.Grade.ToString(), false);
                }
                if (!string.IsNullOrEmpty(agescoretempletsCondition.Rank))//检测agescoretempletsCondition.rank是否不为空
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "rank", agescoretempletsCondition.Rank, true);
                }
                if (!string.IsNullOrEmpty(agescoretempletsCondition.Result))//检测agescoretempletsCondition.result是否不为空
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "result", agescoretempletsCondition.Result, true);
                }
                if (!string.IsNullOrEmpty(agescoretempletsCondition.P_ES))//检测agescoretempletsCondition.ES是否不为空
                {
                    sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "ES", agescoretempletsCondition.P_ES, true);
                }

                // With an all-null condition object no WHERE is added, and the UPDATE changes
                // every row in the table.
                if (!string.IsNullOrEmpty(sqlWhere))
                {
                    sql = sql + " WHERE " + sqlWhere;
                }
                updateCount = AccessOperateTool.executeNonQuery(sql, oleDbConnection);
            }
            return updateCount;

        }
        /// <summary>
        /// 根据查询条件查询记录
        /// </summary>
        /// <param name="agescoretemplets"></param>
        /// <param name="oleDbConnection"></param>
        /// <returns></returns>
        public static List<Agescoretemplets> queryAgescoretemplets(Agescoretemplets agescoretemplets, OleDbConnection oleDbConnection)
        {

            // Returns null, not an empty list, when the object or connection is null or when
            // AccessOperateTool.dataReader returns null, so callers must check for null before
            // iterating. A query that matches no rows returns an empty list instead.
            List<Agescoretemplets> agescoretempletsList = null;
            if (agescoretemplets == null || oleDbConnection == null)
            {
                return agescoretempletsList;
            }
            // The WHERE text is built the same way as in deleteAgescoretemplets. An all-null
            // filter gives a bare SELECT * and so returns every row of the table.
            string sqlWhere = null;
            if (agescoretemplets.Id != null)//检测agescoretemplets.id是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "id", agescoretemplets.Id.ToString(), false);
            }
            if (agescoretemplets.ItemId != null)//检测agescoretemplets.itemId是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "itemId", agescoretemplets.ItemId.ToString(), false);
            }
            if (agescoretemplets.LowerAge != null)//检测agescoretemplets.lowerAge是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "lowerAge", agescoretemplets.LowerAge.ToString(), false);
            }
            if (agescoretemplets.TopAge != null)//检测agescoretemplets.topAge是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "topAge", agescoretemplets.TopAge.ToString(), false);
            }
            if (!string.IsNullOrEmpty(agescoretemplets.Sex))//检测agescoretemplets.sex是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "sex", agescoretemplets.Sex, true);
            }
            if (agescoretemplets.LowerScore != null)//检测agescoretemplets.lowerScore是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "lowerScore", agescoretemplets.LowerScore.ToString(), false);
            }
            if (agescoretemplets.TopScore != null)//检测agescoretemplets.topScore是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "topScore", agescoretemplets.TopScore.ToString(), false);
            }
            if (agescoretemplets.LowerWeight != null)//检测agescoretemplets.lowerWeight是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "lowerWeight", agescoretemplets.LowerWeight.ToString(), false);
            }
            if (agescoretemplets.TopWeight != null)//检测agescoretemplets.topWeight是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "topWeight", agescoretemplets.TopWeight.ToString(), false);
            }
            if (agescoretemplets.Grade != null)//检测agescoretemplets.grade是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "grade", agescoretemplets.Grade.ToString(), false);
            }
            if (!string.IsNullOrEmpty(agescoretemplets.Rank))//检测agescoretemplets.rank是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "rank", agescoretemplets.Rank, true);
            }
            if (!string.IsNullOrEmpty(agescoretemplets.Result))//检测agescoretemplets.result是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "result", agescoretemplets.Result, true);
            }
            if (!string.IsNullOrEmpty(agescoretemplets.P_ES))//检测agescoretemplets.ES是否不为空
            {
                sqlWhere = AccessSqlStringJoin.whereSqlStringJoin(sqlWhere, "ES", agescoretemplets.P_ES, true);
            }

            //组装sql查询语句
            string sql = "SELECT * FROM agescoretemplets";
            // No ORDER BY is added, so the list comes back in whatever order the database returns
            // the rows.
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sql = sql + " WHERE " + sqlWhere;
            }
            //执行查询语句，获得OleDbDataReader对象
            OleDbDataReader reader = AccessOperateTool.dataReader(sql, oleDbConnection);
            // tempAgescoretemplets is given a fresh object for each row, so every list entry is a
            // separate instance even though one variable is reused.
            Agescoretemplets tempAgescoretemplets;
            // A null reader leaves agescoretempletsList null, which callers cannot tell apart from
            // a null argument.
            if (reader != null)
            {
                agescoretempletsList = new List<Agescoretemplets>();
                while (reader.Read())
                {
                    tempAgescoretemplets = new Agescoretemplets();
                    // A database null comes back as DBNull.Value, whose ToString is the empty
                    // string. The IsNullOrEmpty test is what skips null columns; the != null test
                    // alone would let them through to the typed read. Each column is looked up by
                    // name twice, once for the check and once through GetOrdinal.
                    if (reader["id"] != null && !string.IsNullOrEmpty(reader["id"].ToString()))//检测反射到的数据的id是否不为null或内容为空字符串
                    {
                        // GetInt32 performs no conversion, so the id and itemId columns must hold
                        // 32-bit integers. Any other stored type throws InvalidCastException while
                        // reading.
                        tempAgescoretemplets.Id = reader.GetInt32(reader.GetOrdinal("id"));
                    }

                    if (reader["itemId"] != null && !string.IsNullOrEmpty(reader["itemId"].ToString()))//检测反射到的数据的itemId是否不为null或内容为空字符串
                    {
                        tempAgescoretemplets.ItemId = reader.GetInt32(reader.GetOrdinal("itemId"));
                    }

                    if (reader["lowerAge"] != null && !string.IsNullOrEmpty(reader["lowerAge"].ToString()))//检测反射到的数据的lowerAge是否不为null或内容为空字符串
                    {
                        // GetFloat also performs no conversion, so lowerAge and every numeric
                        // column after it up to grade must be single-precision in the table for
                        // these reads to succeed.
                        tempAgescoretemplets.LowerAge = reader.GetFloat(reader.GetOrdinal("lowerAge"));
                    }

                    if (reader["topAge"] != null && !string.IsNullOrEmpty(reader["topAge"].ToString()))//检测反射到的数据的topAge是否不为null或内容为空字符串
                    {
                        tempAgescoretemplets.TopAge = reader.GetFloat(reader.GetOrdinal("topAge"));
                    }

                    if (reader["sex"] != null && !string.IsNullOrEmpty(reader["sex"].ToString()))//检测反射到的数据的sex是否不为null或内容为空字符串
                    {
                        // For text columns the check also skips stored empty strings. A null and
                        // an empty value both come back as a null property, which matches how the
                        // write methods treat empty text.
                        tempAgescoretemplets.Sex = reader.GetString(reader.GetOrdinal("sex"));
                    }

                    if (reader["lowerScore"] != null && !string.IsNullOrEmpty(reader["lowerScore"].ToString()))//检测反射到的数据的lowerScore是否不为null或内容为空字符串
                    {
                        tempAgescoretemplets.LowerScore = reader.GetFloat(reader.GetOrdinal("lowerScore"));
                    }

                    if (reader["topScore"] != null && !string.IsNullOrEmpty(reader["topScore"].ToString()))//检测反射到的数据的topScore是否不为null或内容为空字符串
                    {
                        tempAgescoretemplets.TopScore = reader.GetFloat(reader.GetOrdinal("topScore"));
                    }

                    if (reader["lowerWeight"] != null && !string.IsNullOrEmpty(reader["lowerWeight"].ToString()))//检测反射到的数据的lowerWeight是否不为null或内容为空字符串
                    {
                        tempAgescoretemplets.LowerWeight = reader.GetFloat(reader.GetOrdinal("lowerWeight"));
                    }

                    if (reader["topWeight"] != null && !string.IsNullOrEmpty(reader["topWeight"].ToString()))//检测反射到的数据的topWeight是否不为null或内容为空字符串
                    {
                        tempAgescoretemplets.TopWeight = reader.GetFloat(reader.GetOrdinal("topWeight"));
                    }

                    if (reader["grade"] != null && !string.IsNullOrEmpty(reader["grade"].ToString()))//检测反射到的数据的grade是否不为null或内容为空字符串
                    {
                        tempAgescoretemplets.Grade = reader.GetFloat(reader.GetOrdinal("grade"));
                    }

                    if (reader["rank"] != null && !string.IsNullOrEmpty(reader["rank"].ToString()))//检测反射到的数据的rank是否不为null或内容为空字符串
                    {
                        tempAgescoretemplets.Rank = reader.GetString(reader.GetOrdinal("rank"));
                    }

                    if (reader["result"] != null && !string.IsNullOrEmpty(reader["result"].ToString()))//检测反射到的数据的result是否不为null或内容为空字符串
                    {
                        tempAgescoretemplets.Result = reader.GetString(reader.GetOrdinal("result"));
                    }

                    // The ES column is read into P_ES, the same mapping the write methods use.
                    if (reader["ES"] != null && !string.IsNullOrEmpty(reader["ES"].ToString()))//检测反射到的数据的ES是否不为null或内容为空字符串
                    {
                        tempAgescoretemplets.P_ES = reader.GetString(reader.GetOrdinal("ES"));
                    }


                    //将当前数据添加到集合中
                    agescoretempletsList.Add(tempAgescoretemplets);
                }
                //关闭OleDbDataReader
                reader.Close();
            }
            // The list holds one entry per row read. Fields that were null or empty in the
            // database stay null on their objects.
            return agescoretempletsList;

        }
    }
}
