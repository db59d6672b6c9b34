/*
 * Declares patient operations: one ClientRequest by id, saving User_Data and User_Register
 * objects, an int-returning login and a username check.
 */
using System.Web;

namespace FINAL_EAD_PEOJECT.Models.Patient
{
    public interface IPatient
    {
        ClientRequest ViewAppionmentss(int id);
        void contact(User_Data u);
        void addClient(User_Register u);
        int LogIn(User_Register user);
        bool CheckUserName(string username);
    }
}
