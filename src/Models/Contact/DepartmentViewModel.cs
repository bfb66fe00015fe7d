namespace Talbera.Web.Models.Contact
{
    /// <summary>
    /// The office shown with a project; nothing fills it yet.
    /// </summary>
    public class DepartmentViewModel
    {
    }
}
