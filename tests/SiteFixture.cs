using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;
using Xunit;

namespace OnlineShoping.Tests
{
    // Starts the real site with start.sh on a fresh copy of src/ and its seeded database, and ends it after the tests.
    public class SiteFixture : IDisposable
    {
        public const string Root = "http://127.0.0.1:8080";
        private static readonly string folder = Path.Combine(Path.GetTempPath(), "OnlineShoping.Tests." + Guid.NewGuid());
        private readonly Process site;

        public SiteFixture()
        {
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            var start = new ProcessStartInfo("bash", Path.Combine(repo, "start.sh")) { UseShellExecute = false };
            start.EnvironmentVariables["SITE"] = folder;
            site = Process.Start(start);
            using (var client = new HttpClient())
            {
                for (DateTime end = DateTime.Now.AddMinutes(10); !Answers(client); Thread.Sleep(1000))
                {
                    if (site.HasExited || DateTime.Now > end)
                    {
                        Dispose();
                        throw new Exception("The site did not start");
                    }
                }
            }
        }

        private static bool Answers(HttpClient client)
        {
            try { return client.GetAsync(Root + "/").Result.IsSuccessStatusCode; }
            catch (AggregateException) { return false; }
        }

        // Runs SQL on the site's database, as the sqlite3 shell does.
        public static void Sql(string commands)
        {
            var sqlite = new ProcessStartInfo("sqlite3", Path.Combine(folder, "App_Data", "OnlineShopping.db")) { UseShellExecute = false, RedirectStandardInput = true };
            using (Process process = Process.Start(sqlite))
            {
                process.StandardInput.Write(commands);
                process.StandardInput.Close();
                process.WaitForExit();
            }
        }

        public void Dispose()
        {
            if (!site.HasExited)
            {
                Process.Start("kill", site.Id.ToString()).WaitForExit();
                site.WaitForExit();
            }
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }
}
