/*
 * Wording depends on the session language. The pages read their texts from GeneralInformations
 * rows, with the German wording on a second row; some texts follow it and others, such as the
 * export contracts text, do not.
 */
namespace Talbera.Web.Repositories.Shared
{
    /// <summary>
    /// Site-wide texts and section headers, shared by the other repositories.
    /// </summary>
    public interface IGeneralInfoProvider
    {
        string GetCreditsInfo();
        string GetAboutUsInfo();
        string GetGeneralDevelopmentInfo();
        string GetGeneralScopeInfo();
        string GetGeneralRailingsInfo();
        string GetExportAboutInfo();
        string GetExportContractsInfo();
        string GetExportPartnersInfo();
        string GetAboutUsHeader();
        string GetCertificatesHeader();
        string GetReferencesHeader();
        string GetGeneralDevelopmentHeader();
        string GetGeneralScopeHeader();
        string GetGeneralRailingsHeader();
        string GetExportAboutHeader();
        string GetExportContractsHeader();
        string GetRealizationsHeader();
        string GetRealizationsGalleryHeader();
        string GetLocationHeader();
        string GetContactHeader();
        string GetRestAndEarn();
        string GetRestoreVat();
        string GetRestoreVatHeader();
        string GetProjectMdm();
        /// <summary>
        /// True once ChangeCulture has stored "de" in the session; false by default and after "pl".
        /// </summary>
        bool IsGermanLanguage();
    }
}
