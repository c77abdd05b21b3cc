/*
 * Maps Studentscoretemplets entities to rows of the studentscoretemplets table over an OleDb
 * connection, building INSERT, DELETE, UPDATE and SELECT text by string concatenation. Every
 * method is static and takes an already open connection from its caller, so the class keeps no
 * state between calls. A field counts as set when it is non-null (nullable numbers) or non-empty
 * (strings); set fields become inserted columns, SET entries or filter terms, and unset fields are
 * left out. AccessSqlStringJoin builds the fragments, AccessOperateTool runs them, and reads copy
 * each row's columns back into a new entity. A second query overload returns one page of rows in
 * id order, optionally limited to one itemId.
 */
namespace com.eldenix.www.dao {
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Linq;
    using System.Text;
    using com.eldenix.www.biz;
    using com.eldenix.www.entity;
    using com.eldenix.www.tools;

    /// <summary>
    /// Every member is a static helper. The property P_ES is stored in the column named ES; every
    /// other property maps to the column with the same name and a lowercase first letter, such as
    /// LowerScore to lowerScore.
    /// </summary>
    internal class StudentscoretempletsDao {
        /// <summary>
        /// Inserts one row holding only the entity's set fields, so any column left out gets
        /// whatever default the table defines for it. Returns 0 without contacting the database
        /// when either argument is null or when no field is set; otherwise it returns the value
        /// that AccessOperateTool.executeNonQuery gives back.
        /// </summary>
        public static int addStudentscoretemplets(Studentscoretemplets studentscoretemplets, OleDbConnection oleDbConnection) {
            int returnValue = 0;
            if (studentscoretemplets == null || oleDbConnection == null) {
                return returnValue;
            }
            // The column list and the value list grow in lockstep, with one pair of calls per
            // field, so the nth column name always lines up with the nth value. A new field must
            // add both calls together, or every later value lands in the wrong column.
            string clumnString = null;
            string valueString = null;
            // Id is written only when the caller sets it, so a row can be inserted with or without
            // an explicit id.
            if (studentscoretemplets.Id != null) {
                clumnString = AccessSqlStringJoin.insertColumnsSqlStringJoin(clumnString, "id");
                valueString = AccessSqlStringJoin.insertValuesSqlStringJoin(valueString, studentscoretemplets.Id.ToString(), false);
            }
            if (studentscoretemplets.ItemId != null) {
                clumnString = AccessSqlStringJoin.insertColumnsSqlStringJoin(clumnString, "itemId");
                valueString = AccessSqlStringJoin.insertValuesSqlStringJoin(valueString, studentscoretemplets.ItemId.ToString(), false);
            }
            // Text fields pass true as the last argument and numeric fields pass false. Because an
            // empty string counts as unset, an empty text value is never inserted; that column is
            // simply left out.
            if (!string.IsNullOrEmpty(studentscoretemplets.GradeId)) {
                clumnString = AccessSqlStringJoin.insertColumnsSqlStringJoin(clumnString, "gradeId");
                valueString = AccessSqlStringJoin.insertValuesSqlStringJoin(valueString, studentscoretemplets.GradeId, true);
            }
            if (!string.IsNullOrEmpty(studentscoretemplets.Sex)) {
                clumnString = AccessSqlStringJoin.insertColumnsSqlStringJoin(clumnString, "sex");
                valueString = AccessSqlStringJoin.insertValuesSqlStringJoin(valueString, studentscoretemplets.Sex, true);
            }
            if (studentscoretemplets.LowerScore != null) {
                clumnString = AccessSqlStringJoin.insertColumnsSqlStringJoin(clumnString, "lowerScore");
                // The float is turned into text by ToString, which follows the current culture, so
                // the decimal separator written into the SQL depends on that culture.
                valueString = AccessSqlStringJoin.insertValuesSqlStringJoin(valueString, studentscoretemplets.LowerScore.ToString(), false);
            }
            if (studentscoretemplets.TopScore != null) {
                clumnString = AccessSqlStringJoin.insertColumnsSqlStringJoin(clumnString, "topScore");
                valueString = AccessSqlStringJoin.insertValuesSqlStringJoin(valueString, studentscoretemplets.TopScore.ToString(), false);
            }
            if (studentscoretemplets.LowerWeight != null) {
                clumnString = AccessSqlStringJoin.insertColumnsSqlStringJoin(clumnString, "lowerWeight");
                valueString = AccessSqlStringJoin.insertValuesSqlStringJoin(valueString, studentscoretemplets.LowerWeight.ToString(), false);
            }
            if (studentscoretemplets.TopWeight != null) {
                clumnString = AccessSqlStringJoin.insertColumnsSqlStringJoin(clumnString, "topWeight");
                valueString = AccessSqlStringJoin.insertValuesSqlStringJoin(valueString, studentscoretemplets.TopWeight.ToString(), false);
            }
            if (studentscoretemplets.Grade != null) {
                clumnString = AccessSqlStringJoin.insertColumnsSqlStringJoin(clumnString, "grade");
                valueString = AccessSqlStringJoin.insertValuesSqlStringJoin(valueString, studentscoretemplets.Grade.ToString(), false);
            }
            if (!string.IsNullOrEmpty(studentscoretemplets.Rank)) {
                clumnString = AccessSqlStringJoin.insertColumnsSqlStringJoin(clumnString, "rank");
                valueString = AccessSqlStringJoin.insertValuesSqlStringJoin(valueString, studentscoretemplets.Rank, true);
            }
            if (!string.IsNullOrEmpty(studentscoretemplets.Result)) {
                clumnString = AccessSqlStringJoin.insertColumnsSqlStringJoin(clumnString, "result");
                valueString = AccessSqlStringJoin.insertValuesSqlStringJoin(valueString, studentscoretemplets.Result, true);
            }
            if (!string.IsNullOrEmpty(studentscoretemplets.P_ES)) {
                clumnString = AccessSqlStringJoin.insertColumnsSqlStringJoin(clumnString, "ES");
                valueString = AccessSqlStringJoin.insertValuesSqlStringJoin(valueString, studentscoretemplets.P_ES, true);
            }
            // With no set field there is nothing to insert, so no SQL is sent and the result stays
            // 0. Example: an entity with only ItemId and Sex set yields an INSERT that names
            // exactly the two columns itemId and sex, in that order.
            if (!string.IsNullOrEmpty(clumnString)) {
                String insertValuesSql = "INSERT INTO studentscoretemplets(" + clumnString + ") VALUES(" + valueString + ")";
                returnValue = AccessOperateTool.executeNonQuery(insertValuesSql, oleDbConnection);
            }
            return returnValue;
        }
        /// <summary>
        /// Deletes the rows picked out by a filter built from the entity's set fields, using the
        /// same field checks as the query and update filters. A null entity or a null connection
        /// returns 0 without running anything.
        /// </summary>
        public static int deleteStudentscoretemplets(Studentscoretemplets studentscoretemplets, OleDbConnection oleDbConnection) {
            int returnValue = 0;
            if (studentscoretemplets == null || oleDbConnection == null) {
                return returnValue;
            }
            string whereString = null;
            if (studentscoretemplets.Id != null) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "id", studentscoretemplets.Id.ToString(), false);
            }
            if (studentscoretemplets.ItemId != null) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "itemId", studentscoretemplets.ItemId.ToString(), false);
            }
            if (!string.IsNullOrEmpty(studentscoretemplets.GradeId)) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "gradeId", studentscoretemplets.GradeId, true);
            }
            if (!string.IsNullOrEmpty(studentscoretemplets.Sex)) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "sex", studentscoretemplets.Sex, true);
            }
            if (studentscoretemplets.LowerScore != null) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "lowerScore", studentscoretemplets.LowerScore.ToString(), false);
            }
            if (studentscoretemplets.TopScore != null) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "topScore", studentscoretemplets.TopScore.ToString(), false);
            }
            if (studentscoretemplets.LowerWeight != null) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "lowerWeight", studentscoretemplets.LowerWeight.ToString(), false);
            }
            if (studentscoretemplets.TopWeight != null) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "topWeight", studentscoretemplets.TopWeight.ToString(), false);
            }
            if (studentscoretemplets.Grade != null) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "grade", studentscoretemplets.Grade.ToString(), false);
            }
            if (!string.IsNullOrEmpty(studentscoretemplets.Rank)) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "rank", studentscoretemplets.Rank, true);
            }
            if (!string.IsNullOrEmpty(studentscoretemplets.Result)) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "result", studentscoretemplets.Result, true);
            }
            if (!string.IsNullOrEmpty(studentscoretemplets.P_ES)) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "ES", studentscoretemplets.P_ES, true);
            }
            // When no field is set, whereString stays null and the statement runs with no WHERE
            // clause, so it applies to every row in the table. Unlike the insert method, this
            // statement is always sent once both arguments are non-null.
            String deleteSql = "DELETE FROM studentscoretemplets";
            if (!string.IsNullOrEmpty(whereString)) {
                deleteSql += " WHERE " + whereString;
            }
            returnValue = AccessOperateTool.executeNonQuery(deleteSql, oleDbConnection);
            return returnValue;
        }
        /// <summary>
        /// Writes the set fields of studentscoretempletsUpdateInformation into the rows picked out
        /// by the set fields of studentscoretempletsCondition. Id is never written in the SET list;
        /// it appears only in the filter. updateNullValue controls the unset update fields: false
        /// leaves those columns unchanged, and true writes the null literal into each of them.
        /// </summary>
        public static int updateStudentscoretemplets(Studentscoretemplets studentscoretempletsCondition, Studentscoretemplets studentscoretempletsUpdateInformation, bool updateNullValue, OleDbConnection oleDbConnection) {
            int returnValue = 0;
            if (studentscoretempletsCondition == null || studentscoretempletsUpdateInformation == null || oleDbConnection == null) {
                return returnValue;
            }
            // Example: with updateNullValue false and only Rank set, the SET text holds just rank.
            // With updateNullValue true and the same input, it also sets itemId, gradeId, sex,
            // lowerScore, topScore, lowerWeight, topWeight, grade, result and ES to null, which is
            // ten entries in all.
            string setString = null;
            if (studentscoretempletsUpdateInformation.ItemId != null) {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "itemId", studentscoretempletsUpdateInformation.ItemId.ToString(), false);
            } else {
                if (updateNullValue) {
                    // The null marker is passed with the flag false for every column, text columns
                    // included. That matches how numeric values are passed.
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "itemId", "null", false);
                }
            }
            // An empty GradeId counts as unset here as well. So with updateNullValue true, an
            // empty string ends up as null in the table rather than as an empty value.
            if (!string.IsNullOrEmpty(studentscoretempletsUpdateInformation.GradeId)) {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "gradeId", studentscoretempletsUpdateInformation.GradeId, true);
            } else {
                if (updateNullValue) {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "gradeId", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(studentscoretempletsUpdateInformation.Sex)) {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "sex", studentscoretempletsUpdateInformation.Sex, true);
            } else {
                if (updateNullValue) {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "sex", "null", false);
                }
            }
            if (studentscoretempletsUpdateInformation.LowerScore != null) {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "lowerScore", studentscoretempletsUpdateInformation.LowerScore.ToString(), false);
            } else {
                if (updateNullValue) {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "lowerScore", "null", false);
                }
            }
            if (studentscoretempletsUpdateInformation.TopScore != null) {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "topScore", studentscoretempletsUpdateInformation.TopScore.ToString(), false);
            } else {
                if (updateNullValue) {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "topScore", "null", false);
                }
            }
            if (studentscoretempletsUpdateInformation.LowerWeight != null) {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "lowerWeight", studentscoretempletsUpdateInformation.LowerWeight.ToString(), false);
            } else {
                if (updateNullValue) {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "lowerWeight", "null", false);
                }
            }
            if (studentscoretempletsUpdateInformation.TopWeight != null) {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "topWeight", studentscoretempletsUpdateInformation.TopWeight.ToString(), false);
            } else {
                if (updateNullValue) {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "topWeight", "null", false);
                }
            }
            if (studentscoretempletsUpdateInformation.Grade != null) {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "grade", studentscoretempletsUpdateInformation.Grade.ToString(), false);
            } else {
                if (updateNullValue) {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "grade", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(studentscoretempletsUpdateInformation.Rank)) {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "rank", studentscoretempletsUpdateInformation.Rank, true);
            } else {
                if (updateNullValue) {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "rank", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(studentscoretempletsUpdateInformation.Result)) {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "result", studentscoretempletsUpdateInformation.Result, true);
            } else {
                if (updateNullValue) {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "result", "null", false);
                }
            }
            if (!string.IsNullOrEmpty(studentscoretempletsUpdateInformation.P_ES)) {
                setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "ES", studentscoretempletsUpdateInformation.P_ES, true);
            } else {
                if (updateNullValue) {
                    setString = AccessSqlStringJoin.updateSetSqlStringJoin(setString, "ES", "null", false);
                }
            }
            // The SET list can be empty only when updateNullValue is false and no update field is
            // set. In that case no SQL runs and the result is 0.
            if (!string.IsNullOrEmpty(setString)) {
                String updateSql = "UPDATE studentscoretemplets SET " + setString;
                // The filter is built only after a non-empty SET list exists. It uses the same
                // field checks as the delete and query methods, Id included.
                string whereString = null;
                if (studentscoretempletsCondition.Id != null) {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "id", studentscoretempletsCondition.Id.ToString(), false);
                }
                if (studentscoretempletsCondition.ItemId != null) {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "itemId", studentscoretempletsCondition.ItemId.ToString(), false);
                }
                if (!string.IsNullOrEmpty(studentscoretempletsCondition.GradeId)) {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "gradeId", studentscoretempletsCondition.GradeId, true);
                }
                if (!string.IsNullOrEmpty(studentscoretempletsCondition.Sex)) {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "sex", studentscoretempletsCondition.Sex, true);
                }
                if (studentscoretempletsCondition.LowerScore != null) {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "lowerScore", studentscoretempletsCondition.LowerScore.ToString(), false);
                }
                if (studentscoretempletsCondition.TopScore != null) {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "topScore", studentscoretempletsCondition.TopScore.ToString(), false);
                }
                if (studentscoretempletsCondition.LowerWeight != null) {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "lowerWeight", studentscoretempletsCondition.LowerWeight.ToString(), false);
                }
                if (studentscoretempletsCondition.TopWeight != null) {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "topWeight", studentscoretempletsCondition.TopWeight.ToString(), false);
                }
                if (studentscoretempletsCondition.Grade != null) {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "grade", studentscoretempletsCondition.Grade.ToString(), false);
                }
                if (!string.IsNullOrEmpty(studentscoretempletsCondition.Rank)) {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "rank", studentscoretempletsCondition.Rank, true);
                }
                if (!string.IsNullOrEmpty(studentscoretempletsCondition.Result)) {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "result", studentscoretempletsCondition.Result, true);
                }
                if (!string.IsNullOrEmpty(studentscoretempletsCondition.P_ES)) {
                    whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "ES", studentscoretempletsCondition.P_ES, true);
                }
                // A condition entity with no set field leaves whereString null, so the update
                // applies to every row of the table.
                if (!string.IsNullOrEmpty(whereString)) {
                    updateSql += " WHERE " + whereString;
                }
                returnValue = AccessOperateTool.executeNonQuery(updateSql, oleDbConnection);

            }
            return returnValue;
        }
        /// <summary>
        /// Reads every row picked out by the filter built from the entity's set fields and returns
        /// one new entity per row. It returns null when an argument is null or when
        /// AccessOperateTool.dataReader returns null, and an empty list when no row matches;
        /// callers must tell these two results apart.
        /// </summary>
        public static List<Studentscoretemplets> queryStudentscoretemplets(Studentscoretemplets studentscoretemplets, OleDbConnection oleDbConnection) {
            List<Studentscoretemplets> returnValue = null;
            if (studentscoretemplets == null || oleDbConnection == null) {
                return returnValue;
            }
            string whereString = null;
            if (studentscoretemplets.Id != null) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "id", studentscoretemplets.Id.ToString(), false);
            }
            if (studentscoretemplets.ItemId != null) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "itemId", studentscoretemplets.ItemId.ToString(), false);
            }
            if (!string.IsNullOrEmpty(studentscoretemplets.GradeId)) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "gradeId", studentscoretemplets.GradeId, true);
            }
            if (!string.IsNullOrEmpty(studentscoretemplets.Sex)) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "sex", studentscoretemplets.Sex, true);
            }
            if (studentscoretemplets.LowerScore != null) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "lowerScore", studentscoretemplets.LowerScore.ToString(), false);
            }
            if (studentscoretemplets.TopScore != null) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "topScore", studentscoretemplets.TopScore.ToString(), false);
            }
            if (studentscoretemplets.LowerWeight != null) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "lowerWeight", studentscoretemplets.LowerWeight.ToString(), false);
            }
            if (studentscoretemplets.TopWeight != null) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "topWeight", studentscoretemplets.TopWeight.ToString(), false);
            }
            if (studentscoretemplets.Grade != null) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "grade", studentscoretemplets.Grade.ToString(), false);
            }
            if (!string.IsNullOrEmpty(studentscoretemplets.Rank)) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "rank", studentscoretemplets.Rank, true);
            }
            if (!string.IsNullOrEmpty(studentscoretemplets.Result)) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "result", studentscoretemplets.Result, true);
            }
            if (!string.IsNullOrEmpty(studentscoretemplets.P_ES)) {
                whereString = AccessSqlStringJoin.whereSqlStringJoin(whereString, "ES", studentscoretemplets.P_ES, true);
            }
            // With no set field the statement has no WHERE clause and returns the whole table. No
            // ORDER BY is added, so the rows come in whatever order the database returns them.
            String queryOneSql = "SELECT * FROM studentscoretemplets";
            if (!string.IsNullOrEmpty(whereString)) {
                queryOneSql += " WHERE " + whereString;
            }
            OleDbDataReader dataReader = AccessOperateTool.dataReader(queryOneSql, oleDbConnection);
            if (dataReader != null) {
                returnValue = new List<Studentscoretemplets>();
                // A column is copied only when its value is neither null nor empty as text. A
                // database null arrives as DBNull, whose ToString is empty, so the property keeps
                // its default; empty text columns are skipped the same way.
                while (dataReader.Read()) {
                    Studentscoretemplets studentscoretempletsResult = new Studentscoretemplets();
                    if (dataReader["id"] != null && !string.IsNullOrEmpty(dataReader["id"].ToString())) {
                        // Each typed getter needs the stored column type to match it: GetInt32 for
                        // id and itemId, GetFloat for the score, weight and grade columns, and
                        // GetString for the rest. A different stored type makes the getter throw
                        // InvalidCastException.
                        studentscoretempletsResult.Id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
                    }
                    if (dataReader["itemId"] != null && !string.IsNullOrEmpty(dataReader["itemId"].ToString())) {
                        studentscoretempletsResult.ItemId = dataReader.GetInt32(dataReader.GetOrdinal("itemId"));
                    }
                    if (dataReader["gradeId"] != null && !string.IsNullOrEmpty(dataReader["gradeId"].ToString())) {
                        studentscoretempletsResult.GradeId = dataReader.GetString(dataReader.GetOrdinal("gradeId"));
                    }
                    if (dataReader["sex"] != null && !string.IsNullOrEmpty(dataReader["sex"].ToString())) {
                        studentscoretempletsResult.Sex = dataReader.GetString(dataReader.GetOrdinal("sex"));
                    }
                    if (dataReader["lowerScore"] != null && !string.IsNullOrEmpty(dataReader["lowerScore"].ToString())) {
                        studentscoretempletsResult.LowerScore = dataReader.GetFloat(dataReader.GetOrdinal("lowerScore"));
                    }
                    if (dataReader["topScore"] != null && !string.IsNullOrEmpty(dataReader["topScore"].ToString())) {
                        studentscoretempletsResult.TopScore = dataReader.GetFloat(dataReader.GetOrdinal("topScore"));
                    }
                    if (dataReader["lowerWeight"] != null && !string.IsNullOrEmpty(dataReader["lowerWeight"].ToString())) {
                        studentscoretempletsResult.LowerWeight = dataReader.GetFloat(dataReader.GetOrdinal("lowerWeight"));
                    }
                    if (dataReader["topWeight"] != null && !string.IsNullOrEmpty(dataReader["topWeight"].ToString())) {
                        studentscoretempletsResult.TopWeight = dataReader.GetFloat(dataReader.GetOrdinal("topWeight"));
                    }
                    if (dataReader["grade"] != null && !string.IsNullOrEmpty(dataReader["grade"].ToString())) {
                        studentscoretempletsResult.Grade = dataReader.GetFloat(dataReader.GetOrdinal("grade"));
                    }
                    if (dataReader["rank"] != null && !string.IsNullOrEmpty(dataReader["rank"].ToString())) {
                        studentscoretempletsResult.Rank = dataReader.GetString(dataReader.GetOrdinal("rank"));
                    }
                    if (dataReader["result"] != null && !string.IsNullOrEmpty(dataReader["result"].ToString())) {
                        studentscoretempletsResult.Result = dataReader.GetString(dataReader.GetOrdinal("result"));
                    }
                    if (dataReader["ES"] != null && !string.IsNullOrEmpty(dataReader["ES"].ToString())) {
                        studentscoretempletsResult.P_ES = dataReader.GetString(dataReader.GetOrdinal("ES"));
                    }
                    // The entity is added even when every column was skipped, so the list holds
                    // exactly one entry per row read.
                    returnValue.Add(studentscoretempletsResult);
                }
                // Closing the reader releases it. The connection is left open because the caller
                // owns it.
                dataReader.Close();
            }
            return returnValue;
        }
        /// <summary>
        /// Returns one page of at most onePageInfoCnt rows in ascending id order, limited to itemId
        /// equal to testItemID when that is given. Pages are numbered from 1. A null connection, or
        /// a page number or page size of zero or less, returns null without querying.
        /// </summary>
        public static List<Studentscoretemplets> queryStudentscoretemplets(int? testItemID,OleDbConnection oleDbConnection, int currentQueryPage, int onePageInfoCnt) {
            List<Studentscoretemplets> returnValue = null;
            if (oleDbConnection == null || currentQueryPage<=0 || onePageInfoCnt<=0) {
                return returnValue;
            }
            String queryOneSql;
            // The first page has nothing to skip, so it takes the TOP n rows in id order directly.
            if (currentQueryPage==1) {
                queryOneSql = "SELECT TOP " + onePageInfoCnt + " * FROM studentscoretemplets";
                if (testItemID != null) {
                    // The itemId filter is appended before the ORDER BY text, because the WHERE
                    // clause must come before the ORDER BY clause in the statement.
                    queryOneSql += " WHERE itemId="+testItemID.Value;
                }
                queryOneSql += " order by id asc";
            } else {
                // Later pages skip rows by id rather than by an offset. The inner query takes the
                // first (page-1)*size ids in order, max picks the last of those, and the outer
                // query takes the next size rows with a larger id. Example: page 3 with 10 rows
                // per page takes the first 20 ids; if their max is 57, the result is the TOP 10
                // rows with id above 57.
                if (testItemID!=null) {
                    // The itemId filter appears in both the inner and the outer query, so the
                    // skipped ids and the returned rows come from the same subset. Dropping either
                    // copy would count or return rows that belong to other items.
                    queryOneSql = "SELECT TOP " + onePageInfoCnt + " * FROM studentscoretemplets WHERE id > (select max(id) from (select top " + ((currentQueryPage - 1) * onePageInfoCnt) + " id from studentscoretemplets where itemId="+ testItemID.Value + " order by id asc)) and itemId="+ testItemID.Value + " ORDER BY id asc;";
                } else {
                    // Paging by id needs the id values to be distinct, because rows are told apart
                    // only by id. A page past the end gives an empty list: the inner query then
                    // covers every row, so no id is larger than its max.
                    queryOneSql = "SELECT TOP " + onePageInfoCnt + " * FROM studentscoretemplets WHERE id > (select max(id) from (select top " + ((currentQueryPage - 1) * onePageInfoCnt) + " id from studentscoretemplets order by id asc)) ORDER BY id asc;";
                }
            }
            OleDbDataReader dataReader = AccessOperateTool.dataReader(queryOneSql, oleDbConnection);
            if (dataReader != null) {
                returnValue = new List<Studentscoretemplets>();
                // Rows are mapped with the same checks and typed getters as in the filtered query
                // overload, so the same column types are required.
                while (dataReader.Read()) {
                    Studentscoretemplets studentscoretempletsResult = new Studentscoretemplets();
                    if (dataReader["id"] != null && !string.IsNullOrEmpty(dataReader["id"].ToString())) {
                        studentscoretempletsResult.Id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
                    }
                    if (dataReader["itemId"] != null && !string.IsNullOrEmpty(dataReader["itemId"].ToString())) {
                        studentscoretempletsResult.ItemId = dataReader.GetInt32(dataReader.GetOrdinal("itemId"));
                    }
                    if (dataReader["gradeId"] != null && !string.IsNullOrEmpty(dataReader["gradeId"].ToString())) {
                        studentscoretempletsResult.GradeId = dataReader.GetString(dataReader.GetOrdinal("gradeId"));
                    }
                    if (dataReader["sex"] != null && !string.IsNullOrEmpty(dataReader["sex"].ToString())) {
                        studentscoretempletsResult.Sex = dataReader.GetString(dataReader.GetOrdinal("sex"));
                    }
                    if (dataReader["lowerScore"] != null && !string.IsNullOrEmpty(dataReader["lowerScore"].ToString())) {
                        studentscoretempletsResult.LowerScore = dataReader.GetFloat(dataReader.GetOrdinal("lowerScore"));
                    }
                    if (dataReader["topScore"] != null && !string.IsNullOrEmpty(dataReader["topScore"].ToString())) {
                        studentscoretempletsResult.TopScore = dataReader.GetFloat(dataReader.GetOrdinal("topScore"));
                    }
                    if (dataReader["lowerWeight"] != null && !string.IsNullOrEmpty(dataReader["lowerWeight"].ToString())) {
                        studentscoretempletsResult.LowerWeight = dataReader.GetFloat(dataReader.GetOrdinal("lowerWeight"));
                    }
                    if (dataReader["topWeight"] != null && !string.IsNullOrEmpty(dataReader["topWeight"].ToString())) {
                        studentscoretempletsResult.TopWeight = dataReader.GetFloat(dataReader.GetOrdinal("topWeight"));
                    }
                    if (dataReader["grade"] != null && !string.IsNullOrEmpty(dataReader["grade"].ToString())) {
                        studentscoretempletsResult.Grade = dataReader.GetFloat(dataReader.GetOrdinal("grade"));
                    }
                    if (dataReader["rank"] != null && !string.IsNullOrEmpty(dataReader["rank"].ToString())) {
                        studentscoretempletsResult.Rank = dataReader.GetString(dataReader.GetOrdinal("rank"));
                    }
                    if (dataReader["result"] != null && !string.IsNullOrEmpty(dataReader["result"].ToString())) {
                        studentscoretempletsResult.Result = dataReader.GetString(dataReader.GetOrdinal("result"));
                    }
                    if (dataReader["ES"] != null && !string.IsNullOrEmpty(dataReader["ES"].ToString())) {
                        studentscoretempletsResult.P_ES = dataReader.GetString(dataReader.GetOrdinal("ES"));
                    }
                    returnValue.Add(studentscoretempletsResult);
                }
                // As in the other query, a null reader leaves the result null, and a query that
                // matches no rows returns an empty list.
                dataReader.Close();
            }
            return returnValue;
        }
    }
}
