/*
 * Pairs a project's location text with the map it is shown on.
 */
using Talbera.Web.Models.Shared;

namespace Talbera.Web.Models.Projects
{
    public class ProjectLocationViewModel
    {
        public string Content { get; set; }
        public MapViewModel Map { get; set; }
    }
}
