// Stand-in for System.Web.Optimization, which no registry here serves: only the members that this site calls.
// A bundle renders unbundled, as in debug mode: one tag per file under the site that its includes match,
// where {version} stands for a version number such as 3.7.1 and * for any characters; none for no file.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Hosting;

namespace System.Web.Optimization
{
    public class Bundle
    {
        private readonly List<string> includes = new List<string>();

        public Bundle(string virtualPath)
        {
            VirtualPath = virtualPath;
        }

        public string VirtualPath { get; }

        public Bundle Include(params string[] virtualPaths)
        {
            includes.AddRange(virtualPaths);
            return this;
        }

        internal IEnumerable<string> Files()
        {
            var files = new List<string>();
            foreach (string include in includes)
            {
                int slash = include.LastIndexOf('/') + 1;
                string virtualFolder = include.Substring(0, slash);
                string folder = HostingEnvironment.MapPath(virtualFolder);
                if (!Directory.Exists(folder))
                    continue;
                var pattern = new Regex("^" + Regex.Escape(include.Substring(slash)).Replace(@"\{version}", @"\d+(\.\d+)+").Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase);
                files.AddRange(Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal)
                    .Where(name => pattern.IsMatch(name)).Select(name => virtualFolder + name).Except(files).ToList());
            }
            return files;
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath) { }
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath) : base(virtualPath) { }
    }

    public class BundleCollection
    {
        private readonly List<Bundle> bundles = new List<Bundle>();

        public void Add(Bundle bundle)
        {
            bundles.Add(bundle);
        }

        internal IHtmlString Render(string[] paths, string tag)
        {
            var html = new StringBuilder();
            foreach (Bundle bundle in paths.SelectMany(path => bundles.Where(b => b.VirtualPath == path)))
                foreach (string file in bundle.Files())
                    html.AppendLine(string.Format(tag, VirtualPathUtility.ToAbsolute(file)));
            return new HtmlString(html.ToString());
        }
    }

    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }

    public static class Scripts
    {
        public static IHtmlString Render(params string[] paths)
        {
            return BundleTable.Bundles.Render(paths, "<script src=\"{0}\"></script>");
        }
    }

    public static class Styles
    {
        public static IHtmlString Render(params string[] paths)
        {
            return BundleTable.Bundles.Render(paths, "<link href=\"{0}\" rel=\"stylesheet\"/>");
        }
    }
}
