/*
 * Supplies the about page's sections: the main text, the certificate and reference galleries, a
 * video and the partners list, each read by AboutController.Index.
 */
using System.Collections.Generic;
using Talbera.Web.Models.About;
using Talbera.Web.Models.Shared;
using Talbera.Web.Models.Shared.Gallery;

namespace Talbera.Web.Repositories.About
{
    public interface IAboutProvider
    {
        AboutMainSectionViewModel GetMainSection();
        GalleryViewModel GetCertificates();
        GalleryViewModel GetReferences();
        VideoViewModel GetVideo();
        List<LiasonViewModel> GetPartners();
    }
}
