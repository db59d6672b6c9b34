/*
 * Drives the running clinic site over HTTP as an admin. It checks admin sign-up, logout and login,
 * and that admin pages send other visitors back to the home page. It also checks how doctors are
 * allotted to waiting patients, and how appointments, doctors and patients are edited and removed.
 * Each test makes its people with fresh names through Browser's helpers, logs in as the shared
 * first admin, and reads row ids and anti-forgery tokens from returned pages to build the next
 * post. Assertions match exact table-cell markup, so changing a view's columns or their order
 * breaks them.
 */
using System;
using System.Globalization;
using Xunit;

namespace FINAL_EAD_PEOJECT.Tests
{
    public class AdminTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own names, and rows
        /// left by other tests don't match them.
        /// </summary>
        private readonly string doctor = Browser.NewName(), category = Browser.NewName(), patient = Browser.NewName();

        [Fact]
        public void AdminSignsUpLogsOutAndIn()
        {
            string second = Browser.NewName();
            // Getting the logged-in admin also creates the shared first admin, so by the visitor
            // checks an admin exists and sign-up is expected to be refused to anyone not logged in
            // as one.
            Browser admin = Browser.Admin();
            var visitor = new Browser();
            Assert.Contains("<h2>Clinic</h2>", visitor.Get("/LogIn/Admin_Register"));
            Assert.Contains("<h2>Clinic</h2>", visitor.Post("/LogIn/Admin_Register", ""));
            // The logged-in admin gets the sign-up form, whose data-check points at CheckUserName;
            // that action answers the bare text false for an unused name and true once it is
            // taken.
            Assert.Contains("data-check=\"/LogIn/CheckUserName\"", admin.Post("/LogIn/Admin_Register", ""));
            Assert.Equal("false", admin.Get("/LogIn/CheckUserName?UserName=" + second));
            // Setting the password finishes the sign-up and answers with a page linking to the
            // appointment list.
            Assert.Contains("<a href=\"/Admin/ClientAppionment\">", admin.Post("/LogIn/Admin_passwordSet", $"UserName={second}&password=pw"));
            Assert.Equal("true", admin.Get("/LogIn/CheckUserName?UserName=" + second));
            // Reads the login table straight from the database file through sqlite3 and expects
            // the stored password not to be the plain text pw.
            Assert.NotEqual("pw", Browser.Query($"select password from login where username = '{second}'"));
            Assert.Contains("<h2>Admin login</h2>", admin.Get("/Admin/logout"));
            // After logout the session no longer counts as an admin, so the admin menu gives the
            // home page.
            Assert.Contains("<h2>Clinic</h2>", admin.Get("/Admin/Admin_menu"));
            Assert.Contains("<h2>Admin login</h2>", admin.Post("/LogIn/login", $"username={second}&password=wrong"));
            Assert.Contains("<h2>Admin menu</h2>", admin.Post("/LogIn/login", $"username={second}&password=pw"));
        }

        [Fact]
        public void AdminPagesSendOthersHome()
        {
            // A patient row must exist so that UserView has a removeUser link whose id the admin
            // can read.
            Browser.Patient(patient, category);
            var visitor = new Browser();
            // Every admin page, with or without an id, is expected to give a visitor without an
            // admin session the home page rather than an error status, since Get would throw on
            // one.
            foreach (string page in new[] { "ClientAppionment", "Edit/1", "ViewDoctors", "Edit_Doctor/1", "UserView", "Edit_User/1" })
            {
                Assert.Contains("<h2>Clinic</h2>", visitor.Get("/Admin/" + page));
            }
            Browser admin = Browser.Admin();
            string id = Browser.IdAfter(admin.Get("/Admin/UserView"), patient, "/Admin/removeUser");
            // Post throws on any non-success status, so this expects the server to refuse a
            // visitor's removal; the next check shows nothing was removed.
            Assert.ThrowsAny<Exception>(() => visitor.Post("/Admin/removeUser/" + id, ""));
            Assert.Contains($"<td>{patient}</td>", admin.Get("/Admin/ClientAppionment"));
        }

