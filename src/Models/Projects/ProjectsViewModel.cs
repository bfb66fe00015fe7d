/*
 * Pairs the project list with a list of general category names; the constructor stores both list
 * references as given, so later changes to those lists show through the model.
 */
using System.Collections.Generic;

namespace Talbera.Web.Models.Projects
{
    public class ProjectsViewModel
    {
        public List<string> GeneralCategories { get; set; }

        public List<ProjectItemViewModel> Projects { get; set; }

        public ProjectsViewModel(List<ProjectItemViewModel> projects, List<string> generalCategories)
        {
            Projects = projects;
            GeneralCategories = generalCategories;
        }
    }

}
