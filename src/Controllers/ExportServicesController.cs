/*
 * Serves the export-services page as one JSON object of headers and texts, all read from an
 * export-services repository built over a general-info repository.
 */
using System.Web.Mvc;
using Talbera.Web.Repositories.ExportServices;
using Talbera.Web.Repositories.Shared;

namespace Talbera.Web.Controllers
{
    public class ExportServicesController : Controller
    {
        private readonly IExportServicesProvider _exportServicesRepository;

        public ExportServicesController()
        {
            _exportServicesRepository = new ExportServicesRepository(new GeneralInfoRepository());
        }

        public ActionResult Index()
        {
            // After a switch to German the contracts header changes but the contracts text stays
            // on the default row, so one answer can mix both languages.
            var model = new
                            {
                                AboutHeader = _exportServicesRepository.GetAboutExportServicesHeader(),
                                About = _exportServicesRepository.GetAboutExportServicesInfo(),
                                ContractsHeader = _exportServicesRepository.GetContractsHeader(),
                                Contracts = _exportServicesRepository.GetContractsInfo(),
                                Liason = _exportServicesRepository.GetLiasonInfo()
                            };
            return Json(model, JsonRequestBehavior.AllowGet);
        }
    }
}
