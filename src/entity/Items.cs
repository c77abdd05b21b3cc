/*
 * Holds one item record: its own id, name and unit, a second id, name and unit set whose fields
 * start with "e", a flag string, an optional minimum and maximum, and a formula string. Each field
 * has a plain get/set property with no checks, and ToString joins every field into one bracketed
 * line for display or logging.
 */
using System;

namespace com.eldenix.www.entity
{
    class Items
    {
        /// <summary>
        /// Nullable, so a record can exist before it has an id; ToString then prints "id=" with
        /// nothing after it.
        /// </summary>
        private int? id;					// 项目序号
        private String name;
        private String unit;
        private String eId;					// 量化指标序号
        private String eName;
        private String eUnit;
        private String itemFlag;
        /// <summary>
        /// Both bounds are nullable and set independently; no property compares them, so any pair
        /// is stored exactly as given.
        /// </summary>
        private float? minValue;
        private float? maxValue;
        private String indexformule;		//量化指标公式

        /// <summary>
        /// Concatenating a null string or an empty nullable adds no text, so unset fields show as
        /// "name=," rather than causing an error.
        /// </summary>
        public override string ToString()
        {
            return "Items [id=" + id + ", name=" + name + ", unit=" + unit + ", eId=" + eId + ", eName="
                    + eName + ", eUnit=" + eUnit + ", itemFlag=" + itemFlag + ", minValue=" + minValue + ", maxValue="
                    + maxValue + ", indexformule=" + indexformule + "]";
        }

        public int? Id
        {
            get { return id; }
            set { this.id = value; }
        }

        public String Name
        {
            get { return name; }
            set { this.name = value; }
        }

        public String Unit
        {
            get { return unit; }
            set { this.unit = value; }
        }

        public String EId
        {
            get { return eId; }
            set { this.eId = value; }
        }

        public String EName
        {
            get { return eName; }
            set { this.eName = value; }
        }

        public String EUnit
        {
            get { return eUnit; }
            set { this.eUnit = value; }
        }

        public String ItemFlag
        {
            get { return itemFlag; }
            set { this.itemFlag = value; }
        }

        public float? MinValue
        {
            get { return minValue; }
            set { this.minValue = value; }
        }

        public float? MaxValue
        {
            get { return maxValue; }
            set { this.maxValue = value; }
        }

        public String Indexformule
        {
            get { return indexformule; }
            set { this.indexformule = value; }
        }
    }
}
