/*
 * MVC controller for doctor login and for the second registration step, where a doctor sets a
 * username and password. Both successful paths copy the doctor's name, email, phone and
 * appointment count into session, set the role flag to "d", and redirect to the doctor's client
 * requests. CheckUserName answers Ajax username checks. The controller reads doctor rows directly
 * through its own entity context as well as through the injected model.
 */
using FINAL_EAD_PEOJECT.Models;
using FINAL_EAD_PEOJECT.Models.Doctor;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace FINAL_EAD_PEOJECT.Controllers
{
    public class Doctor_RegisterController : Controller
    {
        IDoctorClass idoc;
        /// <summary>
        /// A new entity context is created with each controller instance, which MVC makes per
        /// request.
        /// </summary>
        DatabaseEntities11 db = new DatabaseEntities11();
        public Doctor_RegisterController(IDoctorClass d)
        {
            this.idoc = d;
        }
        public ActionResult Doctor_Register()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Doctor_Register(Doctor_Register lg)
        {
            
            // LogIn returns the doctor's id, or 0 when the credentials do not match. On 0 the
            // login form is shown again.
            int id = idoc.LogIn(lg);
            if (id  != 0)
            {
                // Find looks up the row by primary key using the id that LogIn returned.
                Doctor_Data dd  = db.Doctor_Data.Find(id);
                // The login stores the id as "id4", which ClientRequests prefers over the
                // registration id "id3".
                Session["id4"] = dd.Doc_Id;
                Session["user"] = "d";
                Session["doc_name"] = dd.Doc_name;
                Session["doc_email"] = dd.Doc_email;
                Session["doc_phone"] = dd.Doc_phone;
                Session["no-of app"] = dd.Doc_no_Of_Appionments;

                return RedirectToAction("../Doctor/ClientRequests");
               
            }
            return View();
        }
        public ActionResult Doctor_PasswordRegister()
        {
            if ((string)Session["user"] != "r")
            {
                return RedirectToAction("../Patient/index");
            }
            return View();
        }
        [HttpPost]
        public ActionResult Doctor_PasswordRegister(Doctor_Register lg)
        {
            if ((string)Session["user"] != "r")
            {
                return RedirectToAction("../Patient/index");
            }
            // The username comes from the raw request field named UserName, the same field
            // CheckUserName reads, rather than from the bound model.
            lg.username = Request["UserName"];
            // "id3" was set when the doctor's details were posted in DoctorController. Without it,
            // the unboxing throws.
            int id = (int)Session["id3"];
            idoc.Doctor_PasswordRegister1(lg,id);
            // The row is looked up by lg.Doc_Id as it stands after Doctor_PasswordRegister1
            // returns.
            Doctor_Data doc = db.Doctor_Data.Find(lg.Doc_Id);
            Session["id"] = doc.Doc_Id ;
            Session["doc_name"] = doc.Doc_name;
            Session["doc_email"] = doc.Doc_email;
            Session["doc_phone"] = doc.Doc_phone;
            Session["no-of app"] = doc.Doc_no_Of_Appionments;
            Session["user"] = "d";
            return RedirectToAction("../Doctor/ClientRequests");
        }
        public JsonResult CheckUserName()
        {
            // Boolean status to check the existence of username
            bool status = false;
            // Retrieve the username from Ajax from view
            string username = Request["UserName"];
            status = idoc.CheckUserName(username);
            // Return the boolean status as JSon
            // This value shall be received as data:json in Ajax
            return Json(status, JsonRequestBehavior.AllowGet);
        }
        public ActionResult logout()
        {
            Session.Abandon();
            return RedirectToAction("Doctor_Register");
        }
	}
}
