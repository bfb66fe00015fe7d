/*
 * Three small text holders for a project's details. The rest-and-earn and MDM blocks carry only
 * content, while the VAT-restore block also has a header.
 */
namespace Talbera.Web.Models.Projects
{
    public class ProjectRestAndEarnViewModel
    {
        public string Content { get; set; }
    }

    public class ProjectRestoreVatViewModel
    {
        public string Header { get; set; }

        public string Content { get; set; }
    }

    public class ProjectMdmViewModel
    {
        public string Content { get; set; }
    }
}
