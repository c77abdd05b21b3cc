/*
 * Builds and runs insert, delete, update and select statements for the items table over a
 * caller-supplied OleDb connection, mapping each Items field to a column of the same name. Each
 * method collects only the fields that are set, using null checks for the numeric Id, MinValue and
 * MaxValue and empty-string checks for the text fields. It joins them through AccessSqlStringJoin,
 * passing true for text values and false for numeric ones. The finished statement goes to
 * AccessOperateTool. Writes return its result and queries turn the returned reader back into Items
 * objects.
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
    /// <summary>
    /// Holds no fields, so every method depends only on its arguments and calls do not need to come
    /// in any order.
    /// </summary>
    class ItemsDao
    {
        /// <summary>
        /// Inserts one row holding only the fields of items that are set, and returns 0 without
        /// touching the database when either argument is null.
        /// </summary>
        public static int addItems(Items items, OleDbConnection oleDbConnection) {

            // Stays 0 when nothing is executed: null arguments, or an Items whose fields are all
            // null or empty.
            int operateResult = 0;

            if(items == null || oleDbConnection == null) {
                return operateResult;
            }

            //组装语句
            String columnsSqlString = null;
            String valuesSqlString = null;
            // Id is written only when the caller supplies it, so an unset Id leaves that column to
            // whatever the table does on its own.
            if (items.Id != null)
            {
                columnsSqlString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsSqlString, "id");
                // Every branch adds to the column list and the value list together, in the same
                // order, so the nth column lines up with the nth value; a new field must be added
                // to both.
                valuesSqlString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesSqlString, items.Id.ToString(), false);
            }
            // An empty string counts the same as null here, so a text field set to "" is left out
            // of the insert rather than stored as empty.
            if (!String.IsNullOrEmpty(items.Name))
            {
                columnsSqlString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsSqlString, "name");
                valuesSqlString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesSqlString, items.Name, true);
            }
            if (!String.IsNullOrEmpty(items.Unit))
            {
                columnsSqlString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsSqlString, "unit");
                valuesSqlString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesSqlString, items.Unit, true);
            }
            if (!String.IsNullOrEmpty(items.EId))
            {
                columnsSqlString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsSqlString, "eId");
                valuesSqlString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesSqlString, items.EId, true);
            }
            if (!String.IsNullOrEmpty(items.EName))
            {
                columnsSqlString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsSqlString, "eName");
                valuesSqlString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesSqlString, items.EName, true);
            }
            if (!String.IsNullOrEmpty(items.EUnit))
            {
                columnsSqlString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsSqlString, "eUnit");
                valuesSqlString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesSqlString, items.EUnit, true);
            }
            if (!String.IsNullOrEmpty(items.ItemFlag))
            {
                columnsSqlString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsSqlString, "itemFlag");
                valuesSqlString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesSqlString, items.ItemFlag, true);
            }
            // Numeric values go in with the false flag, while every text field above uses true, so
            // the joiner can tell the two kinds apart.
            if (items.MinValue != null)
            {
                columnsSqlString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsSqlString, "minValue");
                valuesSqlString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesSqlString, items.MinValue.ToString(), false);
            }
            if (items.MaxValue != null)
            {
                columnsSqlString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsSqlString, "maxValue");
                valuesSqlString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesSqlString, items.MaxValue.ToString(), false);
            }
            if (!String.IsNullOrEmpty(items.Indexformule))
            {
                columnsSqlString = AccessSqlStringJoin.insertColumnsSqlStringJoin(columnsSqlString, "indexformule");
                valuesSqlString = AccessSqlStringJoin.insertValuesSqlStringJoin(valuesSqlString, items.Indexformule, true);
            }

            //执行insert
            if (!String.IsNullOrEmpty(columnsSqlString))
            {
                // For example, Id = 5 and Name = "Salt" with everything else unset gives a column
                // list of id then name and a value list of 5 then Salt. The exact separators and
                // quoting come from AccessSqlStringJoin.
                String sqlString = "INSERT INTO items(" + columnsSqlString + ") VALUES(" + valuesSqlString + ")";
                // The result is whatever executeNonQuery returns for this statement and is passed
                // straight back to the caller.
                operateResult = AccessOperateTool.executeNonQuery(sqlString, oleDbConnection);
            }
            return operateResult;
        }

        /// <summary>
        /// Deletes rows matching every set field of items, using the same null and empty-string
        /// rules as addItems to decide which fields become conditions.
        /// </summary>
        public static int deleteItems(Items items, OleDbConnection oleDbConnection) {

            int deleteResult = 0;

            if (items == null || oleDbConnection == null)
            {
                // Null arguments return 0 before any statement is built.
                return deleteResult;
            }

            //组装where条件
            String whereSqlString = null;
            // Each set field adds one equality condition on its column, and whereSqlStringJoin
            // merges it with the conditions collected so far.
            if (items.Id != null)
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "id", items.Id.ToString(), false);
            }
            if (!String.IsNullOrEmpty(items.Name))
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "name", items.Name, true);
            }
            if (!String.IsNullOrEmpty(items.Unit))
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "unit", items.Unit, true);
            }
            if (!String.IsNullOrEmpty(items.EId))
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "eId", items.EId, true);
            }
            if (!String.IsNullOrEmpty(items.EName))
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "eName", items.EName, true);
            }
            if (!String.IsNullOrEmpty(items.EUnit))
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "eUnit", items.EUnit, true);
            }
            if (!String.IsNullOrEmpty(items.ItemFlag))
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "itemFlag", items.ItemFlag, true);
            }
            if (items.MinValue != null)
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "minValue", items.MinValue.ToString(), false);
            }
            if (items.MaxValue != null)
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "maxValue", items.MaxValue.ToString(), false);
            }
            if (!String.IsNullOrEmpty(items.Indexformule))
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "indexformule", items.Indexformule, true);
            }

            //组装delete语句
            String sqlString = "DELETE FROM items";
            // When no field of items is set, no WHERE clause is added, and the statement applies
            // to every row of the items table.
            if (!String.IsNullOrEmpty(whereSqlString))
            {
                sqlString += " WHERE " + whereSqlString;
            }
            // Unlike addItems, this runs even with no conditions, so an empty Items still reaches
            // the database.
            deleteResult = AccessOperateTool.executeNonQuery(sqlString, oleDbConnection);

            return deleteResult;
        }

        /// <summary>
        /// Updates rows matching itemsCondition with values from itemsUpdateInformation, and never
        /// writes Id. With updateNullValue false, unset fields are left alone. With it true, each
        /// unset field is set to null. An empty SET list means nothing is executed and 0 is
        /// returned.
        /// </summary>
        public static int updateItems(Items itemsCondition, Items itemsUpdateInformation, Boolean updateNullValue, OleDbConnection oleDbConnection) {

            int updateResult = 0;

            if(itemsCondition == null || itemsUpdateInformation == null || oleDbConnection == null) {
                return updateResult;
            }

            //组装set语句
            String updateSqlString = null;
            // Each update field has two paths. A set value goes into the SET list, and an unset
            // one adds "column = null" only when updateNullValue is true.
            if (!String.IsNullOrEmpty(itemsUpdateInformation.Name))
            {
                updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "name", itemsUpdateInformation.Name, true);
            }
            else {
                if (updateNullValue)
                {
                    // The word null is passed with the false flag, as numeric values are, so it
                    // reaches the statement as the keyword and not as text. Because IsNullOrEmpty
                    // is the test, an empty Name is also written as null when updateNullValue is
                    // true.
                    updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "name", "null", false);
                }
            }
            if (!String.IsNullOrEmpty(itemsUpdateInformation.Unit))
            {
                updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "unit", itemsUpdateInformation.Unit, true);
            }
            else {
                if (updateNullValue)
                {
                    updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "unit", "null", false);
                }
            }
            if (!String.IsNullOrEmpty(itemsUpdateInformation.EId))
            {
                updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "eId", itemsUpdateInformation.EId, true);
            }
            else {
                if (updateNullValue)
                {
                    updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "eId", "null", false);
                }
            }
            if (!String.IsNullOrEmpty(itemsUpdateInformation.EName))
            {
                updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "eName", itemsUpdateInformation.EName, true);
            }
            else {
                if (updateNullValue)
                {
                    updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "eName", "null", false);
                }
            }
            if (!String.IsNullOrEmpty(itemsUpdateInformation.EUnit))
            {
                updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "eUnit", itemsUpdateInformation.EUnit, true);
            }
            else {
                if (updateNullValue)
                {
                    updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "eUnit", "null", false);
                }
            }
            if (!String.IsNullOrEmpty(itemsUpdateInformation.ItemFlag))
            {
                updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "itemFlag", itemsUpdateInformation.ItemFlag, true);
            }
            else {
                if (updateNullValue)
                {
                    updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "itemFlag", "null", false);
                }
            }
            // The numeric fields use a plain null check, so a MinValue of 0 is a real value and is
            // written as such, not treated as unset.
            if (itemsUpdateInformation.MinValue != null)
            {
                updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "minValue", itemsUpdateInformation.MinValue.ToString(), false);
            }
            else {
                if (updateNullValue)
                {
                    updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "minValue", "null", false);
                }
            }
            if (itemsUpdateInformation.MaxValue != null)
            {
                updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "maxValue", itemsUpdateInformation.MaxValue.ToString(), false);
            }
            else {
                if (updateNullValue)
                {
                    updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "maxValue", "null", false);
                }
            }
            // Once this is done, updateSqlString is null only when updateNullValue was false and
            // no field of itemsUpdateInformation was set.
            if (!String.IsNullOrEmpty(itemsUpdateInformation.Indexformule))
            {
                updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "indexformule", itemsUpdateInformation.Indexformule, true);
            }
            else {
                if (updateNullValue)
                {
                    updateSqlString = AccessSqlStringJoin.updateSetSqlStringJoin(updateSqlString, "indexformule", "null", false);
                }
            }

            //组装update语句
            if (!String.IsNullOrEmpty(updateSqlString))
            {
                // The WHERE clause is built only after a non-empty SET list exists, so an update
                // with nothing to set never looks at itemsCondition.
                String sqlString = "UPDATE items SET " + updateSqlString;

                //组装where条件
                String whereSqlString = null;
                // Id is usable as a condition even though it is never part of the SET list, so
                // matching on Id is how a single row is targeted.
                if (itemsCondition.Id != null)
                {
                    whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "id", itemsCondition.Id.ToString(), false);
                }
                if (!String.IsNullOrEmpty(itemsCondition.Name))
                {
                    whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "name", itemsCondition.Name, true);
                }
                if (!String.IsNullOrEmpty(itemsCondition.Unit))
                {
                    whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "unit", itemsCondition.Unit, true);
                }
                if (!String.IsNullOrEmpty(itemsCondition.EId))
                {
                    whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "eId", itemsCondition.EId, true);
                }
                if (!String.IsNullOrEmpty(itemsCondition.EName))
                {
                    whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "eName", itemsCondition.EName, true);
                }
                if (!String.IsNullOrEmpty(itemsCondition.EUnit))
                {
                    whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "eUnit", itemsCondition.EUnit, true);
                }
                if (!String.IsNullOrEmpty(itemsCondition.ItemFlag))
                {
                    whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "itemFlag", itemsCondition.ItemFlag, true);
                }
                if (itemsCondition.MinValue != null)
                {
                    whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "minValue", itemsCondition.MinValue.ToString(), false);
                }
                if (itemsCondition.MaxValue != null)
                {
                    whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "maxValue", itemsCondition.MaxValue.ToString(), false);
                }
                if (!String.IsNullOrEmpty(itemsCondition.Indexformule))
                {
                    whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "indexformule", itemsCondition.Indexformule, true);
                }

                // If itemsCondition has no set fields, the update runs without a WHERE clause and
                // touches every row. For example, updateNullValue true with two empty Items sets
                // every column except id to null in all rows.
                if (!String.IsNullOrEmpty(whereSqlString))
                {
                    sqlString += " WHERE " + whereSqlString;
                }

                // Runs only inside the SET check, so updateResult keeps its initial 0 when there
                // was nothing to set.
                updateResult = AccessOperateTool.executeNonQuery(sqlString, oleDbConnection);
            }

            return updateResult;
        }

        /// <summary>
        /// Selects rows matching every set field of items and maps each row back to a new Items,
        /// leaving fields unset where the column is null or empty.
        /// </summary>
        public static List<Items> queryItems(Items items, OleDbConnection oleDbConnection) {

            // Stays null for null arguments or a null reader. If the query succeeds but matches no
            // rows, the result is an empty list, so callers have to tell these two cases apart.
            List<Items> itemsList = null;

            if (items == null || oleDbConnection == null)
            {
                return itemsList;
            }

            //组装where条件
            String whereSqlString = null;
            if (items.Id != null)
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "id", items.Id.ToString(), false);
            }
            if (!String.IsNullOrEmpty(items.Name))
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "name", items.Name, true);
            }
            if (!String.IsNullOrEmpty(items.Unit))
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "unit", items.Unit, true);
            }
            if (!String.IsNullOrEmpty(items.EId))
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "eId", items.EId, true);
            }
            if (!String.IsNullOrEmpty(items.EName))
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "eName", items.EName, true);
            }
            if (!String.IsNullOrEmpty(items.EUnit))
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "eUnit", items.EUnit, true);
            }
            if (!String.IsNullOrEmpty(items.ItemFlag))
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "itemFlag", items.ItemFlag, true);
            }
            if (items.MinValue != null)
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "minValue", items.MinValue.ToString(), false);
            }
            if (items.MaxValue != null)
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "maxValue", items.MaxValue.ToString(), false);
            }
            if (!String.IsNullOrEmpty(items.Indexformule))
            {
                whereSqlString = AccessSqlStringJoin.whereSqlStringJoin(whereSqlString, "indexformule", items.Indexformule, true);
            }

            //组装query语句
            String sqlString = "SELECT * FROM items";
            // An Items with no fields set gives a bare SELECT over the whole table, which is how
            // callers list every row.
            if (!String.IsNullOrEmpty(whereSqlString))
            {
                sqlString += " WHERE " + whereSqlString;
            }

            //执行语句
            OleDbDataReader queryReader = AccessOperateTool.dataReader(sqlString, oleDbConnection);
            // A null reader skips the mapping and the method returns null, the same as for bad
            // arguments.
            if (queryReader != null)
            {
                itemsList = new List<Items>();
                while (queryReader.Read())
                {
                    Items itemTemp = new Items();
                    // A database null comes back as DBNull, and its ToString is empty, so this
                    // test skips null columns. Without it, GetInt32 and the other typed getters
                    // would throw on them.
                    if (queryReader["id"] != null && !String.IsNullOrEmpty(queryReader["id"].ToString()))
                    {
                        // GetInt32 requires the id column to be stored as a 32-bit integer,
                        // otherwise the read throws and no list is returned.
                        itemTemp.Id = queryReader.GetInt32(queryReader.GetOrdinal("id"));
                    }
                    if (queryReader["name"] != null && !String.IsNullOrEmpty(queryReader["name"].ToString()))
                    {
                        // Text columns are read with GetString, and an empty value is skipped by
                        // the check above, so it stays null on the Items object.
                        itemTemp.Name = queryReader.GetString(queryReader.GetOrdinal("name"));
                    }
                    if (queryReader["unit"] != null && !String.IsNullOrEmpty(queryReader["unit"].ToString()))
                    {
                        itemTemp.Unit = queryReader.GetString(queryReader.GetOrdinal("unit"));
                    }
                    if (queryReader["eId"] != null && !String.IsNullOrEmpty(queryReader["eId"].ToString()))
                    {
                        itemTemp.EId = queryReader.GetString(queryReader.GetOrdinal("eId"));
                    }
                    if (queryReader["eName"] != null && !String.IsNullOrEmpty(queryReader["eName"].ToString()))
                    {
                        itemTemp.EName = queryReader.GetString(queryReader.GetOrdinal("eName"));
                    }
                    if (queryReader["eUnit"] != null && !String.IsNullOrEmpty(queryReader["eUnit"].ToString()))
                    {
                        itemTemp.EUnit = queryReader.GetString(queryReader.GetOrdinal("eUnit"));
                    }
                    if (queryReader["itemFlag"] != null && !String.IsNullOrEmpty(queryReader["itemFlag"].ToString()))
                    {
                        itemTemp.ItemFlag = queryReader.GetString(queryReader.GetOrdinal("itemFlag"));
                    }
                    if (queryReader["minValue"] != null && !String.IsNullOrEmpty(queryReader["minValue"].ToString()))
                    {
                        // GetFloat reads minValue and maxValue as single-precision values,
                        // matching the float-typed MinValue and MaxValue written by the other
                        // methods.
                        itemTemp.MinValue = queryReader.GetFloat(queryReader.GetOrdinal("minValue"));
                    }
                    if (queryReader["maxValue"] != null && !String.IsNullOrEmpty(queryReader["maxValue"].ToString()))
                    {
                        itemTemp.MaxValue = queryReader.GetFloat(queryReader.GetOrdinal("maxValue"));
                    }
                    if (queryReader["indexformule"] != null && !String.IsNullOrEmpty(queryReader["indexformule"].ToString()))
                    {
                        itemTemp.Indexformule = queryReader.GetString(queryReader.GetOrdinal("indexformule"));
                    }
                    // Each row becomes its own new Items, so objects in the list are not shared or
                    // reused between rows.
                    itemsList.Add(itemTemp);
                }
                // The reader is closed once every row has been read, and only on the path where a
                // reader was returned.
                queryReader.Close();
            }
            // Returns either null or a list in the order the reader yielded its rows, as no ORDER
            // BY is added.
            return itemsList;
        }
    }
}
