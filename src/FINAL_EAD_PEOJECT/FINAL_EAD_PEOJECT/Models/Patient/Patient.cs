/*
 * Patient-side data access: registration and login through User_Register, creating a patient
 * record with a waiting appointment, and reading a patient's appointment with its doctor. LogIn
 * returns the User_Id that ViewAppionmentss takes, or 0 on failure. An appointment created by
 * contact starts at status "0", which is what AdminData.ClientAppionment looks for when it
 * allocates a doctor.
 */
namespace FINAL_EAD_PEOJECT.Models.Patient
{
    using FINAL_EAD_PEOJECT.Models;
    using System;
    using System.Linq;

    public class Patient : IPatient
    {

        /// <summary>
        /// True when the username is already registered; First throws on no match, which gives
        /// false.
        /// </summary>
        public bool CheckUserName(string username)  // check the username already used or not

        {
            bool result = false;
            using (DatabaseEntities11 obj = new DatabaseEntities11())
            {
                try
                {
                    User_Register user = obj.User_Register.First(x => x.username == username);
                    result = true;

                }
                catch (Exception e)
                {
                    result = false;
                }
            }
            return result;
        }


        /// <summary>
        /// Reads the first appointment of the patient whose User_Id is id. When Find gives no
        /// doctor, client.doc is a placeholder with Doc_Id -1, count 0 and no name or contacts.
        /// Null is returned only if a lookup throws, such as when the patient has no appointment.
        /// </summary>
        public ClientRequest ViewAppionmentss(int id)  // to find patient appionment details

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())
            {
                try
                {
                    ClientRequest client = new ClientRequest();
                    Doctor_Data doc = new Doctor_Data();
                    Appionment app = obj.Appionments.First(x => x.User_Id == id);
                    Doctor_Data doctor = obj.Doctor_Data.Find(app.Doc_Id);
                    if (doctor == null)
                    {
                        doc.Doc_name = null;
                        doc.Doc_Id = -1;
                        doc.Doc_no_Of_Appionments = 0;
                        doc.Doc_phone = null;
                        doc.Doc_email = null;
                    }
                    User_Data user = obj.User_Data.Find(app.User_Id);
                    client.app = app;
                    client.pat = user;
                    if (doctor == null)
                    {
                        client.doc = doc;
                    }
                    else { client.doc = doctor; }
                    obj.SaveChanges();
                    return client;
                }
                catch (Exception e)
                {
                    return null;
                }

            }
        }

        public void contact(User_Data u)                              // contact em  to add new patient

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())

            {
                Appionment app = new Appionment();
                app.User_Id = u.User_Id;
                app.Appionment_status = "0";
                // Date_Time starts as the text "null", not a null value, and status "0" marks the
                // appointment as waiting for allocation.
                app.Date_Time = "null";
                obj.Appionments.Add(app);
                // Patient and appointment are added together and saved in one call.
                obj.User_Data.Add(u);
                obj.SaveChanges();

            }

        }



        public void addClient(User_Register u)           // user  register 

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())
            {
                // The caller's object gets the hash in place of its plain password before it is
                // stored.
                u.password = PasswordHash.Hash(u.password);
                obj.User_Register.Add(u);

                obj.SaveChanges();

            }
        }

        public int LogIn(User_Register user)      // to patient log
        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())
                try
                {
                    // The username is matched in the database and hashes are checked in memory; no
                    // match, or a null User_Id, returns 0.
                    User_Register us = obj.User_Register.Where(x => x.username == user.username).ToList().First(x => PasswordHash.Verify(user.password, x.password));

                    return us.User_Id.Value;
                }
                catch (Exception e)
                {
                    return 0;
                }
        }
    }
}
