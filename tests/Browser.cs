using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using Xunit;

namespace OnlineShoping.Tests
{
    // A visitor of the site with a session of its own; redirects are answered, not followed.
    public class Browser
    {
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false })
        {
            BaseAddress = new Uri(SiteFixture.Root)
        };

        public HttpResponseMessage Get(string path)
        {
            return client.GetAsync(path).Result;
        }

        public string Page(string path)
        {
            HttpResponseMessage response = Get(path);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        public HttpResponseMessage Post(string path, Dictionary<string, string> fields, params string[] files)
        {
            var form = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> field in fields)
                form.Add(new StringContent(field.Value), field.Key);
            foreach (string file in files)
                form.Add(new ByteArrayContent(new byte[] { 137, 80, 78, 71 }), file.Split(':')[0], file.Split(':')[1]);
            return client.PostAsync(path, form).Result;
        }

        public HttpResponseMessage LogIn(string userName, string password)
        {
            return Post("/Home/Login", new Dictionary<string, string> { ["UserName"] = userName, ["Password"] = password });
        }

        public static string RedirectOf(HttpResponseMessage response)
        {
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            return response.Headers.Location.OriginalString;
        }
    }
}
