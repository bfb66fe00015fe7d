using System.Collections.Generic;
using Talbera.Web.Models.Shared;

namespace Talbera.Web.Repositories.Shared
{
    /// <summary>
    /// MapRepository builds map models; it reads nothing from the database.
    /// </summary>
    public class MapRepository : IMapProvider
    {
        #region Implementation of IMapProvider

        /// <summary>
        /// Returns a new map with the given settings and no points.
        /// </summary>
        public MapViewModel GetMap(int zoom, double centerPositionX, double centerPositionY, float markersOpacity, bool showLabels)
        {
            return new MapViewModel
                       {
                           Zoom = zoom,
                           CenterPositionX = centerPositionX,
                           CenterPositionY = centerPositionY,
                           MarkersOpacity = markersOpacity,
                           ShowLabels = showLabels,
                           MapList = new List<MapItemViewModel>()
                       };
        }

        public void AddPointToMap(MapViewModel map, MapItemViewModel item)
        {
            map.MapList.Add(item);
        }

        #endregion
    }
}
