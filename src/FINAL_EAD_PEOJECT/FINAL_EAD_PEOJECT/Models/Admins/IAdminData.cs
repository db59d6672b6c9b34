/*
 * Declares admin operations over login, Admin, ClientRequest, Doctor_Data and User_Data objects:
 * listing records, loading one by int id, saving an edited object and removing by id.
 */
using System.Collections.Generic;
using System.Web;

namespace FINAL_EAD_PEOJECT.Models.Admins
{
    public interface IAdminData
    {
        void Admin_passwordSet(login lg);
        void Admin_Register(Admin ad);
        void afterEdit(ClientRequest req);
        List<ClientRequest> ClientAppionment();
        void after_EditDoctor(Doctor_Data doc);
        List<Doctor_Data> Doc_View();
        ClientRequest EditRequest(int id);
        Doctor_Data doc_edit(int id);
        /// <summary>
        /// Returns bool, whereas the doctor and patient LogIn methods return an int.
        /// </summary>
        bool login(login lg);
        void remove_user(int id);
        void removeApp(int id);
        void doc_remove(int id);
        void after_EditUser(User_Data u);
        User_Data user_edit(int id);
        List<User_Data> user_view();
        bool CheckUserName(string username); 
        bool AdminExists();
    }
}
