/*
 * Holds the layout of a loaded spreadsheet: its row and column counts, the path it was read from,
 * a set of nullable integer column positions, and a name-to-position dictionary for columns that
 * are not known in advance. The class only stores values through plain get and set properties. It
 * does no reading, checking or computing of its own, so the code that fills it decides what each
 * number means.
 */
using System;
using System.Collections.Generic;

namespace com.eldenix.www.entity
{
    public class TestEnvironmentExcelTitleIndex
    {
        private int rowCnt;
        private int colCnt;
        private string loadFilePath;
        /// <summary>
        /// Each nullable column field starts as null and stays null until a caller assigns it, so
        /// readers can tell an unset position apart from position 0.
        /// </summary>
        private Nullable<int> sex;
        private Nullable<int> itemName;
        /// <summary>
        /// The dictionary is created empty with the object, so a fresh instance never returns null
        /// from DynamicGroups. Only an explicit null assignment through the setter changes that.
        /// </summary>
        private Dictionary<string, Nullable<int>> dynamicGroups = new Dictionary<string, Nullable<int>>();
        private Nullable<int> testTeacher;
        private Nullable<int> testTime;
        private Nullable<int> testAddress;
        private Nullable<int> testDevice;
        private Nullable<int> testMode;

        public int RowCnt
        {
            get
            {
                return rowCnt;
            }

            set
            {
                rowCnt = value;
            }
        }
        public int ColCnt
        {
            get
            {
                return colCnt;
            }

            set
            {
                colCnt = value;
            }
        }
        public string LoadFilePath
        {
            get
            {
                return loadFilePath;
            }

            set
            {
                loadFilePath = value;
            }
        }
        public Dictionary<string, Nullable<int>> DynamicGroups
        {
            get
            {
                // Returns the stored dictionary itself, so entries that callers add or remove
                // change this object's contents directly.
                return dynamicGroups;
            }

            set
            {
                dynamicGroups = value;
            }
        }
        public Nullable<int> Sex
        {
            get
            {
                return sex;
            }

            set
            {
                sex = value;
            }
        }
        public Nullable<int> ItemName
        {
            get
            {
                return itemName;
            }

            set
            {
                itemName = value;
            }
        }

        public Nullable<int> TestTeacher
        {
            get
            {
                return testTeacher;
            }

            set
            {
                testTeacher = value;
            }
        }

        public Nullable<int> TestTime
        {
            get
            {
                return testTime;
            }

            set
            {
                testTime = value;
            }
        }

        public Nullable<int> TestAddress
        {
            get
            {
                return testAddress;
            }

            set
            {
                testAddress = value;
            }
        }

        public Nullable<int> TestDevice
        {
            get
            {
                return testDevice;
            }

            set
            {
                testDevice = value;
            }
        }

        public Nullable<int> TestMode
        {
            get
            {
                return testMode;
            }

            set
            {
                testMode = value;
            }
        }
    }
}
