/*
 * Reads the stored administrator's login and password in login-form shape.
 */
using Talbera.Web.Models.Login;

namespace Talbera.Web.Repositories.Login
{
    public interface ILoginProvider
    {
        LoginViewModel GetUserData();
    }
}
