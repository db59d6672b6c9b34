/*
 * Doctor login row: passsword holds the hash written by Doctor_PasswordRegister1, and Doc_Id
 * points to the doctor.
 */
namespace FINAL_EAD_PEOJECT.Models
{
    using System;
    
    public partial class Doctor_Register
    {
        public int Id { get; set; }
        public string username { get; set; }
        public string passsword { get; set; }
        public Nullable<int> Doc_Id { get; set; }
    
        public virtual Doctor_Data Doctor_Data { get; set; }
    }
}
