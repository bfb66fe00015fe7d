/*
 * Drives the login and the apartment update through posted form data, checking the raw answers
 * "true", "false" or "401" and the stored apartment row. xUnit builds the class anew for every
 * test, so each test starts from one admin row and one apartment priced 300000, with space 54.5
 * and status 0.
 */
using Talbera.Web.Controllers;
using Xunit;

namespace Talbera.Web.Tests
{
    public class LoginTests : SiteTest
    {
        public LoginTests()
        {
            Insert("Admin", "UserName, Password", "admin", "tajne");
            Insert("Apartment", "Price, Space, Status", "300000", 54.5, 0);
        }

        [Fact]
        public void TheAdministratorLogsIn()
        {
            Assert.Equal("true", Post<LoginController>("Index", "Login=admin&Password=tajne"));
        }

        [Fact]
        public void AnEmptyFieldOrAWrongPasswordIsRefused()
        {
            Assert.Equal("false", Post<LoginController>("Index", "Login=admin&Password=zle"));
            // An admin row without a password reads as "": an empty field is refused all the same.
            Sql("UPDATE Admin SET Password = NULL");
            Assert.Equal("false", Post<LoginController>("Index", "Login=admin&Password="));
            // Without the login cookie the Authorize filter answers 401, and the price checked
            // below stays as inserted.
            Assert.Equal("401", Post<ProjectsController>("UpdateApartment", "id=1&status=2&price=1&space=1"));
            Assert.Equal("300000", Sql("SELECT Price FROM Apartment"));
        }

        [Fact]
        public void AfterLoginAnApartmentIsUpdated()
        {
            // The cookie this post sets is what lets the following update pass the Authorize
            // filter.
            Post<LoginController>("Index", "Login=admin&Password=tajne");

            var result = Post<ProjectsController>("UpdateApartment", "id=1&status=2&price=310000&space=60");

            Assert.Equal("true", result);
            Assert.Equal(2, Sql("SELECT Status FROM Apartment"));
            Assert.Equal("310000", Sql("SELECT Price FROM Apartment"));
            Assert.Equal(60f, Sql("SELECT Space FROM Apartment"));
        }

        [Fact]
        public void UpdateApartmentKeepsWhatIsNotGivenAndRefusesAnUnknownId()
        {
            // Calling the action method directly skips MVC filters, so Authorize does not apply
            // here.
            var projects = Get<ProjectsController>();

            Assert.False(Data(projects.UpdateApartment(7, 1, "1", "1")));
            // The empty price and the non-numeric space are ignored while the status still
            // changes, as the three queries confirm.
            Assert.True(Data(projects.UpdateApartment(1, 1, "", "duży")));
            Assert.Equal(1, Sql("SELECT Status FROM Apartment"));
            Assert.Equal("300000", Sql("SELECT Price FROM Apartment"));
            Assert.Equal(54.5f, Sql("SELECT Space FROM Apartment"));
        }
    }
}
