using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Script.Serialization;
using System.Web.Security;
using System.Web.SessionState;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Talbera.Web.Tests
{
    /// <summary>
    /// Calls the controllers as the site joins them: the site's routes, real repositories, the test
    /// database of test.sh, and a request with session state in HttpContext.Current. Each test starts
    /// from empty tables.
    /// </summary>
    public abstract class SiteTest
    {
        private const string Tables = "GeneralInformations, Realization, Admin, ProjectCharacteristicsImage, Project, " +
                                      "ProjectCharacteristics, ProjectLocation, ProjectImage, Building, Floor, Apartment, ShapePoint";

        private readonly HttpSessionStateContainer _session = new HttpSessionStateContainer(
            "test", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
            HttpCookieMode.UseCookies, SessionStateMode.InProc, false);

        private HttpCookie _authCookie;

        private static readonly string ConnectionString =
            System.Configuration.ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;

        static SiteTest()
        {
            // Once HttpContext.Current is set, Mono's System.Web reads configuration as a hosted site
            // would, from an application path that a test has not got: give it one, and read
            // App.config (the connection string, NHibernateHelper's session factory) before that.
            System.AppDomain.CurrentDomain.SetData(".appVPath", "/");
            System.AppDomain.CurrentDomain.SetData(".appPath", System.AppDomain.CurrentDomain.BaseDirectory);
            Helpers.NHibernateHelper.OpenSession().Dispose();
            MvcApplication.RegisterRoutes(RouteTable.Routes);
        }

        protected SiteTest()
        {
            Sql("TRUNCATE " + Tables + " RESTART IDENTITY");
        }

        /// <summary>Runs SQL with @p0, @p1... bound to the values; returns the first column of the first row.</summary>
        protected static object Sql(string sql, params object[] values)
        {
            using (var connection = new NpgsqlConnection(ConnectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                for (var i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("p" + i, values[i] ?? System.DBNull.Value);
                }

                return command.ExecuteScalar();
            }
        }

        /// <summary>Inserts rows into the table: the values, a row after another, each a parameter.</summary>
        protected static void Insert(string table, string columns, params object[] values)
        {
            var width = columns.Split(',').Length;
            var rows = new List<string>();
            for (var row = 0; row < values.Length; row += width)
            {
                rows.Add("(" + string.Join(", ", Enumerable.Range(row, width).Select(i => "@p" + i)) + ")");
            }

            Sql("INSERT INTO " + table + " (" + columns + ") VALUES " + string.Join(", ", rows), values);
        }

        /// <summary>Sets up a new request of this test's session and gives the controller to it.</summary>
        protected T Get<T>(string query = "") where T : Controller, new()
        {
            var context = new HttpContext(new HttpRequest("", "http://localhost/", query), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, _session);
            // What the site's modules give: the user of an earlier response's forms cookie, or nobody.
            var identity = _authCookie != null
                               ? new FormsIdentity(FormsAuthentication.Decrypt(_authCookie.Value))
                               : (IIdentity)new GenericIdentity("");
            context.User = new GenericPrincipal(identity, new string[0]);

            HttpContext.Current = context;
            var controller = new T();
            controller.ControllerContext = new ControllerContext(new PostContext(context), new RouteData(), controller);
            return controller;
        }

        /// <summary>Posts the query's values to the action through MVC's invoker (binding, validation, filters).</summary>
        protected string Post<T>(string action, string query) where T : Controller, new()
        {
            var controller = Get<T>(query);
            controller.ActionInvoker.InvokeAction(controller.ControllerContext, action);
            var response = HttpContext.Current.Response;
            if (System.Array.IndexOf(response.Cookies.AllKeys, FormsAuthentication.FormsCookieName) >= 0)
            {
                _authCookie = response.Cookies[FormsAuthentication.FormsCookieName];
            }

            return response.StatusCode == 200 ? response.Output.ToString() : response.StatusCode.ToString();
        }

        /// <summary>The data of a JsonResult as the browser reads it: dictionaries and arrays.</summary>
        protected static dynamic Data(ActionResult result)
        {
            var serializer = new JavaScriptSerializer();
            return serializer.DeserializeObject(serializer.Serialize(((JsonResult)result).Data));
        }

        /// <summary>Every request of a test says it is a post, for the [HttpPost] actions that Post invokes.</summary>
        private class PostContext : HttpContextWrapper
        {
            private readonly HttpRequestBase _request;

            public PostContext(HttpContext context) : base(context)
            {
                _request = new PostRequest(context.Request);
            }

            public override HttpRequestBase Request
            {
                get { return _request; }
            }
        }

        private class PostRequest : HttpRequestWrapper
        {
            public PostRequest(HttpRequest request) : base(request)
            {
            }

            public override string HttpMethod
            {
                get { return "POST"; }
            }
        }
    }
}
