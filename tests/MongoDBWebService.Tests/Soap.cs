/*
 * Static helpers that the service tests import to build SOAP bodies and headers and to read
 * answers in the service's namespace. The credential fragments come in pairs: the Demo ones are
 * accepted, and the Refused ones differ only in the password. The headers add a product id, and
 * the token header sends a token instead of a password.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Linq;

namespace MongoDBWebService.Tests
{
    // Request pieces and readers of 019's SOAP answers.
    static class Soap
    {
        public const string Demo = "<ah><userName>demo</userName><password>demo123</password></ah>";
        public const string Refused = "<ah><userName>demo</userName><password>wrong</password></ah>";
        public const string DemoHeader = "<MySoapHeader xmlns=\"http://tempuri.org/\"><userName>demo</userName><passWord>demo123</passWord><productId>1</productId></MySoapHeader>";
        public const string DemoTokenHeader = "<MySoapHeader xmlns=\"http://tempuri.org/\"><userName>demo</userName><token>demo-token-0001</token><productId>1</productId></MySoapHeader>";
        public const string RefusedHeader = "<MySoapHeader xmlns=\"http://tempuri.org/\"><userName>demo</userName><passWord>wrong</passWord><productId>1</productId></MySoapHeader>";

        /// <summary>
        /// Every element read from an answer must use ServiceFixture.Ns, or Element and Elements
        /// find nothing.
        /// </summary>
        public static XName N(string local) { return XName.Get(local, ServiceFixture.Ns); }

        public static string Strings(params string[] values)
        {
            // Values are joined without XML escaping, so text containing < or & would change the
            // request.
            return string.Concat(values.Select(v => "<string>" + v + "</string>"));
        }

        // keyword/wordtype pairs of a Segmention[]
        public static List<Tuple<string, string>> Segments(XElement array)
        {
            // A missing keyword or wordtype element gives null in its place.
            return array.Elements(N("Segmention"))
                .Select(s => Tuple.Create((string)s.Element(N("keyword")), (string)s.Element(N("wordtype"))))
                .ToList();
        }

        public static List<XElement> Keywords(XElement list)
        {
            return list.Elements(N("BaiduSearchKeyword")).ToList();
        }

        public static string Field(XElement e, string name)
        {
            // Returns null when the element is missing.
            return (string)e.Element(N(name));
        }

        // A zipped answer: gzip over a BinaryFormatter stream, as the client reads it.
        public static List<BaiduSearchKeyword> Unzip(XElement result)
        {
            // The answer text is base64 for the gzip bytes. The BinaryFormatter stream inside must
            // hold a List<BaiduSearchKeyword>, or the cast throws.
            byte[] zipped = Convert.FromBase64String(result.Value);
            using (GZipStream gz = new GZipStream(new MemoryStream(zipped), CompressionMode.Decompress))
                return (List<BaiduSearchKeyword>)new BinaryFormatter().Deserialize(gz);
        }
    }
}
