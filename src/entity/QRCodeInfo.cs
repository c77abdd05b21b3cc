/*
 * Holds an ordering number plus four parallel slots, suffixed 01 to 04, each made of the same six
 * text fields behind plain get/set properties. To fill or read one slot, a caller uses the six
 * properties that share its suffix. No member ties the slots together, compares them or checks
 * what they contain, so any slot may be left null while others are set.
 */
using System;

namespace com.eldenix.www.entity
{
    /// <summary>
    /// Unlike the two entity classes above, this one is declared public, so code outside its
    /// assembly can use it too.
    /// </summary>
    public class QRCodeInfo
    {
        /// <summary>
        /// This is a plain int rather than a nullable one like the other ids, so a value that was
        /// never assigned reads as 0, not null.
        /// </summary>
        private int orderNumber;

        /// <summary>
        /// This starts slot 01. Each slot repeats groupContent, testerID, nameAndSex,
        /// personalPhoto, testIdQRCode and itemNameList in that order, with its own two-digit
        /// suffix.
        /// </summary>
        private String groupContent01;
        private String testerID01;
        private String nameAndSex01;
        private String personalPhoto01;
        private String testIdQRCode01;
        private String itemNameList01;

        /// <summary>
        /// These are the slot 02 fields, matching slot 01 field for field.
        /// </summary>
        private String groupContent02;
        private String testerID02;
        private String nameAndSex02;
        private String personalPhoto02;
        private String testIdQRCode02;
        private String itemNameList02;

        /// <summary>
        /// These are the slot 03 fields, in the same order as slots 01 and 02.
        /// </summary>
        private String groupContent03;
        private String testerID03;
        private String nameAndSex03;
        private String personalPhoto03;
        private String testIdQRCode03;
         private String itemNameList03;

        /// <summary>
        /// These are the slot 04 fields, the last of the four groups.
        /// </summary>
        private String groupContent04;
        private String testerID04;
        private String nameAndSex04;
        private String personalPhoto04;
        private String testIdQRCode04;
        private String itemNameList04;

        public int OrderNumber
        {
            get { return orderNumber; }
            set { orderNumber = value; }
        }

        /// <summary>
        /// Each setter stores the given string reference unchanged, so null and empty values are
        /// kept as they are.
        /// </summary>
        public String GroupContent01
        {
            get { return groupContent01; }
            set { groupContent01 = value; }
        }

        public String TesterID01
        {
            get { return testerID01; }
            set { testerID01 = value; }
        }

        public String NameAndSex01
        {
            get { return nameAndSex01; }
            set { nameAndSex01 = value; }
        }


        public String PersonalPhoto01
        {
            get { return personalPhoto01; }
            set { personalPhoto01 = value; }
        }

        public String TestIdQRCode01
        {
            get { return testIdQRCode01; }
            set { testIdQRCode01 = value; }
        }

        public String ItemNameList01
        {
            get { return itemNameList01; }
            set { itemNameList01 = value; }
        }

        /// <summary>
        /// The slot 02 properties mirror the slot 01 ones and read or write only the fields
        /// suffixed 02.
        /// </summary>
        public String GroupContent02
        {
            get { return groupContent02; }
            set { groupContent02 = value; }
        }

        public String TesterID02
        {
            get { return testerID02; }
            set { testerID02 = value; }
        }

        public String NameAndSex02
        {
            get { return nameAndSex02; }
            set { nameAndSex02 = value; }
        }

        public String PersonalPhoto02
        {
            get { return personalPhoto02; }
            set { personalPhoto02 = value; }
        }

        public String TestIdQRCode02
        {
            get { return testIdQRCode02; }
            set { testIdQRCode02 = value; }
        }

        public String ItemNameList02
        {
            get { return itemNameList02; }
            set { itemNameList02 = value; }
        }

        /// <summary>
        /// The slot 03 properties touch only fields suffixed 03. Setting one slot never changes
        /// another.
        /// </summary>
        public String GroupContent03
        {
            get { return groupContent03; }
            set { groupContent03 = value; }
        }

        public String TesterID03
        {
            get { return testerID03; }
            set { testerID03 = value; }
        }

        public String NameAndSex03
        {
            get { return nameAndSex03; }
            set { nameAndSex03 = value; }
        }

        public String PersonalPhoto03
        {
            get { return personalPhoto03; }
            set { personalPhoto03 = value; }
        }

        public String TestIdQRCode03
        {
            get { return testIdQRCode03; }
            set { testIdQRCode03 = value; }
        }

        public String ItemNameList03
        {
            get { return itemNameList03; }
            set { itemNameList03 = value; }
        }

        /// <summary>
        /// The slot 04 properties follow the same pattern over the fields suffixed 04.
        /// </summary>
        public String GroupContent04
        {
            get { return groupContent04; }
            set { groupContent04 = value; }
        }

        public String TesterID04
        {
            get { return testerID04; }
            set { testerID04 = value; }
        }

        public String NameAndSex04
        {
            get { return nameAndSex04; }
            set { nameAndSex04 = value; }
        }

        public String PersonalPhoto04
        {
            get { return personalPhoto04; }
            set { personalPhoto04 = value; }
        }

        public String TestIdQRCode04
        {
            get { return testIdQRCode04; }
            set { testIdQRCode04 = value; }
        }

        /// <summary>
        /// This is the last property of slot 04. A fifth slot would need six new fields and six
        /// matching properties in the same pattern.
        /// </summary>
        public String ItemNameList04
        {
            get { return itemNameList04; }
            set { itemNameList04 = value; }
        }



    }
}
