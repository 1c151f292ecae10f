/*
 * Reads a saved result page by name from the pages folder next to the test binaries.
 */
using System;
using System.IO;

namespace GarraVia.Tests
{
    internal static class Pages
    {
        public static string Read(string name)
        {
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pages", name));
        }
    }
}
