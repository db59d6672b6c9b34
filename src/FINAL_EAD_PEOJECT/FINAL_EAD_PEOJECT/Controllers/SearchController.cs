/*
 * MVC controller for doctor search. A page version renders matching Doctor_Data records, and
 * search1 returns matching doctor records as JSON for client-side calls. The search model receives
 * the criteria as a bound Doctor_Data object.
 */
using FINAL_EAD_PEOJECT.Models;
using FINAL_EAD_PEOJECT.Models.Doctor;
using FINAL_EAD_PEOJECT.Models.Search;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace FINAL_EAD_PEOJECT.Controllers
{
    public class SearchController : Controller
    {
        ISearchData isearch;
        public SearchController(ISearchData s) {
            this.isearch = s;
        }
        public ActionResult search()
        {
            return View();
        }
        [HttpGet]
        public JsonResult search1(Doctor_Data doc)
        {
            // AllowGet is required because MVC refuses to return JSON to a GET request unless told
            // to allow it.
            List<doctor> doc1 = this.isearch.search1(doc);
            
            return Json(doc1,JsonRequestBehavior.AllowGet);
        }
        [HttpGet]
        public ActionResult search(Doctor_Data doc)
        {
                List<Doctor_Data> doc1 = this.isearch.search(doc);
                return View(doc1);
        }
	}
}
