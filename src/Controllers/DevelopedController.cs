/*
 * Builds the developed-projects page. A map is created from the zoom and centre that the developed
 * repository supplies, and every map element is added to it as a point. The filled map then goes
 * out as JSON beside the header and the gallery.
 */
using System.Web.Mvc;
using Talbera.Web.Repositories.Developed;
using Talbera.Web.Repositories.Shared;

namespace Talbera.Web.Controllers
{
    public class DevelopedController : Controller
    {
        private readonly IDevelopedProvider _developedRepository;
        private readonly IMapProvider _mapRepository;

        public DevelopedController()
        {
            _developedRepository = new DevelopedRepository(new GeneralInfoRepository());
            _mapRepository = new MapRepository();
        }

        public ActionResult Index()
        {
            // The map has to exist before any point can go in, so it is built first from the
            // repository's zoom and centre coordinates.
            var map = _mapRepository.GetMap(_developedRepository.GetZoom(),
                                             _developedRepository.GetCenterPositionX(),
                                             _developedRepository.GetCenterPositionY(), 1, false);
            // Each element is added to the same map object, which then goes into the model as it
            // is; an empty element list leaves a map with no points.
            foreach (var item in _developedRepository.GetMapElements())
            {
                _mapRepository.AddPointToMap(map, item);
            }

            var model = new
                            {
                                Header = _developedRepository.GetDevelopedMapHeader(),
                                Gallery = _developedRepository.GetDevelopedGallery(),
                                Map = map
                            };
            return Json(model, JsonRequestBehavior.AllowGet);
        }
    }
}
