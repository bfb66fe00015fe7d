/*
 * Serves the home page's projects, the menu header and the language switch. One general-info
 * repository is shared by the project repository and the menu header, and the home repository
 * reads through the project repository.
 */
using System.Globalization;
using System.Web.Mvc;
using Talbera.Web.Models.Shared.Menu;
using Talbera.Web.Repositories.Home;
using Talbera.Web.Repositories.Projects;
using Talbera.Web.Repositories.Shared;

namespace Talbera.Web.Controllers
{
    public class HomeController : Controller
    {
        private readonly IHomeProvider _homeRepository;
        private readonly IProjectsProvider _projectsRepository;
        private readonly IGeneralInfoProvider _generalInfoRepository;

        public HomeController()
        {
            _generalInfoRepository = new GeneralInfoRepository();
            _projectsRepository = new ProjectRepository(new MapRepository(), _generalInfoRepository);
            _homeRepository = new HomeRepository(_projectsRepository);
        }

        public ActionResult Index()
        {
            return Json(_homeRepository.GetProjectItemsWithImages(), JsonRequestBehavior.AllowGet);
        }

        public ActionResult MenuHeader()
        {
            var model = new MenuHeaderViewModel(_projectsRepository.GetAllProjectsItems(),
                                                _generalInfoRepository.IsGermanLanguage());
            return Json(model, JsonRequestBehavior.AllowGet);
        }

        public ActionResult ChangeCulture(string lang)
        {
            // Later requests of the same session read this culture: after "de", MenuHeader reports
            // IsGerman. An unknown name throws in the CultureInfo constructor and leaves the
            // session as it was.
            Session["Culture"] = new CultureInfo(lang);
            return RedirectToAction("Index", "Home");
        }
    }
}
