// Stand-in for the maker's AGZip library (Zip.UnZipFile, Zip.ZipFile), written from its callers in
// 005 and 012: unpacks one entry of a zip archive into a folder under the name the caller gives, and
// packs one file into a zip archive.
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
            using (ICSharpCode.SharpZipLib.Zip.ZipFile zf = new ICSharpCode.SharpZipLib.Zip.ZipFile(zipFile))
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

        /// <summary>Packs file into the zip archive zipFile (one entry under the file's name).</summary>
        public static void ZipFile(string file, string zipFile)
        {
            using (ZipOutputStream zos = new ZipOutputStream(File.Create(zipFile)))
            {
                zos.PutNextEntry(new ZipEntry(Path.GetFileName(file)));
                using (FileStream input = File.OpenRead(file)) input.CopyTo(zos);
                zos.CloseEntry();
            }
        }
    }
}
