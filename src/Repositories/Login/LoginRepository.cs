/*
 * Reads the first Admin row through an NHibernate session into a LoginViewModel, using empty
 * strings for a missing row or null fields, so callers never see null credentials.
 */
using System.Linq;
using Talbera.Web.Helpers;
using Talbera.Web.Models.Login;
using Talbera.Web.Models.Login.Map;
using NHibernate.Linq;

namespace Talbera.Web.Repositories.Login
{
    /// <summary>
    /// LoginRepository provides data for Login controller.
    /// </summary>
    public class LoginRepository : ILoginProvider
    {
        #region Implementation of  ILoginProvider


        /// <summary>
        /// Gets the user data.
        /// </summary>
        /// <returns></returns>
        public LoginViewModel GetUserData()
        {
            var model = new LoginViewModel() { Login = "", Password = ""};

            Admin entity;
            using (var session = NHibernateHelper.OpenSession())
            {
                // Returns null on an empty table; no try/catch surrounds this query, so a session
                // or database failure reaches the caller.
                entity = session.Query<Admin>().FirstOrDefault();
            }

            if(entity != null)
            {
                model = new LoginViewModel() { Login = entity.UserName ?? "", Password = entity.Password ?? ""};
            }

            return model;
        }
        #endregion
    }
}
