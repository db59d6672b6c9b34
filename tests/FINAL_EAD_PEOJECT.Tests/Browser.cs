using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FINAL_EAD_PEOJECT.Tests
{
    // One visitor of the started program, with its own session cookie; BASE_URL names the program.
    public class Browser
    {
        /// <summary>
        /// Each Browser has its own cookie container, and so its own session.
        /// </summary>
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri(Environment.GetEnvironmentVariable("BASE_URL") ?? "http://127.0.0.1:8080")
        };

        public string Get(string path)
        {
            // Blocks until the response arrives; a status that is not a success throws.
            return client.GetStringAsync(path).Result;
        }

        public string Post(string path, string form)
        {
            var content = new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded");
            HttpResponseMessage response = client.PostAsync(path, content).Result;
            // A status that is not a success throws, and the tests rely on this to check refusals.
            return response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
        }

        public static string NewName()
        {
            // A letter, then 32 hex digits with no dashes, for 33 characters in all, so it fits in
            // URLs and form values unescaped.
            return "n" + Guid.NewGuid().ToString("N");
        }

        // The first number that follows the row of the given text, as in its links.
        public static string IdAfter(string page, string text, string link)
        {
            // The match is lazy and crosses lines, so it stops at the first link after the text.
            // No match gives an empty string.
            return Regex.Match(page, Regex.Escape(text) + ".*?" + link + @"/(\d+)", RegexOptions.Singleline).Groups[1].Value;
        }

        public static Browser Patient(string name, string disease)
        {
            var patient = new Browser();
            // Both posts go through the same browser, so they share one session.
            patient.Post("/Patient/contact", $"User_name={name}&User_email={name}@mail&User_phone=1&User_disease={disease}");
            patient.Post("/User_Register/RegisterClient", $"UserName={name}&password=pw");
            return patient;
        }

        public static Browser Doctor(string name, string category)
        {
            var doctor = new Browser();
            doctor.Post("/Doctor/Doctor", $"Doc_name={name}&Doc_email={name}@mail&Doc_phone=2&Doc_category={category}");
            doctor.Post("/Doctor_Register/Doctor_PasswordRegister", $"UserName={name}&passsword=pw");
            return doctor;
        }

        // The first admin signs up once; only an admin may sign up the next ones.
        private static readonly Lazy<string> firstAdmin = new Lazy<string>(() =>
        {
            string name = NewName();
            var admin = new Browser();
            admin.Post("/LogIn/Admin_Register", "");
            admin.Post("/LogIn/Admin_passwordSet", $"UserName={name}&password=pw");
            return name;
        });

        public static Browser Admin()
        {
            var admin = new Browser();
            admin.Post("/LogIn/login", $"username={firstAdmin.Value}&password=pw");
            return admin;
        }

        // The anti-forgery field of the page's first form, to post with it.
        public static string Token(string page)
        {
            // No token on the page gives an empty value.
            string token = Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;
            return "__RequestVerificationToken=" + Uri.EscapeDataString(token);
        }

        // What the sqlite3 command prints for the query on the program's database (DATABASE names its file).
        public static string Query(string sql)
        {
            var start = new ProcessStartInfo("sqlite3") { RedirectStandardOutput = true };
            // ArgumentList passes each item as one argument, so the query's spaces and quotes need
            // no quoting.
            start.ArgumentList.Add(Environment.GetEnvironmentVariable("DATABASE"));
            start.ArgumentList.Add(sql);
            using (Process sqlite = Process.Start(start))
            {
                // Trim drops the newline that sqlite3 prints after its output.
                return sqlite.StandardOutput.ReadToEnd().Trim();
            }
        }
    }
}
