using System.Collections.Generic;

namespace Talbera.Web.Models.Projects
{
    /// <summary>
    /// Shapes stays null until assigned.
    /// </summary>
    public class BuildingPlanViewModel
    {
        public List<ProjectPlanShape> Shapes { get; set; }
    }
}
