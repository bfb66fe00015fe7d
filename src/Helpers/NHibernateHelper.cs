using System.Configuration;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate;

namespace Talbera.Web.Helpers
{
    /// <summary>
    /// Builds the session factory once, from the DefaultConnection string of the config file and
    /// the fluent mappings of this assembly, and opens sessions from it.
    /// </summary>
    public static class NHibernateHelper
    {
        private static readonly object FactoryLock = new object();
        private static ISessionFactory _sessionFactory;

        private static ISessionFactory SessionFactory
        {
            get
            {
                lock (FactoryLock)
                {
                    if (_sessionFactory == null)
                    {
                        var connectionString = ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
                        _sessionFactory = Fluently.Configure()
                            .Database(PostgreSQLConfiguration.PostgreSQL82.ConnectionString(connectionString))
                            .Mappings(m => m.FluentMappings.AddFromAssemblyOf<Models.Shared.Map.GeneralInformations>())
                            .BuildSessionFactory();
                    }

                    return _sessionFactory;
                }
            }
        }

        public static ISession OpenSession()
        {
            return SessionFactory.OpenSession();
        }
    }
}
