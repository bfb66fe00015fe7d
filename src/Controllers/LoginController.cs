/*
 * Checks a posted login and password against the single stored user and answers true or false as
 * JSON. On a match it sets a non-persistent forms-authentication cookie.
 */
using System.Web.Mvc;
using System.Web.Security;
using Talbera.Web.Models.Login;
using Talbera.Web.Repositories.Login;

namespace Talbera.Web.Controllers
{
    public class LoginController : Controller
    {
        private readonly ILoginProvider _loginRepository;

        public LoginController()
        {
            _loginRepository = new LoginRepository();
        }

        [HttpPost]
        public ActionResult Index(LoginViewModel model)
        {
            var result = false;
            // Required on both fields makes an empty or missing value invalid, so such a post is
            // refused before any comparison.
            if (ModelState.IsValid)
            {
                var user = _loginRepository.GetUserData();
                if (model.Login == user.Login && model.Password == user.Password)
                {
                    FormsAuthentication.SetAuthCookie(model.Login, false);
                    result = true;
                }
            }

            return Json(result);
        }
    }
}
