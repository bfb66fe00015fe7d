using Talbera.Web.Models.Shared;

namespace Talbera.Web.Repositories.Shared
{
    /// <summary>
    /// Builds the maps shown on the site.
    /// </summary>
    public interface IMapProvider
    {
        MapViewModel GetMap(int zoom, double centerPositionX, double centerPositionY, float markersOpacity, bool showLabels);
        void AddPointToMap(MapViewModel map, MapItemViewModel item);
    }
}
