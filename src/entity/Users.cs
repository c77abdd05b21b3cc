/*
 * Holds one user record as plain settable fields: a nullable id, a name, a password, a role, a
 * telephone number, a mailbox, and a user name and authorization code kept for e-mail. It has no
 * logic beyond the property accessors and a ToString that lists every field in declaration order.
 */
using System;

namespace com.eldenix.www.entity
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal and only code in the same
    /// assembly can use it.
    /// </summary>
    class Users
    {
        /// <summary>
        /// Nullable, so a record that has not been given an id can be told apart from one whose id
        /// is zero.
        /// </summary>
        private Nullable<int> id;
        private String name;
        private String passwordd;
        private String role;
        private String telephoneNumber;
        private String mailbox;
        private String emailUserName;
        private String emailAuthCode;
        public override string ToString()
        {
            // String concatenation turns null fields, including an id with no value, into empty
            // text. An unset field therefore shows as "name=," rather than throwing.
            return "users [id=" + id + ", name=" + name + ", passwordd=" + passwordd + ", role="
                    + role + ", telephoneNumber=" + telephoneNumber + ", mailbox=" + mailbox
                    + ", emailUserName=" + emailUserName + ", emailAuthCode=" + emailAuthCode + "]";
        }
        public Nullable<int> Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        public String Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        public String Passwordd
        {
            get
            {
                return passwordd;
            }
            set
            {
                passwordd = value;
            }
        }
        public String Role
        {
            get
            {
                return role;
            }
            set
            {
                role = value;
            }
        }
        public String TelephoneNumber
        {
            get
            {
                return telephoneNumber;
            }
            set
            {
                telephoneNumber = value;
            }
        }
        public String Mailbox
        {
            get
            {
                return mailbox;
            }
            set
            {
                mailbox = value;
            }
        }
        public String EmailUserName
        {
            get
            {
                return emailUserName;
            }
            set
            {
                emailUserName = value;
            }
        }
        public String EmailAuthCode
        {
            get
            {
                return emailAuthCode;
            }
            set
            {
                emailAuthCode = value;
            }
        }
    }
}
