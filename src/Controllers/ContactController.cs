/*
 * Answers the contact page's header and map zoom as one JSON object, read from a contact
 * repository that each controller instance builds over a general-info repository.
 */
using System.Web.Mvc;
using Talbera.Web.Repositories.Contact;
using Talbera.Web.Repositories.Shared;

namespace Talbera.Web.Controllers
{
    public class ContactController : Controller
    {
        private readonly IContactProvider _contactRepository;

        public ContactController()
        {
            _contactRepository = new ContactRepository(new GeneralInfoRepository());
        }

        public ActionResult Index()
        {
            // The header follows the session's language: after a switch to "de" it comes from the
            // German row.
            var model = new
                            {
                                Header = _contactRepository.GetContactHeader(),
                                Zoom = _contactRepository.GetZoom()
                            };
            return Json(model, JsonRequestBehavior.AllowGet);
        }
    }
}
