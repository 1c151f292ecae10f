// Stand-in for the maker's AGZip library (Zip.UnZipFile), written from its callers in 005:
// unpacks one entry of a zip archive into a folder under the name the caller gives.
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace AGZip
{
    public static class Zip
    {
        /// <summary>
        /// Unpacks the zip file into outDir; the (first) file entry is written as outDir/fileName.
        /// </summary>
        public static void UnZipFile(string zipFile, string outDir, string fileName)
        {
            Directory.CreateDirectory(outDir);
            using (ZipFile zf = new ZipFile(zipFile))
            {
                foreach (ZipEntry entry in zf)
                {
                    if (!entry.IsFile) continue;
                    using (Stream input = zf.GetInputStream(entry))
                    using (FileStream output = File.Create(Path.Combine(outDir, fileName)))
                    {
                        input.CopyTo(output);
                    }
                    break;
                }
            }
        }
    }
}
