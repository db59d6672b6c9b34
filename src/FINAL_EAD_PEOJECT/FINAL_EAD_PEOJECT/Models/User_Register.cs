/*
 * Login credentials, where the nullable User_Id lets a record exist without a linked User_Data.
 */
namespace FINAL_EAD_PEOJECT.Models
{
    public partial class User_Register
    {
        public int Id { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public int? User_Id { get; set; }

        public virtual User_Data User_Data { get; set; }
    }
}
