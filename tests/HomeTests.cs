using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace OnlineShoping.Tests
{
    [Collection("site")]
    public class HomeTests
    {
        [Fact]
        public void HomePageShowsSixSeededItemsWithTheirLinksAndLayout()
        {
            string page = new Browser().Page("/");
            MatchCollection items = Regex.Matches(page, "<div class=\"item\">.*?</div>", RegexOptions.Singleline);
            Assert.Equal(6, items.Count);
            foreach (Match item in items)
            {
                string id = Regex.Match(item.Value, "/Home/Single/(\\d+)").Groups[1].Value;
                Assert.InRange(int.Parse(id), 1, 6);
                Assert.Contains("/Home/Cart/" + id + "\"", item.Value);
            }
            Assert.Contains("<link href=\"/Content/site.css\"", page);
            Assert.Contains("<script src=\"/Scripts/jquery-3.7.1.js\"></script>", page);
        }

        [Fact]
        public void ProductsListsTheItemsOfItsCategoryOnly()
        {
            string page = new Browser().Page("/Home/Products?category=MenWatches");
            string list1 = page.Substring(0, page.IndexOf("You may also like"));
            Assert.Equal(new[] { "3", "4" }, Regex.Matches(list1, "<div class=\"item\">\\s*<a href=\"/Home/Single/(\\d+)").Cast<Match>().Select(m => m.Groups[1].Value));
            Assert.Equal(3, Regex.Matches(page.Substring(list1.Length), "<div class=\"item\">").Count);
        }

        [Fact]
        public void HomeAndProductsPagesOpenWithNoItems()
        {
            SiteFixture.Sql("CREATE TABLE Kept AS SELECT * FROM Items; DELETE FROM Items;");
            try
            {
                var browser = new Browser();
                Assert.DoesNotContain("<div class=\"item\">", browser.Page("/"));
                browser.Page("/Home/Products?category=MenShoes");
            }
            finally
            {
                SiteFixture.Sql("INSERT INTO Items SELECT * FROM Kept; DROP TABLE Kept;");
            }
        }

        [Fact]
        public void SingleShowsTheItemWithItsThreePictures()
        {
            string page = new Browser().Page("/Home/Single/5");
            Assert.Contains("<h2>Cotton kurti</h2>", page);
            foreach (string picture in new[] { "13", "14", "15" })
                Assert.Contains("<img src=\"/Assets/images/" + picture + ".png\"", page);
            Assert.Contains("href=\"/Home/Cart/5\">Add to cart", page);
        }

        [Fact]
        public void CartKeepsTheAddedItemsUntilOneIsRemoved()
        {
            var browser = new Browser();
            browser.Page("/Home/Cart/2");
            string cart = browser.Page("/Home/Cart/5");
            Assert.Contains("Running shoes", cart);
            Assert.Contains("Cotton kurti", cart);
            Assert.Equal("/Home/Cart", Browser.RedirectOf(browser.Get("/Home/DeleteCart/2")));
            cart = browser.Page("/Home/Cart");
            Assert.DoesNotContain("Running shoes", cart);
            Assert.Contains("Cotton kurti", cart);
        }

        [Fact]
        public void NewVisitorHasAnEmptyCartAndReachesCheckOut()
        {
            var browser = new Browser();
            Assert.Contains("Your cart is empty", browser.Page("/Home/Cart"));
            Assert.Contains("<h2>Check out</h2>", browser.Page("/Home/CheckOut"));
        }

        [Fact]
        public void MailsSentThroughMailUsAreListedOnShowMail()
        {
            var browser = new Browser();
            browser.LogIn("Admin", "admin123");
            foreach (string name in new[] { "Ann", "Ben" })
            {
                var mail = new Dictionary<string, string> { ["Name"] = name, ["Email"] = name + "@mail.example", ["Subject"] = "About " + name, ["Message"] = "Hello from " + name };
                Assert.Equal("/", Browser.RedirectOf(browser.Post("/Home/MailUs", mail)));
            }
            string mails = browser.Page("/Admin/ShowMail");
            Assert.Contains("<td>Ann</td><td>Ann@mail.example</td><td>About Ann</td><td>Hello from Ann</td>", mails);
            Assert.Contains("<td>Ben</td><td>Ben@mail.example</td><td>About Ben</td><td>Hello from Ben</td>", mails);
        }

        [Fact]
        public void LoggedInUserPostsAdsWithPicturesThatViewPostShows()
        {
            var browser = new Browser();
            Assert.Equal("/Home/ViewPost", Browser.RedirectOf(browser.Get("/Home/Post")));
            browser.LogIn("Admin", "admin123");
            Assert.Contains("action=\"/Home/Post1\"", browser.Page("/Home/Post"));
            foreach (string ad in new[] { "Bicycle", "Guitar" })
            {
                var fields = new Dictionary<string, string> { ["Contact"] = "555-" + ad, ["Price"] = "300", ["Description"] = "Used " + ad };
                Assert.Equal("/", Browser.RedirectOf(browser.Post("/Home/Post1", fields, "Picture:" + ad + ".png")));
            }
            Assert.Equal("/Home/Post", Browser.RedirectOf(browser.Post("/Home/Post1", new Dictionary<string, string>(), "Picture:notes.txt")));
            string posts = browser.Page("/Home/ViewPost");
            foreach (string ad in new[] { "Bicycle", "Guitar" })
            {
                string picture = Regex.Match(posts, "<img src=\"([^\"]+)\" alt=\"Used " + ad + "\"").Groups[1].Value;
                Assert.Matches("^/Assets/images/post/\\d+\\.png$", picture);
                Assert.Equal(4, browser.Get(picture).Content.ReadAsByteArrayAsync().Result.Length);
                Assert.Contains("Contact: 555-" + ad, posts);
            }
        }
    }
}
