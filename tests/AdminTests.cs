using System.Collections.Generic;
using Xunit;

namespace OnlineShoping.Tests
{
    [Collection("site")]
    public class AdminTests
    {
        private static readonly string[] AdminPages = { "/Admin/Admin", "/Admin/AddItem", "/Admin/UpdateItem", "/Admin/DeleteItem", "/Admin/Edit/1", "/Admin/Delete/1", "/Admin/ShowMail" };

        [Fact]
        public void VisitorsAndUsersAreSentHomeFromTheAdminPages()
        {
            var visitor = new Browser();
            var user = new Browser();
            user.Post("/Home/Register", AccountTests.NewUser("frank", "Frank"), "Picture:frank.png");
            Assert.Equal("/", Browser.RedirectOf(user.LogIn("frank", "secret")));
            foreach (string page in AdminPages)
            {
                Assert.Equal("/", Browser.RedirectOf(visitor.Get(page)));
                Assert.Equal("/", Browser.RedirectOf(user.Get(page)));
            }
            foreach (Browser browser in new[] { visitor, user })
            {
                Assert.Equal("/", AddItem(browser, "Sneakers"));
                Assert.Equal("/", Browser.RedirectOf(browser.Post("/Admin/EditConfirm", new Dictionary<string, string> { ["id"] = "1", ["Price"] = "1" })));
            }
            Assert.Contains("Leather shoes", visitor.Page("/Home/Single/1"));
        }

        private static string AddItem(Browser admin, string description, string file3 = "c.jpg")
        {
            var fields = new Dictionary<string, string> { ["List"] = "KidsShoes", ["Price"] = "450", ["Description"] = description, ["Quantity"] = "3" };
            return Browser.RedirectOf(admin.Post("/Admin/AddItem1", fields, "file1:a.png", "file2:b.png", "file3:" + file3));
        }

        [Fact]
        public void AdminAddsEditsAndDeletesItems()
        {
            SiteFixture.Sql("INSERT INTO Users VALUES ('Boss', 'boss@shop.example', 'boss123', 'Admin', 'Big', 'Boss', 'Pet?', 'Rex', '');");
            var admin = new Browser();
            Assert.Equal("/Admin/Admin", Browser.RedirectOf(admin.LogIn("Boss", "boss123")));
            Assert.Contains("href=\"/Admin/ShowMail\"", admin.Page("/Admin/Admin"));
            Assert.Contains("<option value=\"KidsShoes\">", admin.Page("/Admin/AddItem"));
            Assert.Equal("/Admin/AddItem", AddItem(admin, "Kids boots", "c.txt"));
            Assert.Equal("/Admin/Admin", AddItem(admin, "Kids sneakers"));
            Assert.Contains("href=\"/Admin/Edit/7\"", admin.Page("/Admin/UpdateItem"));
            foreach (string picture in new[] { "19.png", "20.png", "21.jpg" })
                Assert.Equal(4, admin.Get("/Assets/images/" + picture).Content.ReadAsByteArrayAsync().Result.Length);

            Assert.Contains("name=\"Image3\" type=\"hidden\" value=\"/Assets/images/21.jpg\"", admin.Page("/Admin/Edit/7"));
            var edit = new Dictionary<string, string>
            {
                ["id"] = "7", ["Image1"] = "/Assets/images/19.png", ["Image2"] = "/Assets/images/20.png", ["Image3"] = "/Assets/images/21.jpg",
                ["Price"] = "399", ["Description"] = "Kids sneakers", ["Category"] = "KidsShoes", ["Quantity"] = "3"
            };
            Assert.Equal("/Admin/Admin", Browser.RedirectOf(admin.Post("/Admin/EditConfirm", edit)));
            Assert.Contains("<td>Kids sneakers</td><td>KidsShoes</td><td>399</td>", admin.Page("/Admin/UpdateItem"));
            Assert.Contains("Price: 399", admin.Page("/Home/Single/7"));
            AddItem(admin, "Kids sandals");
            Assert.Contains("<img src=\"/Assets/images/22.png\"", admin.Page("/Home/Single/8"));

            foreach (string id in new[] { "7", "8" })
            {
                Assert.Equal("/Admin/Admin", Browser.RedirectOf(admin.Get("/Admin/Delete/" + id)));
                Assert.DoesNotContain("href=\"/Admin/Delete/" + id + "\"", admin.Page("/Admin/DeleteItem"));
            }
            Assert.DoesNotContain("Kids s", admin.Page("/Admin/UpdateItem"));
        }
    }
}
