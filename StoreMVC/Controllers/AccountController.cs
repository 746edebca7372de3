/*
 * Logs users on with a forms-authentication cookie once the membership provider accepts their
 * credentials, and lets a logged-on user change their password. Each GET action shows a form. Its
 * POST either redirects or shows a success view, or shows the form again with a model error.
 */
using System.Web.Mvc;
using System.Web.Security;
using StoreMVC.Models;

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
                // A return URL for another host is ignored. Without a usable one the target is
                // Order/Index, which the default route writes as "/".
                if (Url.IsLocalUrl(returnUrl))
                    return Redirect(returnUrl);
                return RedirectToAction("Index", "Order");
            }

            ModelState.AddModelError("", "The user name or password provided is incorrect.");
            return View();
        }

        [Authorize]
        public ActionResult ChangePassword()
        {
            return View();
        }

        [Authorize]
        [HttpPost]
        public ActionResult ChangePassword(ChangePasswordModel model)
        {
            if (ModelState.IsValid)
            {
                if (Membership.GetUser().ChangePassword(model.OldPassword, model.NewPassword))
                    return View("ChangePasswordSuccess");

                ModelState.AddModelError("", "The current password is incorrect.");
            }
            return View(model);
        }
    }
}
