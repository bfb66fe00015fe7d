/*
 * Maps one entity of site-wide texts and section headers to the GeneralInformations table through
 * FluentNHibernate. Every property is a string column whose name defaults to the property name, so
 * renaming a property also renames the column NHibernate expects to find.
 */
using FluentNHibernate.Mapping;

namespace Talbera.Web.Models.Shared.Map
{

    #region GeneralInformations

    /// <summary>
    /// Content and matching Header properties sit side by side for each section; the class has no
    /// relations, so loading it reads only this one table.
    /// </summary>
    public class GeneralInformations
    {
        public virtual int Id { get; set; }
        public virtual string Credits { get; set; }
        public virtual string RestAndEarn { get; set; }
        public virtual string AboutUs { get; set; }
        public virtual string GeneralDevelopment { get; set; }
        public virtual string GeneralScope { get; set; }
        public virtual string GeneralRailings { get; set; }
        public virtual string ExportAbout { get; set; }
        public virtual string ExportContracts { get; set; }
        public virtual string ExportPartners { get; set; }
        public virtual string AboutUsHeader { get; set; }
        public virtual string CertificatesHeader { get; set; }
        public virtual string ReferencesHeader { get; set; }
        public virtual string GeneralDevelopmentHeader { get; set; }
        public virtual string GeneralScopeHeader { get; set; }
        public virtual string GeneralRailingsHeader { get; set; }
        public virtual string ExportAboutHeader { get; set; }
        public virtual string ExportContractsHeader { get; set; }
        public virtual string RealizationsHeader { get; set; }
        public virtual string RealizationsGalleryHeader { get; set; }
        public virtual string LocationHeader { get; set; }
        public virtual string ContactHeader { get; set; }
        public virtual string RestoreVat { get; set; }
        public virtual string Mdm { get; set; }
        public virtual string RestoreVatHeader { get; set; }
    }

    /// <summary>
    /// Each property needs its own Map line here: FluentNHibernate persists only what the ClassMap
    /// lists, so a property added to the class without a line below is neither saved nor loaded.
    /// </summary>
    public class GeneralInformationsMap : ClassMap<GeneralInformations>
    {
        public GeneralInformationsMap()
        {
            Table("GeneralInformations");
            Id(x => x.Id);
            Map(x => x.Credits);
            Map(x => x.RestAndEarn);
            Map(x => x.AboutUs);
            Map(x => x.GeneralDevelopment);
            Map(x => x.GeneralScope);
            Map(x => x.GeneralRailings);
            Map(x => x.ExportAbout);
            Map(x => x.ExportContracts);
            Map(x => x.ExportPartners);
            Map(x => x.AboutUsHeader);
            Map(x => x.CertificatesHeader);
            Map(x => x.ReferencesHeader);
            Map(x => x.GeneralDevelopmentHeader);
            Map(x => x.GeneralScopeHeader);
            Map(x => x.GeneralRailingsHeader);
            Map(x => x.ExportAboutHeader);
            Map(x => x.ExportContractsHeader);
            Map(x => x.RealizationsHeader);
            Map(x => x.RealizationsGalleryHeader);
            Map(x => x.LocationHeader);
            Map(x => x.ContactHeader);
            Map(x => x.RestoreVat);
            Map(x => x.Mdm);
            Map(x => x.RestoreVatHeader);
        }
    } 

    #endregion
}
