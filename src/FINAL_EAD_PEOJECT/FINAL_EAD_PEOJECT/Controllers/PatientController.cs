/*
 * MVC controller for the public pages and for patients. It serves the static views, takes a new
 * patient's details through contact, and shows a patient's appointment once the session role is
 * "p". Contact stores the new user's id as "id1" and sets the role flag to "r", so the
 * registration controller will accept the credentials step. A patient login stores "id2" instead,
 * and ViewAppionments prefers that id. A search dropdown on the home page routes visitors to
 * doctor search, admin login or patient sign-up.
 */
using FINAL_EAD_PEOJECT.Models;
using FINAL_EAD_PEOJECT.Models.Patient;
using System;
using System.Web;
using System.Web.Mvc;

namespace FINAL_EAD_PEOJECT.Controllers
{
    public class PatientController : Controller
    {
        private IPatient ipat;
        public PatientController(IPatient p) {
            this.ipat = p;
        }
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult about()
        {
            return View();
        }
        //client view
        public ActionResult contact()
        {
            return View();
        }
        [HttpPost]
        public ActionResult contact(User_Data u)
        {
            
            ipat.contact(u);
            // The id is read after ipat.contact returns, and RegisterClient later uses it to
            // attach the username and password.
            Session["id1"] = u.User_Id;
            Session["user"] = "r";
            // This renders the registration view directly instead of redirecting, so the URL stays
            // on contact while the RegisterClient form is shown.
            return View("../User_Register/RegisterClient");
        }
        public ActionResult Bad404()
        {
            return View();
        }
        public ActionResult service()
        {
            return View();
        }
        public ActionResult details()
        {
            return View();
        }
        public ActionResult logout()
        {
            Session.Abandon();
            return RedirectToAction("contact");
        }
        public ActionResult ViewAppionments()
        {
            if ((string)Session["user"] != "p")
            {
                return RedirectToAction("index");
            }
            int id;
            // "id2" is set at login and "id1" at registration. If neither is present the unboxing
            // throws.
            if(Session["id2"] != null)
            {
                id = (int)Session["id2"];
            }
            else
            {
                id = (int)Session["id1"];
            }
            
           ClientRequest cl = ipat.ViewAppionmentss(id);
           
            return View(cl);
        }
        [HttpPost]
        public ActionResult search()
        {
            // The selected dropdown text picks the destination. A value matching none of the three
            // options falls through to this action's own view.
            if(Request["mydropdown"] == "Doctors")
            {
               return View("../Search/search");
            }
            else if (Request["mydropdown"] == "Admin")
            {
                return RedirectToAction("../LogIn/Login");
            }
            else if (Request["mydropdown"] == "User")
            {
                return RedirectToAction("contact");
            }
            return View();
        }
	}
}
