/*
 * Converts objects to gzip-compressed byte arrays and back entirely in memory streams, and the
 * class keeps no state. getZipData serializes with protobuf-net, and
 * getZipDataUsingBinaryFormatter serializes with BinaryFormatter. Each then gzips the serialized
 * bytes and logs the sizes before and after compression. UnzipData gunzips and deserializes with
 * BinaryFormatter, so it reads the layout that getZipDataUsingBinaryFormatter writes.
 */
using System;
using System.Linq;
using CustomerReportWebServiceV4.entity;
using ProtoBuf;

namespace CustomerReportWebServiceV4.operation
{
    public class ZipOperator
    {
        /// <summary>
        /// A null array throws at zipResult.Length, and invalid gzip data throws from Read; both
        /// happen outside the try. Only deserialization failures are logged and turned into a null
        /// return.
        /// </summary>
        public object UnzipData(byte[] zipResult)
        {
            System.IO.MemoryStream streamData = new System.IO.MemoryStream();

            streamData.Write(zipResult, 0, zipResult.Length);

            // Writing left the position at the end of the stream, so without this rewind the gzip
            // reader would find no input.
            streamData.Position = 0;

            System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream(streamData, System.IO.Compression.CompressionMode.Decompress, true);

            System.IO.MemoryStream newMs = new System.IO.MemoryStream();



            int count = 0;

            byte[] buffer = new byte[4096];

            // Read returns 0 only at the end of the decompressed data. For example, 10000 bytes
            // arrive as chunks of 4096, 4096 and 1808 before the loop ends.
            while ((count = gzip.Read(buffer, 0, buffer.Length)) > 0)
            {

                newMs.Write(buffer, 0, count);

            }

            gzip.Close();

            byte[] bytes = newMs.ToArray();

            newMs.Close();

            streamData.Close();
            System.IO.MemoryStream memory = null;
            object result = null;
            try
            {
                memory = new System.IO.MemoryStream(bytes);

                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                result = serializer.Deserialize(memory);
            }
            catch (Exception e)
            {

                Global.log.Error("Deserialize fail,ex=" + e.Message);
            }
            finally
            {
                if(memory!=null)
                    memory.Close();
            }
            
            return result;
        }

        public byte[] getZipData(object obj)
        {


            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // Exceptions thrown while serializing are not caught here and pass to the caller.
            ProtoBuf.Serializer.Serialize(ms, obj);

            byte[] bytes = ms.ToArray();

            int lenbyte = bytes.Length;
            Global.log.Info("getZipData lenbyte=" + lenbyte);


            #region 根据需要压缩对象结果集

            // 创建一个内存里的流
            System.IO.MemoryStream newms = new System.IO.MemoryStream();

            // leaveOpen is true, so closing gzipStream leaves newms readable for ToArray.
            System.IO.Compression.GZipStream gzipStream = new System.IO.Compression.GZipStream(newms, System.IO.Compression.CompressionMode.Compress, true);

            // 通过这个内存流进行压缩然后输出
            gzipStream.Write(bytes, 0, lenbyte);
            // Closing the gzip stream flushes the last compressed block and the gzip trailer into
            // newms; reading newms before this step would give incomplete output.
            gzipStream.Close();
            gzipStream.Dispose();
            ms.Close();
            ms.Dispose();
            // 把压缩后的结果集读出来再存储到byte[]里
            newms.Close();
            // MemoryStream.ToArray still returns the written bytes after Close, so calling it
            // after the close above works.
            byte[] zipData = newms.ToArray();

            newms.Dispose();

            Global.log.Info("getZipData zipData=" + zipData.Length);
            #endregion
            return zipData;
        }

        /// <summary>
        /// 如果需要序列化返回值，请更换Serialize的实现方式
        /// </summary>
        public byte[] getZipDataUsingBinaryFormatter(object obj)
        {


            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // BinaryFormatter throws SerializationException when a type in the object graph is not
            // marked serializable, and nothing here catches it.
            serializer.Serialize(ms, obj);

            byte[] bytes = ms.ToArray();

            int lenbyte = bytes.Length;
            Global.log.Info("getZipData lenbyte=" + lenbyte);


            #region 根据需要压缩对象结果集

            // 创建一个内存里的流
            System.IO.MemoryStream newms = new System.IO.MemoryStream();

            System.IO.Compression.GZipStream gzipStream = new System.IO.Compression.GZipStream(newms, System.IO.Compression.CompressionMode.Compress, true);

            // 通过这个内存流进行压缩然后输出
            gzipStream.Write(bytes, 0, lenbyte);
            // As in getZipData, this close must come before newms.ToArray so that the gzip trailer
            // is included in the returned bytes.
            gzipStream.Close();
            gzipStream.Dispose();
            ms.Close();
            ms.Dispose();
            // 把压缩后的结果集读出来再存储到byte[]里
            newms.Close();
            byte[] zipData = newms.ToArray();

            newms.Dispose();

            Global.log.Info("getZipData zipData=" + zipData.Length);
            #endregion
            return zipData;
        }
    }
}
