/*
 * Lists a project by title, location and id, and a subclass adds one image id. Both parameterised
 * constructors take the id after title and location. The parameterless constructors leave every
 * property at its default.
 */
namespace Talbera.Web.Models.Projects
{
    public class ProjectItemViewModel
    {
        public string Title { get; set; }

        public string Location { get; set; }

        public int ProjectId { get; set; }

        public ProjectItemViewModel(string title, string location, int id)
        {
            Title = title;
            ProjectId = id;
            Location = location;
        }

        public ProjectItemViewModel()
        {
        }
    }
    public class ProjectItemWithImageViewModel : ProjectItemViewModel
    {
        public int ImageId { get; set; }
        public ProjectItemWithImageViewModel(string title, string location, int id, int imageId)
            : base(title, location, id)
        {
            ImageId = imageId;
        }

        public ProjectItemWithImageViewModel()
        {
        }
    }
}
