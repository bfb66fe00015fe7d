/*
 * Supplies contact page settings: a fixed map zoom and the contact header read from general
 * information.
 */
using Talbera.Web.Models.Contact;
using Talbera.Web.Repositories.Shared;

namespace Talbera.Web.Repositories.Contact
{
    public class ContactRepository : IContactProvider
    {
        private readonly IGeneralInfoProvider _generalInfoRepository;

        public ContactRepository(IGeneralInfoProvider generalInfoRepository)
        {
            _generalInfoRepository = generalInfoRepository;
        }

        public int GetZoom()
        {
            // A constant zoom level, not read from stored data.
            return 15;
        }


        public string GetContactHeader()
        {
            return _generalInfoRepository.GetContactHeader();
        }
    }
}
