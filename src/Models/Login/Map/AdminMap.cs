/*
 * Maps the Admin entity to the Admin table with FluentNHibernate: Id as the key, UserName and
 * Password as plain columns. The properties are virtual so NHibernate can proxy the entity.
 */
using FluentNHibernate.Mapping;

namespace Talbera.Web.Models.Login.Map
{

    #region Admin

    public class Admin
    {
        public virtual int Id { get; set; }
        public virtual string UserName { get; set; }
        public virtual string Password { get; set; }
    }

    public class AdminMap : ClassMap<Admin>
    {
        public AdminMap()
        {
            Table("Admin");
            Id(x => x.Id);
            Map(x => x.UserName);
            Map(x => x.Password);
        }
    }

    #endregion
}
