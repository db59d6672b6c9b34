/*
 * Declares doctor operations: adding a Doctor_Data, listing client requests by int id, storing a
 * password, an int-returning login and a username check.
 */
using System.Collections.Generic;
using System.Web;

namespace FINAL_EAD_PEOJECT.Models.Doctor
{
    public interface IDoctorClass
    {
        void addDoctor(Doctor_Data doc);
        List<ClientRequest> ClientRequests(int id);
        void Doctor_PasswordRegister1(Doctor_Register lg, int id);
        int LogIn(Doctor_Register lg);
        bool CheckUserName(string username);
    }
}
