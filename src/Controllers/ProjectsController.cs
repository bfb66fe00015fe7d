/*
 * Exposes the projects section as JSON lists, details, apartment tables and plan shapes, plus file
 * actions that answer a stored image or apartment card, and one authorised update. Each file
 * action hands its route id to one repository method and goes through FileOrEmpty, so a missing
 * file still answers with the JPEG or PDF type.
 */
using System.Web.Mvc;
using Talbera.Web.Models.Projects;
using Talbera.Web.Repositories.Projects;
using Talbera.Web.Repositories.Shared;

namespace Talbera.Web.Controllers
{
    public class ProjectsController : Controller
    {
        /// <summary>
        /// Every image action answers with this type whatever the stored bytes are; only
        /// GetApartmentCard uses PDF.
        /// </summary>
        private const string ImageType = "image/jpeg";

        private readonly IProjectsProvider _projectsRepository;

        public ProjectsController()
        {
            _projectsRepository = new ProjectRepository(new MapRepository(), new GeneralInfoRepository());
        }

        public ActionResult Index()
        {
            // The categories are the distinct non-empty project locations. For example, Gdańsk,
            // empty, Sopot, Gdańsk and null give Gdańsk and Sopot, while all five projects are
            // still listed.
            var model = new ProjectsViewModel(_projectsRepository.GetAllProjectsItems(),
                                              _projectsRepository.GetProjectsCategories());
            return Json(model, JsonRequestBehavior.AllowGet);
        }

        public ActionResult Details(int id)
        {
            return Json(_projectsRepository.GetProjectDetails(id), JsonRequestBehavior.AllowGet);
        }

        public ActionResult GetLogo(int id)
        {
            return FileOrEmpty(_projectsRepository.GetLogoFromProject(id), ImageType);
        }

        public ActionResult GetMainImage(int id)
        {
            return FileOrEmpty(_projectsRepository.GetMainImageFromProject(id), ImageType);
        }

        public ActionResult GetSplashImage(int id)
        {
            return FileOrEmpty(_projectsRepository.GetSplashImageFromProject(id), ImageType);
        }

        public ActionResult GetImage(int id)
        {
            return FileOrEmpty(_projectsRepository.GetProjectImage(id), ImageType);
        }

        public ActionResult GetCharacteristicsLeftImage(int id)
        {
            return FileOrEmpty(_projectsRepository.GetProjectCharacteristicsLeftImage(id), ImageType);
        }

        public ActionResult GetCharacteristicsRightImage(int id)
        {
            return FileOrEmpty(_projectsRepository.GetProjectCharacteristicsRightImage(id), ImageType);
        }

        public ActionResult GetCharacteristicsImage(int id)
        {
            return FileOrEmpty(_projectsRepository.GetProjectCharacteristicsImage(id), ImageType);
        }

        public ActionResult GetBuildingPlan(int id)
        {
            return FileOrEmpty(_projectsRepository.GetBuildingPlanImage(id), ImageType);
        }

        public ActionResult GetFloorPlan(int id)
        {
            return FileOrEmpty(_projectsRepository.GetFloorPlanImage(id), ImageType);
        }

        public ActionResult GetApartmentCard(int id)
        {
            return FileOrEmpty(_projectsRepository.GetApartmentCardFile(id), "application/pdf");
        }

        public ActionResult ApartmentsTable(int id)
        {
            return Json(_projectsRepository.GetApartmentsTable(id), JsonRequestBehavior.AllowGet);
        }

        public ActionResult BuildingsPlan(int id)
        {
            return Json(_projectsRepository.GetBuildingsPlan(id), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Neither parameter fits the route's single id segment, so both are bound from the query
        /// string, as in ApartmentsPlan?buildingId=1&amp;floorLevel=2. Only apartments of that
        /// building on that floor are outlined.
        /// </summary>
        public ActionResult ApartmentsPlan(int buildingId, int floorLevel)
        {
            return Json(_projectsRepository.GetApartmentsPlan(buildingId, floorLevel), JsonRequestBehavior.AllowGet);
        }

        public ActionResult FirstFloorShapes()
        {
            return Json(_projectsRepository.GetShapesFirstFloor(), JsonRequestBehavior.AllowGet);
        }

        public ActionResult BaseFloorShapes()
        {
            // The base-floor shapes are the first-floor shapes with every X moved 10 to the left
            // and every Y kept.
            return Json(_projectsRepository.GetShapesForBaseFloor(), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Only a request carrying the login cookie gets through; without it the answer is 401 and
        /// nothing changes. The result is false for an unknown apartment id, and an empty price or
        /// a non-numeric space leaves that value as stored.
        /// </summary>
        [HttpPost]
        [Authorize]
        public ActionResult UpdateApartment(int id, int status, string price, string space)
        {
            return Json(_projectsRepository.UpdateApartment(id, status, price, space));
        }

        // Mono's response stream refuses a write of zero bytes, so an empty file answers an empty body.
        private ActionResult FileOrEmpty(byte[] contents, string contentType)
        {
            // The cast lets both result types share the conditional. contents must not be null,
            // and the repository gives an empty array for a missing file.
            return contents.Length > 0 ? File(contents, contentType) : (ActionResult)Content(string.Empty, contentType);
        }
    }
}
