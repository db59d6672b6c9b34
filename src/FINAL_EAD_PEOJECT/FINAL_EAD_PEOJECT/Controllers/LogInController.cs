/*
 * MVC controller for admin login and for two-step admin registration. A successful login or
 * password setup sets Session["user"] to "u", which AdminController requires. Registration is
 * allowed when the caller is already an admin or when AdminExists reports no admin yet, so the
 * first admin can sign up without logging in. The details step stores the new admin's id as "idr",
 * and the password step attaches the username and password to that id.
 */
using FINAL_EAD_PEOJECT.Models;
using FINAL_EAD_PEOJECT.Models.Admins;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
namespace FINAL_EAD_PEOJECT.Controllers
{
    public class LogInController : Controller
    {
        private IAdminData Iad;
        public LogInController(IAdminData a)
        {
            this.Iad = a;
        }
        public ActionResult login()
        {
            
            return View();
        }
        [HttpPost]
        public ActionResult login(login lg)
        {
            
            // The admin model checks the credentials; on failure the login form is shown again,
            // with nothing added to session.
            if (Iad.login(lg))
            {
                Session["user"] = "u";
                return RedirectToAction("../Admin/Admin_menu");
            }
           
            return View();
        }
        public  ActionResult Admin_Register()
        {
            // The redirect happens only when both parts are true: the caller is not an admin, and
            // an admin already exists.
            if ((string)Session["user"] != "u" && Iad.AdminExists())
            {
                return RedirectToAction("../Patient/index");
            }
            return View();
        }
        [HttpPost]
        public ActionResult Admin_Register(Admin ad)
        {
            if ((string)Session["user"] != "u" && Iad.AdminExists())
            {
                return RedirectToAction("../Patient/index");
            }
            
            this.Iad.Admin_Register(ad);
            // Id is read after Admin_Register returns and is carried to the password step in
            // session.
            Session["idr"] = ad.Id;
            return RedirectToAction("Admin_passwordSet");
        }
        public ActionResult Admin_passwordSet()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Admin_passwordSet(login lg)
        {
            if ((string)Session["user"] != "u" && Iad.AdminExists())
            {
                return RedirectToAction("../Patient/index");
            }
            // Binds the credentials to the admin created in the previous step, and throws if "idr"
            // is missing from session.
            lg.Admin_id = (int)Session["idr"];
            lg.username = Request["UserName"];
            this.Iad.Admin_passwordSet(lg);
            Session["user"] = "u";
            return RedirectToAction("../Admin/Admin_menu");
        }
        public JsonResult CheckUserName()
        {
            // Boolean status to check the existence of username
            bool status = false;
            // Retrieve the username from Ajax from view
            string username = Request["UserName"];
            status = Iad.CheckUserName(username);
            // Return the boolean status as JSon
            // This value shall be received as data:json in Ajax
            return Json(status, JsonRequestBehavior.AllowGet);
        }

	}
}
