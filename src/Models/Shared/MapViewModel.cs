/*
 * Settings for one map: zoom level, label visibility, centre position, the markers to place and
 * their opacity.
 */
using System.Collections.Generic;

namespace Talbera.Web.Models.Shared
{
    public class MapViewModel
    {
        public int Zoom { get; set; }

        public bool ShowLabels { get; set; }
 
        public double CenterPositionX { get; set; }
        
        public double CenterPositionY { get; set; }
        
        public IList<MapItemViewModel> MapList { get; set; }
        
        public float MarkersOpacity { get; set; }
    }
}
