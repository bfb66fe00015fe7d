/*
 * Export-services headers and texts. After a switch to German the contracts header changes, but
 * the contracts text does not.
 */
namespace Talbera.Web.Repositories.ExportServices
{
    public interface IExportServicesProvider
    {
        string GetAboutExportServicesInfo();
        string GetContractsInfo();
        string GetLiasonInfo();
        string GetAboutExportServicesHeader();
        string GetContractsHeader();
    }
}
