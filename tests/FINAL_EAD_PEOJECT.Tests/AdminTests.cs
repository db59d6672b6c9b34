using System;
using System.Globalization;
using Xunit;

namespace FINAL_EAD_PEOJECT.Tests
{
    public class AdminTests
    {
        private readonly string doctor = Browser.NewName(), category = Browser.NewName(), patient = Browser.NewName();

        [Fact]
        public void AdminSignsUpLogsOutAndIn()
        {
            var admin = new Browser();
            Assert.Contains("data-check=\"/LogIn/CheckUserName\"", admin.Post("/LogIn/Admin_Register", ""));
            Assert.Equal("false", admin.Get("/LogIn/CheckUserName?UserName=" + doctor));
            Assert.Contains("<a href=\"/Admin/ClientAppionment\">", admin.Post("/LogIn/Admin_passwordSet", $"UserName={doctor}&password=pw"));
            Assert.Equal("true", admin.Get("/LogIn/CheckUserName?UserName=" + doctor));
            Assert.Contains("<h2>Admin login</h2>", admin.Get("/Admin/logout"));
            Assert.Contains("<h2>Clinic</h2>", admin.Get("/Admin/Admin_menu"));
            Assert.Contains("<h2>Admin login</h2>", admin.Post("/LogIn/login", $"username={doctor}&password=wrong"));
            Assert.Contains("<h2>Admin menu</h2>", admin.Post("/LogIn/login", $"username={doctor}&password=pw"));
        }

        [Fact]
        public void AdminPagesSendOthersHome()
        {
            Browser.Patient(patient, category);
            var visitor = new Browser();
            foreach (string page in new[] { "ClientAppionment", "Edit/1", "remove/1", "ViewDoctors", "Edit_Doctor/1", "removeDoctor/1", "UserView", "Edit_User/1", "removeUser/1" })
            {
                Assert.Contains("<h2>Clinic</h2>", visitor.Get("/Admin/" + page));
            }
            Assert.Contains("<h2>Clinic</h2>", visitor.Post("/Admin/After_EditUser", "User_name=x"));
            Browser.Doctor(doctor, category);
            Assert.Contains($"<td>{patient}</td>", Browser.Admin().Get("/Admin/ClientAppionment"));
        }

        [Fact]
        public void AllotmentGivesEachWaitingPatientADoctorOfItsDisease()
        {
            string other = Browser.NewName(), otherDoctor = Browser.NewName(), otherPatient = Browser.NewName(), third = Browser.NewName();
            Browser doctorBrowser = Browser.Doctor(doctor, category);
            Browser.Doctor(otherDoctor, other);
            Browser.Patient(patient, category);
            Browser.Patient(otherPatient, other);
            Browser admin = Browser.Admin();
            admin.Get("/Admin/ClientAppionment");
            Browser.Patient(third, category);
            string list = admin.Get("/Admin/ClientAppionment");
            string today = DateTime.Today.ToString(CultureInfo.InvariantCulture);
            Assert.Contains($"<td>{patient}</td><td>{category}</td><td>{doctor}</td><td>{today}</td><td>1</td>", list);
            Assert.Contains($"<td>{otherPatient}</td><td>{other}</td><td>{otherDoctor}</td><td>{today}</td><td>1</td>", list);
            Assert.Contains($"<td>{third}</td><td>{category}</td><td>{doctor}</td><td>{today}</td><td>1</td>", list);
            string doctors = admin.Get("/Admin/ViewDoctors");
            Assert.Contains($"<td>{category}</td><td>2</td>", doctors);
            Assert.Contains($"<td>{other}</td><td>1</td>", doctors);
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
            Assert.Contains($"<h2>Change the date of {patient}'s appointment</h2>", admin.Get("/Admin/Edit/" + id));
            string list = admin.Post("/Admin/Afterediting", "app.Date_Time=2030-01-01");
            Assert.Contains($"<td>{patient}</td><td>{category}</td><td>{doctor}</td><td>2030-01-01</td><td>1</td>", list);
            Assert.DoesNotContain(patient, admin.Get("/Admin/remove/" + id));
            Assert.DoesNotContain(patient, admin.Get("/Admin/UserView"));
            Assert.Contains($"<td>{category}</td><td>0</td>", admin.Get("/Admin/ViewDoctors"));
            Assert.Contains("<h2>Ask for an appointment</h2>", new Browser().Post("/User_Register/LogInUser", $"username={patient}&password=pw"));
        }

        [Fact]
        public void AdminEditsAndRemovesADoctor()
        {
            Browser.Doctor(doctor, category);
            Browser patientBrowser = Browser.Patient(patient, category);
            Browser admin = Browser.Admin();
            admin.Get("/Admin/ClientAppionment");
            string id = Browser.IdAfter(admin.Get("/Admin/ViewDoctors"), doctor, "/Admin/Edit_Doctor");
            Assert.Contains($"value=\"{doctor}\"", admin.Get("/Admin/Edit_Doctor/" + id));
            string doctors = admin.Post("/Admin/After_EditDoctor", $"Doc_name={doctor}x&Doc_email=new@mail&Doc_phone=9");
            Assert.Contains($"<td>{doctor}x</td><td>new@mail</td><td>9</td><td>{category}</td><td>1</td>", doctors);
            Assert.DoesNotContain(doctor, admin.Get("/Admin/removeDoctor/" + id));
            Assert.Contains("<h2>Doctor login</h2>", new Browser().Post("/Doctor_Register/Doctor_Register", $"username={doctor}&passsword=pw"));
            string appointment = patientBrowser.Get("/Patient/ViewAppionments");
            Assert.Contains("<td>none yet</td>", appointment);
            Assert.Contains("<th>Status</th><td>0</td>", appointment);
            Browser.Doctor(Browser.NewName(), category);
        }

        [Fact]
        public void AdminEditsAndRemovesAPatient()
        {
            Browser.Doctor(doctor, category);
            Browser.Patient(patient, category);
            Browser admin = Browser.Admin();
            string id = Browser.IdAfter(admin.Get("/Admin/UserView"), patient, "/Admin/Edit_User");
            Assert.Contains($"value=\"{patient}\"", admin.Get("/Admin/Edit_User/" + id));
            string users = admin.Post("/Admin/After_EditUser", $"User_name={patient}x&User_email=new@mail&User_phone=9");
            Assert.Contains($"<td>{patient}x</td><td>new@mail</td><td>9</td><td>{category}</td>", users);
            Assert.DoesNotContain(patient, admin.Get("/Admin/removeUser/" + id));
            Assert.DoesNotContain(patient, admin.Get("/Admin/ClientAppionment"));
            Assert.Contains("<h2>Ask for an appointment</h2>", new Browser().Post("/User_Register/LogInUser", $"username={patient}&password=pw"));
        }
    }
}
