/*
 * Carries the apartments-plan section of a project page, which holds the project id and its
 * buildings. It also defines the shape types that describe a plan area by a start point, further
 * integer points, display content, a floor count and an apartment status.
 */
using System.Collections.Generic;

namespace Talbera.Web.Models.Projects
{
    public class ProjectApartmentsPlanViewModel
    {
        public int ProjectId { get; set; }

        public List<BuildingItemViewModel> Buildings { get; set; }
    }

    public class ProjectPlanShapePoint
    {
        public int X { get; set; }
        public int Y { get; set; }
    }

    public class ProjectPlanShape
    {
        public ProjectPlanShapePoint StartPoint { get; set; }
        public List<ProjectPlanShapePoint> Points { get; set; }
        public string Content { get; set; }
        public int Id { get; set; }
        public int FloorCount { get; set; }
        public Talbera.Web.Enumerators.ApartmentStatus Status { get; set; }
    }
}
