/*
 * Maps each URL of the form controller/action/id to an MVC action; an empty path reaches Patient's
 * Index, and id may be left out.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace FINAL_EAD_PEOJECT
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Patient", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
