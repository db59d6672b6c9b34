/*
 * MVC controller for the admin area: appointment requests, doctors and users, each with list, edit
 * and remove pages. Every action except logout first requires Session["user"] to be "u", which the
 * login controller sets after an admin logs in or registers. Otherwise the action redirects to the
 * patient home page. Each edit works in two steps. The GET stores the record's id in session, and
 * the POST writes that id back onto the posted model before saving. This way the saved row is the
 * one that was loaded, not an id taken from the form.
 */
using FINAL_EAD_PEOJECT.Models;
using FINAL_EAD_PEOJECT.Models.Admins;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace FINAL_EAD_PEOJECT.Controllers
{
    public class AdminController : Controller
    {
        /// <summary>
        /// Admin data access, injected by Ninject through the constructor.
        /// </summary>
        IAdminData ad;
        public AdminController(IAdminData a)
        {
            this.ad = a;
        }
        public ActionResult ClientAppionment()
        {
            if((string)Session["user"] != "u")
            {
                return RedirectToAction("../Patient/index");
            }
            List<ClientRequest> mylist = this.ad.ClientAppionment();

            return View(mylist);
        }
        public ActionResult Edit(int id)
        {
            if ((string)Session["user"] != "u")
            {
                return RedirectToAction("../Patient/index");
            }
            ClientRequest req = this.ad.EditRequest(id);
            // Remembered so that Afterediting can restore the appointment id. If a user opens a
            // second Edit page, this value is overwritten and the first form's POST saves to the
            // newer id.
            Session["app_id"] = id;
            return View(req);
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Afterediting(ClientRequest req)
        {
            if ((string)Session["user"] != "u")
            {
                return RedirectToAction("../Patient/index");
            }
            // If the session has no app_id, because it expired or Edit was never visited, unboxing
            // null to int throws a NullReferenceException.
            req.app.Id = (int)Session["app_id"];
            ad.afterEdit(req);
            return RedirectToAction("ClientAppionment");
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult remove(int id)
        {
            if ((string)Session["user"] != "u")
            {
                return RedirectToAction("../Patient/index");
            }
            // Removal happens only on an anti-forgery-checked POST, and afterwards the browser
            // returns to the appointment list.
            ad.removeApp(id);
            return RedirectToAction("ClientAppionment");
        }
        public ActionResult Admin_menu()
        {
            if ((string)Session["user"] != "u")
            {
                return RedirectToAction("../Patient/index");
            }
            if(Session["user"] == null)
            {
                return RedirectToAction("../Patient/index");
            }
            return View();
        }
        public ActionResult ViewDoctors()
        {
            if ((string)Session["user"] != "u")
            {
                return RedirectToAction("../Patient/index");
            }
            List<Doctor_Data> list =  ad.Doc_View();
            return View(list);
        }
        public ActionResult UserView()
        {
            if ((string)Session["user"] != "u")
            {
                return RedirectToAction("../Patient/index");
            }
            List<User_Data> list = ad.user_view();
            return View(list);
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult removeDoctor(int id)
        {
            if ((string)Session["user"] != "u")
            {
                return RedirectToAction("../Patient/index");
            }
            ad.doc_remove(id);
            return RedirectToAction("ViewDoctors");
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult removeUser(int id)
        {
            if ((string)Session["user"] != "u")
            {
                return RedirectToAction("../Patient/index");
            }
            ad.remove_user(id);
            return RedirectToAction("UserView");
        }
        public ActionResult Edit_Doctor(int id)
        {
            if ((string)Session["user"] != "u")
            {
                return RedirectToAction("../Patient/index");
            }
            Doctor_Data doc = ad.doc_edit(id);
           // Stores the id from the loaded record rather than the route id, so After_EditDoctor
           // targets the row that Find actually returned.
           Session["edit_doc"] = doc.Doc_Id;
            return View(doc);
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult After_EditDoctor(Doctor_Data doc)
        {
            if ((string)Session["user"] != "u")
            {
                return RedirectToAction("../Patient/index");
            }
            // Overrides any Doc_Id in the posted form with the id saved by Edit_Doctor.
            doc.Doc_Id = (int)Session["edit_doc"];
            ad.after_EditDoctor(doc);
            return RedirectToAction("ViewDoctors");
        }
        public ActionResult Edit_User(int id)
        {
            if ((string)Session["user"] != "u")
            {
                return RedirectToAction("../Patient/index");
            }
            User_Data us = ad.user_edit(id);
            Session["edit_pat"] = us.User_Id;
            return View(us);
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult After_EditUser(User_Data user)
        {
            if ((string)Session["user"] != "u")
            {
                return RedirectToAction("../Patient/index");
            }
            // Overrides any User_Id in the posted form with the id saved by Edit_User.
            user.User_Id = (int)Session["edit_pat"];
            ad.after_EditUser(user);
            return RedirectToAction("UserView");
        }
        public ActionResult logout()
        {
            // Clears every session key, including the role flag, so the guarded admin actions
            // redirect again until the next login.
            Session.Abandon();
            return RedirectToAction("../LogIn/login");
        }
	}
}
