/*
 * Checks the pages any visitor reaches: each information page, and unknown paths, must render its
 * heading inside the shared layout with its search link. The home page's dropdown choice must lead
 * each kind of visitor to the right next page.
 */
using Xunit;

namespace FINAL_EAD_PEOJECT.Tests
{
    public class SiteTests
    {
        [Fact]
        public void InformationPagesRenderInTheLayout()
        {
            var visitor = new Browser();
            // An unknown action and an unknown controller both give Page not found with a success
            // status, since Get throws otherwise.
            foreach (var (path, heading) in new[] {
                ("/", "Clinic"), ("/Patient/Index", "Clinic"), ("/Patient/about", "About"), ("/Patient/service", "Services"),
                ("/Patient/details", "Details"), ("/Patient/Bad404", "Page not found"), ("/No/such/page", "Page not found") })
            {
                string page = visitor.Get(path);
                Assert.Contains($"<h2>{heading}</h2>", page);
                Assert.Contains("<a href=\"/Search/search\">", page);
            }
        }

        [Theory]
        [InlineData("Doctors", "Search doctors")]
        [InlineData("Admin", "Admin login")]
        [InlineData("User", "Ask for an appointment")]
        [InlineData("Nobody", "Who are you?")]
        public void TheDropdownLeadsEachVisitorOn(string choice, string heading)
        {
            // An unknown choice gives the Who are you? page.
            Assert.Contains($"<h2>{heading}</h2>", new Browser().Post("/Patient/search", "mydropdown=" + choice));
        }
    }
}
