/*
 * Declares a partial admin entity class with an integer Id.
 */
namespace FINAL_EAD_PEOJECT.Models
{
    public partial class Admin
    {
        public int Id { get; set; }
    }
}
