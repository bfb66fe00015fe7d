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

        public HomeController()
        {
            _projectsRepository = new ProjectRepository(new MapRepository(), new GeneralInfoRepository());
            _homeRepository = new HomeRepository(_projectsRepository);
        }

        public ActionResult Index()
        {
            return Json(_homeRepository.GetProjectItemsWithImages(), JsonRequestBehavior.AllowGet);
        }

        public ActionResult MenuHeader()
        {
            // The same test as GeneralInfoRepository makes on the culture stored by ChangeCulture.
            var culture = Session["Culture"] as CultureInfo;
            var isGerman = culture != null && culture.Name == "de";
            var model = new MenuHeaderViewModel(_projectsRepository.GetAllProjectsItems(), isGerman);
            return Json(model, JsonRequestBehavior.AllowGet);
        }

        public ActionResult ChangeCulture(string lang)
        {
            Session["Culture"] = new CultureInfo(lang);
            return RedirectToAction("Index", "Home");
        }
    }
}
