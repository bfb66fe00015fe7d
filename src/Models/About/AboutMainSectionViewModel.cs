/*
 * Carries the about page's main section: a header and its content text.
 */
namespace Talbera.Web.Models.About
{
    public class AboutMainSectionViewModel
    {
        public string Content { get; set; }

        public string Header { get; set; }
    }
}
