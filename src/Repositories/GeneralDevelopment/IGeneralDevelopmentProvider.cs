/*
 * Scope and activity texts with their headers, and the railings block with a separate header
 * getter.
 */
using Talbera.Web.Models.GeneralDevelopment;

namespace Talbera.Web.Repositories.GeneralDevelopment
{
    public interface IGeneralDevelopmentProvider
    {
        string CompanyScope();
        string GetCompanyActivity();
        string GetCompanyActivityHeader();
        string GetCompanyScopeHeader();
        string GetRailingsHeader();
        RailingsViewModel GetRailings();
    }
}
