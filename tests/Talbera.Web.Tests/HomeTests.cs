using Talbera.Web.Controllers;
using Xunit;

namespace Talbera.Web.Tests
{
    public class HomeTests : SiteTest
    {
        [Fact]
        public void IndexListsProjectsWithTheirHomePageImages()
        {
            var first = Sql("INSERT INTO Project (Title, Location) VALUES ('Osiedle A', 'Gdańsk') RETURNING Id");
            var second = Sql("INSERT INTO Project (Title, Location) VALUES ('Osiedle B', 'Sopot') RETURNING Id");
            Sql("INSERT INTO ProjectImage (ProjectId, IsDisplayedOnHomePage) VALUES (@p0, true), (@p1, true)", first, second);

            var items = Data(Get<HomeController>().Index());

            Assert.Equal(2, items.Length);
            Assert.Equal("Osiedle A", items[0]["Title"]);
            Assert.Equal(1, items[0]["ImageId"]);
            Assert.Equal("Sopot", items[1]["Location"]);
        }

        [Fact]
        public void IndexGivesAnItemForEachFlaggedImageOfAnExistingProject()
        {
            var project = Sql("INSERT INTO Project (Title) VALUES ('Osiedle A') RETURNING Id");
            Sql("INSERT INTO ProjectImage (ProjectId, IsDisplayedOnHomePage) VALUES (@p0, true), (@p0, false), (@p0, true), (99, true)", project);

            var items = Data(Get<HomeController>().Index());

            Assert.Equal(2, items.Length);
            Assert.Equal(1, items[0]["ImageId"]);
            Assert.Equal(3, items[1]["ImageId"]);
        }

        [Fact]
        public void MenuHeaderListsAllProjectsAndTheLanguage()
        {
            Sql("INSERT INTO Project (Title, Location) VALUES ('Osiedle A', 'Gdańsk'), ('Osiedle B', '')");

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
            Sql("INSERT INTO GeneralInformations (ContactHeader) VALUES ('Kontakt'), ('Kontaktieren Sie uns')");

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
            Sql("INSERT INTO GeneralInformations (ExportContracts, ExportContractsHeader) VALUES ('Kontrakty', 'Umowy'), ('Verträge', 'Aufträge')");
            Get<HomeController>().ChangeCulture("de");

            var export = Data(Get<ExportServicesController>().Index());

            Assert.Equal("Kontrakty", export["Contracts"]);
            Assert.Equal("Aufträge", export["ContractsHeader"]);
        }
    }
}
