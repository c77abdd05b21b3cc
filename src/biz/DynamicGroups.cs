/*
 * Keeps an in-memory copy of the group records read through GroupnamesDao and edits them in the
 * database as a chain, where each record's FrontAddress and AfterAddress hold the Ids of its
 * neighbours. The two getters reload the shared static dictionary when asked to or when it is
 * null, and the reload orders records by walking the chain from the record with no FrontAddress.
 * The add, delete and insert methods write the link changes through GroupnamesDao. None of them
 * puts a new group into the cached dictionary or removes a deleted one from it, so callers reload
 * with refreshFlag true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using com.eldenix.www.dao;
using com.eldenix.www.entity;

namespace com.eldenix.www.biz
{
    class DynamicGroups
    {
        /// <summary>
        /// Shared cache keyed by Label and filled in chain order. It is null before the first load,
        /// and it stays null after a refresh that found no records, because refreshDynamicGroups
        /// only assigns it when rows exist.
        /// </summary>
        private static Dictionary<String, Groupnames> dynamicGroups;

        /// <summary>
        /// Reloads first when refreshFlag is true or nothing is cached. The result can be null when
        /// the table has no records.
        /// </summary>
        public static Dictionary<String, Groupnames> getDynamicGroupsForLabel(Boolean refreshFlag, OleDbConnection oleDbConnection)
        {
            if (refreshFlag || dynamicGroups == null)
            {
                // Clearing first means a reload that finds no rows leaves the cache null rather
                // than keeping old entries.
                dynamicGroups = null;
                refreshDynamicGroups(oleDbConnection);
            }

            return dynamicGroups;
        }

        /// <summary>
        /// Builds a new dictionary keyed by GroupName over the same Groupnames objects as the
        /// cache, so changing a returned value also changes the cached one. Returns null, not an
        /// empty dictionary, when there are no groups.
        /// </summary>
        public static Dictionary<String, Groupnames> getDynamicGroupsForName(Boolean refreshFlag, OleDbConnection oleDbConnection)
        {
            Dictionary<String, Groupnames> dynamicGroupsForName = null;

            if (refreshFlag || dynamicGroups == null)
            {
                dynamicGroups = null;
                refreshDynamicGroups(oleDbConnection);
            }

            if (dynamicGroups != null && dynamicGroups.Count > 0)
            {
                dynamicGroupsForName = new Dictionary<string, Groupnames>();

                foreach (KeyValuePair<String, Groupnames> kvp in dynamicGroups)
                {
                    Groupnames groupname = kvp.Value;

                    // Add throws ArgumentException if two records share a GroupName.
                    dynamicGroupsForName.Add(groupname.GroupName, groupname);
                }
            }

            return dynamicGroupsForName;
        }

        /// <summary>
        /// Queries with a new, unset Groupnames and orders the result. When the query returns null
        /// or an empty list the cache is left as it was, which both callers have just set to null.
        /// </summary>
        private static void refreshDynamicGroups(OleDbConnection oleDbConnection)
        {
            List<Groupnames> groupnamesList = GroupnamesDao.queryGroupnames(new Groupnames(), oleDbConnection);

            if (groupnamesList != null && groupnamesList.Count > 0)
            {
                dynamicGroups = sortDynamicGroups(groupnamesList);
            }
        }

        /// <summary>
        /// Picks the first record with a null FrontAddress as the head, then repeatedly finds the
        /// record whose Id equals the previous record's AfterAddress. Found records are removed
        /// from the passed-in list, so the caller's list is consumed. Example: records C, A, B with
        /// A(Id 1, Front null, After 2), B(Id 2, Front 1, After 3) and C(Id 3, Front 2, After null)
        /// come out as A, B, C.
        /// </summary>
        private static Dictionary<string, Groupnames> sortDynamicGroups(List<Groupnames> groupnamesList)
        {
            // This local hides the static field; the caller assigns the result.
            Dictionary<String, Groupnames> dynamicGroups = null;

            if (groupnamesList != null && groupnamesList.Count > 0)
            {
                dynamicGroups = new Dictionary<String, Groupnames>();

                Groupnames lastGroupnames = null;

                while (groupnamesList.Count > 0)
                {
                    int groupListCountForBefore = groupnamesList.Count;

                    // Each pass moves at most one record. Break leaves the foreach right after
                    // Remove, because enumerating a List after changing it throws
                    // InvalidOperationException.
                    foreach (Groupnames groupnames in groupnamesList)
                    {
                        if (lastGroupnames == null)
                        {
                            if (groupnames.FrontAddress == null)
                            {
                                // Add throws ArgumentException if two chained records share a
                                // Label.
                                dynamicGroups.Add(groupnames.Label, groupnames);

                                lastGroupnames = groupnames;

                                groupnamesList.Remove(groupnames);

                                break;
                            }
                        }
                        else
                        {
                            if (lastGroupnames.AfterAddress == groupnames.Id)
                            {
                                dynamicGroups.Add(groupnames.Label, groupnames);

                                lastGroupnames = groupnames;

                                groupnamesList.Remove(groupnames);

                                break;
                            }
                        }
                    }

                    // A pass that moved nothing means there is no head, or the chain ended or
                    // broke while records remain. Those leftover records are left out of the
                    // result.
                    if (groupListCountForBefore == groupnamesList.Count)
                    {
                        break;
                    }
                }
            }

            return dynamicGroups;
        }

        /// <summary>
        /// Appends a new group after the current tail and links the two. Returns false when the
        /// label already exists or when any insert or update changes no rows. Steps that already
        /// succeeded are not undone.
        /// </summary>
        public static Boolean addDynamicGroup(String groupLabelName, OleDbConnection oleDbConnection)
        {
            Boolean succeeded = false;

            // The reload lets the duplicate check see current labels. It yields null when the
            // table is empty, which leads to the else branch.
            dynamicGroups = getDynamicGroupsForLabel(true, oleDbConnection);

            if (dynamicGroups != null && dynamicGroups.Count > 0)
            {
                if (!dynamicGroups.Keys.Contains(groupLabelName))
                {
                    // The last entry enumerated is taken as the tail of the chain.
                    KeyValuePair<string, Groupnames> kvp = dynamicGroups.Last();

                    Groupnames groupnames = new Groupnames();
                    groupnames.GroupName = "group";
                    groupnames.Label = groupLabelName;

                    // The row is inserted with the plain name "group" and read back through the
                    // same object to learn its Id. That Id is then appended to the name, so Id 7
                    // gives "group7".
                    int changedRows = GroupnamesDao.addGroupnames(groupnames, oleDbConnection);

                    if (changedRows > 0)
                    {
                        List<Groupnames> groupnamesList = GroupnamesDao.queryGroupnames(groupnames, oleDbConnection);

                        if (groupnamesList != null && groupnamesList.Count > 0)
                        {
                            groupnames = groupnamesList[0];

                            groupnames.GroupName += groupnames.Id;

                            // The new record points back to the tail, and the tail's AfterAddress
                            // then points forward to it, so walking from the head reaches the new
                            // group last.
                            groupnames.FrontAddress = kvp.Value.Id;

                            Groupnames whereGroupnames = new Groupnames();

                            whereGroupnames.Id = groupnames.Id;

                            changedRows = GroupnamesDao.updateGroupnames(whereGroupnames, groupnames, false, oleDbConnection);

                            if (changedRows > 0)
                            {
                                // kvp.Value is the cached object, so the cached tail gains this
                                // link even though the new group itself is not added to the cache.
                                kvp.Value.AfterAddress = groupnames.Id;

                                whereGroupnames.Id = kvp.Value.Id;

                                changedRows = GroupnamesDao.updateGroupnames(whereGroupnames, kvp.Value, false, oleDbConnection);

                                if (changedRows > 0)
                                {
                                    succeeded = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // With no groups cached, the new group is written with no links, so its null
                // FrontAddress makes it the head. No duplicate-label check runs on this path.
                Groupnames groupnames = new Groupnames();
                groupnames.GroupName = "group";
                groupnames.Label = groupLabelName;

                int changedRows = GroupnamesDao.addGroupnames(groupnames, oleDbConnection);

                if (changedRows > 0)
                {
                    List<Groupnames> groupnamesList = GroupnamesDao.queryGroupnames(groupnames, oleDbConnection);

                    groupnames = groupnamesList[0];

                    groupnames.GroupName += groupnames.Id;

                    Groupnames whereGroupnames = new Groupnames();

                    whereGroupnames.Id = groupnames.Id;

                    changedRows = GroupnamesDao.updateGroupnames(whereGroupnames, groupnames, false, oleDbConnection);

                    if (changedRows > 0)
                    {
                        succeeded = true;
                    }
                }
            }

            return succeeded;
        }


        /// <summary>
        /// Unlinks the first record with the given label, then deletes it. Returns true whenever
        /// that record was found, whatever the DAO calls report, and false when no record has the
        /// label.
        /// </summary>
        public static Boolean deleteDynamicGroup(String groupLabelName, OleDbConnection oleDbConnection)
        {
            Boolean succeeded = false;

            Groupnames groupnames = new Groupnames();

            groupnames.Label = groupLabelName;

            List<Groupnames> groupnamesList = GroupnamesDao.queryGroupnames(groupnames, oleDbConnection);

            if (groupnamesList != null && groupnamesList.Count > 0)
            {
                groupnames = groupnamesList[0];

                Groupnames groupnamesFront = null;

                Groupnames groupnamesAfter = null;

                // Neighbours are loaded by the Ids stored in the links. A link whose Id matches no
                // row is treated as having no neighbour.
                if (groupnames.FrontAddress != null)
                {
                    Groupnames whereGroupnames = new Groupnames();

                    whereGroupnames.Id = groupnames.FrontAddress;

                    groupnamesList = GroupnamesDao.queryGroupnames(whereGroupnames, oleDbConnection);

                    if (groupnamesList != null && groupnamesList.Count > 0)
                    {
                        groupnamesFront = groupnamesList[0];
                    }
                }

                if (groupnames.AfterAddress != null)
                {
                    Groupnames whereGroupnames = new Groupnames();

                    whereGroupnames.Id = groupnames.AfterAddress;

                    groupnamesList = GroupnamesDao.queryGroupnames(whereGroupnames, oleDbConnection);

                    if (groupnamesList != null && groupnamesList.Count > 0)
                    {
                        groupnamesAfter = groupnamesList[0];
                    }
                }

                // Deleting B from A-B-C sets A.AfterAddress to C's Id and C.FrontAddress to A's
                // Id. Deleting the head clears the next record's FrontAddress, which makes it the
                // new head. Deleting the tail clears the previous record's AfterAddress.
                if (groupnamesFront != null)
                {
                    if (groupnamesAfter != null)
                    {
                        groupnamesFront.AfterAddress = groupnamesAfter.Id;

                        groupnamesAfter.FrontAddress = groupnamesFront.Id;
                    }
                    else
                    {
                        groupnamesFront.AfterAddress = null;
                    }
                }
                else
                {
                    if (groupnamesAfter != null)
                    {
                        groupnamesAfter.FrontAddress = null;
                    }
                }

                // The relinking above exists only in memory until the neighbours are written back
                // after this delete.
                GroupnamesDao.deleteGroupnames(groupnames, oleDbConnection);

                if (groupnamesFront != null)
                {
                    Groupnames whereGroupnames = new Groupnames();

                    whereGroupnames.Id = groupnamesFront.Id;

                    GroupnamesDao.updateGroupnames(whereGroupnames, groupnamesFront, true, oleDbConnection);
                }

                if (groupnamesAfter != null)
                {
                    Groupnames whereGroupnames = new Groupnames();

                    whereGroupnames.Id = groupnamesAfter.Id;

                    GroupnamesDao.updateGroupnames(whereGroupnames, groupnamesAfter, true, oleDbConnection);
                }

                succeeded = true;
            }

            return succeeded;
        }

        /// <summary>
        /// Places a new group directly before the group labelled oldGroupLabelName. If that group
        /// was the head, the new group's FrontAddress stays unset, so it becomes the head. Returns
        /// false when the new label already exists, as addDynamicGroup does.
        /// </summary>
        public static Boolean insertDynamicGroup(String oldGroupLabelName, String newGroupLabelName, OleDbConnection oleDbConnection)
        {
            Boolean succeeded = false;

            Groupnames groupnames = new Groupnames();

            groupnames.Label = oldGroupLabelName;

            List<Groupnames> groupnamesList = GroupnamesDao.queryGroupnames(groupnames, oleDbConnection);

            // Because && stops at the first false test, the cache is reloaded only once the old
            // label was found. The new label is checked against the labels reached by walking the
            // chain, so records cut off from the chain are not seen.
            if (groupnamesList != null && groupnamesList.Count > 0 && !getDynamicGroupsForLabel(true, oleDbConnection).Keys.Contains(newGroupLabelName))
            {
                groupnames = groupnamesList[0];

                Groupnames groupnamesFront = null;

                if (groupnames.FrontAddress != null)
                {
                    Groupnames whereGroupnames = new Groupnames();

                    whereGroupnames.Id = groupnames.FrontAddress;

                    groupnamesList = GroupnamesDao.queryGroupnames(whereGroupnames, oleDbConnection);

                    if (groupnamesList != null && groupnamesList.Count > 0)
                    {
                        groupnamesFront = groupnamesList[0];
                    }
                }

                Groupnames insertGroupnames = new Groupnames();
                insertGroupnames.GroupName = "group";
                insertGroupnames.Label = newGroupLabelName;

                // As in addDynamicGroup, the row is inserted as "group", read back for its Id and
                // renamed, so Id 12 gives "group12".
                int changedRows = GroupnamesDao.addGroupnames(insertGroupnames, oleDbConnection);

                if (changedRows > 0)
                {
                    groupnamesList = GroupnamesDao.queryGroupnames(insertGroupnames, oleDbConnection);

                    if (groupnamesList != null && groupnamesList.Count > 0)
                    {
                        insertGroupnames = groupnamesList[0];

                        insertGroupnames.GroupName += insertGroupnames.Id;

                        // Inserting N before B in A-B sets A.AfterAddress to N, N.FrontAddress to
                        // A, N.AfterAddress to B and B.FrontAddress to N. When B is the head there
                        // is no front record, so only the last two links are set.
                        if (groupnamesFront != null)
                        {
                            groupnamesFront.AfterAddress = insertGroupnames.Id;

                            insertGroupnames.FrontAddress = groupnamesFront.Id;
                        }

                        groupnames.FrontAddress = insertGroupnames.Id;

                        insertGroupnames.AfterAddress = groupnames.Id;

                        // One filter object is reused, with its Id reset before each update so
                        // each write targets the record it carries. The writes go front, new, then
                        // old record. Their row counts are not checked, so success only means the
                        // new row was inserted and read back.
                        Groupnames whereGroupnames = new Groupnames();

                        if (groupnamesFront != null)
                        {
                            whereGroupnames.Id = groupnamesFront.Id;

                            GroupnamesDao.updateGroupnames(whereGroupnames, groupnamesFront, true, oleDbConnection);
                        }

                        whereGroupnames.Id = insertGroupnames.Id;

                        GroupnamesDao.updateGroupnames(whereGroupnames, insertGroupnames, true, oleDbConnection);

                        whereGroupnames.Id = groupnames.Id;

                        GroupnamesDao.updateGroupnames(whereGroupnames, groupnames, true, oleDbConnection);

                        succeeded = true;
                    }
                }
            }

            return succeeded;
        }
    }
}
