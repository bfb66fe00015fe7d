/*
 * Gives the general-development page its content as JSON: the scope and activity headers and texts
 * plus the railings block, all from one repository built in the constructor over a general-info
 * repository.
 */
using System.Web.Mvc;
using Talbera.Web.Repositories.GeneralDevelopment;
using Talbera.Web.Repositories.Shared;

namespace Talbera.Web.Controllers
{
    public class GeneralDevelopmentController : Controller
    {
        private readonly IGeneralDevelopmentProvider _generalDevelopmentRepository;

        public GeneralDevelopmentController()
        {
            _generalDevelopmentRepository = new GeneralDevelopmentRepository(new GeneralInfoRepository());
        }

        public ActionResult Index()
        {
            // CompanyScope is called as named, without a Get prefix. Railings serialises as a
            // nested object with its header, content and three image URLs; the other entries are
            // plain strings.
            var model = new
                            {
                                CompanyScopeHeader = _generalDevelopmentRepository.GetCompanyScopeHeader(),
                                CompanyScope = _generalDevelopmentRepository.CompanyScope(),
                                CompanyActivityHeader = _generalDevelopmentRepository.GetCompanyActivityHeader(),
                                CompanyActivity = _generalDevelopmentRepository.GetCompanyActivity(),
                                Railings = _generalDevelopmentRepository.GetRailings()
                            };
            return Json(model, JsonRequestBehavior.AllowGet);
        }
    }
}
