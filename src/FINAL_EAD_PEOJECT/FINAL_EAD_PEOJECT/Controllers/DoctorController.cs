/*
 * MVC controller for doctor sign-up and for a doctor's list of client requests. Posting the
 * sign-up form saves the doctor, stores its id as "id3" and sets the role flag to "r", then
 * redirects to the password step. ClientRequests is open only to sessions whose role is "d". It
 * uses the id of a doctor who logged in ("id4") when present, and otherwise the id of a doctor who
 * just registered ("id3").
 */
using FINAL_EAD_PEOJECT.Models.Doctor;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using FINAL_EAD_PEOJECT.Models;



namespace FINAL_EAD_PEOJECT.Controllers
{
    public class DoctorController : Controller
    {
        private IDoctorClass idoc;

        public DoctorController(IDoctorClass d) {
            this.idoc = d;
        }
        public ActionResult Doctor()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Doctor(Doctor_Data d)
        {
           this.idoc.addDoctor(d);
           // Doc_Id is read after addDoctor returns, so it holds whatever id the save left on the
           // model.
           Session["id3"] = d.Doc_Id;
            // "r" marks a registration in progress, which the password step checks before it
            // accepts input.
            Session["user"] = "r";
           return RedirectToAction("../Doctor_Register/Doctor_PasswordRegister");
        }
        public ActionResult ClientRequests()
        {
            if ((string)Session["user"] != "d")
            {
                return RedirectToAction("../Patient/index");
            }
            int id;
            // A login sets "id4"; a session that came straight from registration only has "id3".
            if (Session["id4"] == null)
            {
                id =(int) Session["id3"];
            }
            else
            {
                id = (int)Session["id4"];
            }
            
            List<ClientRequest> list = idoc.ClientRequests(id);
            return View(list);
        }
	}
}
