/*
 * Admin login row: password holds the hash from Admin_passwordSet, and Admin_id optionally links
 * the Admin.
 */
namespace FINAL_EAD_PEOJECT.Models
{
    using System;
    
    public partial class login
    {
        public int id { get; set; }
        public string password { get; set; }
        public string username { get; set; }
        public Nullable<int> Admin_id { get; set; }
    
        public virtual Admin Admin { get; set; }
    }
}
