/*
 * Doctor-side data access: checking and storing doctor login rows, adding doctors, and listing the
 * appointments allocated to one doctor. Login rows in Doctor_Register point to a Doctor_Data row
 * through Doc_Id. LogIn returns that Doc_Id so later calls such as ClientRequests can use it, and
 * returns 0 on failure. Each method uses its own short-lived context.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace FINAL_EAD_PEOJECT.Models.Doctor
{
    public class DoctorClass : IDoctorClass
    {
        /// <summary>
        /// True when a doctor login already uses the username; First throws on no match, which
        /// gives false.
        /// </summary>
        public bool CheckUserName(string username)  // to check username

        { bool result = false;
            using (DatabaseEntities11 obj = new DatabaseEntities11())

            {
                try
                {
                    Doctor_Register reg = obj.Doctor_Register.First(x => x.username == username);
                    result = true;
                }
                catch (Exception e)
                {
                    result = false;
                }

            }
            return result;


        }
        

        public void addDoctor(Doctor_Data d)     // add doctor

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())
            {
                // The count starts at 0 so that the increments and decrements made in AdminData
                // have a number to work on.
                d.Doc_no_Of_Appionments = 0;
                obj.Doctor_Data.Add(d);
                obj.SaveChanges();

            }
        }

        public int LogIn(Doctor_Register lg)  // login details

        {

            using (DatabaseEntities11 obj = new DatabaseEntities11())
                try
                {

                    // Fetches candidates by username, then verifies hashes in memory. Returns 0
                    // when no row matches, or when the matched row has no Doc_Id, since Value on a
                    // null Nullable throws.
                    Doctor_Register doc = obj.Doctor_Register.Where(m => m.username == lg.username).ToList().First(m => PasswordHash.Verify(lg.passsword, m.passsword));

                    return doc.Doc_Id.Value;

                }
                catch (Exception e)
                {
                    return 0;
                }
        }


        public void Doctor_PasswordRegister1(Doctor_Register lg, int id)   //set login details

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())
            {

                // Ties the login to the doctor row with key id and replaces the plain password
                // with its hash in place.
                lg.Doc_Id = id;
                lg.passsword = PasswordHash.Hash(lg.passsword);
                obj.Doctor_Register.Add(lg);
                obj.SaveChanges();
            }
        }


        public List<ClientRequest> ClientRequests(int id)         // add client requests  finding doc id

        {

            using (DatabaseEntities11 obj = new DatabaseEntities11())
                try
                {
                    List<ClientRequest> lc = new List<ClientRequest>();
                    List<Appionment> app = obj.Appionments.Where(x => x.Doc_Id == id).ToList();
                    for (int i = 0; i < app.Count; i++)
                    {
                        ClientRequest client = new ClientRequest();
                        User_Data pat = obj.User_Data.Find(app[i].User_Id);
                        // The same doctor is looked up on each pass; after the first, Find returns
                        // it from the entities the context already tracks.
                        Doctor_Data doc = obj.Doctor_Data.Find(id);
                        client.app = app[i];
                        client.pat = pat;
                        client.doc = doc;
                        lc.Add(client);
                    }


                    return lc;
                }
                catch (Exception e)
                {
                    return null;
                }


        }


    }
}
