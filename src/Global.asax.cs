/*
 * Registers routes at application start. .axd requests are skipped, and other paths map to
 * controller/action/id with Home/Index as the default, so /Projects/GetLogo/1 calls GetLogo(1).
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Talbera.Web
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional });
        }
    }
}
