/*
 * Holds the content and header text of a project's setup section.
 */
namespace Talbera.Web.Models.Projects
{
    public class ProjectSetupViewModel
    {
        public string Content { get; set; }

        public string Header { get; set; }
    }
}
