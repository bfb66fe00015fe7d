/*
 * A gallery is a title, a header and a list of items. Each item pairs a title with an image URL,
 * both set through its constructor.
 */
using System.Collections.Generic;

namespace Talbera.Web.Models.Shared.Gallery
{
    public class GalleryViewModel
    {
        public string Title { get; set; }

        public string Header { get; set; }

        /// <summary>
        /// Items has no initial list, so it stays null until it is assigned.
        /// </summary>
        public List<GalleryItemViewModel> Items { get; set; }
    }

    public class GalleryItemViewModel
    {
        public string Title { get; set; }

        public string ImageUrl { get; set; }

        public GalleryItemViewModel(string title, string imageUrl)
        {
            Title = title;
            ImageUrl = imageUrl;
        }
    }
}
