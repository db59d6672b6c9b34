/*
 * Admin-side data access over DatabaseEntities11. Each method opens its own context, reads or
 * changes rows, saves when it has changed something, and disposes the context, so returned
 * entities outlive their context. Patients, doctors and appointments are tied together through
 * Appionment rows. ClientAppionment sets their Doc_Id and Appionment_status ("0" waiting, "1"
 * allocated), and the remove methods clear them. Doctor_Data.Doc_no_Of_Appionments is a running
 * count: it is raised when an appointment is allocated and lowered when a patient, an appointment
 * or a doctor link is removed. Admin passwords are stored as PasswordHash hashes and checked with
 * PasswordHash.Verify.
 */
namespace FINAL_EAD_PEOJECT.Models.Admins
{
    using FINAL_EAD_PEOJECT.Models.Doctor;
    using FINAL_EAD_PEOJECT.Models.Patient;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;

    public class AdminData : IAdminData
    {
        /// <summary>
        /// True when some admin login already uses this username. First throws when nothing
        /// matches, and catching that exception is what makes the result false.
        /// </summary>
        public bool CheckUserName(string username) // return bool
        { bool result = false;
            using (DatabaseEntities11 obj = new DatabaseEntities11())
                try
                {
                    login user = obj.logins.First(x => x.username == username);
                    result=true;
                    
                }
                catch (Exception e)
                {
                    result = false;

                }
       
             return result;
        }

