using System.Web.Mvc;
using System.Web.Security;

namespace StoreMVC.Controllers
{
    public class AccountController : Controller
    {
        public ActionResult LogOn()
        {
            return View();
        }

        [HttpPost]
        public ActionResult LogOn(string userName, string password, string returnUrl)
        {
            if (Membership.ValidateUser(userName, password))
            {
                FormsAuthentication.SetAuthCookie(userName, false);
                if (Url.IsLocalUrl(returnUrl))
                    return Redirect(returnUrl);
                return RedirectToAction("Index", "Order");
            }

            ModelState.AddModelError("", "The user name or password provided is incorrect.");
            return View();
        }
    }
}
