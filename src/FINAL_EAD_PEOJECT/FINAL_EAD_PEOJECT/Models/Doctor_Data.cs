/*
 * Doctor row with its appointments and login rows. Doc_category is matched to patients'
 * User_disease during allocation, and Doc_no_Of_Appionments is the running count kept by
 * AdminData.
 */
namespace FINAL_EAD_PEOJECT.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class Doctor_Data
    {
        public Doctor_Data()
        {
            // Empty sets keep the navigation collections non-null on a new doctor.
            this.Appionments = new HashSet<Appionment>();
            this.Doctor_Register = new HashSet<Doctor_Register>();
        }
    
        public int Doc_Id { get; set; }
        public string Doc_name { get; set; }
        public string Doc_email { get; set; }
        public string Doc_phone { get; set; }
        public string Doc_category { get; set; }
        public Nullable<int> Doc_no_Of_Appionments { get; set; }
    
        public virtual ICollection<Appionment> Appionments { get; set; }
        public virtual ICollection<Doctor_Register> Doctor_Register { get; set; }
    }
}
