/*
 * Serves the about page's data as JSON. The parameterless constructor builds an about repository
 * over a fresh general-info repository, and Index gathers five sections from it into one anonymous
 * object.
 */
using System.Web.Mvc;
using Talbera.Web.Repositories.About;
using Talbera.Web.Repositories.Shared;

namespace Talbera.Web.Controllers
{
    public class AboutController : Controller
    {
        private readonly IAboutProvider _aboutRepository;

        public AboutController()
        {
            _aboutRepository = new AboutRepository(new GeneralInfoRepository());
        }

        public ActionResult Index()
        {
            var model = new
                            {
                                MainSection = _aboutRepository.GetMainSection(),
                                Certificates = _aboutRepository.GetCertificates(),
                                References = _aboutRepository.GetReferences(),
                                Video = _aboutRepository.GetVideo(),
                                Partners = _aboutRepository.GetPartners()
                            };
            // AllowGet is needed because MVC's JsonResult refuses GET requests by default and
            // would throw instead of answering.
            return Json(model, JsonRequestBehavior.AllowGet);
        }
    }
}
