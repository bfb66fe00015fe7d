/*
 * Builds the content of the About pages. The main section text and the gallery headers come from
 * the general-information provider. The certificate images, reference images, video and partner
 * list are fixed in code. Each call builds a new model, so a caller may change what it receives
 * without affecting later calls.
 */
using Talbera.Web.Models.About;
using Talbera.Web.Models.Shared;
using Talbera.Web.Models.Shared.Gallery;
using Talbera.Web.Repositories.Shared;
using System.Collections.Generic;

namespace Talbera.Web.Repositories.About
{
    public class AboutRepository : IAboutProvider
    {
        private readonly IGeneralInfoProvider _generalInfoRepository;

        public AboutRepository(IGeneralInfoProvider generalInfoRepository)
        {
            _generalInfoRepository = generalInfoRepository;
        }

        public AboutMainSectionViewModel GetMainSection()
        {
            var model = new AboutMainSectionViewModel
             {
                 Content = _generalInfoRepository.GetAboutUsInfo(),
                 Header = _generalInfoRepository.GetAboutUsHeader()
             };
            return model;
        }

        public Models.Shared.Gallery.GalleryViewModel GetCertificates()
        {
            var model = new GalleryViewModel();
            // The title comes from localized view resources, while the header comes from stored
            // general information.
            model.Title =ViewResources.AboutStrings.Certificates;
            model.Header = _generalInfoRepository.GetCertificatesHeader();
            model.Items = new List<GalleryItemViewModel>();
            // Items keep the order in which they are added; several share one title and differ
            // only by image path.
            model.Items.Add(new GalleryItemViewModel("Det norske veritas certyfikat systemu zarządzania", "/Images/About/Certificates/Certyfikat-SCC.jpg"));
            model.Items.Add(new GalleryItemViewModel("ISO 9001:2008", "/Images/About/Certificates/Certyfikat-ISO.jpg"));
            model.Items.Add(new GalleryItemViewModel("klub gazel biznesu", "/Images/About/Certificates/Gazele-PULS-BIZNESU.jpg"));
            model.Items.Add(new GalleryItemViewModel("ISO 9001:2008", "/Images/About/Certificates/isoCertificate.jpg"));
            model.Items.Add(new GalleryItemViewModel("ISO 9001:2008", "/Images/About/Certificates/cer1.jpg"));
            model.Items.Add(new GalleryItemViewModel("ISO 9001:2008", "/Images/About/Certificates/cer2.jpg"));

            return model;
        }

        public GalleryViewModel GetReferences()
        {
            var model = new GalleryViewModel();
            model.Title =ViewResources.AboutStrings.Recommendations;
            model.Header = _generalInfoRepository.GetReferencesHeader();
            model.Items = new List<GalleryItemViewModel>();

            var url = "/Images/About/Recommendations/ref";
            // Builds twelve items numbered 1 to 12. For i = 3 the title is "3" and the path ends
            // in ref3.jpg, so a thirteenth image file needs the upper bound raised.
            for (var i = 1; i <= 12; i++)
            {
                var itemUrl = url + i + ".jpg";
                model.Items.Add(new GalleryItemViewModel(i.ToString(), itemUrl));
            }

          return model;
        }


        public VideoViewModel GetVideo()
        {
            // Only the file link is set; the image and title are empty strings.
            return new VideoViewModel(
                "https://www.youtube.com/watch?v=iRLO65EVPqk&feature=youtu.be",
                "", "");
        }

        public List<LiasonViewModel> GetPartners()
        {
            // Returns a one-element list holding a logo path and a site link.
            return new List<LiasonViewModel>
            {
                new LiasonViewModel("/Images/About/Liason/partner.jpg", "http://www.partner-site.example")
            };
        }
    }
}
