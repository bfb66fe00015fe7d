/*
 * Holds the projects listed in the header menu and whether the German variant applies; IsGerman
 * stays false unless the caller passes true.
 */
using System.Collections.Generic;
using Talbera.Web.Models.Projects;

namespace Talbera.Web.Models.Shared.Menu
{
    public class MenuHeaderViewModel
    {
        public IList<ProjectItemViewModel> Projects { get; set; }
        
        public bool IsGerman { get; set; }

        public MenuHeaderViewModel(IList<ProjectItemViewModel> projects, bool isGerman = false)
        {
            Projects = projects;
            IsGerman = isGerman;
        }
    }
}
