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
    }
}
