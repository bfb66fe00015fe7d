/*
 * Lists one item for each home-page image whose project exists, carrying that project's data.
 */
using System.Collections.Generic;
using Talbera.Web.Models.Projects;

namespace Talbera.Web.Repositories.Home
{
    public interface IHomeProvider
    {
        IList<ProjectItemWithImageViewModel> GetProjectItemsWithImages();
    }
}
