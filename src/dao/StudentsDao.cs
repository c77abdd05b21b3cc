/*
 * Maps rows of an Access students table to Students objects over OleDb: insert, delete and update
 * statements are assembled field by field, two query methods read rows back, and a helper turns a
 * student's underscore-separated item sets into a sorted id list. Each write method walks the
 * entity's dynamic groups and then its fixed fields in one order, feeding only filled values to
 * the AccessSqlStringJoin helpers and running the finished text through AccessOperateTool. Item
 * records held in Itemtemplets go through ItemtempletDao, before the students statement for writes
 * and after each row for queries, all on the caller's connection.
 */
using com.eldenix.www.biz;
using com.eldenix.www.entity;
using com.eldenix.www.tools;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace com.eldenix.www.dao
{
    /// <summary>
    /// Holds only static methods and no state of its own. The connection object a caller passes in
    /// is handed unchanged to every helper and nested ItemtempletDao call, so everything one call
    /// does runs on that single connection.
    /// </summary>
    internal class StudentsDao
    {

        /// <summary>
        /// Builds one INSERT for the students table from the fields of the given entity that carry
        /// a value, and returns the count reported for that statement. A string counts as present
        /// when it is neither null nor empty, and a nullable date or number when it has a value. A
        /// field left unset is left out of the column list, not written as NULL. Returns 0 without
        /// touching the database when either argument is null.
        /// </summary>
        public static int addStudents(Students students, OleDbConnection oleDbConnection)
        {
            // Stays 0 for null arguments and for an entity with no filled field, so a caller
            // cannot tell those cases apart from a statement that affected no rows.
            int addCnt = 0;
            if(students == null || oleDbConnection == null)
                return addCnt;

            // Both strings start as null. The first call to each join helper receives null, and
            // every later call receives the text built so far, so columns and values grow in step
            // and in the same order. The two must always be extended together, or a value would
            // end up under the wrong column.
            string accessInsertColumns = null;
            string accessInsertValues = null;

            // Dynamic group entries go first, each dictionary key used as the column name and its
            // value passed with the text flag. The fixed columns follow after them. Unlike the
            // fixed fields, these entries are added even when their value is empty.
            if(students.DynamicGroups != null) {
                foreach(KeyValuePair<string, string> keyValuePair in students.DynamicGroups) {
                    accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, keyValuePair.Key);
                    accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, keyValuePair.Value, true);
                }
            }

            // Every text field follows this pattern. IsNullOrEmpty skips both null and the empty
            // string, so this method cannot store an empty string. The trailing true is the flag
            // used for plain text values, while false is used below for values that are already
            // complete literals.
            if(!String.IsNullOrEmpty(students.Id)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "id");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Id, true);
            }

            if(!String.IsNullOrEmpty(students.Name)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "name");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Name, true);
            }

            if(!String.IsNullOrEmpty(students.Sex)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "sex");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Sex, true);
            }

            if(!String.IsNullOrEmpty(students.GradeId)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "gradeId");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.GradeId, true);
            }

            if(!String.IsNullOrEmpty(students.Nation)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "nation");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Nation, true);
            }

            // The birthday is cut to its date part with .Date, formatted as year-month-day and
            // wrapped in # as an Access date literal, and it is passed with false because the
            // literal is already complete. A value whose time reads 15:20 is written with the date
            // alone, so the time of day is lost.
            if(students.Birthday != null) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "birthday");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, "#" + students.Birthday.Value.Date.ToString("yyyy-MM-dd") + "#", false);
            }

            if(!String.IsNullOrEmpty(students.Source)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "source");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Source, true);
            }

            if(!String.IsNullOrEmpty(students.IdCard)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "idCard");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.IdCard, true);
            }

            if(!String.IsNullOrEmpty(students.Address)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "address");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Address, true);
            }

            // The test time keeps hours, minutes and seconds, unlike the birthday. Fractions of a
            // second held in the DateTime are not part of the format, so a value of 15:20:07.450
            // is stored as 15:20:07.
            if(students.TestTime != null) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "testTime");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, "#" + students.TestTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            }

            if(!String.IsNullOrEmpty(students.TestAddress)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "testAddress");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.TestAddress, true);
            }

            if(!String.IsNullOrEmpty(students.Remark)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "remark");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Remark, true);
            }

            if(!String.IsNullOrEmpty(students.Expand1)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "expand1");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Expand1, true);
            }

            if(!String.IsNullOrEmpty(students.Expand2)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "expand2");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Expand2, true);
            }

            if(!String.IsNullOrEmpty(students.Expand3)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "expand3");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Expand3, true);
            }

            if(!String.IsNullOrEmpty(students.Expand4)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "expand4");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Expand4, true);
            }

            if(!String.IsNullOrEmpty(students.Expand5)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "expand5");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Expand5, true);
            }

            // The three item set strings are stored exactly as given. sortOutTestItemIdSet later
            // splits them on '_' to decide which item records to load, so their format matters to
            // that method and not to this one.
            if(!String.IsNullOrEmpty(students.MustTestItemSet)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "mustTestItemSet");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.MustTestItemSet, true);
            }

            if(!String.IsNullOrEmpty(students.LocalChooseItemSet)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "localChooseItemSet");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.LocalChooseItemSet, true);
            }

            if(!String.IsNullOrEmpty(students.StudentChooseItemSet)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "studentChooseItemSet");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.StudentChooseItemSet, true);
            }

            if(!String.IsNullOrEmpty(students.StudentChooseItems)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "studentChooseItems");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.StudentChooseItems, true);
            }

            // The count is turned into its plain ToString text and passed with false, the same
            // flag the prebuilt date literals use, not the true used for text fields. A null count
            // leaves the column out.
            if(students.StudentChooseItemCnt != null) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "studentChooseItemCnt");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.StudentChooseItemCnt.ToString(), false);
            }
            if(!String.IsNullOrEmpty(students.StudentChooseSetEn)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "studentChooseSetEn");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.StudentChooseSetEn, true);
            }

            if(!String.IsNullOrEmpty(students.StudentChooseLeak)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "studentChooseLeak");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.StudentChooseLeak, true);
            }

            if(!String.IsNullOrEmpty(students.Leak)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "leak");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Leak, true);
            }

            // Synthesize and SumScore are nullable floats formatted by ToString() under the
            // current culture and passed with false like the count. A null value leaves the column
            // out entirely; it is not written as zero.
            if(students.Synthesize != null) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "synthesize");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Synthesize.ToString(), false);
            }

            if(students.SumScore != null) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "sumScore");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.SumScore.ToString(), false);
            }

            if(!String.IsNullOrEmpty(students.SyRank)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "syRank");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.SyRank, true);
            }

            if(!String.IsNullOrEmpty(students.SumRank)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "sumRank");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.SumRank, true);
            }

            if(!String.IsNullOrEmpty(students.SyResult)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "syResult");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.SyResult, true);
            }

            if(!String.IsNullOrEmpty(students.Upload)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "upload");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Upload, true);
            }

            if(!String.IsNullOrEmpty(students.GradeFlag)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "gradeFlag");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.GradeFlag, true);
            }

            if(!String.IsNullOrEmpty(students.Status)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "status");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Status, true);
            }

            // Sign-in and sign-out times are written like the test time, down to the second, so
            // any milliseconds in the value are dropped before they reach the table.
            if(students.SignInTime != null) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "signInTime");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, "#" + students.SignInTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            }

            if(students.SignOutTime != null) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "signOutTime");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, "#" + students.SignOutTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            }

            if(!String.IsNullOrEmpty(students.CardId)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "cardId");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.CardId, true);
            }

            if(!String.IsNullOrEmpty(students.Passwordd)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "passwordd");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Passwordd, true);
            }

            if(!String.IsNullOrEmpty(students.TelephoneNumber)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "telephoneNumber");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.TelephoneNumber, true);
            }

            if(!String.IsNullOrEmpty(students.Mailbox)) {
                accessInsertColumns = AccessSqlStringJoin.insertColumnsSqlStringJoin(accessInsertColumns, "mailbox");
                accessInsertValues = AccessSqlStringJoin.insertValuesSqlStringJoin(accessInsertValues, students.Mailbox, true);
            }

            // Item records are inserted through ItemtempletDao before the students row. There is
            // one call per dictionary entry, with the entry's key passed as the last argument.
            // This happens even when no students column is filled, and the results of these calls
            // are not added to the returned count.
            if(students.Itemtemplets != null) {
                foreach(KeyValuePair<int?, Itemtemplet> keyValuePair in students.Itemtemplets) {
                    ItemtempletDao.addItemtemplet(keyValuePair.Value, oleDbConnection, keyValuePair.Key);
                }
            }

            // The INSERT is built only when at least one column was collected. An entity with
            // every field empty and no dynamic groups produces no statement, and the method
            // returns 0.
            if(!String.IsNullOrEmpty(accessInsertColumns)) {
                // An entity holding only an id and a name, for example, yields a column list of id
                // then name and a value list in the same order. The separators and quoting are
                // whatever the join helpers emit.
                string sqlString = "INSERT INTO students(" + accessInsertColumns + ") VALUES(" + accessInsertValues + ")";
                addCnt = AccessOperateTool.executeNonQuery(sqlString, oleDbConnection);
            }

            return addCnt;
        }

        /// <summary>
        /// Deletes the students rows that match the conditions built from the filled fields of the
        /// given entity, using it as a filter rather than as a record, and returns the count
        /// reported for the DELETE. The presence rules are the same as for the insert: empty
        /// strings and null values add no condition. Returns 0 for a null argument.
        /// </summary>
        public static int deleteStudents(Students students, OleDbConnection oleDbConnection)
        {
            int deleteCnt = 0;
            if(students == null || oleDbConnection == null)
                return deleteCnt;

            // Starts as null so that the first whereSqlStringJoin call begins the condition and
            // each later call extends it. It stays null when no field is filled, and the code
            // after the item loop depends on that.
            string accessWhere = null;

            // Dynamic group entries become conditions without any emptiness check, so an entry
            // with an empty value still adds a condition on that column.
            if(students.DynamicGroups != null) {
                foreach(KeyValuePair<string, string> keyValuePair in students.DynamicGroups) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, keyValuePair.Key, keyValuePair.Value, true);
                }
            }

            if(!String.IsNullOrEmpty(students.Id)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "id", students.Id, true);
            }

            if(!String.IsNullOrEmpty(students.Name)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "name", students.Name, true);
            }

            if(!String.IsNullOrEmpty(students.Sex)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "sex", students.Sex, true);
            }

            if(!String.IsNullOrEmpty(students.GradeId)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "gradeId", students.GradeId, true);
            }

            if(!String.IsNullOrEmpty(students.Nation)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "nation", students.Nation, true);
            }

            // The condition value is a date-only literal built from Birthday.Date. This is the
            // same form addStudents writes, so a birthday inserted through that method is
            // described by the same literal here.
            if(students.Birthday != null) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "birthday", "#" + students.Birthday.Value.Date.ToString("yyyy-MM-dd") + "#", false);
            }

            if(!String.IsNullOrEmpty(students.Source)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "source", students.Source, true);
            }

            if(!String.IsNullOrEmpty(students.IdCard)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "idCard", students.IdCard, true);
            }

            if(!String.IsNullOrEmpty(students.Address)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "address", students.Address, true);
            }

            // Time conditions use the same second-level literal that the insert writes. A row
            // written from a value can therefore be described again by that same value, even if it
            // had milliseconds, because both sides drop them.
            if(students.TestTime != null) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "testTime", "#" + students.TestTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            }

            if(!String.IsNullOrEmpty(students.TestAddress)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "testAddress", students.TestAddress, true);
            }

            if(!String.IsNullOrEmpty(students.Remark)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "remark", students.Remark, true);
            }

            if(!String.IsNullOrEmpty(students.Expand1)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand1", students.Expand1, true);
            }

            if(!String.IsNullOrEmpty(students.Expand2)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand2", students.Expand2, true);
            }

            if(!String.IsNullOrEmpty(students.Expand3)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand3", students.Expand3, true);
            }

            if(!String.IsNullOrEmpty(students.Expand4)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand4", students.Expand4, true);
            }

            if(!String.IsNullOrEmpty(students.Expand5)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand5", students.Expand5, true);
            }

            if(!String.IsNullOrEmpty(students.MustTestItemSet)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "mustTestItemSet", students.MustTestItemSet, true);
            }

            if(!String.IsNullOrEmpty(students.LocalChooseItemSet)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "localChooseItemSet", students.LocalChooseItemSet, true);
            }

            if(!String.IsNullOrEmpty(students.StudentChooseItemSet)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseItemSet", students.StudentChooseItemSet, true);
            }

            if(!String.IsNullOrEmpty(students.StudentChooseItems)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseItems", students.StudentChooseItems, true);
            }

            if(students.StudentChooseItemCnt != null) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseItemCnt", students.StudentChooseItemCnt.ToString(), false);
            }
            
            if(!String.IsNullOrEmpty(students.StudentChooseSetEn)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseSetEn", students.StudentChooseSetEn, true);
            }

            if(!String.IsNullOrEmpty(students.StudentChooseLeak)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseLeak", students.StudentChooseLeak, true);
            }

            if(!String.IsNullOrEmpty(students.Leak)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "leak", students.Leak, true);
            }

            if(students.Synthesize != null) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "synthesize", students.Synthesize.ToString(), false);
            }

            if(students.SumScore != null) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "sumScore", students.SumScore.ToString(), false);
            }

            if(!String.IsNullOrEmpty(students.SyRank)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "syRank", students.SyRank, true);
            }

            if(!String.IsNullOrEmpty(students.SumRank)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "sumRank", students.SumRank, true);
            }

            if(!String.IsNullOrEmpty(students.SyResult)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "syResult", students.SyResult, true);
            }

            if(!String.IsNullOrEmpty(students.Upload)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "upload", students.Upload, true);
            }

            if(!String.IsNullOrEmpty(students.GradeFlag)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "gradeFlag", students.GradeFlag, true);
            }

            if(!String.IsNullOrEmpty(students.Status)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "status", students.Status, true);
            }

            if(students.SignInTime != null) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "signInTime", "#" + students.SignInTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            }

            if(students.SignOutTime != null) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "signOutTime", "#" + students.SignOutTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            }

            if(!String.IsNullOrEmpty(students.CardId)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "cardId", students.CardId, true);
            }

            if(!String.IsNullOrEmpty(students.Passwordd)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "passwordd", students.Passwordd, true);
            }

            if(!String.IsNullOrEmpty(students.TelephoneNumber)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "telephoneNumber", students.TelephoneNumber, true);
            }

            if(!String.IsNullOrEmpty(students.Mailbox)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "mailbox", students.Mailbox, true);
            }

            // Item records for every entry in Itemtemplets are deleted first, each with its key,
            // whether or not the students DELETE later matches anything. Their counts are not part
            // of the result.
            if(students.Itemtemplets != null) {
                foreach(KeyValuePair<int?, Itemtemplet> keyValuePair in students.Itemtemplets) {
                    ItemtempletDao.deleteItemtemplet(keyValuePair.Value, oleDbConnection, keyValuePair.Key);
                }
            }

            // With no filled field, the statement has no WHERE clause and removes every row of the
            // students table. An entity with nothing set therefore clears the whole table.
            string sqlString = "DELETE FROM students";
            if(!String.IsNullOrEmpty(accessWhere)) {
                sqlString += " WHERE " + accessWhere;
            }

            // The result is whatever executeNonQuery reports for the students statement alone.
            deleteCnt = AccessOperateTool.executeNonQuery(sqlString, oleDbConnection);

            return deleteCnt;
        }

        /// <summary>
        /// Updates the students rows selected by studentsCondition with values taken from
        /// studentsUpdateInformation, and returns the count for the UPDATE. updateNullValue decides
        /// what an empty field in the update entity means: when false the column is left as it is,
        /// and when true the column is set to SQL null. Any null argument returns 0 with no
        /// database work.
        /// </summary>
        public static int updateStudents(Students studentsCondition, Students studentsUpdateInformation, bool updateNullValue, OleDbConnection oleDbConnection)
        {
            int updateCnt = 0;
            if(studentsCondition == null || studentsUpdateInformation == null || oleDbConnection == null)
                return updateCnt;

            // Collects the SET list through updateSetSqlStringJoin. Each call receives the text so
            // far, together with the column, the value and the literal flag for one assignment,
            // and returns the extended text.
            string accessUpdateSet = null;

            if(studentsUpdateInformation.DynamicGroups != null) {
                foreach(KeyValuePair<string, string> keyValuePair in studentsUpdateInformation.DynamicGroups) {
                    // A dynamic group entry with a value is assigned as text. An empty or null
                    // value is turned into the word null only when updateNullValue is true, and it
                    // is passed with the false flag used for literals, not as text.
                    if(!String.IsNullOrEmpty(keyValuePair.Value)) {
                        accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, keyValuePair.Key, keyValuePair.Value, true);
                    } else {
                        if(updateNullValue) {
                            accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, keyValuePair.Key, "null", false);
                        }
                    }
                }
            }

            // id is itself in the SET list, so an update can change a row's id. When
            // updateNullValue is true and the update entity's Id is empty, id is set to null along
            // with every other empty field.
            if(!String.IsNullOrEmpty(studentsUpdateInformation.Id)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "id", studentsUpdateInformation.Id, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "id", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Name)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "name", studentsUpdateInformation.Name, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "name", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Sex)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "sex", studentsUpdateInformation.Sex, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "sex", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.GradeId)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "gradeId", studentsUpdateInformation.GradeId, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "gradeId", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Nation)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "nation", studentsUpdateInformation.Nation, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "nation", "null", false);
                }
            }

            // Dates and numbers follow the same two-branch rule as text. A value produces a
            // literal in the same format the insert uses; no value produces null, but only when
            // updateNullValue is true.
            if(studentsUpdateInformation.Birthday != null) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "birthday", "#" + studentsUpdateInformation.Birthday.Value.Date.ToString("yyyy-MM-dd") + "#", false);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "birthday", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Source)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "source", studentsUpdateInformation.Source, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "source", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.IdCard)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "idCard", studentsUpdateInformation.IdCard, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "idCard", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Address)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "address", studentsUpdateInformation.Address, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "address", "null", false);
                }
            }

            if(studentsUpdateInformation.TestTime != null) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "testTime", "#" + studentsUpdateInformation.TestTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "testTime", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.TestAddress)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "testAddress", studentsUpdateInformation.TestAddress, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "testAddress", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Remark)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "remark", studentsUpdateInformation.Remark, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "remark", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Expand1)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "expand1", studentsUpdateInformation.Expand1, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "expand1", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Expand2)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "expand2", studentsUpdateInformation.Expand2, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "expand2", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Expand3)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "expand3", studentsUpdateInformation.Expand3, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "expand3", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Expand4)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "expand4", studentsUpdateInformation.Expand4, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "expand4", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Expand5)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "expand5", studentsUpdateInformation.Expand5, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "expand5", "null", false);
                }
            }

            // Changing an item set string here does not touch any item records. Only the entries
            // actually present in Itemtemplets are written by the loop further down.
            if(!String.IsNullOrEmpty(studentsUpdateInformation.MustTestItemSet)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "mustTestItemSet", studentsUpdateInformation.MustTestItemSet, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "mustTestItemSet", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.LocalChooseItemSet)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "localChooseItemSet", studentsUpdateInformation.LocalChooseItemSet, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "localChooseItemSet", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.StudentChooseItemSet)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "studentChooseItemSet", studentsUpdateInformation.StudentChooseItemSet, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "studentChooseItemSet", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.StudentChooseItems)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "studentChooseItems", studentsUpdateInformation.StudentChooseItems, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "studentChooseItems", "null", false);
                }
            }

            if(studentsUpdateInformation.StudentChooseItemCnt != null) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "studentChooseItemCnt", studentsUpdateInformation.StudentChooseItemCnt.ToString(), false);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "studentChooseItemCnt", "null", false);
                }
            }
            
            if(!String.IsNullOrEmpty(studentsUpdateInformation.StudentChooseSetEn)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "studentChooseSetEn", studentsUpdateInformation.StudentChooseSetEn, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "studentChooseSetEn", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.StudentChooseLeak)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "studentChooseLeak", studentsUpdateInformation.StudentChooseLeak, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "studentChooseLeak", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Leak)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "leak", studentsUpdateInformation.Leak, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "leak", "null", false);
                }
            }

            if(studentsUpdateInformation.Synthesize != null) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "synthesize", studentsUpdateInformation.Synthesize.ToString(), false);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "synthesize", "null", false);
                }
            }

            if(studentsUpdateInformation.SumScore != null) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "sumScore", studentsUpdateInformation.SumScore.ToString(), false);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "sumScore", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.SyRank)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "syRank", studentsUpdateInformation.SyRank, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "syRank", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.SumRank)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "sumRank", studentsUpdateInformation.SumRank, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "sumRank", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.SyResult)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "syResult", studentsUpdateInformation.SyResult, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "syResult", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Upload)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "upload", studentsUpdateInformation.Upload, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "upload", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.GradeFlag)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "gradeFlag", studentsUpdateInformation.GradeFlag, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "gradeFlag", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Status)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "status", studentsUpdateInformation.Status, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "status", "null", false);
                }
            }

            if(studentsUpdateInformation.SignInTime != null) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "signInTime", "#" + studentsUpdateInformation.SignInTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "signInTime", "null", false);
                }
            }

            if(studentsUpdateInformation.SignOutTime != null) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "signOutTime", "#" + studentsUpdateInformation.SignOutTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "signOutTime", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.CardId)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "cardId", studentsUpdateInformation.CardId, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "cardId", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Passwordd)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "passwordd", studentsUpdateInformation.Passwordd, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "passwordd", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.TelephoneNumber)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "telephoneNumber", studentsUpdateInformation.TelephoneNumber, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "telephoneNumber", "null", false);
                }
            }

            if(!String.IsNullOrEmpty(studentsUpdateInformation.Mailbox)) {
                accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "mailbox", studentsUpdateInformation.Mailbox, true);
            } else {
                if(updateNullValue) {
                    accessUpdateSet = AccessSqlStringJoin.updateSetSqlStringJoin(accessUpdateSet, "mailbox", "null", false);
                }
            }

            // Each item record in the update entity is updated through ItemtempletDao before the
            // students row, with updateNullValue passed on and the dictionary key as the last
            // argument. This runs even when the students SET list turns out to be empty.
            if(studentsUpdateInformation.Itemtemplets != null) {
                foreach(KeyValuePair<int?, Itemtemplet> keyValuePair in studentsUpdateInformation.Itemtemplets) {
                    // The item condition carries only the Id of the item record taken from the
                    // update entity, so studentsCondition plays no part in choosing which item
                    // records change.
                    Itemtemplet itemtempletCondition = new Itemtemplet();
                    itemtempletCondition.Id = keyValuePair.Value.Id;
                    ItemtempletDao.updateItemtemplet(itemtempletCondition, keyValuePair.Value, updateNullValue, oleDbConnection, keyValuePair.Key);
                }
            }

            // The students UPDATE is built only when at least one assignment exists. With
            // updateNullValue true that is always the case, because every fixed field adds either
            // a value or null. With it false, an update entity with no filled field does nothing
            // here and the method returns 0.
            if(!String.IsNullOrEmpty(accessUpdateSet)) {
                string sqlString = "UPDATE students SET " + accessUpdateSet;
                string accessWhere = null;

                // The WHERE clause is built from studentsCondition under the same rules as the
                // delete filter. Filled fields and every dynamic group entry become conditions,
                // and empty fields add none.
                if(studentsCondition.DynamicGroups != null) {
                    foreach(KeyValuePair<string, string> keyValuePair in studentsCondition.DynamicGroups) {
                        accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, keyValuePair.Key, keyValuePair.Value, true);
                    }
                }

                if(!String.IsNullOrEmpty(studentsCondition.Id)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "id", studentsCondition.Id, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Name)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "name", studentsCondition.Name, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Sex)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "sex", studentsCondition.Sex, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.GradeId)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "gradeId", studentsCondition.GradeId, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Nation)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "nation", studentsCondition.Nation, true);
                }

                if(studentsCondition.Birthday != null) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "birthday", "#" + studentsCondition.Birthday.Value.Date.ToString("yyyy-MM-dd") + "#", false);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Source)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "source", studentsCondition.Source, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.IdCard)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "idCard", studentsCondition.IdCard, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Address)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "address", studentsCondition.Address, true);
                }

                if(studentsCondition.TestTime != null) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "testTime", "#" + studentsCondition.TestTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
                }

                if(!String.IsNullOrEmpty(studentsCondition.TestAddress)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "testAddress", studentsCondition.TestAddress, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Remark)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "remark", studentsCondition.Remark, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Expand1)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand1", studentsCondition.Expand1, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Expand2)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand2", studentsCondition.Expand2, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Expand3)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand3", studentsCondition.Expand3, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Expand4)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand4", studentsCondition.Expand4, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Expand5)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand5", studentsCondition.Expand5, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.MustTestItemSet)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "mustTestItemSet", studentsCondition.MustTestItemSet, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.LocalChooseItemSet)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "localChooseItemSet", studentsCondition.LocalChooseItemSet, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.StudentChooseItemSet)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseItemSet", studentsCondition.StudentChooseItemSet, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.StudentChooseItems)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseItems", studentsCondition.StudentChooseItems, true);
                }

                if(studentsCondition.StudentChooseItemCnt != null) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseItemCnt", studentsCondition.StudentChooseItemCnt.ToString(), false);
                }
                
                if(!String.IsNullOrEmpty(studentsCondition.StudentChooseSetEn)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseSetEn", studentsCondition.StudentChooseSetEn, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.StudentChooseLeak)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseLeak", studentsCondition.StudentChooseLeak, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Leak)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "leak", studentsCondition.Leak, true);
                }

                if(studentsCondition.Synthesize != null) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "synthesize", studentsCondition.Synthesize.ToString(), false);
                }

                if(studentsCondition.SumScore != null) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "sumScore", studentsCondition.SumScore.ToString(), false);
                }

                if(!String.IsNullOrEmpty(studentsCondition.SyRank)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "syRank", studentsCondition.SyRank, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.SumRank)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "sumRank", studentsCondition.SumRank, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.SyResult)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "syResult", studentsCondition.SyResult, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Upload)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "upload", studentsCondition.Upload, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.GradeFlag)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "gradeFlag", studentsCondition.GradeFlag, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Status)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "status", studentsCondition.Status, true);
                }

                if(studentsCondition.SignInTime != null) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "signInTime", "#" + studentsCondition.SignInTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
                }

                if(studentsCondition.SignOutTime != null) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "signOutTime", "#" + studentsCondition.SignOutTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
                }

                if(!String.IsNullOrEmpty(studentsCondition.CardId)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "cardId", studentsCondition.CardId, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Passwordd)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "passwordd", studentsCondition.Passwordd, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.TelephoneNumber)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "telephoneNumber", studentsCondition.TelephoneNumber, true);
                }

                if(!String.IsNullOrEmpty(studentsCondition.Mailbox)) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "mailbox", studentsCondition.Mailbox, true);
                }

                // When studentsCondition has no filled field, the UPDATE has no WHERE clause and
                // applies to every row in the table.
                if(!String.IsNullOrEmpty(accessWhere)) {
                    sqlString += " WHERE " + accessWhere;
                }

                // Only the students statement's count is returned; the item updates above are not
                // counted.
                updateCnt = AccessOperateTool.executeNonQuery(sqlString, oleDbConnection);
            }

            return updateCnt;
        }

        /// <summary>
        /// Reads the students rows matching the filled fields of the given entity into new Students
        /// objects, and when readItemTestDataFlag is set it also loads each student's item records.
        /// The filter rules are those of deleteStudents, so an entity with no filled field selects
        /// the whole table. Returns null for a null argument or when no reader is obtained, and
        /// otherwise a list that may be empty.
        /// </summary>
        public static List<Students> queryStudents(Students students, OleDbConnection oleDbConnection, bool readItemTestDataFlag)
        {
            // Left null on every early exit. It becomes a list only once a reader exists, so to
            // callers null and an empty list mean different things.
            List<Students> studentsList = null;
            if(students == null || oleDbConnection == null)
                return studentsList;

            string accessWhere = null;

            if(students.DynamicGroups != null) {
                foreach(KeyValuePair<string, string> keyValuePair in students.DynamicGroups) {
                    accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, keyValuePair.Key, keyValuePair.Value, true);
                }
            }

            if(!String.IsNullOrEmpty(students.Id)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "id", students.Id, true);
            }

            if(!String.IsNullOrEmpty(students.Name)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "name", students.Name, true);
            }

            if(!String.IsNullOrEmpty(students.Sex)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "sex", students.Sex, true);
            }

            if(!String.IsNullOrEmpty(students.GradeId)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "gradeId", students.GradeId, true);
            }

            if(!String.IsNullOrEmpty(students.Nation)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "nation", students.Nation, true);
            }

            if(students.Birthday != null) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "birthday", "#" + students.Birthday.Value.Date.ToString("yyyy-MM-dd") + "#", false);
            }

            if(!String.IsNullOrEmpty(students.Source)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "source", students.Source, true);
            }

            if(!String.IsNullOrEmpty(students.IdCard)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "idCard", students.IdCard, true);
            }

            if(!String.IsNullOrEmpty(students.Address)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "address", students.Address, true);
            }

            if(students.TestTime != null) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "testTime", "#" + students.TestTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            }

            if(!String.IsNullOrEmpty(students.TestAddress)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "testAddress", students.TestAddress, true);
            }

            if(!String.IsNullOrEmpty(students.Remark)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "remark", students.Remark, true);
            }

            if(!String.IsNullOrEmpty(students.Expand1)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand1", students.Expand1, true);
            }

            if(!String.IsNullOrEmpty(students.Expand2)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand2", students.Expand2, true);
            }

            if(!String.IsNullOrEmpty(students.Expand3)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand3", students.Expand3, true);
            }

            if(!String.IsNullOrEmpty(students.Expand4)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand4", students.Expand4, true);
            }

            if(!String.IsNullOrEmpty(students.Expand5)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "expand5", students.Expand5, true);
            }

            if(!String.IsNullOrEmpty(students.MustTestItemSet)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "mustTestItemSet", students.MustTestItemSet, true);
            }

            if(!String.IsNullOrEmpty(students.LocalChooseItemSet)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "localChooseItemSet", students.LocalChooseItemSet, true);
            }

            if(!String.IsNullOrEmpty(students.StudentChooseItemSet)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseItemSet", students.StudentChooseItemSet, true);
            }

            if(!String.IsNullOrEmpty(students.StudentChooseItems)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseItems", students.StudentChooseItems, true);
            }

            if(students.StudentChooseItemCnt != null) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseItemCnt", students.StudentChooseItemCnt.ToString(), false);
            }

            if(!String.IsNullOrEmpty(students.StudentChooseSetEn)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseSetEn", students.StudentChooseSetEn, true);
            }

            if(!String.IsNullOrEmpty(students.StudentChooseLeak)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "studentChooseLeak", students.StudentChooseLeak, true);
            }

            if(!String.IsNullOrEmpty(students.Leak)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "leak", students.Leak, true);
            }

            if(students.Synthesize != null) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "synthesize", students.Synthesize.ToString(), false);
            }

            if(students.SumScore != null) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "sumScore", students.SumScore.ToString(), false);
            }

            if(!String.IsNullOrEmpty(students.SyRank)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "syRank", students.SyRank, true);
            }

            if(!String.IsNullOrEmpty(students.SumRank)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "sumRank", students.SumRank, true);
            }

            if(!String.IsNullOrEmpty(students.SyResult)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "syResult", students.SyResult, true);
            }

            if(!String.IsNullOrEmpty(students.Upload)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "upload", students.Upload, true);
            }

            if(!String.IsNullOrEmpty(students.GradeFlag)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "gradeFlag", students.GradeFlag, true);
            }

            if(!String.IsNullOrEmpty(students.Status)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "status", students.Status, true);
            }

            if(students.SignInTime != null) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "signInTime", "#" + students.SignInTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            }

            if(students.SignOutTime != null) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "signOutTime", "#" + students.SignOutTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "#", false);
            }

            if(!String.IsNullOrEmpty(students.CardId)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "cardId", students.CardId, true);
            }

            if(!String.IsNullOrEmpty(students.Passwordd)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "passwordd", students.Passwordd, true);
            }

            if(!String.IsNullOrEmpty(students.TelephoneNumber)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "telephoneNumber", students.TelephoneNumber, true);
            }

            if(!String.IsNullOrEmpty(students.Mailbox)) {
                accessWhere = AccessSqlStringJoin.whereSqlStringJoin(accessWhere, "mailbox", students.Mailbox, true);
            }

            // Selecting every column is what lets the dynamic group columns below be read by name,
            // since their names are only known at run time.
            string sqlString = "SELECT * FROM students";
            if(!String.IsNullOrEmpty(accessWhere)) {
                sqlString += " WHERE " + accessWhere;
            }

            // The reader comes from AccessOperateTool.dataReader. A null result skips all reading,
            // and the method then returns null.
            OleDbDataReader oleDbDataReader = AccessOperateTool.dataReader(sqlString, oleDbConnection);
            if(oleDbDataReader != null) {
                // The dynamic group names are fetched once per call, not once per row. Each
                // dictionary key is used as a column name in the result set, so every key must
                // match a column of students, or the lookup by name throws.
                Dictionary<string, Groupnames> dynamicGroupsNameDictionary = DynamicGroups.getDynamicGroupsForName(true, oleDbConnection);
                studentsList = new List<Students>();
                while(oleDbDataReader.Read()) {
                    // A fresh Students object is built for every row, so rows never share field
                    // values or dictionaries.
                    Students studentsEntity = new Students();

                    // With no dynamic group names, the loop is skipped and the entity's
                    // DynamicGroups are left untouched.
                    if (dynamicGroupsNameDictionary != null && dynamicGroupsNameDictionary.Count > 0  ) {
                        foreach(KeyValuePair<string, Groupnames> keyValuePair in dynamicGroupsNameDictionary) {                            
                            // A database NULL comes back from the indexer as DBNull.Value. That is
                            // not null, but its ToString() is empty, so it is the IsNullOrEmpty
                            // test that skips NULL columns. An empty text value is skipped the
                            // same way.
                            if(  oleDbDataReader[keyValuePair.Key] != null && !String.IsNullOrEmpty(oleDbDataReader[keyValuePair.Key].ToString())  ) {
                                // GetString requires the column to hold text, so a dynamic group
                                // column of any other type throws here. Keys cannot collide in Add
                                // because they come from a dictionary.
                                studentsEntity.DynamicGroups.Add(keyValuePair.Key, oleDbDataReader.GetString(oleDbDataReader.GetOrdinal(keyValuePair.Key)));
                            }
                        }
                    }

                    // Every fixed column is read behind the same guard, so a NULL or empty column
                    // leaves the property at its default instead of storing an empty string.
                    if(oleDbDataReader["id"] != null && !String.IsNullOrEmpty(oleDbDataReader["id"].ToString())) {
                        studentsEntity.Id = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("id"));
                    }
                    if(oleDbDataReader["name"] != null && !String.IsNullOrEmpty(oleDbDataReader["name"].ToString())) {
                        studentsEntity.Name = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("name"));
                    }
                    if(oleDbDataReader["sex"] != null && !String.IsNullOrEmpty(oleDbDataReader["sex"].ToString())) {
                        studentsEntity.Sex = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("sex"));
                    }
                    if(oleDbDataReader["gradeId"] != null && !String.IsNullOrEmpty(oleDbDataReader["gradeId"].ToString())) {
                        studentsEntity.GradeId = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("gradeId"));
                    }
                    if(oleDbDataReader["nation"] != null && !String.IsNullOrEmpty(oleDbDataReader["nation"].ToString())) {
                        studentsEntity.Nation = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("nation"));
                    }
                    // Date columns are read with GetDateTime, so birthday, testTime, signInTime
                    // and signOutTime must be date/time columns in the table.
                    if(oleDbDataReader["birthday"] != null && !String.IsNullOrEmpty(oleDbDataReader["birthday"].ToString())) {
                        studentsEntity.Birthday = oleDbDataReader.GetDateTime(oleDbDataReader.GetOrdinal("birthday"));
                    }
                    if(oleDbDataReader["source"] != null && !String.IsNullOrEmpty(oleDbDataReader["source"].ToString())) {
                        studentsEntity.Source = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("source"));
                    }
                    if(oleDbDataReader["idCard"] != null && !String.IsNullOrEmpty(oleDbDataReader["idCard"].ToString())) {
                        studentsEntity.IdCard = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("idCard"));
                    }
                    if(oleDbDataReader["address"] != null && !String.IsNullOrEmpty(oleDbDataReader["address"].ToString())) {
                        studentsEntity.Address = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("address"));
                    }
                    if(oleDbDataReader["testTime"] != null && !String.IsNullOrEmpty(oleDbDataReader["testTime"].ToString())) {
                        studentsEntity.TestTime = oleDbDataReader.GetDateTime(oleDbDataReader.GetOrdinal("testTime"));
                    }
                    if(oleDbDataReader["testAddress"] != null && !String.IsNullOrEmpty(oleDbDataReader["testAddress"].ToString())) {
                        studentsEntity.TestAddress = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("testAddress"));
                    }
                    if(oleDbDataReader["remark"] != null && !String.IsNullOrEmpty(oleDbDataReader["remark"].ToString())) {
                        studentsEntity.Remark = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("remark"));
                    }
                    if(oleDbDataReader["expand1"] != null && !String.IsNullOrEmpty(oleDbDataReader["expand1"].ToString())) {
                        studentsEntity.Expand1 = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("expand1"));
                    }
                    if(oleDbDataReader["expand2"] != null && !String.IsNullOrEmpty(oleDbDataReader["expand2"].ToString())) {
                        studentsEntity.Expand2 = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("expand2"));
                    }
                    if(oleDbDataReader["expand3"] != null && !String.IsNullOrEmpty(oleDbDataReader["expand3"].ToString())) {
                        studentsEntity.Expand3 = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("expand3"));
                    }
                    if(oleDbDataReader["expand4"] != null && !String.IsNullOrEmpty(oleDbDataReader["expand4"].ToString())) {
                        studentsEntity.Expand4 = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("expand4"));
                    }
                    if(oleDbDataReader["expand5"] != null && !String.IsNullOrEmpty(oleDbDataReader["expand5"].ToString())) {
                        studentsEntity.Expand5 = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("expand5"));
                    }
                    // These item set strings are what sortOutTestItemIdSet uses further down to
                    // choose which item records to load for this row.
                    if(oleDbDataReader["mustTestItemSet"] != null && !String.IsNullOrEmpty(oleDbDataReader["mustTestItemSet"].ToString())) {
                        studentsEntity.MustTestItemSet = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("mustTestItemSet"));
                    }
                    if(oleDbDataReader["localChooseItemSet"] != null && !String.IsNullOrEmpty(oleDbDataReader["localChooseItemSet"].ToString())) {
                        studentsEntity.LocalChooseItemSet = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("localChooseItemSet"));
                    }
                    if(oleDbDataReader["studentChooseItemSet"] != null && !String.IsNullOrEmpty(oleDbDataReader["studentChooseItemSet"].ToString())) {
                        studentsEntity.StudentChooseItemSet = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("studentChooseItemSet"));
                    }
                    if(oleDbDataReader["studentChooseItems"] != null && !String.IsNullOrEmpty(oleDbDataReader["studentChooseItems"].ToString())) {
                        studentsEntity.StudentChooseItems = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("studentChooseItems"));
                    }
                    // GetInt32 performs no conversion, so studentChooseItemCnt must be a 32-bit
                    // integer column; another numeric type would throw here.
                    if(oleDbDataReader["studentChooseItemCnt"] != null && !String.IsNullOrEmpty(oleDbDataReader["studentChooseItemCnt"].ToString())) {
                        studentsEntity.StudentChooseItemCnt = oleDbDataReader.GetInt32(oleDbDataReader.GetOrdinal("studentChooseItemCnt"));
                    }
                    if(oleDbDataReader["studentChooseSetEn"] != null && !String.IsNullOrEmpty(oleDbDataReader["studentChooseSetEn"].ToString())) {
                        studentsEntity.StudentChooseSetEn = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("studentChooseSetEn"));
                    }
                    if(oleDbDataReader["studentChooseLeak"] != null && !String.IsNullOrEmpty(oleDbDataReader["studentChooseLeak"].ToString())) {
                        studentsEntity.StudentChooseLeak = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("studentChooseLeak"));
                    }
                    if(oleDbDataReader["leak"] != null && !String.IsNullOrEmpty(oleDbDataReader["leak"].ToString())) {
                        studentsEntity.Leak = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("leak"));
                    }
                    // GetFloat needs single-precision columns for synthesize and sumScore. A
                    // double column throws here instead of being narrowed.
                    if(oleDbDataReader["synthesize"] != null && !String.IsNullOrEmpty(oleDbDataReader["synthesize"].ToString())) {
                        studentsEntity.Synthesize = oleDbDataReader.GetFloat(oleDbDataReader.GetOrdinal("synthesize"));
                    }
                    if(oleDbDataReader["sumScore"] != null && !String.IsNullOrEmpty(oleDbDataReader["sumScore"].ToString())) {
                        studentsEntity.SumScore = oleDbDataReader.GetFloat(oleDbDataReader.GetOrdinal("sumScore"));
                    }
                    if(oleDbDataReader["syRank"] != null && !String.IsNullOrEmpty(oleDbDataReader["syRank"].ToString())) {
                        studentsEntity.SyRank = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("syRank"));
                    }
                    if(oleDbDataReader["sumRank"] != null && !String.IsNullOrEmpty(oleDbDataReader["sumRank"].ToString())) {
                        studentsEntity.SumRank = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("sumRank"));
                    }
                    if(oleDbDataReader["syResult"] != null && !String.IsNullOrEmpty(oleDbDataReader["syResult"].ToString())) {
                        studentsEntity.SyResult = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("syResult"));
                    }
                    if(oleDbDataReader["upload"] != null && !String.IsNullOrEmpty(oleDbDataReader["upload"].ToString())) {
                        studentsEntity.Upload = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("upload"));
                    }
                    if(oleDbDataReader["gradeFlag"] != null && !String.IsNullOrEmpty(oleDbDataReader["gradeFlag"].ToString())) {
                        studentsEntity.GradeFlag = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("gradeFlag"));
                    }
                    if(oleDbDataReader["status"] != null && !String.IsNullOrEmpty(oleDbDataReader["status"].ToString())) {
                        studentsEntity.Status = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("status"));
                    }
                    if(oleDbDataReader["signInTime"] != null && !String.IsNullOrEmpty(oleDbDataReader["signInTime"].ToString())) {
                        studentsEntity.SignInTime = oleDbDataReader.GetDateTime(oleDbDataReader.GetOrdinal("signInTime"));
                    }
                    if(oleDbDataReader["signOutTime"] != null && !String.IsNullOrEmpty(oleDbDataReader["signOutTime"].ToString())) {
                        studentsEntity.SignOutTime = oleDbDataReader.GetDateTime(oleDbDataReader.GetOrdinal("signOutTime"));
                    }
                    if(oleDbDataReader["cardId"] != null && !String.IsNullOrEmpty(oleDbDataReader["cardId"].ToString())) {
                        studentsEntity.CardId = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("cardId"));
                    }
                    if(oleDbDataReader["passwordd"] != null && !String.IsNullOrEmpty(oleDbDataReader["passwordd"].ToString())) {
                        studentsEntity.Passwordd = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("passwordd"));
                    }
                    if(oleDbDataReader["telephoneNumber"] != null && !String.IsNullOrEmpty(oleDbDataReader["telephoneNumber"].ToString())) {
                        studentsEntity.TelephoneNumber = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("telephoneNumber"));
                    }
                    if(oleDbDataReader["mailbox"] != null && !String.IsNullOrEmpty(oleDbDataReader["mailbox"].ToString())) {
                        studentsEntity.Mailbox = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("mailbox"));
                    }

                    // The entity is added to the list before its item records are loaded. The list
                    // holds the same object, so items added below still appear in the returned
                    // list.
                    studentsList.Add(studentsEntity);

                    // Item loading is driven by the sorted, de-duplicated id list from
                    // sortOutTestItemIdSet. A student with no sets, or with a set containing a
                    // piece that is not an integer, gets no items.
                    if(readItemTestDataFlag) {
                        List<int?> testItemIdList = sortOutTestItemIdSet(studentsEntity);
                        if(testItemIdList != null && testItemIdList.Count > 0) {
                            // One condition object is shared by all of this student's item
                            // queries, and it carries only the student's Id.
                            Itemtemplet itemtempletCondition = new Itemtemplet();
                            itemtempletCondition.Id = studentsEntity.Id;
                            foreach(int? testItemId in testItemIdList) {
                                // Each test item id is queried separately through ItemtempletDao,
                                // one round trip per item, while the outer reader is still open on
                                // the same connection.
                                List<Itemtemplet> itemtempletList = ItemtempletDao.queryItemtemplet(itemtempletCondition, oleDbConnection, testItemId);
                                if(itemtempletList != null && itemtempletList.Count > 0) {
                                    // Only the first record returned for an item id is kept. An
                                    // empty result leaves that id out of Itemtemplets.
                                    studentsEntity.Itemtemplets.Add(testItemId, itemtempletList[0]);
                                }
                            }
                        }
                    }
                }

                // The reader is closed only after all rows and their nested item queries have been
                // processed.
                oleDbDataReader.Close();
            }

            return studentsList;
        }

        /// <summary>
        /// Reads one page of students ordered by id. studentsCondition is a ready-made SQL
        /// condition inserted as given, and currentQueryPage counts from 1. Returns null when the
        /// connection is null, the page number or page size is below 1, or no reader is obtained.
        /// </summary>
        public static List<Students> queryStudents(string studentsCondition, OleDbConnection oleDbConnection, bool readItemTestDataFlag, int currentQueryPage, int onePageInfoCnt)
        {
            List<Students> studentsList = null;
            // A page number or page size below 1 returns null before any SQL is built, so the skip
            // count computed below is never negative.
            if(oleDbConnection == null || currentQueryPage <= 0 || onePageInfoCnt <= 0)
                return studentsList;


            string sqlString;
            // The first page needs no skipping: TOP takes the first onePageInfoCnt rows of the
            // filtered table in id order.
            if (currentQueryPage == 1) {
                sqlString = "SELECT TOP " + onePageInfoCnt + " * FROM students";
                if(!String.IsNullOrEmpty(  studentsCondition )) {
                    sqlString += " WHERE " + studentsCondition;
                }
                // id is read with GetString below, so it is a text column. Ordering and the >
                // comparison on later pages therefore follow text order, in which '10' comes
                // before '9'.
                sqlString += " order by id asc";
            }
            else {
                // Later pages skip earlier rows by key rather than by offset. The inner query
                // takes the first (page − 1) × size ids in id order, max(id) picks the last of
                // them, and the outer query returns the next size rows above it. For page 3 with
                // 20 rows per page, the inner query takes 40 ids and the result starts after the
                // 40th. The condition appears twice; the second time it is in parentheses so that
                // any OR inside it stays grouped apart from the id test.
                if (!String.IsNullOrEmpty(studentsCondition)) {
                    sqlString = "SELECT TOP " + onePageInfoCnt + " * FROM students WHERE id > (select max(id) from (select top " + ((currentQueryPage - 1) * onePageInfoCnt) + " id from students where " + studentsCondition + " order by id asc)) and (" + studentsCondition + ") ORDER BY id asc;";
                }
                else {
                    // Without a condition, the same key-based skip runs over the whole table. When
                    // the page lies past the data, the inner query still returns the existing ids,
                    // and no row lies above their max, so the list comes back empty.
                    sqlString = "SELECT TOP " + onePageInfoCnt + " * FROM students WHERE id > (select max(id) from (select top " + ((currentQueryPage - 1) * onePageInfoCnt) + " id from students order by id asc)) ORDER BY id asc;";
                }
            }


            // As in the other query, a null reader means nothing is read and null is returned.
            OleDbDataReader oleDbDataReader = AccessOperateTool.dataReader(sqlString, oleDbConnection);
            if(oleDbDataReader != null) {
                // Dynamic group names are loaded once for the page, and each one must name a
                // column present in the result.
                Dictionary<string, Groupnames> dynamicGroupsNameDictionary = DynamicGroups.getDynamicGroupsForName(true, oleDbConnection);
                studentsList = new List<Students>();
                while(oleDbDataReader.Read()) {
                    Students studentsEntity = new Students();

                    if(dynamicGroupsNameDictionary != null && dynamicGroupsNameDictionary.Count > 0) {
                        foreach(KeyValuePair<string, Groupnames> keyValuePair in dynamicGroupsNameDictionary) {
                            if(oleDbDataReader[keyValuePair.Key] != null && !String.IsNullOrEmpty(oleDbDataReader[keyValuePair.Key].ToString())) {
                                studentsEntity.DynamicGroups.Add(keyValuePair.Key, oleDbDataReader.GetString(oleDbDataReader.GetOrdinal(keyValuePair.Key)));
                            }
                        }
                    }

                    // The row mapping repeats the one in the filter-entity query, field by field,
                    // with the same NULL and type rules. A change to the table's columns must
                    // therefore be made in both places.
                    if(oleDbDataReader["id"] != null && !String.IsNullOrEmpty(oleDbDataReader["id"].ToString())) {
                        studentsEntity.Id = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("id"));
                    }
                    if(oleDbDataReader["name"] != null && !String.IsNullOrEmpty(oleDbDataReader["name"].ToString())) {
                        studentsEntity.Name = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("name"));
                    }
                    if(oleDbDataReader["sex"] != null && !String.IsNullOrEmpty(oleDbDataReader["sex"].ToString())) {
                        studentsEntity.Sex = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("sex"));
                    }
                    if(oleDbDataReader["gradeId"] != null && !String.IsNullOrEmpty(oleDbDataReader["gradeId"].ToString())) {
                        studentsEntity.GradeId = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("gradeId"));
                    }
                    if(oleDbDataReader["nation"] != null && !String.IsNullOrEmpty(oleDbDataReader["nation"].ToString())) {
                        studentsEntity.Nation = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("nation"));
                    }
                    if(oleDbDataReader["birthday"] != null && !String.IsNullOrEmpty(oleDbDataReader["birthday"].ToString())) {
                        studentsEntity.Birthday = oleDbDataReader.GetDateTime(oleDbDataReader.GetOrdinal("birthday"));
                    }
                    if(oleDbDataReader["source"] != null && !String.IsNullOrEmpty(oleDbDataReader["source"].ToString())) {
                        studentsEntity.Source = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("source"));
                    }
                    if(oleDbDataReader["idCard"] != null && !String.IsNullOrEmpty(oleDbDataReader["idCard"].ToString())) {
                        studentsEntity.IdCard = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("idCard"));
                    }
                    if(oleDbDataReader["address"] != null && !String.IsNullOrEmpty(oleDbDataReader["address"].ToString())) {
                        studentsEntity.Address = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("address"));
                    }
                    if(oleDbDataReader["testTime"] != null && !String.IsNullOrEmpty(oleDbDataReader["testTime"].ToString())) {
                        studentsEntity.TestTime = oleDbDataReader.GetDateTime(oleDbDataReader.GetOrdinal("testTime"));
                    }
                    if(oleDbDataReader["testAddress"] != null && !String.IsNullOrEmpty(oleDbDataReader["testAddress"].ToString())) {
                        studentsEntity.TestAddress = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("testAddress"));
                    }
                    if(oleDbDataReader["remark"] != null && !String.IsNullOrEmpty(oleDbDataReader["remark"].ToString())) {
                        studentsEntity.Remark = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("remark"));
                    }
                    if(oleDbDataReader["expand1"] != null && !String.IsNullOrEmpty(oleDbDataReader["expand1"].ToString())) {
                        studentsEntity.Expand1 = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("expand1"));
                    }
                    if(oleDbDataReader["expand2"] != null && !String.IsNullOrEmpty(oleDbDataReader["expand2"].ToString())) {
                        studentsEntity.Expand2 = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("expand2"));
                    }
                    if(oleDbDataReader["expand3"] != null && !String.IsNullOrEmpty(oleDbDataReader["expand3"].ToString())) {
                        studentsEntity.Expand3 = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("expand3"));
                    }
                    if(oleDbDataReader["expand4"] != null && !String.IsNullOrEmpty(oleDbDataReader["expand4"].ToString())) {
                        studentsEntity.Expand4 = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("expand4"));
                    }
                    if(oleDbDataReader["expand5"] != null && !String.IsNullOrEmpty(oleDbDataReader["expand5"].ToString())) {
                        studentsEntity.Expand5 = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("expand5"));
                    }
                    if(oleDbDataReader["mustTestItemSet"] != null && !String.IsNullOrEmpty(oleDbDataReader["mustTestItemSet"].ToString())) {
                        studentsEntity.MustTestItemSet = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("mustTestItemSet"));
                    }
                    if(oleDbDataReader["localChooseItemSet"] != null && !String.IsNullOrEmpty(oleDbDataReader["localChooseItemSet"].ToString())) {
                        studentsEntity.LocalChooseItemSet = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("localChooseItemSet"));
                    }
                    if(oleDbDataReader["studentChooseItemSet"] != null && !String.IsNullOrEmpty(oleDbDataReader["studentChooseItemSet"].ToString())) {
                        studentsEntity.StudentChooseItemSet = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("studentChooseItemSet"));
                    }
                    if(oleDbDataReader["studentChooseItems"] != null && !String.IsNullOrEmpty(oleDbDataReader["studentChooseItems"].ToString())) {
                        studentsEntity.StudentChooseItems = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("studentChooseItems"));
                    }
                    if(oleDbDataReader["studentChooseItemCnt"] != null && !String.IsNullOrEmpty(oleDbDataReader["studentChooseItemCnt"].ToString())) {
                        studentsEntity.StudentChooseItemCnt = oleDbDataReader.GetInt32(oleDbDataReader.GetOrdinal("studentChooseItemCnt"));
                    }
                    if(oleDbDataReader["studentChooseSetEn"] != null && !String.IsNullOrEmpty(oleDbDataReader["studentChooseSetEn"].ToString())) {
                        studentsEntity.StudentChooseSetEn = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("studentChooseSetEn"));
                    }
                    if(oleDbDataReader["studentChooseLeak"] != null && !String.IsNullOrEmpty(oleDbDataReader["studentChooseLeak"].ToString())) {
                        studentsEntity.StudentChooseLeak = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("studentChooseLeak"));
                    }
                    if(oleDbDataReader["leak"] != null && !String.IsNullOrEmpty(oleDbDataReader["leak"].ToString())) {
                        studentsEntity.Leak = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("leak"));
                    }
                    if(oleDbDataReader["synthesize"] != null && !String.IsNullOrEmpty(oleDbDataReader["synthesize"].ToString())) {
                        studentsEntity.Synthesize = oleDbDataReader.GetFloat(oleDbDataReader.GetOrdinal("synthesize"));
                    }
                    if(oleDbDataReader["sumScore"] != null && !String.IsNullOrEmpty(oleDbDataReader["sumScore"].ToString())) {
                        studentsEntity.SumScore = oleDbDataReader.GetFloat(oleDbDataReader.GetOrdinal("sumScore"));
                    }
                    if(oleDbDataReader["syRank"] != null && !String.IsNullOrEmpty(oleDbDataReader["syRank"].ToString())) {
                        studentsEntity.SyRank = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("syRank"));
                    }
                    if(oleDbDataReader["sumRank"] != null && !String.IsNullOrEmpty(oleDbDataReader["sumRank"].ToString())) {
                        studentsEntity.SumRank = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("sumRank"));
                    }
                    if(oleDbDataReader["syResult"] != null && !String.IsNullOrEmpty(oleDbDataReader["syResult"].ToString())) {
                        studentsEntity.SyResult = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("syResult"));
                    }
                    if(oleDbDataReader["upload"] != null && !String.IsNullOrEmpty(oleDbDataReader["upload"].ToString())) {
                        studentsEntity.Upload = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("upload"));
                    }
                    if(oleDbDataReader["gradeFlag"] != null && !String.IsNullOrEmpty(oleDbDataReader["gradeFlag"].ToString())) {
                        studentsEntity.GradeFlag = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("gradeFlag"));
                    }
                    if(oleDbDataReader["status"] != null && !String.IsNullOrEmpty(oleDbDataReader["status"].ToString())) {
                        studentsEntity.Status = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("status"));
                    }
                    if(oleDbDataReader["signInTime"] != null && !String.IsNullOrEmpty(oleDbDataReader["signInTime"].ToString())) {
                        studentsEntity.SignInTime = oleDbDataReader.GetDateTime(oleDbDataReader.GetOrdinal("signInTime"));
                    }
                    if(oleDbDataReader["signOutTime"] != null && !String.IsNullOrEmpty(oleDbDataReader["signOutTime"].ToString())) {
                        studentsEntity.SignOutTime = oleDbDataReader.GetDateTime(oleDbDataReader.GetOrdinal("signOutTime"));
                    }
                    if(oleDbDataReader["cardId"] != null && !String.IsNullOrEmpty(oleDbDataReader["cardId"].ToString())) {
                        studentsEntity.CardId = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("cardId"));
                    }
                    if(oleDbDataReader["passwordd"] != null && !String.IsNullOrEmpty(oleDbDataReader["passwordd"].ToString())) {
                        studentsEntity.Passwordd = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("passwordd"));
                    }
                    if(oleDbDataReader["telephoneNumber"] != null && !String.IsNullOrEmpty(oleDbDataReader["telephoneNumber"].ToString())) {
                        studentsEntity.TelephoneNumber = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("telephoneNumber"));
                    }
                    if(oleDbDataReader["mailbox"] != null && !String.IsNullOrEmpty(oleDbDataReader["mailbox"].ToString())) {
                        studentsEntity.Mailbox = oleDbDataReader.GetString(oleDbDataReader.GetOrdinal("mailbox"));
                    }

                    studentsList.Add(studentsEntity);

                    // Unlike the other query, this one fetches item records for the whole id list
                    // in a single call per student.
                    if(readItemTestDataFlag) {
                        List<int?> testItemIdList = sortOutTestItemIdSet(studentsEntity);
                        if(testItemIdList != null && testItemIdList.Count > 0) {
                            // ItemtempletDao is given the sorted id list and the student's Id, and
                            // returns a dictionary keyed by test item id.
                            Dictionary<int?, Itemtemplet> itemtempletEntityDictionary = ItemtempletDao.queryItemtemplet(testItemIdList, studentsEntity.Id, oleDbConnection);
                            if(itemtempletEntityDictionary != null && itemtempletEntityDictionary.Count > 0) {
                                // The returned dictionary replaces the entity's Itemtemplets
                                // object outright, and only when it holds at least one entry;
                                // otherwise the entity keeps the one it was built with.
                                studentsEntity.Itemtemplets = itemtempletEntityDictionary;
                            }
                        }
                    }
                }

                // Closed once the whole page and all item lookups are done.
                oleDbDataReader.Close();
            }

            return studentsList;
        }

        /// <summary>
        /// Combines a student's must-test, local-choice and student-choice item sets, each a string
        /// of ids separated by '_', into one list of distinct ids sorted as integers. Returns null
        /// for a null student or when all three sets are empty. Returns an empty list when any
        /// piece is not an integer, because the exception is caught after the list has been
        /// created.
        /// </summary>
        public static List<int?> sortOutTestItemIdSet(Students students)
        {
            // Null is the result for a null student and for a student whose three sets are all
            // empty.
            List<int?> testItemIdList = null;


            // The catch below swallows any exception, mainly FormatException or OverflowException
            // from int.Parse, and the method then returns whatever testItemIdList holds at that
            // point.
            try {
                if(students != null) {
                    List<string> itemIdList = new List<string>(); // 整理出需要去数据的测试项 ID 集合


                    // The sets are merged must-test first. The order has no effect on the result,
                    // because the list is sorted afterwards.
                    if(!String.IsNullOrEmpty(students.MustTestItemSet)) {
                        // Split keeps empty pieces, so a doubled or trailing '_', as in 3__1 or
                        // 3_, yields an empty string that later fails int.Parse.
                        string[] itemIdArray = students.MustTestItemSet.Split('_');
                        if(itemIdArray != null) {
                            foreach(string itemId in itemIdArray) {
                                // Duplicates are removed by string comparison. An id of 1 that
                                // appears in two sets is kept once, but 01 and 1 both survive, and
                                // each becomes the integer 1 in the result.
                                if(!itemIdList.Contains(itemId)) {
                                    itemIdList.Add(itemId);
                                }
                            }
                        }
                    }


                    // Local-choice ids are merged under the same rule, so an id already taken from
                    // the must-test set is not added again.
                    if(!String.IsNullOrEmpty(students.LocalChooseItemSet)) {
                        string[] itemIdArray = students.LocalChooseItemSet.Split('_');
                        if(itemIdArray != null) {
                            foreach(string itemId in itemIdArray) {
                                if(!itemIdList.Contains(itemId)) {
                                    itemIdList.Add(itemId);
                                }
                            }
                        }
                    }


                    // Student-choice ids are merged last, with the same string de-duplication.
                    if(!String.IsNullOrEmpty(students.StudentChooseItemSet)) {
                        string[] itemIdArray = students.StudentChooseItemSet.Split('_');
                        if(itemIdArray != null) {
                            foreach(string itemId in itemIdArray) {
                                if(!itemIdList.Contains(itemId)) {
                                    itemIdList.Add(itemId);
                                }
                            }
                        }
                    }



                    // 按 testItemid 从小到大排序
                    if(itemIdList.Count > 0) {
                        // The list is created before any parsing, which is why a bad piece yields
                        // an empty list rather than null. The sort is a selection sort: each round
                        // scans the remaining strings for the smallest integer, appends it and
                        // removes that string, so n ids take n rounds. For sets 3_1, 1_7 and 5,
                        // the merged strings 3, 1, 7, 5 come out as 1, 3, 5, 7.
                        testItemIdList = new List<int?>();
                        while(itemIdList.Count > 0) {
                            // Reset at the start of each round. The first remaining string becomes
                            // the starting candidate without being parsed.
                            string currentMinTestItemId = null;
                            foreach(string itemId in itemIdList) {
                                if(currentMinTestItemId == null) {
                                    currentMinTestItemId = itemId;
                                } else {
                                    // Both strings are parsed on every comparison, so in the first
                                    // round every remaining piece is parsed at least once. With
                                    // two or more pieces, any non-integer piece throws before
                                    // anything is appended.
                                    if(int.Parse(itemId) < int.Parse(currentMinTestItemId)) {
                                        currentMinTestItemId = itemId;
                                    }
                                }
                            }
                            // Only the parsed integer is kept, so leading zeros or a plus sign in
                            // the text are lost; 007 is stored as 7. A single bad piece throws
                            // here instead, leaving the list empty.
                            testItemIdList.Add(int.Parse(currentMinTestItemId));
                            // Remove deletes the first equal string, and the earlier
                            // de-duplication ensures there is only one. The list therefore shrinks
                            // by exactly one each round and the loop ends.
                            itemIdList.Remove(currentMinTestItemId);
                        }
                    }
                }
            } catch(Exception) {
            }



            // Both callers in this class check for null and for Count before use, so a null result
            // and an empty one both lead to no item records being loaded.
            return testItemIdList;
        }

    }
}
