/*
 * Holds the general-development page's railings block: a header, its content and three image URLs,
 * filled positionally by the constructor.
 */
namespace Talbera.Web.Models.GeneralDevelopment
{
    public class RailingsViewModel
    {
        public string Header { get; set; }
        public string Content { get; set; }
        public string FirstImageUrl { get; set; }
        public string SecondImageUrl { get; set; }
        public string ThirdImageUrl { get; set; }

        /// <summary>
        /// The arguments follow the order of the properties; swapping two URL strings still
        /// compiles but swaps the images.
        /// </summary>
        public RailingsViewModel(string header, string content, string firstImageUrl, string secondImageUrl, string thirdImageUrl)
        {
            Header = header;
            Content = content;
            FirstImageUrl = firstImageUrl;
            SecondImageUrl = secondImageUrl;
            ThirdImageUrl = thirdImageUrl;
        }
    }
}
