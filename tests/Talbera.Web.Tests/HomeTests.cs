/*
 * Checks the home controller through the site test base: rows are inserted, an action is called,
 * and its JSON data is read back by key. Culture changes persist between controllers fetched with
 * Get, so later calls in a test see the language that an earlier ChangeCulture set.
 */
using Talbera.Web.Controllers;
using Xunit;

namespace Talbera.Web.Tests
{
    public class HomeTests : SiteTest
    {
        [Fact]
        public void IndexListsProjectsWithTheirHomePageImages()
        {
            // Insert fills the listed columns row after row, so four values over two columns make
            // two projects, with ids 1 and 2.
            Insert("Project", "Title, Location", "Osiedle A", "Gdańsk", "Osiedle B", "Sopot");
            Insert("ProjectImage", "ProjectId, IsDisplayedOnHomePage", 1, true, 2, true);

            var items = Data(Get<HomeController>().Index());

            Assert.Equal(2, items.Length);
            Assert.Equal("Osiedle A", items[0]["Title"]);
            Assert.Equal(1, items[0]["ImageId"]);
            Assert.Equal("Sopot", items[1]["Location"]);
        }

        [Fact]
        public void IndexGivesAnItemForEachFlaggedImageOfAnExistingProject()
        {
            Insert("Project", "Title", "Osiedle A");
            // Four images: 1 and 3 are flagged for project 1, image 2 is not flagged, and image 4
            // belongs to project 99, which does not exist. Only images 1 and 3 give items.
            Insert("ProjectImage", "ProjectId, IsDisplayedOnHomePage", 1, true, 1, false, 1, true, 99, true);

            var items = Data(Get<HomeController>().Index());

            Assert.Equal(2, items.Length);
            Assert.Equal(1, items[0]["ImageId"]);
            Assert.Equal(3, items[1]["ImageId"]);
        }

        [Fact]
        public void MenuHeaderListsAllProjectsAndTheLanguage()
        {
            // The second project's empty location does not drop it from the menu.
            Insert("Project", "Title, Location", "Osiedle A", "Gdańsk", "Osiedle B", "");

            var menu = Data(Get<HomeController>().MenuHeader());
            Get<HomeController>().ChangeCulture("pl");
            var polishMenu = Data(Get<HomeController>().MenuHeader());
            Get<HomeController>().ChangeCulture("de");
            var germanMenu = Data(Get<HomeController>().MenuHeader());

            Assert.Equal(2, menu["Projects"].Length);
            Assert.Equal("Osiedle B", menu["Projects"][1]["Title"]);
            Assert.False(menu["IsGerman"]);
            Assert.False(polishMenu["IsGerman"]);
            Assert.True(germanMenu["IsGerman"]);
        }

        [Fact]
        public void ChangeCultureSwitchesTheSessionToTheGermanTexts()
        {
            // One column over two values gives two rows: the first holds the default wording and
            // the second the German one, which is read after the switch.
            Insert("GeneralInformations", "ContactHeader", "Kontakt", "Kontaktieren Sie uns");

            var before = Data(Get<ContactController>().Index());
            var redirect = (System.Web.Mvc.RedirectToRouteResult)Get<HomeController>().ChangeCulture("de");
            var after = Data(Get<ContactController>().Index());

            Assert.Equal("Kontakt", before["Header"]);
            Assert.Equal("Index", redirect.RouteValues["action"]);
            Assert.Equal("Kontaktieren Sie uns", after["Header"]);
        }

        [Fact]
        public void TextsThatDoNotFollowTheLanguageStayOnTheDefaultRow()
        {
            // Row one holds the default contracts text and header, and row two the German ones.
            // After the switch only the header moves to row two.
            Insert("GeneralInformations", "ExportContracts, ExportContractsHeader", "Kontrakty", "Umowy", "Verträge", "Aufträge");
            Get<HomeController>().ChangeCulture("de");

            var export = Data(Get<ExportServicesController>().Index());

            Assert.Equal("Kontrakty", export["Contracts"]);
            Assert.Equal("Aufträge", export["ContractsHeader"]);
        }
    }
}
