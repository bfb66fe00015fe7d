/*
 * Carries a project's characteristics text, the characteristics id and a list of image ids.
 */
using System.Collections.Generic;

namespace Talbera.Web.Models.Projects
{
    public class ProjectCharacteristicsViewModel
    {
        public string Content { get; set; }

        public int CharacteristicsId { get; set; }

        public List<int> ImageIds { get; set; }
    }
}