        /// <summary>
        /// True as soon as any login row exists, whatever its username or Admin_id.
        /// </summary>
        public bool AdminExists() // true once an admin has a login
        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())
            {
                return obj.logins.Any();
            }
        }

        public void Admin_passwordSet(login lg) // method to  set password admin
        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())
            {
                // The caller's object is changed in place: its plain password is replaced by the
                // PasswordHash.Hash result before the row is added, and login later verifies
                // against this hash.
                lg.password = PasswordHash.Hash(lg.password);
                obj.logins.Add(lg);
                obj.SaveChanges();
            }
        }


        /// <summary>
        /// Adds the Admin row as given; its login row is stored separately through
        /// Admin_passwordSet.
        /// </summary>
        public void Admin_Register(Admin ad)//Register admin

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())
            {
                obj.Admins.Add(ad);
                obj.SaveChanges();
            }

        }



        /// <summary>
        /// Only Date_Time is copied from req.app onto the stored appointment found by req.app.Id;
        /// doctor, patient and status keep their stored values.
        /// </summary>
        public void afterEdit(ClientRequest req)   // save the edited appionment date

        {

            using (DatabaseEntities11 obj = new DatabaseEntities11())

            {
                try
                {
                    Appionment apn = obj.Appionments.Find(req.app.Id);
                    apn.Date_Time = req.app.Date_Time;


                    obj.SaveChanges();

                }
                catch (Exception e)
                {
                    obj.SaveChanges();
                }

            }
        }

        /// <summary>
        /// Allocates waiting patients and returns each patient that has an appointment, paired with
        /// a doctor. For each patient it takes the first doctor whose Doc_category equals the
        /// patient's User_disease, without comparing doctors' loads. Example: a patient with
        /// User_disease "X" and status "0", and a doctor of category "X" holding 2 appointments.
        /// The doctor ends at 3, and the appointment ends at status "1" with today's date and that
        /// Doc_Id. Patients already at "1" are listed unchanged, and doc is null when no category
        /// matches.
        /// </summary>
        public List<ClientRequest> ClientAppionment()    // to view  all patients with doctor to be allocated

        {
            List<ClientRequest> lc = new List<ClientRequest>();
            using (DatabaseEntities11 obj = new DatabaseEntities11())
                try
                {
                    List<User_Data> patient_details = obj.User_Data.ToList();


                    for (int i = 0; i < patient_details.Count; i++)
                    {
                        ClientRequest client = new ClientRequest();
                        string disease = patient_details[i].User_disease;
                        Doctor_Data doc = obj.Doctor_Data.FirstOrDefault(x => x.Doc_category == disease);
                        Appionment app = obj.Appionments.Find(patient_details[i].User_Id);
                        // Patients for whom no appointment is found are left out of the result
                        // entirely.
                        if (app == null) continue;
                        if (doc != null && app.Appionment_status == "0")
                        {
                            // Doc_no_Of_Appionments is nullable, and adding 1 to null leaves it
                            // null, so the count only works from the 0 that addDoctor sets.
                            doc.Doc_no_Of_Appionments += 1;
                            app.Date_Time = DateTime.Today.ToString();
                            app.Doc_Id = doc.Doc_Id;
                            app.Appionment_status = "1";

                        }
                        client.app = app;
                        client.pat = patient_details[i];
                        client.doc = doc;
                        lc.Add(client);




                    }
                    // All allocations are saved together after the loop. An exception anywhere
                    // returns null instead of a list, and then none of the loop's changes are
                    // saved.
                    obj.SaveChanges();

                }
                catch (Exception e)
                {
                    lc = null;

                }
            return lc;

        }

        /// <summary>
        /// Copies name, email and phone only; Doc_category and the appointment count cannot be
        /// changed here.
        /// </summary>
        public void after_EditDoctor(Doctor_Data d)     // to save  the doctor details after  doctor  edited

        {

            using (DatabaseEntities11 obj = new DatabaseEntities11())

            {
                try
                {
                    Doctor_Data doc = obj.Doctor_Data.Find(d.Doc_Id);
                    doc.Doc_name = d.Doc_name;
                    doc.Doc_email = d.Doc_email;
                    doc.Doc_phone = d.Doc_phone;


                    obj.SaveChanges();

                }
                catch (Exception e)

                {
                    obj.SaveChanges();
                }

            }
        }

        /// <summary>
        /// ToList runs the query before the context is disposed, so the caller gets an already
        /// loaded list.
        /// </summary>
        public List<Doctor_Data> Doc_View()    // returns  all  doctors

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())
            {
                List<Doctor_Data> lc = obj.Doctor_Data.ToList();

                return lc;
            }
        }

        /// <summary>
        /// Builds the appointment with key id, its doctor and its patient. Returns null if any
        /// lookup step throws, for example when no appointment has that id.
        /// </summary>
        public ClientRequest EditRequest(int id)   // fetch the patient  and doctor  details

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())
                try
                {
                    ClientRequest client = new ClientRequest();
                    Appionment app = obj.Appionments.Find(id);
                    Doctor_Data doc = obj.Doctor_Data.Find(app.Doc_Id);
                    User_Data user = obj.User_Data.Find(app.User_Id);
                    client.app = app;
                    client.doc = doc;
                    client.pat = user;




                    return client;
                }
                catch (Exception e)

                {
                    return null;

                }

        }
        /// <summary>
        /// Null when no doctor has this id, since Find returns null for a missing key.
        /// </summary>
        public Doctor_Data doc_edit(int id)  // to  fetch  doctor edit details

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())

            {
                try
                {
                    Doctor_Data doc = obj.Doctor_Data.Find(id);
                    return doc;
                }
                catch (Exception e)
                {
                    return null;
                }

            }

        }



        public bool login(login lg)             // to verify admin  login

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())
                try
                {
                    // Only rows with this username are fetched from the database. ToList brings
                    // them into memory so that PasswordHash.Verify, which LINQ to Entities cannot
                    // translate, can test each stored hash. No matching username or password makes
                    // First throw, which gives false.
                    login logindetails = obj.logins.Where(x => x.username == lg.username).ToList().First(x => PasswordHash.Verify(lg.password, x.password));
                    return true;
                }
                catch (Exception e)
                {
                    return false;
                }


        }



        /// <summary>
        /// Removes the patient's data, its registration if any and its first appointment in one
        /// SaveChanges. When that appointment has a doctor, the doctor's count is lowered by one
        /// first, undoing the increment made at allocation. A patient with no appointment makes
        /// First throw, and then nothing is removed.
        /// </summary>
        public void remove_user(int id)  // remove user or patients  and additionally  clear its alocated doctor appionment.

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())
                try
                {
                    User_Data user = obj.User_Data.Find(id);
                    User_Register reguser = obj.User_Register.FirstOrDefault(x => x.User_Id == id);
                    Appionment appionment = obj.Appionments.First(x => x.User_Id == id);
                    if (appionment.Doc_Id != null)
                    {
                        Doctor_Data doc = obj.Doctor_Data.Find(appionment.Doc_Id);
                        doc.Doc_no_Of_Appionments -= 1;
                        appionment.Doc_Id = null;
                        appionment.Date_Time = null;

                    }
                    if (reguser != null) obj.User_Register.Remove(reguser);
                    obj.Appionments.Remove(appionment);
                    obj.User_Data.Remove(user);
                    obj.SaveChanges();


                }
                catch (Exception e)
                {
                    obj.SaveChanges();
                }





        }

        /// <summary>
        /// Takes an appointment id, not a user id. It lowers the assigned doctor's count when there
        /// is one, then deletes the appointment together with its patient and that patient's
        /// registration.
        /// </summary>
        public void removeApp(int id)  // cancel the appionment and  refresh the doctor appionment.

        {


            using (DatabaseEntities11 obj = new DatabaseEntities11())

            {
                try
                {
                    Appionment app = obj.Appionments.Find(id);
                    Doctor_Data doc = obj.Doctor_Data.Find(app.Doc_Id);
                    User_Data user = obj.User_Data.Find(app.User_Id);
                    User_Register reguser = obj.User_Register.FirstOrDefault(x => x.User_Id == user.User_Id);
                    if (doc != null) doc.Doc_no_Of_Appionments -= 1;
                    obj.User_Data.Remove(user);
                    if (reguser != null) obj.User_Register.Remove(reguser);
                    obj.Appionments.Remove(app);
                    obj.SaveChanges();
                }
                catch (Exception e)
                {
                    obj.SaveChanges();
                }

            }





        }


        /// <summary>
        /// Every appointment of this doctor goes back to Doc_Id null, no date and status "0", which
        /// lets ClientAppionment allocate it again to a doctor of the matching category. The
        /// doctor's register row, if any, and the doctor itself are then removed in the same save.
        /// </summary>
        public void doc_remove(int id)    // remove doctor and clear its appionments.

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())

            {
                try
                {
                    Doctor_Data doc = obj.Doctor_Data.Find(id);
                    Doctor_Register docreg = obj.Doctor_Register.FirstOrDefault(x => x.Doc_Id == doc.Doc_Id);
                    List<Appionment> lc = obj.Appionments.Where(x => x.Doc_Id == doc.Doc_Id).ToList();
                    for (int i = 0; i < lc.Count(); i++)
                    {
                        lc[i].Doc_Id = null;
                        lc[i].Date_Time = null;
                        lc[i].Appionment_status = "0";
                    }
                    if (docreg != null) obj.Doctor_Register.Remove(docreg);
                    obj.Doctor_Data.Remove(doc);
                    obj.SaveChanges();
                }
                catch (Exception e)
                {
                    obj.SaveChanges();
                }
            }
        }



        /// <summary>
        /// Copies name, email and phone only; User_disease and the other fields keep their stored
        /// values.
        /// </summary>
        public void after_EditUser(User_Data u)    // to save the user details after user edit

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())
            {
                try
                {
                    User_Data user = obj.User_Data.Find(u.User_Id);
                    user.User_name = u.User_name;
                    user.User_email = u.User_email;
                    user.User_phone = u.User_phone;
                    obj.SaveChanges();

                }
                catch (Exception e)
                {

                    obj.SaveChanges();
                }

            }
        }



        /// <summary>
        /// Loaded with ToList before the context is disposed.
        /// </summary>
        public List<User_Data> user_view()          //  to give all user details

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())
            {
                List<User_Data> lc = obj.User_Data.ToList();

                return lc;
            }

        }



        /// <summary>
        /// Null when no patient has this id.
        /// </summary>
        public User_Data user_edit(int id)  // to fetch user details

        {
            using (DatabaseEntities11 obj = new DatabaseEntities11())

            {
                try
                {

                    User_Data user = obj.User_Data.Find(id);

                    return user;
                }
                catch (Exception e)
                {
                    return null;

                }


            }
        }
    }
}
