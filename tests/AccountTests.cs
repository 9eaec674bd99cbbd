using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace OnlineShoping.Tests
{
    [Collection("site")]
    public class AccountTests
    {
        internal static Dictionary<string, string> NewUser(string userName, string firstName)
        {
            return new Dictionary<string, string>
            {
                ["UserName"] = userName, ["Email"] = userName + "@mail.example", ["Password"] = "secret", ["FirstName"] = firstName,
                ["LastName"] = "Tester", ["Question"] = "First pet?", ["Answer"] = "Rex"
            };
        }

        [Fact]
        public void NewUserRegistersWithAPictureThenLogsInAndOut()
        {
            var browser = new Browser();
            Assert.Equal("/", Browser.RedirectOf(browser.Post("/Home/Register", NewUser("carol", "Carol"), "Picture:1.png")));
            Assert.NotEqual(4, browser.Get("/Assets/images/1.png").Content.ReadAsByteArrayAsync().Result.Length);
            Assert.Equal(HttpStatusCode.OK, browser.LogIn("carol", "wrong").StatusCode);
            Assert.Equal("/", Browser.RedirectOf(browser.LogIn("carol", "secret")));
            Assert.Equal("/", Browser.RedirectOf(browser.Get("/Home/Register")));
            Browser.RedirectOf(browser.Get("/Home/Logout"));
            Assert.Equal("/Home/ViewPost", Browser.RedirectOf(browser.Get("/Home/Post")));
        }

        [Theory]
        [InlineData("dave", "", "dave.png", "First Name is required")]
        [InlineData("erin", "Erin", "notes.txt", "Picture must be an image")]
        [InlineData("Admin", "Erin", "erin.png", "the User Name may already exist")]
        public void RegisterGivesTheFormBackForAMissingFieldANonImageOrATakenName(string userName, string firstName, string picture, string message)
        {
            HttpResponseMessage response = new Browser().Post("/Home/Register", NewUser(userName, firstName), "Picture:" + picture);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains(message, response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void UserNameAndPasswordChecksAnswerForTakenAndWrongInput()
        {
            var browser = new Browser();
            Assert.Equal("false", browser.Page("/Home/CheckUserName?UserName=Admin"));
            Assert.Equal("true", browser.Page("/Home/CheckUserName?UserName=nobody"));
            Assert.Equal("false", browser.Page("/Home/CheckPassword?UserName=Admin&Password=admin123"));
            Assert.Equal("true", browser.Page("/Home/CheckPassword?UserName=Admin&Password=wrong"));
        }

        [Fact]
        public void ForgottenPasswordComesBackForTheRightAnswerOnly()
        {
            var browser = new Browser();
            Assert.Equal("\"Favourite colour?\"", browser.Page("/Home/getQuestion?UserName=Admin"));
            Assert.Equal("false", browser.Page("/Home/getQuestion?UserName=nobody"));
            Assert.Equal("\"admin123\"", browser.Page("/Home/CheckAnswer?UserName=Admin&Answer=blue"));
            Assert.Equal("false", browser.Page("/Home/CheckAnswer?UserName=Admin&Answer=red"));
        }
    }
}
