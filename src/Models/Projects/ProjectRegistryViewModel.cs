/*
 * Two wrappers that each hold one content string, set through their only constructor.
 */
namespace Talbera.Web.Models.Projects
{
    public class ProjectRegistryViewModel
    {
        public string Content { get; set; }

        public ProjectRegistryViewModel(string content)
        {
            Content = content;
        }
    }

    public class ProjectCreditsViewModel
    {
        public string Content { get; set; }
        public ProjectCreditsViewModel(string content)
        {
            Content = content;
        }
    }
}
