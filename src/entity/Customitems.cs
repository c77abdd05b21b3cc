/*
 * Holds one record of seven text fields and two nullable integers behind plain get/set properties,
 * plus a ToString that joins every field into one bracketed line. No property checks or converts
 * values, so a caller gets back exactly what it stored, including null.
 */
using System;

namespace com.eldenix.www.entity
{
    /// <summary>
    /// The class has no access modifier, so it is internal and only code in the same assembly can
    /// use it.
    /// </summary>
    class Customitems
    {
        /// <summary>
        /// This is nullable, so an id that was never assigned reads as null rather than 0.
        /// </summary>
        private Nullable<int> id;
        private String groupsInformation;
        private String sex;
        private String setFlag;
        private String mustTestItemSet;
        private String localChooseItemSet;
        
        private String studentChooseItems;
        private Nullable<int> studentChooseItemCnt;

        /// <summary>
        /// A null string or an integer field with no value adds nothing after its equals sign. For
        /// example, if only Sex is set to "x", the result begins "Customitems [id=,
        /// groupsInformation=, sex=x".
        /// </summary>
        public override string ToString()
        {
            return "Customitems [id=" + id + ", groupsInformation=" + groupsInformation + ", sex=" + sex + ", setFlag="
                    + setFlag + ", mustTestItemSet=" + mustTestItemSet + ", localChooseItemSet=" + localChooseItemSet
                     + ", studentChooseItems=" + studentChooseItems
                    + ", studentChooseItemCnt=" + studentChooseItemCnt + "]";
        }

        public Nullable<int> Id
        {
            get { return id; }
            set { id = value; }
        }

        public String GroupsInformation
        {
            get { return groupsInformation; }
            set { groupsInformation = value; }
        }

        public String Sex
        {
            get { return sex; }
            set { sex = value; }
        }

        public String SetFlag
        {
            get { return setFlag; }
            set { setFlag = value; }
        }

        public String MustTestItemSet
        {
            get { return mustTestItemSet; }
            set { mustTestItemSet = value; }
        }

        public String LocalChooseItemSet
        {
            get { return localChooseItemSet; }
            set { localChooseItemSet = value; }
        }



        public String StudentChooseItems
        {
            get { return studentChooseItems; }
            set { studentChooseItems = value; }
        }

        /// <summary>
        /// This works like Id: it stays null until assigned, and ToString prints it as empty.
        /// </summary>
        public Nullable<int> StudentChooseItemCnt
        {
            get { return studentChooseItemCnt; }
            set { studentChooseItemCnt = value; }
        }
    }
}
