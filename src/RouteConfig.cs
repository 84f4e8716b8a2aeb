/*
 * Sets up URL routing: handler requests ending in .axd are skipped, and other paths map to
 * controller, action and optional id, defaulting to Home/Index.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace gridRemoteFeatures
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
