/*
 * Appointment row linking one patient and, once allocated, one doctor. Appionment_status is "0"
 * while waiting and "1" after allocation, and Date_Time is stored as text.
 */
namespace FINAL_EAD_PEOJECT.Models
{
    using System;
    
    public partial class Appionment
    {
        public int Id { get; set; }
        public Nullable<int> Doc_Id { get; set; }
        public Nullable<int> User_Id { get; set; }
        public string Date_Time { get; set; }
        public string Appionment_status { get; set; }
    
        public virtual Doctor_Data Doctor_Data { get; set; }
        public virtual User_Data User_Data { get; set; }
    }
}
