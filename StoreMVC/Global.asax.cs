/*
 * At start-up, sets up the MVC routes. If the Admin role does not exist yet, it creates the admin
 * user from the AdminUserName and AdminPassword app settings and puts that user in the role.
 */
using System.Configuration;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;

namespace StoreMVC
{
    public class MvcApplication : HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // With these defaults "/" maps to Order/Index, and id may be left out.
            routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Order", action = "Index", id = UrlParameter.Optional });
        }

        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);

            if (!Roles.RoleExists("Admin"))
            {
                var adminUserName = ConfigurationManager.AppSettings["AdminUserName"];
                Membership.CreateUser(adminUserName, ConfigurationManager.AppSettings["AdminPassword"]);
                Roles.CreateRole("Admin");
                Roles.AddUserToRole(adminUserName, "Admin");
            }
        }
    }
}
