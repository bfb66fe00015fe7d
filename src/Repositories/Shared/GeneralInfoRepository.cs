/*
 * Serves text fields of the GeneralInformations entity to the other repositories, one public
 * getter per field. Each getter loads a record through a private helper that opens and disposes
 * its own NHibernate session. It returns an empty string when the record is missing, the load
 * threw, or the field is null or empty. Some getters first ask IsGermanLanguage, which inspects
 * the culture stored in the ASP.NET session, and then swap the default record for the one with key
 * 2. The remaining getters read the default record for every visitor.
 */
using System;
using System.Linq;
using System.Web;
using Talbera.Web.Helpers;
using Talbera.Web.Models.Shared.Map;
using NHibernate.Linq;

namespace Talbera.Web.Repositories.Shared
{
    /// <summary>
    /// GeneralInfoRepository provides general information data for other repositories.
    /// </summary>
    public class GeneralInfoRepository : IGeneralInfoProvider
    {
        #region Implementation of IGeneralInfoProvider

        /// <summary>
        /// Gets the credits information.
        /// </summary>
        /// <returns></returns>
        public string GetCreditsInfo()
        {
            // Starting from an empty string means every failure path below yields "" rather than
            // null, whether there is no record, the load exception was swallowed, or the field is
            // null or empty.
            var content = "";
            // Credits come from the default record only; no language check is made, so German
            // visitors see the same text.
            var entity = GetGeneralInformations();

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.Credits))
                {
                    content = entity.Credits;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the about us information.
        /// </summary>
        /// <returns></returns>
        public string GetAboutUsInfo()
        {
            var content = "";
            // The default record is always loaded first, even when the German branch then discards
            // it, so a German request opens two sessions.
            var entity = GetGeneralInformations();
            bool german = IsGermanLanguage();
            // When German, the key-2 record replaces the default outright: if that load fails or
            // no row has key 2, entity is null and the method returns "" instead of falling back
            // to the default text.
            if (german)
            {
                entity = GetGeneralInformationsForGermany();
            }

            if (entity != null)
            {
                // IsNullOrEmpty folds a null field into the empty result; a value made only of
                // spaces is neither and is returned unchanged.
                if (!string.IsNullOrEmpty(entity.AboutUs))
                {
                    content = entity.AboutUs;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the general development information.
        /// </summary>
        /// <returns></returns>
        public string GetGeneralDevelopmentInfo()
        {
            var content = "";
            // Culture-independent: the general development text is read from the default record
            // for every visitor.
            var entity = GetGeneralInformations();

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.GeneralDevelopment))
                {
                    content = entity.GeneralDevelopment;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the general scope information.
        /// </summary>
        /// <returns></returns>
        public string GetGeneralScopeInfo()
        {
            var content = "";
            // Like the other general development getters, this reads the default record with no
            // German variant.
            var entity = GetGeneralInformations();

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.GeneralScope))
                {
                    content = entity.GeneralScope;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the general railings information.
        /// </summary>
        /// <returns></returns>
        public string GetGeneralRailingsInfo()
        {
            var content = "";
            var entity = GetGeneralInformations();

            if (entity != null)
            {
                // A null or empty railings field leaves content as "", which
                // GeneralDevelopmentRepository.GetRailings passes into the railings view model
                // alongside the header.
                if (!string.IsNullOrEmpty(entity.GeneralRailings))
                {
                    content = entity.GeneralRailings;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the export about information.
        /// </summary>
        /// <returns></returns>
        public string GetExportAboutInfo()
        {
            var content = "";
            var entity = GetGeneralInformations();
            // The export about text follows the German switch, whereas the export contracts and
            // partners texts below read the default record only.
            bool german = IsGermanLanguage();
            if (german)
            {
                entity = GetGeneralInformationsForGermany();
            }

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.ExportAbout))
                {
                    content = entity.ExportAbout;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the export contracts information.
        /// </summary>
        /// <returns></returns>
        public string GetExportContractsInfo()
        {
            var content = "";
            // No language check here, although GetExportContractsHeader does switch, so for German
            // visitors the contracts header and body come from different records.
            var entity = GetGeneralInformations();

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.ExportContracts))
                {
                    content = entity.ExportContracts;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the export partners information.
        /// </summary>
        /// <returns></returns>
        public string GetExportPartnersInfo()
        {
            var content = "";
            // Partners text is read from the default record;
            // ExportServicesRepository.GetLiasonInfo returns this value.
            var entity = GetGeneralInformations();

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.ExportPartners))
                {
                    content = entity.ExportPartners;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the general informations for germany.
        /// </summary>
        /// <returns></returns>
        private GeneralInformations GetGeneralInformationsForGermany()
        {
            GeneralInformations entity;
            try
            {
                // The session is disposed before the entity is returned, so callers read its
                // string properties after the session has closed.
                using (var session = NHibernateHelper.OpenSession())
                {
                    // Get loads by primary key and yields null when no row has key 2; that key is
                    // the record the German branches use.
                    entity = session.Get<GeneralInformations>(2);
                }
            }
            catch (Exception)
            {
                // Any exception, including one thrown while opening the session, is swallowed and
                // reported as null, which every caller turns into an empty string.
                entity = null;
            }

            return entity;
        }

        /// <summary>
        /// Gets the general informations.
        /// </summary>
        /// <returns></returns>
        private GeneralInformations GetGeneralInformations()
        {
            GeneralInformations entity;
           
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    // FirstOrDefault returns null on an empty table; the query adds no ordering,
                    // so with several rows the database decides which one comes first.
                    entity = session.Query<GeneralInformations>().FirstOrDefault();
                }
            }
            catch (Exception)
            {
                // As in the German loader, failures become null instead of propagating to the
                // caller.
                entity = null;
            }

            return entity;
        }

        /// <summary>
        /// Gets the about us header.
        /// </summary>
        /// <returns></returns>
        public string GetAboutUsHeader()
        {
            var content = "";
            var entity = GetGeneralInformations();
            // Example: with Session["Culture"] holding the culture named "de", german is true and
            // the header comes from the key-2 record; with "en" or no session value, the default
            // record's header is used.
            bool german = IsGermanLanguage();
            if (german)
            {
                entity = GetGeneralInformationsForGermany();
            }

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.AboutUsHeader))
                {
                    content = entity.AboutUsHeader;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the certificates header.
        /// </summary>
        /// <returns></returns>
        public string GetCertificatesHeader()
        {
            var content = "";
            var entity = GetGeneralInformations();
            // Same German switch as GetAboutUsHeader; a missing key-2 row gives an empty header
            // even if the default record has one.
            bool german = IsGermanLanguage();
            if (german)
            {
                entity = GetGeneralInformationsForGermany();
            }
            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.CertificatesHeader))
                {
                    content = entity.CertificatesHeader;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the references header.
        /// </summary>
        /// <returns></returns>
        public string GetReferencesHeader()
        {
            var content = "";
            var entity = GetGeneralInformations();
            // The references header follows the German switch in the same way as the certificates
            // header above.
            bool german = IsGermanLanguage();
            if (german)
            {
                entity = GetGeneralInformationsForGermany();
            }

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.ReferencesHeader))
                {
                    content = entity.ReferencesHeader;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the general development header.
        /// </summary>
        /// <returns></returns>
        public string GetGeneralDevelopmentHeader()
        {
            var content = "";
            // Default record only, matching GetGeneralDevelopmentInfo, so this header and its text
            // always come from the same row.
            var entity = GetGeneralInformations();

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.GeneralDevelopmentHeader))
                {
                    content = entity.GeneralDevelopmentHeader;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the general scope header.
        /// </summary>
        /// <returns></returns>
        public string GetGeneralScopeHeader()
        {
            var content = "";
            var entity = GetGeneralInformations();

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.GeneralScopeHeader))
                {
                    content = entity.GeneralScopeHeader;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the general railings header.
        /// </summary>
        /// <returns></returns>
        public string GetGeneralRailingsHeader()
        {
            var content = "";
            // GeneralDevelopmentRepository calls this from both GetRailingsHeader and GetRailings;
            // each call opens its own session and queries again.
            var entity = GetGeneralInformations();

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.GeneralRailingsHeader))
                {
                    content = entity.GeneralRailingsHeader;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the export about header.
        /// </summary>
        /// <returns></returns>
        public string GetExportAboutHeader()
        {
            var content = "";
            var entity = GetGeneralInformations();
            // Language-aware, like GetExportAboutInfo, so the export about header and text come
            // from the same record.
            bool german = IsGermanLanguage();
            if (german)
            {
                entity = GetGeneralInformationsForGermany();
            }

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.ExportAboutHeader))
                {
                    content = entity.ExportAboutHeader;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the export contracts header.
        /// </summary>
        /// <returns></returns>
        public string GetExportContractsHeader()
        {
            var content = "";
            var entity = GetGeneralInformations();
            // Language-aware, unlike GetExportContractsInfo, which always reads the default
            // record.
            bool german = IsGermanLanguage();
            if (german)
            {
                entity = GetGeneralInformationsForGermany();
            }

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.ExportContractsHeader))
                {
                    content = entity.ExportContractsHeader;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the realizations header.
        /// </summary>
        /// <returns></returns>
        public string GetRealizationsHeader()
        {
            var content = "";
            var entity = GetGeneralInformations();
            // DevelopedRepository.GetDevelopedMapHeader returns this value unchanged, so the map
            // header follows the session culture.
            bool german = IsGermanLanguage();
            if (german)
            {
                entity = GetGeneralInformationsForGermany();
            }

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.RealizationsHeader))
                {
                    content = entity.RealizationsHeader;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the realizations gallery header.
        /// </summary>
        /// <returns></returns>
        public string GetRealizationsGalleryHeader()
        {
            var content = "";
            var entity = GetGeneralInformations();
            // Feeds GalleryViewModel.Header in DevelopedRepository.GetDevelopedGallery; the
            // gallery title there comes from view resources instead of this record.
            bool german = IsGermanLanguage();
            if (german)
            {
                entity = GetGeneralInformationsForGermany();
            }
            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.RealizationsGalleryHeader))
                {
                    content = entity.RealizationsGalleryHeader;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the location header.
        /// </summary>
        /// <returns></returns>
        public string GetLocationHeader()
        {
            var content = "";
            var entity = GetGeneralInformations();
            // The location header follows the same German switch and empty-string fallback as the
            // other headers.
            bool german = IsGermanLanguage();
            if (german)
            {
                entity = GetGeneralInformationsForGermany();
            }

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.LocationHeader))
                {
                    content = entity.LocationHeader;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the contact header.
        /// </summary>
        /// <returns></returns>
        public string GetContactHeader()
        {
            var content = "";
            var entity = GetGeneralInformations();
            // Contact header: German visitors get the key-2 record's value, or "" if that record
            // or field is missing.
            bool german = IsGermanLanguage();
            if (german)
            {
                entity = GetGeneralInformationsForGermany();
            }

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.ContactHeader))
                {
                    content = entity.ContactHeader;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the rest and earn.
        /// </summary>
        /// <returns></returns>
        public string GetRestAndEarn()
        {
            var content = "";
            // Default record only; this value has no German variant.
            var entity = GetGeneralInformations();

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.RestAndEarn))
                {
                    content = entity.RestAndEarn;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the restore vat.
        /// </summary>
        /// <returns></returns>
        public string GetRestoreVat()
        {
            var content = "";
            // The restore VAT text and its header below both read the default record, so they
            // always stay in one language.
            var entity = GetGeneralInformations();

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.RestoreVat))
                {
                    content = entity.RestoreVat;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the restore vat header.
        /// </summary>
        /// <returns></returns>
        public string GetRestoreVatHeader()
        {
            var content = "";
            var entity = GetGeneralInformations();

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.RestoreVatHeader))
                {
                    content = entity.RestoreVatHeader;
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the project MDM.
        /// </summary>
        /// <returns></returns>
        public string GetProjectMdm()
        {
            var content = "";
            // Returns the Mdm field of the default record, or "" when it is absent.
            var entity = GetGeneralInformations();

            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.Mdm))
                {
                    content = entity.Mdm;
                }
            }

            return content;
        }
        /// <summary>
        /// Determines whether [is german language].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is german language]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsGermanLanguage()
        {
            bool german = false;
            // Each test guards the next: outside a request HttpContext.Current is null, and
            // without session state Session is null, so both are checked before reading "Culture".
            // The is-check also ensures the as-cast below cannot yield null.
            if (HttpContext.Current != null && HttpContext.Current.Session != null &&
                HttpContext.Current.Session["Culture"] != null &&
                HttpContext.Current.Session["Culture"] is System.Globalization.CultureInfo)
            {
                var cultureInfo = HttpContext.Current.Session["Culture"] as System.Globalization.CultureInfo;
                var name = cultureInfo.Name;
                // Only the exact name "de" counts: a stored culture of "de-DE" or "de-AT" has that
                // full name as Name and yields false, so those visitors get the default record.
                if (name == "de")
                {
                    german = true;
                }
            }

            // Returns false for any request without a usable culture value, so non-German handling
            // is the default.
            return german;
        }

        #endregion
    }
}
