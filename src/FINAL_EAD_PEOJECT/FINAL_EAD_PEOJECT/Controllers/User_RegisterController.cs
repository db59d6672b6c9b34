/*
 * MVC controller for patient login and for the patient credentials step. A successful login copies
 * the user's name, email, phone and id into session, sets the role to "p", and redirects to the
 * appointment view. A failed login redirects to the contact form. RegisterClient requires the "r"
 * role set by PatientController.contact and takes the user id from "id1". It loads that user's
 * details into session, saves the credentials, and then sets the role to "p".
 */
using FINAL_EAD_PEOJECT.Models;
using FINAL_EAD_PEOJECT.Models.Patient;
using System.Web;
using System.Web.Mvc;

namespace FINAL_EAD_PEOJECT.Controllers
{
    public class User_RegisterController : Controller
    {
        IPatient ipat;

        
        public User_RegisterController(IPatient p) {
            this.ipat = p;
        }
        
        public ActionResult LogInUser()
        {
            return View();
        }
        [HttpPost]
        public ActionResult LogInUser(User_Register user)
        {
            // LogIn returns the user's id, or 0 when the credentials do not match.
            int id = ipat.LogIn(user);
            
            if (id != 0)
            {
                // A local entity context is created for this one lookup.
                DatabaseEntities11 db = new DatabaseEntities11();
                User_Data u = db.User_Data.Find(id);
                Session["name"] = u.User_name;
                Session["email"] = u.User_email;
                Session["phone"] = u.User_phone;
                Session["id2"] = u.User_Id;
                Session["user"] = "p";
                return RedirectToAction("../Patient/ViewAppionments");
            }
            return RedirectToAction("../Patient/contact");
        }
        public ActionResult RegisterClient()
        {
            
            return View();
        }
        [HttpPost]
        public ActionResult RegisterClient(User_Register user)
        {
            if ((string)Session["user"] != "r")
            {
                return RedirectToAction("../Patient/index");
            }
            // Like the other registration steps, this reads the raw UserName field, the same field
            // CheckUserName validates.
            user.username = Request["UserName"];
            user.User_Id = (int)Session["id1"];
            DatabaseEntities11 db = new DatabaseEntities11();
            // The user row must already exist, created by contact; if Find returns null, the next
            // line throws.
            User_Data u = db.User_Data.Find(user.User_Id);
            Session["name"] = u.User_name;
            Session["email"] = u.User_email;
            Session["phone"] = u.User_phone;
            
            // The credentials are saved only after the session profile fields are filled. The role
            // changes to "p" only after addClient returns.
            ipat.addClient(user);
            Session["user"] = "p";
            return RedirectToAction("../Patient/ViewAppionments");
            
        }
        public JsonResult CheckUserName()
        {
            bool status = false;
            string username = Request["UserName"];
            // Returns the model's answer for the username as a JSON boolean to the Ajax caller.
            status = ipat.CheckUserName(username);
            return Json(status, JsonRequestBehavior.AllowGet);
        }
	}
}
