/*
 * Plain doctor shape with the same six scalar fields as Doctor_Data, but without navigation
 * collections.
 */
namespace FINAL_EAD_PEOJECT.Models.Doctor
{
    using System;

    public class doctor
    {
        public int Doc_Id { get; set; }   
        public string Doc_name { get; set; }  
        public string Doc_email { get; set; }   
        public string Doc_phone { get; set; }   
        public string Doc_category { get; set; }
        public Nullable<int> Doc_no_Of_Appionments { get; set; }
    }
}