        [Fact]
        public void AllotmentGivesEachWaitingPatientADoctorOfItsDisease()
        {
            // Two categories with one doctor each, plus a lonely patient whose disease no doctor
            // treats.
            string other = Browser.NewName(), otherDoctor = Browser.NewName(), otherPatient = Browser.NewName(), third = Browser.NewName(), lonely = Browser.NewName();
            Browser doctorBrowser = Browser.Doctor(doctor, category);
            Browser.Doctor(otherDoctor, other);
            Browser.Patient(patient, category);
            Browser.Patient(otherPatient, other);
            Browser.Patient(lonely, lonely);
            Browser admin = Browser.Admin();
            // Viewing the list allots doctors to the patients waiting so far; third signs up only
            // afterwards, and the assertions expect the next view of the list to allot a doctor to
            // third too.
            admin.Get("/Admin/ClientAppionment");
            Browser.Patient(third, category);
            string list = admin.Get("/Admin/ClientAppionment");
            // Today's DateTime in invariant-culture string form, which is how the list is expected
            // to print an allotted appointment's date.
            string today = DateTime.Today.ToString(CultureInfo.InvariantCulture);
            // Cells run patient, disease, doctor, date, status; an allotted patient gets the
            // doctor of its own disease and status 1.
            Assert.Contains($"<td>{patient}</td><td>{category}</td><td>{doctor}</td><td>{today}</td><td>1</td>", list);
            Assert.Contains($"<td>{otherPatient}</td><td>{other}</td><td>{otherDoctor}</td><td>{today}</td><td>1</td>", list);
            Assert.Contains($"<td>{third}</td><td>{category}</td><td>{doctor}</td><td>{today}</td><td>1</td>", list);
            // With no doctor for its disease, the lonely patient keeps none yet, a null date and
            // status 0.
            Assert.Contains($"<td>{lonely}</td><td>{lonely}</td><td>none yet</td><td>null</td><td>0</td>", list);
            // The appointment id comes from the lonely patient's /Admin/remove link and the token
            // from the list page; the list returned after removal must not name the patient.
            Assert.DoesNotContain(lonely, admin.Post("/Admin/remove/" + Browser.IdAfter(list, lonely, "/Admin/remove"), Browser.Token(list)));
            string doctors = admin.Get("/Admin/ViewDoctors");
            // The cell after a doctor's category is its appointment count: 2 for category (patient
            // and third), 1 for other.
            Assert.Contains($"<td>{category}</td><td>2</td>", doctors);
            Assert.Contains($"<td>{other}</td><td>1</td>", doctors);
            // The doctor's request page lists only the patients allotted to that doctor, not the
            // other category's patient.
            string requests = doctorBrowser.Get("/Doctor/ClientRequests");
            Assert.Contains($"<td>{patient}</td>", requests);
            Assert.Contains($"<td>{third}</td>", requests);
            Assert.DoesNotContain(otherPatient, requests);
        }

        [Fact]
        public void AdminChangesAnAppointmentsDateThenCancelsIt()
        {
            Browser.Doctor(doctor, category);
            Browser.Patient(patient, category);
            Browser admin = Browser.Admin();
            string id = Browser.IdAfter(admin.Get("/Admin/ClientAppionment"), patient, "/Admin/Edit");
            string edit = admin.Get("/Admin/Edit/" + id);
            Assert.Contains($"<h2>Change the date of {patient}'s appointment</h2>", edit);
            // The new date goes in the app.Date_Time field with the edit page's token, and the
            // reply is the appointment list.
            string list = admin.Post("/Admin/Afterediting", Browser.Token(edit) + "&app.Date_Time=2030-01-01");
            // The row shows the posted date text in place of today's, with the doctor and status 1
            // kept.
            Assert.Contains($"<td>{patient}</td><td>{category}</td><td>{doctor}</td><td>2030-01-01</td><td>1</td>", list);
            // Removing the appointment also drops the patient from UserView, and the doctor's
            // count falls back to 0.
            Assert.DoesNotContain(patient, admin.Post("/Admin/remove/" + id, Browser.Token(list)));
            Assert.DoesNotContain(patient, admin.Get("/Admin/UserView"));
            Assert.Contains($"<td>{category}</td><td>0</td>", admin.Get("/Admin/ViewDoctors"));
            // Logging in under the removed patient's name gives the appointment request page, the
            // same page PatientTests expects for a wrong password.
            Assert.Contains("<h2>Ask for an appointment</h2>", new Browser().Post("/User_Register/LogInUser", $"username={patient}&password=pw"));
        }

