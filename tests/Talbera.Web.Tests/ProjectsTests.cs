/*
 * Checks the projects controller against inserted rows. It covers list and category building, the
 * nested details model with its map, the file actions and their content types, the apartment
 * table, and the building, apartment and fixed floor shapes. File actions run through Body, so the
 * checks see the bytes a client would get.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Talbera.Web.Controllers;
using Xunit;

namespace Talbera.Web.Tests
{
    public class ProjectsTests : SiteTest
    {
        [Fact]
        public void IndexListsProjectsAndTheirLocationsOnce()
        {
            // Five locations, one empty, one null and Gdańsk twice, reduce to the two categories
            // asserted below while all five projects stay listed.
            Insert("Project", "Title, Location", "A", "Gdańsk", "B", "", "C", "Sopot", "D", "Gdańsk", "E", null);

            var model = Data(Get<ProjectsController>().Index());

            Assert.Equal(5, model["Projects"].Length);
            Assert.Equal("C", model["Projects"][2]["Title"]);
            Assert.Equal(new object[] { "Gdańsk", "Sopot" }, model["GeneralCategories"]);
        }

        [Fact]
        public void DetailsShowTheProjectWithItsMapLogoGalleryAndBuildings()
        {
            Insert("GeneralInformations", "Credits, RestoreVat, RestoreVatHeader", "Kredyty", "Zwrot", "VAT");
            Insert("ProjectLocation", "Content, PositionX, PositionY", "Przy parku", 18.5, 54.25);
            Insert("ProjectCharacteristics", "Content", "Cechy");
            // The project links to characteristics 1 and location 1, inserted above; its Setup
            // text comes back as the FinalSetup content.
            Insert("Project", "Title, Color, CharacteristicsId, LocationId, HasCredits, Setup", "Osiedle A", "#fff", 1, 1, true, "Wykończenie");
            // Two images for project 1 give the two gallery ids, and the floors below give
            // building 1 the levels 0 and 1.
            Insert("ProjectImage", "ProjectId", 1, 1);
            Insert("ProjectCharacteristicsImage", "CharacteristicsId", 1);
            Insert("Building", "ProjectId", 1);
            Insert("Floor", "BuildingId, FloorLevel", 1, 0, 1, 1);

            var details = Data(Get<ProjectsController>().Details(1));
            // The location's map centres on the location's X, carried as a decimal, with zoom 14.
            // Its first marker embeds the project logo through the GetLogo route.
            var map = details["Location"]["Map"];

            Assert.Equal("Osiedle A", details["Title"]);
            Assert.True(details["HasCredits"]);
            Assert.Equal("Kredyty", details["Credits"]["Content"]);
            Assert.Equal("VAT", details["RestoreVat"]["Header"]);
            Assert.Equal("Wykończenie", details["FinalSetup"]["Content"]);
            Assert.Equal("Cechy", details["Characteristics"]["Content"]);
            Assert.Single(details["Characteristics"]["ImageIds"]);
            Assert.Equal(2, details["Gallery"]["ImagesIds"].Length);
            Assert.Equal(1, details["ApartmentsPlan"]["Buildings"][0]["Floors"][1]["Level"]);
            Assert.Equal("Przy parku", details["Location"]["Content"]);
            Assert.Equal(14, map["Zoom"]);
            Assert.Equal(18.5m, map["CenterPositionX"]);
            Assert.Contains("src=/Projects/GetLogo/1 ", map["MapList"][0]["Content"]);
        }

        [Fact]
        public void GetLogoGivesTheStoredBytes()
        {
            // The logo column holds four bytes, which GetLogo must answer unchanged and typed as
            // JPEG.
            Insert("Project", "Logo", new byte[] { 137, 80, 78, 71 });

            var projects = Get<ProjectsController>();

            Assert.Equal(new byte[] { 137, 80, 78, 71 }, Body(projects, projects.GetLogo(1)));
            Assert.Equal("image/jpeg", HttpContext.Current.Response.ContentType);
        }

        [Fact]
        public void ByteActionsAnswerAnEmptyBodyOfTheirTypeForAnUnknownIdOrAMissingFile()
        {
            // Floor 1 exists without a plan file, which covers a known id with a missing file; id
            // 9 matches no row in any table.
            Insert("Floor", "BuildingId", 1);
            var actions = new Dictionary<Func<ProjectsController, ActionResult>, string>
                              {
                                  { p => p.GetLogo(9), "image/jpeg" }, { p => p.GetMainImage(9), "image/jpeg" },
                                  { p => p.GetSplashImage(9), "image/jpeg" }, { p => p.GetImage(9), "image/jpeg" },
                                  { p => p.GetCharacteristicsLeftImage(9), "image/jpeg" },
                                  { p => p.GetCharacteristicsRightImage(9), "image/jpeg" },
                                  { p => p.GetCharacteristicsImage(9), "image/jpeg" }, { p => p.GetBuildingPlan(9), "image/jpeg" },
                                  { p => p.GetFloorPlan(1), "image/jpeg" }, { p => p.GetApartmentCard(9), "application/pdf" }
                              };

            foreach (var action in actions)
            {
                // Each action runs on a controller fetched anew, and the content type is read
                // after its result has executed.
                var projects = Get<ProjectsController>();
                Assert.Empty(Body(projects, action.Key(projects)));
                Assert.Equal(action.Value, HttpContext.Current.Response.ContentType);
            }
        }

        /// <summary>Runs the result on the controller's response as the site does; gives the body it wrote (stream, then text).</summary>
        private static byte[] Body(Controller controller, ActionResult result)
        {
            var response = controller.ControllerContext.HttpContext.Response;
            var body = new MemoryStream();
            // Setting the filter before the result runs sends the written bytes into the memory
            // stream instead of to the client.
            response.Filter = body;
            result.ExecuteResult(controller.ControllerContext);
            response.Flush();
            // An empty-file answer writes nothing to either part, so the joined array is empty,
            // which the byte-action test checks.
            return body.ToArray().Concat(Encoding.UTF8.GetBytes(response.Output.ToString())).ToArray();
        }

        [Fact]
        public void ApartmentsTableListsTheApartmentsOfEveryBuilding()
        {
            // Buildings 1 and 2 belong to project 1, with building 2 left unnamed. Building 3
            // belongs to project 2, so its apartment M3 drops out of project 1's table.
            Insert("Building", "ProjectId, Name", 1, "A", 1, null, 2, "Obcy");
            Insert("Apartment", "BuildingId, Local, Space, Price, Status, Floor",
                   1, "M1", 54.5, "300000", 2, 1,
                   2, "M2", 40, "250000", 0, 0,
                   3, "M3", 30, "1", 0, 0);

            var apartments = Data(Get<ProjectsController>().ApartmentsTable(1))["Apartments"];

            Assert.Equal(2, apartments.Length);
            Assert.Equal("A", apartments[0]["Building"]);
            // Space 54.5 comes back formatted with two decimals.
            Assert.Equal("54.50", apartments[0]["Space"]);
            Assert.Equal(2, apartments[0]["Status"]);
            Assert.Equal("", apartments[1]["Building"]);
            Assert.Equal("250000", apartments[1]["Price"]);
        }

        [Fact]
        public void BuildingsPlanOutlinesTheBuildingsThatHavePoints()
        {
            // Three buildings of project 1. Building 2 gets no shape points, and building 1 has
            // two floors.
            Insert("Building", "ProjectId, PopupContent", 1, "Budynek A", 1, "Bez planu", 1, "Budynek C");
            Insert("Floor", "BuildingId", 1, 1);
            // The points are (building, X, Y): building 1 gets (1,2), (3,4) and (5,6), and
            // building 3 gets (7,8). The first point becomes StartPoint and the rest Points, so
            // building 1 has two Points and building 3 an empty list; building 2 has no shape at
            // all.
            Insert("ShapePoint", "BuildingId, X, Y", 1, 1, 2, 1, 3, 4, 1, 5, 6, 3, 7, 8);

            var shapes = Data(Get<ProjectsController>().BuildingsPlan(1))["Shapes"];

            Assert.Equal(2, shapes.Length);
            Assert.Equal("Budynek A", shapes[0]["Content"]);
            Assert.Equal(2, shapes[0]["FloorCount"]);
            Assert.Equal(1, shapes[0]["StartPoint"]["X"]);
            Assert.Equal(2, shapes[0]["Points"].Length);
            Assert.Equal(6, shapes[0]["Points"][1]["Y"]);
            Assert.Equal(3, shapes[1]["Id"]);
            Assert.Empty(shapes[1]["Points"]);
        }

        [Fact]
        public void ApartmentsPlanOutlinesTheApartmentsOfAFloor()
        {
            // Apartments 1 and 2 are on floor 2 of building 1 and apartment 3 on floor 3, so
            // ApartmentsPlan(1, 2) outlines only the first two.
            Insert("Apartment", "BuildingId, Floor, Local, Space, Status, Entresol",
                   1, 2, "M1", 54.5, 1, "brak",
                   1, 2, "M2", 40, 2, "brak",
                   1, 3, "M3", 30, 0, "brak");
            // Apartment 1 gets the points (1,2) and (3,4), and apartment 2 gets (5,6) and (7,8).
            // Each shape starts at its first point and keeps the rest as Points.
            Insert("ShapePoint", "ApartmentId, X, Y", 1, 1, 2, 1, 3, 4, 2, 5, 6, 2, 7, 8, 3, 9, 9);

            var shapes = Data(Get<ProjectsController>().ApartmentsPlan(1, 2))["Shapes"];

            Assert.Equal(2, shapes.Length);
            Assert.Equal(1, shapes[0]["Status"]);
            Assert.Equal(3, shapes[0]["Points"][0]["X"]);
            Assert.Equal(5, shapes[1]["StartPoint"]["X"]);
            // The popup shows the local in bold and its space in square metres, each followed by a
            // line break.
            Assert.Equal("<b>M2</b><br/>40 m<sup>2</sup><br/>", shapes[1]["Content"]);
        }

        [Fact]
        public void ApartmentsPlanPopupNamesTheEntresolOrTheAttic()
        {
            // M1 has its entresol flag set and M2 does not. The Entresol value then gives the
            // extra area under the label Antresola or Poddasze.
            Insert("Apartment", "BuildingId, Floor, Local, Space, Entresol, HasEntresol",
                   1, 0, "M1", 50, "12", true,
                   1, 0, "M2", 50, "9", false);
            // One point without coordinates per apartment is enough for each to get a shape.
            Insert("ShapePoint", "ApartmentId", 1, 2);

            var shapes = Data(Get<ProjectsController>().ApartmentsPlan(1, 0))["Shapes"];

            Assert.EndsWith("<br/>Antresola<br/>12 m<sup>2</sup>", shapes[0]["Content"]);
            Assert.EndsWith("<br/>Poddasze<br/>9 m<sup>2</sup>", shapes[1]["Content"]);
        }

        [Fact]
        public void BaseFloorShapesAreTheFirstFloorShapesTenToTheLeft()
        {
            // These shapes need no inserted rows. The base floor repeats them with X shifted by
            // -10 and Y unchanged, with three points each.
            var first = Data(Get<ProjectsController>().FirstFloorShapes());
            var baseFloor = Data(Get<ProjectsController>().BaseFloorShapes());

            Assert.Equal(5, first.Length);
            Assert.Equal(5, baseFloor.Length);
            for (var i = 0; i < 5; i++)
            {
                Assert.Equal(first[i]["Id"], baseFloor[i]["Id"]);
                Assert.Equal(first[i]["StartPoint"]["X"] - 10, baseFloor[i]["StartPoint"]["X"]);
                Assert.Equal(3, baseFloor[i]["Points"].Length);
                for (var j = 0; j < 3; j++)
                {
                    Assert.Equal(first[i]["Points"][j]["X"] - 10, baseFloor[i]["Points"][j]["X"]);
                    Assert.Equal(first[i]["Points"][j]["Y"], baseFloor[i]["Points"][j]["Y"]);
                }
            }
        }
    }
}
