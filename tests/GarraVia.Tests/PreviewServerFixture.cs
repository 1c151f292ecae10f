/*
 * Shared by each test class that takes it through IClassFixture. The constructor writes the pages,
 * starts the server and sets BasePath, and Dispose stops the server before deleting the folder.
 */
using System;
using System.IO;
using GarraVia.Common;

namespace GarraVia.Tests
{
    /// <summary>
    /// Starts stubs/PreviewServer on 127.0.0.1:18091 (the addresses in this assembly's config) with
    /// the result pages the tests give, and points GarraVia's files at a temporary folder.
    /// </summary>
    public class PreviewServerFixture : IDisposable
    {
        public readonly string Dir;
        private readonly PreviewServer.Server server;

        public PreviewServerFixture()
        {
            // A new GUID-named folder for each fixture keeps runs apart, and Dispose removes it
            // whole.
            Dir = Path.Combine(Path.GetTempPath(), "garravia-tests-" + Guid.NewGuid().ToString("N"));
            string pages = Path.Combine(Dir, "pages");
            Put(pages, "getPreview/device0.html", "baidu_pc.html");
            Put(pages, "getPreview/device1.html", "baidu_mobile.html");
            Put(pages, "sogou/web.html", "sogou.html");
            Put(pages, "google/search.html", "google.html");
            // One colon-separated account entry is given, previewuser with password previewpass,
            // which RunTests signs in with.
            server = new PreviewServer.Server("http://127.0.0.1:18091/", pages, new[] { "previewuser:previewpass:1000" });
            server.Start();
            // Files GarraVia writes, such as saved pages and screenshots, go under this folder.
            Settings.GetInstance().BasePath = Path.Combine(Dir, "base");
        }

        private static void Put(string pages, string target, string page)
        {
            // Copies a test page to the path the server answers, creating its folders first.
            string path = Path.Combine(pages, target);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, Pages.Read(page));
        }

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(Dir, true);
        }
    }
}
