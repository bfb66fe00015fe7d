/*
 * Maps the Realization entity, a pair of X and Y positions with content text, to the Realization
 * table with FluentNHibernate. The virtual properties let NHibernate proxy it.
 */
using FluentNHibernate.Mapping;

namespace Talbera.Web.Models.Shared.Map
{

    #region Realization

    public class Realization
    {
        public virtual int Id { get; set; }
        public virtual double PositionX { get; set; }
        public virtual double PositionY { get; set; }
        public virtual string Content { get; set; }
    }

    public class RealizationMap : ClassMap<Realization>
    {
        public RealizationMap()
        {
            Table("Realization");
            Id(x => x.Id);
            Map(x => x.PositionX);
            Map(x => x.PositionY);
            Map(x => x.Content);
        }
    }

    #endregion
}
