using System.Collections.Generic;
using Talbera.Web.Models.Projects;
using Talbera.Web.Repositories.Projects;

namespace Talbera.Web.Repositories.Home
{
    /// <summary>
    /// HomeRepository provides data for Home controller.
    /// </summary>
    public class HomeRepository : IHomeProvider
    {
        /// <summary>
        /// The projects repository
        /// </summary>
        private readonly IProjectsProvider _projectsRepository;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HomeRepository"/> class.
        /// </summary>
        /// <param name="projectsRepository">The projects repository.</param>
        public HomeRepository(IProjectsProvider projectsRepository)
        {
            // All home-page data comes through this provider; the class holds no other state.
            _projectsRepository = projectsRepository;
        }

        #endregion

        #region Implementation of IHomeProvider

        /// <summary>
        /// Gets the project items with images.
        /// </summary>
        /// <returns></returns>
        public IList<ProjectItemWithImageViewModel> GetProjectItemsWithImages()
        {
            // Which projects appear, their order and their images are decided entirely by the
            // projects provider; nothing is filtered or added here.
            return _projectsRepository.GetProjectsItemsWithImagesForHomePage();
        }

        #endregion
    }
}
