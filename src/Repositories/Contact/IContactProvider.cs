/*
 * Gives the contact page's map zoom and its header text.
 */
namespace Talbera.Web.Repositories.Contact
{
    public interface IContactProvider
    {
        int GetZoom();
        string GetContactHeader();
    }
}
