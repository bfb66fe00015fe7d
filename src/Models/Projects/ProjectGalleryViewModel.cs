/*
 * Holds the ids of the images in a project's gallery.
 */
using System.Collections.Generic;

namespace Talbera.Web.Models.Projects
{
    public class ProjectGalleryViewModel
    {
        public List<int> ImagesIds { get; set; }
    }
}
