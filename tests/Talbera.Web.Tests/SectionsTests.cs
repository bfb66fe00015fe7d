/*
 * Checks that each section controller's Index fills its view data from the stored site texts. Each
 * test stores GeneralInformations rows, plus Realization rows for the map, through the SiteTest
 * helpers, calls the controller and reads nested values back by key. Asserted values that were
 * never inserted, such as titles, counts, zoom levels and image paths, come from the controllers
 * themselves.
 */
using Talbera.Web.Controllers;
using Xunit;

namespace Talbera.Web.Tests
{
    public class SectionsTests : SiteTest
    {
        [Fact]
        public void AboutShowsTheMainSectionGalleriesVideoAndPartners()
        {
            // Columns are listed in one comma-separated string, and the values that follow fill
            // them in order, so AboutUs gets "Budujemy" and AboutUsHeader gets "O nas".
            Insert("GeneralInformations", "AboutUs, AboutUsHeader, CertificatesHeader, ReferencesHeader", "Budujemy", "O nas", "Jakość", "Opinie");

            var about = Data(Get<AboutController>().Index());

            Assert.Equal("Budujemy", about["MainSection"]["Content"]);
            Assert.Equal("O nas", about["MainSection"]["Header"]);
            Assert.Equal("Certyfikaty", about["Certificates"]["Title"]);
            Assert.Equal("Jakość", about["Certificates"]["Header"]);
            Assert.Equal(6, about["Certificates"]["Items"].Length);
            Assert.Equal("Opinie", about["References"]["Header"]);
            // Items are zero-based while the image files are numbered from one, so index 11 is
            // ref12.jpg.
            Assert.Equal("/Images/About/Recommendations/ref12.jpg", about["References"]["Items"][11]["ImageUrl"]);
            Assert.StartsWith("https://", about["Video"]["File"]);
            Assert.Single(about["Partners"]);
        }

        [Fact]
        public void ContactShowsItsHeaderAndZoom()
        {
            Insert("GeneralInformations", "ContactHeader", "Kontakt");

            var contact = Data(Get<ContactController>().Index());

            Assert.Equal("Kontakt", contact["Header"]);
            // Zoom 15 is never inserted, so the contact controller sets it; the Developed map
            // expects 10.
            Assert.Equal(15, contact["Zoom"]);
        }

        [Fact]
        public void DevelopedPutsAMarkerOnTheMapForEachRealization()
        {
            Insert("GeneralInformations", "RealizationsHeader, RealizationsGalleryHeader", "Mapa", "Galeria");
            // Six values over three columns make two rows, which is why MapList holds two markers
            // in insertion order.
            Insert("Realization", "PositionX, PositionY, Content", 18.5, 54.25, "Dom", 18.75, 54.5, "Szkoła");

            var developed = Data(Get<DevelopedController>().Index());
            var map = developed["Map"];

            Assert.Equal("Mapa", developed["Header"]);
            Assert.Equal("Galeria", developed["Gallery"]["Header"]);
            Assert.Equal(19, developed["Gallery"]["Items"].Length);
            Assert.Equal(10, map["Zoom"]);
            // The center is not the mean of the markers, which would be 54.375 from 54.25 and
            // 54.5.
            Assert.Equal(54.3903824m, map["CenterPositionY"]);
            Assert.Equal(2, map["MapList"].Length);
            Assert.Equal(18.5m, map["MapList"][0]["PositionX"]);
            Assert.Equal("Szkoła", map["MapList"][1]["Content"]);
        }

        [Fact]
        public void ExportServicesShowsItsTextsAndHeaders()
        {
            Insert("GeneralInformations", "ExportAbout, ExportAboutHeader, ExportContracts, ExportContractsHeader, ExportPartners",
                   "Eksportujemy", "Eksport", "Kontrakty", "Umowy", "Partnerzy");

            var export = Data(Get<ExportServicesController>().Index());

            Assert.Equal("Eksportujemy", export["About"]);
            Assert.Equal("Eksport", export["AboutHeader"]);
            Assert.Equal("Kontrakty", export["Contracts"]);
            Assert.Equal("Umowy", export["ContractsHeader"]);
            // ExportPartners comes back under the key "Liason", and the test pins that key exactly
            // as written.
            Assert.Equal("Partnerzy", export["Liason"]);
        }

        [Fact]
        public void GeneralDevelopmentShowsScopeActivityAndRailings()
        {
            Insert("GeneralInformations", "GeneralScope, GeneralScopeHeader, GeneralDevelopment, GeneralDevelopmentHeader, GeneralRailings, GeneralRailingsHeader",
                   "Zakres", "Zakres prac", "Działalność", "O działalności", "Balustrady stalowe", "Balustrady");

            var development = Data(Get<GeneralDevelopmentController>().Index());

            Assert.Equal("Zakres", development["CompanyScope"]);
            Assert.Equal("Zakres prac", development["CompanyScopeHeader"]);
            Assert.Equal("Działalność", development["CompanyActivity"]);
            Assert.Equal("O działalności", development["CompanyActivityHeader"]);
            Assert.Equal("Balustrady", development["Railings"]["Header"]);
            Assert.Equal("Balustrady stalowe", development["Railings"]["Content"]);
            // ThirdImageUrl is an image path the controller supplies, not a value from the
            // inserted row.
            Assert.Equal("/Images/GeneralDevelopment/Railings/rail3.jpg", development["Railings"]["ThirdImageUrl"]);
        }
    }
}
