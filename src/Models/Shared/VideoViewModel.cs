/*
 * Describes one video by its file, preview image and title, all set through the constructor.
 */
namespace Talbera.Web.Models.Shared
{
    public class VideoViewModel
    {
        public string File { get; set; }
        public string Image { get; set; }
        public string Title { get; set; }

        public VideoViewModel(string file, string image, string title)
        {
            File = file;
            Image = image;
            Title = title;
        }
    }
}
