// Stand-in for the maker's AGSEM_Commons library: ZipOperator.getZipData packs an object for the
// desktop client as BinaryFormatter bytes compressed with GZip (the same packing as 018's
// ZipOperator.getZipDataUsingBinaryFormatter; the client unpacks it with GZip + BinaryFormatter).
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace AGSEM_Commons
{
    public class ZipOperator
    {
        public byte[] getZipData(object obj)
        {
            BinaryFormatter serializer = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            serializer.Serialize(ms, obj);
            byte[] bytes = ms.ToArray();

            MemoryStream zipped = new MemoryStream();
            using (GZipStream gzip = new GZipStream(zipped, CompressionMode.Compress, true))
            {
                gzip.Write(bytes, 0, bytes.Length);
            }
            return zipped.ToArray();
        }
    }
}
