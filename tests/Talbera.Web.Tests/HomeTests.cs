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
    }
}
