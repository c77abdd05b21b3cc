/*
 * Holds one record with a nullable id, a nullable time and two strings. setAllLogInformation fills
 * the time and both strings in one call, Id is set only through its property, and ToString prints
 * all four fields.
 */
using System;

namespace com.eldenix.www.entity
{
    class Log
    {
        private Nullable<int> id;

        private Nullable<DateTime> timee;

        private string typee;

        private string commentt;
        
        /// <summary>
        /// The DateTime parameter is non-nullable, so after this call Timee always has a value. Id
        /// is not touched by this method.
        /// </summary>
        public void setAllLogInformation(DateTime timee, string typee, string commentt)
        {

            this.timee = timee;
            this.typee = typee;
            this.commentt = commentt;
           
        }

        public override string ToString()
        {
            return "Log [id=" + id + ", timee=" + timee + ", typee=" + typee + ", commentt=" + commentt + "]";
        }

        public Nullable<int> Id
        {
            get { return id; }
            set { id = value; }
        }

        public Nullable<DateTime> Timee
        {
            get { return timee; }
            set { timee = value; }
        }

        public string Typee
        {
            get { return typee; }
            set { typee = value; }
        }

        public string Commentt
        {
            get { return commentt; }
            set { commentt = value; }
        }
    }
}
