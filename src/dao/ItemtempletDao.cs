/*
 * Reads and writes rows in a family of Access tables whose names are "itemtemplet" followed by a
 * numeric item ID; every table has the same 19 columns and maps onto one Itemtemplet object. The
 * insert, delete, update and filtered query methods turn an Itemtemplet into SQL text by walking
 * its properties in one fixed column order. A property counts as present when a string is
 * non-empty or a nullable number or date has a value. The AccessSqlStringJoin helpers grow that
 * text, and AccessOperateTool runs it on the caller's OleDbConnection. The query methods map
 * reader rows back onto new Itemtemplet objects. The multi-table lookup joins up to ten tables in
 * one statement and calls back into the single-table query when it has to.
 */
namespace com.eldenix.www.dao
{
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using com.eldenix.www.biz;
    using com.eldenix.www.entity;
    using com.eldenix.www.tools;

    /// <summary>
    /// Every member is static and the class has no fields, so separate calls share nothing except
    /// the connection the caller passes in each time.
    /// </summary>
    internal class ItemtempletDao
    {
        /// <summary>
        /// Inserts one row into table itemtemplet&lt;itemID&gt;. Only present properties become
        /// columns, so absent ones take whatever the table supplies for omitted columns. Returns
        /// whatever executeNonQuery reports, or 0 when the guard rejects the arguments or no
        /// property is present.
        /// </summary>
        public static int addItemtemplet(Itemtemplet itemtemplet, OleDbConnection oleDbConnection, int? itemID)
        {
            // Starts at 0 so that both the early exit and the skipped insert of an empty object
            // report zero to the caller.
            int affectedRows = 0;
            // A null entity, a null connection or an itemID without a value ends the call before
            // any SQL is built; callers cannot tell this apart from an insert that touched
            // nothing.
            if ((((itemtemplet == null) || (oleDbConnection == null)) || !itemID.HasValue))
            {
                return affectedRows;
            }
            // Both strings start null and are handed back into every helper call, which returns
            // the extended text, so the first present property starts each list.
            string colstr = null;
            string values = null;
            // String properties are tested with IsNullOrEmpty, so an empty string is treated
            // exactly like null and is never written. Every string column is passed with the flag
            // true.
            if (!string.IsNullOrEmpty(itemtemplet.Id))
            {
                // The column helper and the value helper are always called as a pair in the same
                // block, which keeps the n-th name in colstr aligned with the n-th value in
                // values; adding a column means adding both calls together.
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "id");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.Id, true);
            }
            // Nullable numbers are tested with HasValue, so a score of 0 is still written. They
            // are passed as text with the flag false, unlike the string columns.
            if (itemtemplet.Score.HasValue)
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "score");
                // Score.ToString() formats with the current culture, so the decimal separator in
                // the generated value follows the machine's regional settings.
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.Score.ToString(), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Unit))
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "unit");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.Unit, true);
            }
            if (itemtemplet.Grade.HasValue)
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "grade");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.Grade.ToString(), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Rank))
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "rank");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.Rank, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Result))
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "result");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.Result, true);
            }
            // The entity property P_ES is stored in the column named ES; the same mapping is used
            // by every method in this class.
            if (!string.IsNullOrEmpty(itemtemplet.P_ES))
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "ES");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.P_ES, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.GradeFlag))
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "gradeFlag");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.GradeFlag, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.InterimLog))
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "interimLog");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.InterimLog, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Abnormal))
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "abnormal");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.Abnormal, true);
            }
            // Weight follows the same numeric path as Score and Grade: present when it has a
            // value, formatted with ToString, and passed with the flag false.
            if (itemtemplet.Weight.HasValue)
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "weight");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.Weight.ToString(), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Upload))
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "upload");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.Upload, true);
            }
            // Date values are wrapped in # delimiters here, the Access SQL date literal form, and
            // are then passed with the false flag like numbers.
            if (itemtemplet.ScoreUpdateTime.HasValue)
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "scoreUpdateTime");
                // The pattern uses a 24-hour clock and keeps whole seconds only, so any fractional
                // seconds on the DateTime are dropped from the stored value.
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, ("#" + itemtemplet.ScoreUpdateTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#"), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.MustSelectFlag))
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "mustSelectFlag");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.MustSelectFlag, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.TestTeacher))
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "testTeacher");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.TestTeacher, true);
            }
            // TestTime is formatted exactly like ScoreUpdateTime, so both date columns round-trip
            // through the same literal pattern.
            if (itemtemplet.TestTime.HasValue)
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "testTime");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, ("#" + itemtemplet.TestTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#"), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.TestAddress))
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "testAddress");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.TestAddress, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.TestInstrument))
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "testInstrument");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.TestInstrument, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.TestMode))
            {
                colstr = AccessSqlStringJoin.insertColumnsSqlStringJoin(colstr, "testMode");
                values = AccessSqlStringJoin.insertValuesSqlStringJoin(values, itemtemplet.TestMode, true);
            }
            // When no property is present, colstr is still null, no INSERT is sent and 0 is
            // returned.
            if (!string.IsNullOrEmpty(colstr))
            {
                // The nullable itemID concatenates as its digits, so itemID 12 targets table
                // itemtemplet12. Columns appear in this method's fixed order; for example, with
                // only Id and Score set, the list holds id and then score.
                string sql = "INSERT INTO itemtemplet" + itemID + "(" + colstr + ") VALUES(" + values + ")";
                // The helper's return value is passed straight back as this method's result.
                affectedRows = AccessOperateTool.executeNonQuery(sql, oleDbConnection);
            }
            return affectedRows;
        }

        /// <summary>
        /// Deletes the rows of itemtemplet&lt;itemID&gt; that match the present properties of the
        /// given object. The properties are turned into one condition by whereSqlStringJoin, using
        /// the same column order and flags as the insert.
        /// </summary>
        public static int deleteItemtemplet(Itemtemplet itemtemplet, OleDbConnection oleDbConnection, int? itemID)
        {
            int affectedRows = 0;
            if ((((itemtemplet == null) || (oleDbConnection == null)) || !itemID.HasValue))
            {
                // Returns 0 without touching the database when the entity or connection is null or
                // itemID has no value.
                return affectedRows;
            }
            // Stays null when the object has no present property, which changes the statement
            // built below.
            string whereStr = null;
            if (!string.IsNullOrEmpty(itemtemplet.Id))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "id", itemtemplet.Id, true);
            }
            if (itemtemplet.Score.HasValue)
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "score", itemtemplet.Score.ToString(), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Unit))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "unit", itemtemplet.Unit, true);
            }
            if (itemtemplet.Grade.HasValue)
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "grade", itemtemplet.Grade.ToString(), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Rank))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "rank", itemtemplet.Rank, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Result))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "result", itemtemplet.Result, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.P_ES))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "ES", itemtemplet.P_ES, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.GradeFlag))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "gradeFlag", itemtemplet.GradeFlag, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.InterimLog))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "interimLog", itemtemplet.InterimLog, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Abnormal))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "abnormal", itemtemplet.Abnormal, true);
            }
            if (itemtemplet.Weight.HasValue)
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "weight", itemtemplet.Weight.ToString(), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Upload))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "upload", itemtemplet.Upload, true);
            }
            if (itemtemplet.ScoreUpdateTime.HasValue)
            {
                // The date literal is built in the same way as in the insert, so a date filter
                // only matches stored values that are equal to the whole second.
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "scoreUpdateTime", ("#" + itemtemplet.ScoreUpdateTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#"), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.MustSelectFlag))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "mustSelectFlag", itemtemplet.MustSelectFlag, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.TestTeacher))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testTeacher", itemtemplet.TestTeacher, true);
            }
            if (itemtemplet.TestTime.HasValue)
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testTime", ("#" + itemtemplet.TestTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#"), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.TestAddress))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testAddress", itemtemplet.TestAddress, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.TestInstrument))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testInstrument", itemtemplet.TestInstrument, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.TestMode))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testMode", itemtemplet.TestMode, true);
            }
            // With no present property the statement keeps no WHERE clause, so an all-empty
            // Itemtemplet deletes every row of that table. Callers must set at least one property
            // to narrow the delete.
            string sql = "DELETE FROM itemtemplet" + itemID;
            if (!string.IsNullOrEmpty(whereStr))
            {
                sql = sql + " WHERE " + whereStr;
            }
            // Unlike the insert, this runs in every case that passed the guard, including the
            // unfiltered case above.
            affectedRows = AccessOperateTool.executeNonQuery(sql, oleDbConnection);
            return affectedRows;
        }

        /// <summary>
        /// Updates rows of itemtemplet&lt;itemID&gt;. Rows are chosen by the present properties of
        /// itemtempletCondition, and new values come from itemtempletUpdateInformation. When
        /// updateNullValue is false, absent update properties leave their columns alone. When it is
        /// true, every absent property is written as null, so all 19 columns appear in the SET
        /// list.
        /// </summary>
        public static int updateItemtemplet(Itemtemplet itemtempletCondition, Itemtemplet itemtempletUpdateInformation, bool updateNullValue, OleDbConnection oleDbConnection, int? itemID)
        {
            int affectedRows = 0;
            // All four arguments are needed; if either entity or the connection is null, or itemID
            // has no value, the method returns 0 without running SQL.
            if ((((itemtempletCondition == null) || (itemtempletUpdateInformation == null)) || ((oleDbConnection == null) || !itemID.HasValue)))
            {
                return affectedRows;
            }
            // Collects the SET assignments. Each present property adds one assignment; otherwise
            // the else branch adds a null assignment only when updateNullValue is true.
            string setStr = null;
            if (!string.IsNullOrEmpty(itemtempletUpdateInformation.Id))
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "id", itemtempletUpdateInformation.Id, true);
            }
            else if (updateNullValue)
            {
                // The word null is passed with the same false flag used for numbers, as opposed to
                // the true flag used for text. With updateNullValue true, an update object without
                // Id also assigns null to the id column of every matched row.
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "id", "null", false);
            }
            if (itemtempletUpdateInformation.Score.HasValue)
            {
                // Score is formatted with the current culture, just as in the insert and delete
                // filters.
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "score", itemtempletUpdateInformation.Score.ToString(), false);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "score", "null", false);
            }
            if (!string.IsNullOrEmpty(itemtempletUpdateInformation.Unit))
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "unit", itemtempletUpdateInformation.Unit, true);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "unit", "null", false);
            }
            if (itemtempletUpdateInformation.Grade.HasValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "grade", itemtempletUpdateInformation.Grade.ToString(), false);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "grade", "null", false);
            }
            if (!string.IsNullOrEmpty(itemtempletUpdateInformation.Rank))
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "rank", itemtempletUpdateInformation.Rank, true);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "rank", "null", false);
            }
            if (!string.IsNullOrEmpty(itemtempletUpdateInformation.Result))
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "result", itemtempletUpdateInformation.Result, true);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "result", "null", false);
            }
            if (!string.IsNullOrEmpty(itemtempletUpdateInformation.P_ES))
            {
                // The update object's P_ES goes to column ES, matching the insert mapping.
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "ES", itemtempletUpdateInformation.P_ES, true);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "ES", "null", false);
            }
            if (!string.IsNullOrEmpty(itemtempletUpdateInformation.GradeFlag))
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "gradeFlag", itemtempletUpdateInformation.GradeFlag, true);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "gradeFlag", "null", false);
            }
            if (!string.IsNullOrEmpty(itemtempletUpdateInformation.InterimLog))
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "interimLog", itemtempletUpdateInformation.InterimLog, true);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "interimLog", "null", false);
            }
            if (!string.IsNullOrEmpty(itemtempletUpdateInformation.Abnormal))
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "abnormal", itemtempletUpdateInformation.Abnormal, true);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "abnormal", "null", false);
            }
            if (itemtempletUpdateInformation.Weight.HasValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "weight", itemtempletUpdateInformation.Weight.ToString(), false);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "weight", "null", false);
            }
            if (!string.IsNullOrEmpty(itemtempletUpdateInformation.Upload))
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "upload", itemtempletUpdateInformation.Upload, true);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "upload", "null", false);
            }
            if (itemtempletUpdateInformation.ScoreUpdateTime.HasValue)
            {
                // Date assignments reuse the # literal and the seconds-precision pattern, so the
                // stored time loses any fractional seconds.
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "scoreUpdateTime", ("#" + itemtempletUpdateInformation.ScoreUpdateTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#"), false);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "scoreUpdateTime", "null", false);
            }
            if (!string.IsNullOrEmpty(itemtempletUpdateInformation.MustSelectFlag))
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "mustSelectFlag", itemtempletUpdateInformation.MustSelectFlag, true);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "mustSelectFlag", "null", false);
            }
            if (!string.IsNullOrEmpty(itemtempletUpdateInformation.TestTeacher))
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "testTeacher", itemtempletUpdateInformation.TestTeacher, true);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "testTeacher", "null", false);
            }
            if (itemtempletUpdateInformation.TestTime.HasValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "testTime", ("#" + itemtempletUpdateInformation.TestTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#"), false);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "testTime", "null", false);
            }
            if (!string.IsNullOrEmpty(itemtempletUpdateInformation.TestAddress))
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "testAddress", itemtempletUpdateInformation.TestAddress, true);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "testAddress", "null", false);
            }
            if (!string.IsNullOrEmpty(itemtempletUpdateInformation.TestInstrument))
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "testInstrument", itemtempletUpdateInformation.TestInstrument, true);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "testInstrument", "null", false);
            }
            if (!string.IsNullOrEmpty(itemtempletUpdateInformation.TestMode))
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "testMode", itemtempletUpdateInformation.TestMode, true);
            }
            else if (updateNullValue)
            {
                setStr = AccessSqlStringJoin.updateSetSqlStringJoin(setStr, "testMode", "null", false);
            }
            // setStr can only be empty when updateNullValue is false and no update property is
            // present. In that case no statement is sent and the result is 0, regardless of the
            // condition object.
            if (!string.IsNullOrEmpty(setStr))
            {
                string sql = "UPDATE itemtemplet" + itemID + " SET " + setStr;
                // The WHERE clause is built only from the condition object. Its present properties
                // are combined by the same helper the delete and query methods use.
                string whereStr = null;
                if (!string.IsNullOrEmpty(itemtempletCondition.Id))
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "id", itemtempletCondition.Id, true);
                }
                // A condition Score of 0 still filters, because numbers are tested with HasValue
                // rather than compared with zero.
                if (itemtempletCondition.Score.HasValue)
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "score", itemtempletCondition.Score.ToString(), false);
                }
                if (!string.IsNullOrEmpty(itemtempletCondition.Unit))
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "unit", itemtempletCondition.Unit, true);
                }
                if (itemtempletCondition.Grade.HasValue)
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "grade", itemtempletCondition.Grade.ToString(), false);
                }
                if (!string.IsNullOrEmpty(itemtempletCondition.Rank))
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "rank", itemtempletCondition.Rank, true);
                }
                if (!string.IsNullOrEmpty(itemtempletCondition.Result))
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "result", itemtempletCondition.Result, true);
                }
                if (!string.IsNullOrEmpty(itemtempletCondition.P_ES))
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "ES", itemtempletCondition.P_ES, true);
                }
                if (!string.IsNullOrEmpty(itemtempletCondition.GradeFlag))
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "gradeFlag", itemtempletCondition.GradeFlag, true);
                }
                if (!string.IsNullOrEmpty(itemtempletCondition.InterimLog))
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "interimLog", itemtempletCondition.InterimLog, true);
                }
                if (!string.IsNullOrEmpty(itemtempletCondition.Abnormal))
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "abnormal", itemtempletCondition.Abnormal, true);
                }
                if (itemtempletCondition.Weight.HasValue)
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "weight", itemtempletCondition.Weight.ToString(), false);
                }
                if (!string.IsNullOrEmpty(itemtempletCondition.Upload))
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "upload", itemtempletCondition.Upload, true);
                }
                if (itemtempletCondition.ScoreUpdateTime.HasValue)
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "scoreUpdateTime", ("#" + itemtempletCondition.ScoreUpdateTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#"), false);
                }
                if (!string.IsNullOrEmpty(itemtempletCondition.MustSelectFlag))
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "mustSelectFlag", itemtempletCondition.MustSelectFlag, true);
                }
                if (!string.IsNullOrEmpty(itemtempletCondition.TestTeacher))
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testTeacher", itemtempletCondition.TestTeacher, true);
                }
                if (itemtempletCondition.TestTime.HasValue)
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testTime", ("#" + itemtempletCondition.TestTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#"), false);
                }
                if (!string.IsNullOrEmpty(itemtempletCondition.TestAddress))
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testAddress", itemtempletCondition.TestAddress, true);
                }
                if (!string.IsNullOrEmpty(itemtempletCondition.TestInstrument))
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testInstrument", itemtempletCondition.TestInstrument, true);
                }
                if (!string.IsNullOrEmpty(itemtempletCondition.TestMode))
                {
                    whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testMode", itemtempletCondition.TestMode, true);
                }
                // An all-empty condition object leaves the UPDATE without a WHERE clause, so the
                // SET list is applied to every row of the table.
                if (!string.IsNullOrEmpty(whereStr))
                {
                    sql = sql + " WHERE " + whereStr;
                }
                // Runs only when there was something to set; its result is returned unchanged.
                affectedRows = AccessOperateTool.executeNonQuery(sql, oleDbConnection);
            }
            return affectedRows;
        }

        /// <summary>
        /// Returns the rows of itemtemplet&lt;itemID&gt; matching the present properties of the
        /// filter object, each mapped to a new Itemtemplet. It returns null when the guard fails or
        /// dataReader gives no reader, and an empty list when the reader has no rows.
        /// </summary>
        public static List<Itemtemplet> queryItemtemplet(Itemtemplet itemtemplet, OleDbConnection oleDbConnection, int? itemID)
        {
            List<Itemtemplet> itemtempletList = null;
            // Here the early exit yields null rather than an empty list, so callers must check for
            // null before using the result.
            if ((((itemtemplet == null) || (oleDbConnection == null)) || !itemID.HasValue))
            {
                return itemtempletList;
            }
            // A filter object with no present property leaves this null, and the SELECT below then
            // returns the whole table.
            string whereStr = null;
            if (!string.IsNullOrEmpty(itemtemplet.Id))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "id", itemtemplet.Id, true);
            }
            if (itemtemplet.Score.HasValue)
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "score", itemtemplet.Score.ToString(), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Unit))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "unit", itemtemplet.Unit, true);
            }
            if (itemtemplet.Grade.HasValue)
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "grade", itemtemplet.Grade.ToString(), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Rank))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "rank", itemtemplet.Rank, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Result))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "result", itemtemplet.Result, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.P_ES))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "ES", itemtemplet.P_ES, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.GradeFlag))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "gradeFlag", itemtemplet.GradeFlag, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.InterimLog))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "interimLog", itemtemplet.InterimLog, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Abnormal))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "abnormal", itemtemplet.Abnormal, true);
            }
            if (itemtemplet.Weight.HasValue)
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "weight", itemtemplet.Weight.ToString(), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.Upload))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "upload", itemtemplet.Upload, true);
            }
            if (itemtemplet.ScoreUpdateTime.HasValue)
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "scoreUpdateTime", ("#" + itemtemplet.ScoreUpdateTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#"), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.MustSelectFlag))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "mustSelectFlag", itemtemplet.MustSelectFlag, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.TestTeacher))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testTeacher", itemtemplet.TestTeacher, true);
            }
            if (itemtemplet.TestTime.HasValue)
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testTime", ("#" + itemtemplet.TestTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#"), false);
            }
            if (!string.IsNullOrEmpty(itemtemplet.TestAddress))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testAddress", itemtemplet.TestAddress, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.TestInstrument))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testInstrument", itemtemplet.TestInstrument, true);
            }
            if (!string.IsNullOrEmpty(itemtemplet.TestMode))
            {
                whereStr = AccessSqlStringJoin.whereSqlStringJoin(whereStr, "testMode", itemtemplet.TestMode, true);
            }
            // SELECT * returns all columns, and the loop below reads them by name, so column order
            // in the table does not matter here.
            string sql = "SELECT * FROM itemtemplet" + itemID;
            if (!string.IsNullOrEmpty(whereStr))
            {
                sql = sql + " WHERE " + whereStr;
            }
            // If no reader comes back, the list is never created and the method returns null.
            OleDbDataReader reader = AccessOperateTool.dataReader(sql, oleDbConnection);
            if (reader != null)
            {
                // The list is created only once a reader exists, which keeps null (no reader)
                // apart from an empty list (no matching rows).
                itemtempletList = new List<Itemtemplet>();
                while (reader.Read())
                {
                    Itemtemplet item = new Itemtemplet();
                    // A database NULL comes back as DBNull, whose ToString is empty, so this check
                    // leaves the property unset for NULL columns. An empty text value is skipped
                    // the same way and stays null on the entity.
                    if ((reader["id"] != null) && !string.IsNullOrEmpty(reader["id"].ToString()))
                    {
                        // GetString only accepts text columns, so id must be stored as text; this
                        // also makes id comparisons elsewhere text comparisons.
                        item.Id = reader.GetString(reader.GetOrdinal("id"));
                    }
                    if ((reader["score"] != null) && !string.IsNullOrEmpty(reader["score"].ToString()))
                    {
                        // GetFloat does not convert, so score, grade and weight must be stored as
                        // single-precision numbers; a column of another numeric type would throw
                        // InvalidCastException here.
                        item.Score = reader.GetFloat(reader.GetOrdinal("score"));
                    }
                    if ((reader["unit"] != null) && !string.IsNullOrEmpty(reader["unit"].ToString()))
                    {
                        item.Unit = reader.GetString(reader.GetOrdinal("unit"));
                    }
                    if ((reader["grade"] != null) && !string.IsNullOrEmpty(reader["grade"].ToString()))
                    {
                        item.Grade = reader.GetFloat(reader.GetOrdinal("grade"));
                    }
                    if ((reader["rank"] != null) && !string.IsNullOrEmpty(reader["rank"].ToString()))
                    {
                        item.Rank = reader.GetString(reader.GetOrdinal("rank"));
                    }
                    if ((reader["result"] != null) && !string.IsNullOrEmpty(reader["result"].ToString()))
                    {
                        item.Result = reader.GetString(reader.GetOrdinal("result"));
                    }
                    if ((reader["ES"] != null) && !string.IsNullOrEmpty(reader["ES"].ToString()))
                    {
                        // Column ES is read back into P_ES, closing the same mapping used when
                        // writing.
                        item.P_ES = reader.GetString(reader.GetOrdinal("ES"));
                    }
                    if ((reader["gradeFlag"] != null) && !string.IsNullOrEmpty(reader["gradeFlag"].ToString()))
                    {
                        item.GradeFlag = reader.GetString(reader.GetOrdinal("gradeFlag"));
                    }
                    if ((reader["interimLog"] != null) && !string.IsNullOrEmpty(reader["interimLog"].ToString()))
                    {
                        item.InterimLog = reader.GetString(reader.GetOrdinal("interimLog"));
                    }
                    if ((reader["abnormal"] != null) && !string.IsNullOrEmpty(reader["abnormal"].ToString()))
                    {
                        item.Abnormal = reader.GetString(reader.GetOrdinal("abnormal"));
                    }
                    if ((reader["weight"] != null) && !string.IsNullOrEmpty(reader["weight"].ToString()))
                    {
                        item.Weight = reader.GetFloat(reader.GetOrdinal("weight"));
                    }
                    if ((reader["upload"] != null) && !string.IsNullOrEmpty(reader["upload"].ToString()))
                    {
                        item.Upload = reader.GetString(reader.GetOrdinal("upload"));
                    }
                    if ((reader["scoreUpdateTime"] != null) && !string.IsNullOrEmpty(reader["scoreUpdateTime"].ToString()))
                    {
                        // GetDateTime expects a date column; the value arrives with the seconds
                        // precision used when it was written.
                        item.ScoreUpdateTime = reader.GetDateTime(reader.GetOrdinal("scoreUpdateTime"));
                    }
                    if ((reader["mustSelectFlag"] != null) && !string.IsNullOrEmpty(reader["mustSelectFlag"].ToString()))
                    {
                        item.MustSelectFlag = reader.GetString(reader.GetOrdinal("mustSelectFlag"));
                    }
                    if ((reader["testTeacher"] != null) && !string.IsNullOrEmpty(reader["testTeacher"].ToString()))
                    {
                        item.TestTeacher = reader.GetString(reader.GetOrdinal("testTeacher"));
                    }
                    if ((reader["testTime"] != null) && !string.IsNullOrEmpty(reader["testTime"].ToString()))
                    {
                        item.TestTime = reader.GetDateTime(reader.GetOrdinal("testTime"));
                    }
                    if ((reader["testAddress"] != null) && !string.IsNullOrEmpty(reader["testAddress"].ToString()))
                    {
                        item.TestAddress = reader.GetString(reader.GetOrdinal("testAddress"));
                    }
                    if ((reader["testInstrument"] != null) && !string.IsNullOrEmpty(reader["testInstrument"].ToString()))
                    {
                        item.TestInstrument = reader.GetString(reader.GetOrdinal("testInstrument"));
                    }
                    if ((reader["testMode"] != null) && !string.IsNullOrEmpty(reader["testMode"].ToString()))
                    {
                        item.TestMode = reader.GetString(reader.GetOrdinal("testMode"));
                    }
                    // Every row is added even when all of its columns were NULL, so an entity with
                    // every property null is a possible list element.
                    itemtempletList.Add(item);
                }
                // Closed only after the last row has been read, so the connection's reader is
                // released before the list is returned.
                reader.Close();
            }
            return itemtempletList;
        }

        /// <summary>
        /// Returns one page of itemtemplet&lt;itemID&gt; rows ordered by id. itemtempletCondition
        /// is a ready SQL condition that is inserted verbatim, not an entity. Pages are numbered
        /// from 1 and hold onePageInfoCnt rows. It returns null when the guard fails or no reader
        /// is obtained.
        /// </summary>
        public static List<Itemtemplet> queryItemtemplet(string itemtempletCondition, OleDbConnection oleDbConnection, int? itemID, int currentQueryPage, int onePageInfoCnt)
        {
            List<Itemtemplet> itemtempletList = null;
            // Rejects a null connection, a missing itemID, and a page number or page size below 1.
            // A null or empty condition is allowed and means no filter.
            if ((oleDbConnection == null) || !itemID.HasValue || ((currentQueryPage <= 0) || (onePageInfoCnt <= 0)))
            {
                return itemtempletList;
            }
            string sql;
            if (currentQueryPage == 1)
            {
                // The first page needs no offset. For example, 20 rows per page on itemID 4 gives
                // SELECT TOP 20 * FROM itemtemplet4, then any WHERE, then the ordering.
                sql = "SELECT TOP " + onePageInfoCnt + " * FROM itemtemplet" + itemID.Value;
                if (!string.IsNullOrEmpty(itemtempletCondition))
                {
                    sql = sql + " WHERE " + itemtempletCondition;
                }
                // Ordering by id keeps TOP picking the same first rows and matches the id order
                // that later pages use as their starting point.
                sql += " order by id asc";
            }
            else if (!string.IsNullOrEmpty(itemtempletCondition))
            {
                // Later pages skip rows by key, not by position. For page 3 with 20 rows per page,
                // the inner query takes the first 40 matching ids, max(id) is the last id on page
                // 2, and the outer TOP 20 takes the next ids above it. The condition appears in
                // the inner query so that only matching rows count toward the skip, and again in
                // parentheses so that an OR inside it cannot escape the id comparison. Since id is
                // text, the order is text order.
                sql = "SELECT TOP " + onePageInfoCnt + " * FROM itemtemplet" + itemID.Value + " WHERE id > (select max(id) from (select top " + ((currentQueryPage - 1) * onePageInfoCnt) + " id from itemtemplet" + itemID.Value + " where " + itemtempletCondition + " order by id asc)) and (" + itemtempletCondition + ") ORDER BY id asc;";
            }
            else
            {
                // Same key-based skip without a filter. If the inner query finds no rows, max(id)
                // is NULL and the comparison matches nothing, so a page past the end yields an
                // empty list.
                sql = "SELECT TOP " + onePageInfoCnt + " * FROM itemtemplet" + itemID.Value + " WHERE id > (select max(id) from (select top " + ((currentQueryPage - 1) * onePageInfoCnt) + " id from itemtemplet" + itemID.Value + " order by id asc)) ORDER BY id asc;";
            }
            // The reader is mapped exactly as in the entity-filter overload; only the SQL differs.
            OleDbDataReader reader = AccessOperateTool.dataReader(sql, oleDbConnection);
            if (reader != null)
            {
                itemtempletList = new List<Itemtemplet>();
                while (reader.Read())
                {
                    Itemtemplet item = new Itemtemplet();
                    // Each column is copied only when it is neither NULL nor empty text; the typed
                    // getters carry the same column-type requirements as in the other overload.
                    if ((reader["id"] != null) && !string.IsNullOrEmpty(reader["id"].ToString()))
                    {
                        item.Id = reader.GetString(reader.GetOrdinal("id"));
                    }
                    if ((reader["score"] != null) && !string.IsNullOrEmpty(reader["score"].ToString()))
                    {
                        item.Score = reader.GetFloat(reader.GetOrdinal("score"));
                    }
                    if ((reader["unit"] != null) && !string.IsNullOrEmpty(reader["unit"].ToString()))
                    {
                        item.Unit = reader.GetString(reader.GetOrdinal("unit"));
                    }
                    if ((reader["grade"] != null) && !string.IsNullOrEmpty(reader["grade"].ToString()))
                    {
                        item.Grade = reader.GetFloat(reader.GetOrdinal("grade"));
                    }
                    if ((reader["rank"] != null) && !string.IsNullOrEmpty(reader["rank"].ToString()))
                    {
                        item.Rank = reader.GetString(reader.GetOrdinal("rank"));
                    }
                    if ((reader["result"] != null) && !string.IsNullOrEmpty(reader["result"].ToString()))
                    {
                        item.Result = reader.GetString(reader.GetOrdinal("result"));
                    }
                    if ((reader["ES"] != null) && !string.IsNullOrEmpty(reader["ES"].ToString()))
                    {
                        item.P_ES = reader.GetString(reader.GetOrdinal("ES"));
                    }
                    if ((reader["gradeFlag"] != null) && !string.IsNullOrEmpty(reader["gradeFlag"].ToString()))
                    {
                        item.GradeFlag = reader.GetString(reader.GetOrdinal("gradeFlag"));
                    }
                    if ((reader["interimLog"] != null) && !string.IsNullOrEmpty(reader["interimLog"].ToString()))
                    {
                        item.InterimLog = reader.GetString(reader.GetOrdinal("interimLog"));
                    }
                    if ((reader["abnormal"] != null) && !string.IsNullOrEmpty(reader["abnormal"].ToString()))
                    {
                        item.Abnormal = reader.GetString(reader.GetOrdinal("abnormal"));
                    }
                    if ((reader["weight"] != null) && !string.IsNullOrEmpty(reader["weight"].ToString()))
                    {
                        item.Weight = reader.GetFloat(reader.GetOrdinal("weight"));
                    }
                    if ((reader["upload"] != null) && !string.IsNullOrEmpty(reader["upload"].ToString()))
                    {
                        item.Upload = reader.GetString(reader.GetOrdinal("upload"));
                    }
                    if ((reader["scoreUpdateTime"] != null) && !string.IsNullOrEmpty(reader["scoreUpdateTime"].ToString()))
                    {
                        item.ScoreUpdateTime = reader.GetDateTime(reader.GetOrdinal("scoreUpdateTime"));
                    }
                    if ((reader["mustSelectFlag"] != null) && !string.IsNullOrEmpty(reader["mustSelectFlag"].ToString()))
                    {
                        item.MustSelectFlag = reader.GetString(reader.GetOrdinal("mustSelectFlag"));
                    }
                    if ((reader["testTeacher"] != null) && !string.IsNullOrEmpty(reader["testTeacher"].ToString()))
                    {
                        item.TestTeacher = reader.GetString(reader.GetOrdinal("testTeacher"));
                    }
                    if ((reader["testTime"] != null) && !string.IsNullOrEmpty(reader["testTime"].ToString()))
                    {
                        item.TestTime = reader.GetDateTime(reader.GetOrdinal("testTime"));
                    }
                    if ((reader["testAddress"] != null) && !string.IsNullOrEmpty(reader["testAddress"].ToString()))
                    {
                        item.TestAddress = reader.GetString(reader.GetOrdinal("testAddress"));
                    }
                    if ((reader["testInstrument"] != null) && !string.IsNullOrEmpty(reader["testInstrument"].ToString()))
                    {
                        item.TestInstrument = reader.GetString(reader.GetOrdinal("testInstrument"));
                    }
                    if ((reader["testMode"] != null) && !string.IsNullOrEmpty(reader["testMode"].ToString()))
                    {
                        item.TestMode = reader.GetString(reader.GetOrdinal("testMode"));
                    }
                    // Rows arrive in id order, and the list keeps that order.
                    itemtempletList.Add(item);
                }
                // The reader is closed once the page has been read in full.
                reader.Close();
            }
            return itemtempletList;
        }

        /// <summary>
        /// Looks up, for each item ID, the row whose id equals testID in table
        /// itemtemplet&lt;ID&gt;. The result is keyed by item ID. IDs whose table has no such row
        /// are left out, and null is returned when the arguments are invalid or nothing was found
        /// at all.
        /// </summary>
        public static Dictionary<int?, Itemtemplet> queryItemtemplet(List<int?> itemIDs, string testID, OleDbConnection oleDbConnection)
        {
            Dictionary<int?, Itemtemplet> dictionary = null;
            // Requires a non-empty list, a non-empty testID and a connection; otherwise the method
            // returns null.
            if (((itemIDs != null) && (itemIDs.Count > 0) && !string.IsNullOrEmpty(testID)) && (oleDbConnection != null))
            {
                // A single ID goes through the entity-filter query. The batch path below also
                // calls back into this method with one-element lists, so those calls end here too.
                if (itemIDs.Count == 1)
                {
                    Itemtemplet itemtemplet = new Itemtemplet();
                    itemtemplet.Id = testID;
                    // Only Id is set on the filter object, so the query filters on id alone, using
                    // the unescaped testID.
                    List<Itemtemplet> itemtempletList = queryItemtemplet(itemtemplet, oleDbConnection, itemIDs[0]);
                    if ((itemtempletList != null) && (itemtempletList.Count > 0))
                    {
                        // The dictionary is created only when a row is found, which is why an
                        // all-missing lookup returns null instead of an empty dictionary.
                        if (dictionary == null)
                        {
                            dictionary = new Dictionary<int?, Itemtemplet>();
                        }
                        // If a table holds several rows with that id, only the first row the
                        // reader returned is kept.
                        dictionary.Add(itemIDs[0], itemtempletList[0]);
                    }
                }
                else
                {
                    // Doubling single quotes keeps testID inside the quoted literals built by hand
                    // below; for example, ab'c becomes ab''c.
                    string escapedTestID = testID.Replace("'", "''");
                    // At most ten tables are joined in one statement.
                    int batchSize = 10;
                    // This is ceiling division. For example, 23 IDs give 2 full batches plus 1 for
                    // the remainder of 3, so 3 batches of 10, 10 and 3, while 20 IDs give exactly
                    // 2 batches.
                    int batchCount = (itemIDs.Count % batchSize) > 0 ? ((itemIDs.Count / batchSize) + 1) : (itemIDs.Count / batchSize);
                    for (int i = 0; i < batchCount; i++)
                    {
                        // Holds the IDs for batch i, which are positions i*10 through i*10+9 of
                        // itemIDs.
                        List<int?> batchIDs = new List<int?>();
                        for (int j = 0; j < batchSize; j++)
                        {
                            // Only the last batch can run short, so the loop stops at the first
                            // index past the end of the list.
                            int index = (i * batchSize) + j;
                            if (index < itemIDs.Count)
                            {
                                batchIDs.Add(itemIDs[index]);
                                continue;
                            }
                            break;
                        }
                        // 只有一个表时查询结果的列名不带表名，按单个项目读取
                        if (batchIDs.Count == 1)
                        {
                            // A batch that ends with a single ID, such as the 21st of 21, is
                            // looked up through the one-ID branch of this method, so the recursion
                            // is only one level deep.
                            Dictionary<int?, Itemtemplet> single = queryItemtemplet(batchIDs, testID, oleDbConnection);
                            if (single != null)
                            {
                                dictionary = dictionary ?? new Dictionary<int?, Itemtemplet>();
                                // single can only hold the one key it was asked for, so indexing
                                // it by that key always finds the entry.
                                dictionary.Add(batchIDs[0], single[batchIDs[0]]);
                            }
                            continue;
                        }
                        // These two strings are built side by side: a comma-separated table list
                        // and a chain of id tests, one per table.
                        string tableStr = null;
                        string whereStr = null;
                        foreach (int? batchID in batchIDs)
                        {
                            // .Value throws InvalidOperationException on a null entry, so on this
                            // path itemIDs must contain no nulls.
                            int tableID = batchID.Value;
                            if (!string.IsNullOrEmpty(tableStr))
                            {
                                // A comma-separated FROM list is a cross join. Because each table
                                // is filtered to the same testID, one matching row per table gives
                                // exactly one result row.
                                tableStr = tableStr + ",itemtemplet" + tableID;
                            }
                            else
                            {
                                tableStr = "itemtemplet" + tableID;
                            }
                            if (!string.IsNullOrEmpty(whereStr))
                            {
                                // For IDs 3 and 5 with testID T, the statement is SELECT * FROM
                                // itemtemplet3,itemtemplet5 WHERE itemtemplet3.id='T' and
                                // itemtemplet5.id='T'.
                                whereStr = whereStr + " and itemtemplet" + tableID + ".id='" + escapedTestID + "'";
                                continue;
                            }
                            whereStr = "itemtemplet" + tableID + ".id='" + escapedTestID + "'";
                        }
                        string sql = "SELECT * FROM " + tableStr + " WHERE " + whereStr;
                        OleDbDataReader reader = AccessOperateTool.dataReader(sql, oleDbConnection);
                        if (reader != null)
                        {
                            // Only the first result row is used. If any table has no row for
                            // testID, the join returns nothing and the else branch takes over.
                            if (reader.Read())
                            {
                                foreach (int? batchID in batchIDs)
                                {
                                    Itemtemplet item = new Itemtemplet();
                                    int tableID = batchID.Value;
                                    // All joined tables share their column names, so each value is
                                    // read by a name prefixed with its table, such as
                                    // itemtemplet3.score, to pick the right table's copy.
                                    if ((reader["itemtemplet" + tableID + ".id"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".id"].ToString()))
                                    {
                                        item.Id = reader.GetString(reader.GetOrdinal("itemtemplet" + tableID + ".id"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".score"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".score"].ToString()))
                                    {
                                        // GetFloat needs single-precision columns here as well, in
                                        // every joined table.
                                        item.Score = reader.GetFloat(reader.GetOrdinal("itemtemplet" + tableID + ".score"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".unit"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".unit"].ToString()))
                                    {
                                        item.Unit = reader.GetString(reader.GetOrdinal("itemtemplet" + tableID + ".unit"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".grade"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".grade"].ToString()))
                                    {
                                        item.Grade = reader.GetFloat(reader.GetOrdinal("itemtemplet" + tableID + ".grade"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".rank"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".rank"].ToString()))
                                    {
                                        item.Rank = reader.GetString(reader.GetOrdinal("itemtemplet" + tableID + ".rank"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".result"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".result"].ToString()))
                                    {
                                        item.Result = reader.GetString(reader.GetOrdinal("itemtemplet" + tableID + ".result"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".ES"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".ES"].ToString()))
                                    {
                                        item.P_ES = reader.GetString(reader.GetOrdinal("itemtemplet" + tableID + ".ES"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".gradeFlag"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".gradeFlag"].ToString()))
                                    {
                                        item.GradeFlag = reader.GetString(reader.GetOrdinal("itemtemplet" + tableID + ".gradeFlag"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".interimLog"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".interimLog"].ToString()))
                                    {
                                        item.InterimLog = reader.GetString(reader.GetOrdinal("itemtemplet" + tableID + ".interimLog"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".abnormal"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".abnormal"].ToString()))
                                    {
                                        item.Abnormal = reader.GetString(reader.GetOrdinal("itemtemplet" + tableID + ".abnormal"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".weight"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".weight"].ToString()))
                                    {
                                        item.Weight = reader.GetFloat(reader.GetOrdinal("itemtemplet" + tableID + ".weight"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".upload"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".upload"].ToString()))
                                    {
                                        item.Upload = reader.GetString(reader.GetOrdinal("itemtemplet" + tableID + ".upload"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".scoreUpdateTime"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".scoreUpdateTime"].ToString()))
                                    {
                                        // Date columns are read with GetDateTime under the same
                                        // table prefix, so every table in the batch must store
                                        // them as dates.
                                        item.ScoreUpdateTime = reader.GetDateTime(reader.GetOrdinal("itemtemplet" + tableID + ".scoreUpdateTime"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".mustSelectFlag"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".mustSelectFlag"].ToString()))
                                    {
                                        item.MustSelectFlag = reader.GetString(reader.GetOrdinal("itemtemplet" + tableID + ".mustSelectFlag"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".testTeacher"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".testTeacher"].ToString()))
                                    {
                                        item.TestTeacher = reader.GetString(reader.GetOrdinal("itemtemplet" + tableID + ".testTeacher"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".testTime"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".testTime"].ToString()))
                                    {
                                        item.TestTime = reader.GetDateTime(reader.GetOrdinal("itemtemplet" + tableID + ".testTime"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".testAddress"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".testAddress"].ToString()))
                                    {
                                        item.TestAddress = reader.GetString(reader.GetOrdinal("itemtemplet" + tableID + ".testAddress"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".testInstrument"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".testInstrument"].ToString()))
                                    {
                                        item.TestInstrument = reader.GetString(reader.GetOrdinal("itemtemplet" + tableID + ".testInstrument"));
                                    }
                                    if ((reader["itemtemplet" + tableID + ".testMode"] != null) && !string.IsNullOrEmpty(reader["itemtemplet" + tableID + ".testMode"].ToString()))
                                    {
                                        item.TestMode = reader.GetString(reader.GetOrdinal("itemtemplet" + tableID + ".testMode"));
                                    }
                                    if (dictionary == null)
                                    {
                                        dictionary = new Dictionary<int?, Itemtemplet>();
                                    }
                                    // Dictionary.Add throws ArgumentException on a key that is
                                    // already present, so itemIDs must not repeat an ID, whether
                                    // within one batch or across batches.
                                    dictionary.Add(tableID, item);
                                }
                            }
                            else
                            {
                                // 有表没有该测试编号的行时联合查询无结果，按单个项目逐个读取
                                foreach (int? batchID in batchIDs)
                                {
                                    // Each ID in the failed batch is retried on its own through
                                    // the one-ID branch. Tables that have the row are still
                                    // returned, and missing ones are simply left out.
                                    Dictionary<int?, Itemtemplet> single = queryItemtemplet(new List<int?>() { batchID }, testID, oleDbConnection);
                                    if (single != null)
                                    {
                                        dictionary = dictionary ?? new Dictionary<int?, Itemtemplet>();
                                        // As in the other fallback, single contains only the
                                        // requested key when it is not null.
                                        dictionary.Add(batchID, single[batchID]);
                                    }
                                }
                            }
                            // The joined reader is closed here, after any per-ID fallback queries
                            // have already run on the same connection.
                            reader.Close();
                        }
                    }
                }
            }
            // This may be null, or it may cover fewer keys than itemIDs; callers need to check
            // each key before use.
            return dictionary;
        }
    }
}
