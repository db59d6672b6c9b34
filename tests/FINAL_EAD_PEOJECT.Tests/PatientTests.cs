/*
 * Checks a patient's sign-up and login over HTTP: the contact form, then the password step, then
 * the patient's appointment page. Each test uses the patient's name as its disease too, so no
 * doctor matches and the appointment stays unallotted.
 */
using Xunit;

namespace FINAL_EAD_PEOJECT.Tests
{
    public class PatientTests
    {
        /// <summary>
        /// Fresh per test, because xUnit builds a new instance for each one.
        /// </summary>
        private readonly string name = Browser.NewName();

        [Fact]
        public void PatientAsksForAnAppointmentAndRegisters()
        {
            Assert.Contains("data-check=\"/User_Register/CheckUserName\"", new Browser().Get("/User_Register/RegisterClient"));
            Assert.Equal("false", new Browser().Get("/User_Register/CheckUserName?UserName=" + name));
            // Browser.Patient runs both sign-up steps, and its session then opens the patient's
            // own appointment page.
            string page = Browser.Patient(name, name).Get("/Patient/ViewAppionments");
            Assert.Equal("true", new Browser().Get("/User_Register/CheckUserName?UserName=" + name));
            Assert.NotEqual("pw", Browser.Query($"select password from User_Register where username = '{name}'"));
            Assert.Contains($"<td>{name}</td>", page);
            // No doctor treats the made-up disease, so the page shows none yet and status 0.
            Assert.Contains("<td>none yet</td>", page);
            Assert.Contains("<th>Status</th><td>0</td>", page);
        }

        [Fact]
        public void PatientLogsOutAndInAgain()
        {
            Browser patient = Browser.Patient(name, name);
            Assert.Contains("<h2>Ask for an appointment</h2>", patient.Get("/Patient/logout"));
            // After logout the appointment page gives the home page, and a wrong password gives
            // the request page again.
            Assert.Contains("<h2>Clinic</h2>", patient.Get("/Patient/ViewAppionments"));
            Assert.Contains("<h2>Ask for an appointment</h2>", patient.Post("/User_Register/LogInUser", $"username={name}&password=wrong"));
            string page = patient.Post("/User_Register/LogInUser", $"username={name}&password=pw");
            Assert.Contains($"<td>{name}</td>", page);
            Assert.Contains("<th>Status</th><td>0</td>", page);
        }
    }
}
