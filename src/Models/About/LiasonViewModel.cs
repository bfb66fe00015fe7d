/*
 * Pairs an image URL with a site URL; the about page's partners come as a list of these.
 */
namespace Talbera.Web.Models.About
{
    public class LiasonViewModel
    {
        public string ImageUrl { get; set; }

        public string SiteUrl { get; set; }

        public LiasonViewModel(string imageUrl, string siteUrl)
        {
            ImageUrl = imageUrl;
            SiteUrl = siteUrl;
        }
    }
}
