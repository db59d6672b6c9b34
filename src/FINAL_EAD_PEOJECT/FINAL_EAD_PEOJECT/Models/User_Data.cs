/*
 * Holds a user's name, email, phone and disease, linked to many Appionment and User_Register
 * records.
 */
using System.Collections.Generic;

namespace FINAL_EAD_PEOJECT.Models
{
    public partial class User_Data
    {
        /// <summary>
        /// Starting both collections as empty HashSets lets callers add items without checking for
        /// null.
        /// </summary>
        public User_Data()
        {
            Appionments = new HashSet<Appionment>();
            User_Register = new HashSet<User_Register>();
        }

        public int User_Id { get; set; }
        public string User_name { get; set; }
        public string User_email { get; set; }
        public string User_phone { get; set; }
        public string User_disease { get; set; }

        public virtual ICollection<Appionment> Appionments { get; set; }
        public virtual ICollection<User_Register> User_Register { get; set; }
    }
}
