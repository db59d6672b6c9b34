/*
 * Adds one global MVC filter so that an unhandled exception in any controller action can be turned
 * into the shared error view.
 */
using System.Web;
using System.Web.Mvc;

namespace FINAL_EAD_PEOJECT
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
