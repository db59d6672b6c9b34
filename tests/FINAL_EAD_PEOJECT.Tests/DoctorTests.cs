/*
 * Checks the doctor side of the site over HTTP: the doctor's two-step sign-up, logout and login,
 * and the public doctor search, both as an HTML table and as JSON. The tests post the site's own
 * field names as they stand, passsword included, and compare exact markup or JSON text.
 */
using Xunit;

namespace FINAL_EAD_PEOJECT.Tests
{
    public class DoctorTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets a fresh doctor name.
        /// </summary>
        private readonly string name = Browser.NewName();

        [Fact]
        public void DoctorSignsUpLogsOutAndIn()
        {
            var doctor = new Browser();
            Assert.Equal("false", doctor.Get("/Doctor_Register/CheckUserName?UserName=" + name));
            // The first form alone gives the password page, which checks names through
            // CheckUserName; the name counts as taken only after the password step.
            Assert.Contains("data-check=\"/Doctor_Register/CheckUserName\"", doctor.Post("/Doctor/Doctor", $"Doc_name={name}&Doc_category=eyes"));
            Assert.Contains("<h2>Your patients</h2>", doctor.Post("/Doctor_Register/Doctor_PasswordRegister", $"UserName={name}&passsword=pw"));
            Assert.Equal("true", doctor.Get("/Doctor_Register/CheckUserName?UserName=" + name));
            Assert.NotEqual("pw", Browser.Query($"select passsword from Doctor_Register where username = '{name}'"));
            Assert.Contains("<h2>Doctor login</h2>", doctor.Get("/Doctor_Register/logout"));
            // After logout the doctor's request page gives the home page.
            Assert.Contains("<h2>Clinic</h2>", doctor.Get("/Doctor/ClientRequests"));
            Assert.Contains("<h2>Doctor login</h2>", doctor.Post("/Doctor_Register/Doctor_Register", $"username={name}&passsword=wrong"));
            Assert.Contains("<h2>Your patients</h2>", doctor.Post("/Doctor_Register/Doctor_Register", $"username={name}&passsword=pw"));
        }

        [Fact]
        public void SearchFindsDoctorsByName()
        {
            Browser.Doctor(name, "eyes");
            var visitor = new Browser();
            // Cells run name, email, phone, category and appointment count, 0 here because no
            // patient was allotted.
            Assert.Contains($"<td>{name}</td><td>{name}@mail</td><td>2</td><td>eyes</td><td>0</td>", visitor.Get("/Search/search?Doc_name=" + name));
            // The admin's doctor list supplies the Doc_Id that the JSON must carry, with the
            // fields in this order.
            string id = Browser.IdAfter(Browser.Admin().Get("/Admin/ViewDoctors"), name, "/Admin/Edit_Doctor");
            string json = visitor.Get("/Search/search1?Doc_name=" + name);
            Assert.Contains($"\"Doc_Id\":{id},\"Doc_name\":\"{name}\",\"Doc_email\":\"{name}@mail\",\"Doc_phone\":\"2\",\"Doc_category\":\"eyes\",\"Doc_no_Of_Appionments\":0", json);
            // An unknown name gives a page without table cells and an empty JSON array.
            Assert.DoesNotContain("<td>", visitor.Get("/Search/search?Doc_name=nobody"));
            Assert.Equal("[]", visitor.Get("/Search/search1?Doc_name=nobody"));
        }
    }
}