        [Fact]
        public void AdminEditsAndRemovesADoctor()
        {
            Browser.Doctor(doctor, category);
            Browser patientBrowser = Browser.Patient(patient, category);
            Browser admin = Browser.Admin();
            // Viewing the list allots this doctor to the patient first, so the doctor row's count
            // is 1 when the edit comes back.
            admin.Get("/Admin/ClientAppionment");
            string id = Browser.IdAfter(admin.Get("/Admin/ViewDoctors"), doctor, "/Admin/Edit_Doctor");
            string edit = admin.Get("/Admin/Edit_Doctor/" + id);
            Assert.Contains($"value=\"{doctor}\"", edit);
            // Appending x to the name lets the edited row be told apart; the reply is the doctor
            // list.
            string doctors = admin.Post("/Admin/After_EditDoctor", Browser.Token(edit) + $"&Doc_name={doctor}x&Doc_email=new@mail&Doc_phone=9");
            Assert.Contains($"<td>{doctor}x</td><td>new@mail</td><td>9</td><td>{category}</td><td>1</td>", doctors);
            // Because the old name is a prefix of the edited one, DoesNotContain(doctor) shows
            // that neither name is left after removal.
            Assert.DoesNotContain(doctor, admin.Post("/Admin/removeDoctor/" + id, Browser.Token(doctors)));
            // Logging in under the doctor's name now gives the login page again.
            Assert.Contains("<h2>Doctor login</h2>", new Browser().Post("/Doctor_Register/Doctor_Register", $"username={doctor}&passsword=pw"));
            // The patient whose doctor was removed is back to none yet and status 0.
            string appointment = patientBrowser.Get("/Patient/ViewAppionments");
            Assert.Contains("<td>none yet</td>", appointment);
            Assert.Contains("<th>Status</th><td>0</td>", appointment);
        }

        [Fact]
        public void AdminEditsAndRemovesAPatient()
        {
            Browser.Doctor(doctor, category);
            Browser.Patient(patient, category);
            Browser admin = Browser.Admin();
            string id = Browser.IdAfter(admin.Get("/Admin/UserView"), patient, "/Admin/Edit_User");
            string edit = admin.Get("/Admin/Edit_User/" + id);
            Assert.Contains($"value=\"{patient}\"", edit);
            // GETs to the edit and remove actions answer without an error status yet are expected
            // to change nothing, and a POST without a token fails, so the row keeps its original
            // name.
            admin.Get($"/Admin/After_EditUser?User_name={patient}y");
            admin.Get("/Admin/removeUser/" + id);
            Assert.ThrowsAny<Exception>(() => admin.Post("/Admin/removeUser/" + id, ""));
            Assert.Contains($"<td>{patient}</td>", admin.Get("/Admin/UserView"));
            // Patient rows run name, email, phone, disease.
            string users = admin.Post("/Admin/After_EditUser", Browser.Token(edit) + $"&User_name={patient}x&User_email=new@mail&User_phone=9");
            Assert.Contains($"<td>{patient}x</td><td>new@mail</td><td>9</td><td>{category}</td>", users);
            // Removing the patient also drops its appointment from the appointment list.
            Assert.DoesNotContain(patient, admin.Post("/Admin/removeUser/" + id, Browser.Token(users)));
            Assert.DoesNotContain(patient, admin.Get("/Admin/ClientAppionment"));
            Assert.Contains("<h2>Ask for an appointment</h2>", new Browser().Post("/User_Register/LogInUser", $"username={patient}&password=pw"));
        }

        [Fact]
        public void AdminRemovesWhoLeftTheSignUpHalfway()
        {
            string other = Browser.NewName();
            // Each person posts only the first sign-up form, without email, phone or the password
            // step.
            new Browser().Post("/Doctor/Doctor", $"Doc_name={doctor}&Doc_category={category}");
            new Browser().Post("/Patient/contact", $"User_name={patient}&User_disease={category}");
            new Browser().Post("/Patient/contact", $"User_name={other}&User_disease={category}");
            Browser admin = Browser.Admin();
            // These half-made entries still show in the lists and must be removable, each by the
            // id from its own link and the token of the page that link came from.
            string list = admin.Get("/Admin/ClientAppionment");
            Assert.DoesNotContain(patient, admin.Post("/Admin/remove/" + Browser.IdAfter(list, patient, "/Admin/remove"), Browser.Token(list)));
            string users = admin.Get("/Admin/UserView");
            Assert.DoesNotContain(other, admin.Post("/Admin/removeUser/" + Browser.IdAfter(users, other, "/Admin/removeUser"), Browser.Token(users)));
            string doctors = admin.Get("/Admin/ViewDoctors");
            Assert.DoesNotContain(doctor, admin.Post("/Admin/removeDoctor/" + Browser.IdAfter(doctors, doctor, "/Admin/removeDoctor"), Browser.Token(doctors)));
        }
    }
}
