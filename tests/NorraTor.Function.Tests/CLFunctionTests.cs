/*
 * Checks CLFunction helpers with fixed inputs. UnzipResult must read a BinaryFormatter graph
 * written through GZip, and DevideCSVString must keep quoted commas and doubled quotes.
 * CheckWebSite must match a domain only at a dot boundary, and a third argument of true must make
 * the Shop/shop path differ while false lets it match. GetPrice and CheckPrice must accept only
 * positive prices with at most two decimals.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using NorraTor.Function;
using Xunit;

namespace NorraTor.Function.Tests
{
    public class CLFunctionTests
    {
        [Fact]
        public void UnzipResult_ReadsAGZippedBinaryFormatterGraph()
        {
            List<string> sent = new List<string> { "a", "计划" };
            MemoryStream packed = new MemoryStream();
            // With leaveOpen true, packed survives the GZip stream's disposal. Disposing the GZip
            // stream first flushes the compressed tail, so ToArray returns the whole stream.
            using (GZipStream gzip = new GZipStream(packed, CompressionMode.Compress, true))
            {
                new BinaryFormatter().Serialize(gzip, sent);
            }

            object result = CLFunction.UnzipResult(packed.ToArray());

            Assert.Equal(sent, (List<string>)result);
        }

        [Fact]
        public void DevideCSVString_KeepsQuotedCommasAndQuotes()
        {
            // A doubled quote inside a quoted field becomes a single quote, and the trailing comma
            // produces a final empty field.
            Assert.Equal(new[] { "a", "b,c", "say \"hi\"", "" }, CLFunction.DevideCSVString("a,\"b,c\",\"say \"\"hi\"\"\","));
        }

        [Fact]
        public void CheckWebSite_AcceptsSubDomainsAndRejectsLookAlikes()
        {
            Assert.True(CLFunction.CheckWebSite("http://m.example.com/a/b", "example.com"));
            // badexample.com ends with example.com but not at a dot, so it must not match.
            Assert.False(CLFunction.CheckWebSite("http://badexample.com/", "example.com"));
            Assert.False(CLFunction.CheckWebSite("http://www.example.com/Shop/x", "example.com/shop", true));
            Assert.True(CLFunction.CheckWebSite("http://www.example.com/Shop/x", "example.com/shop", false));
        }

        [Fact]
        public void CheckPrice_NeedsAPositiveNumberWithTwoDecimalsAtMost()
        {
            double price = 0;
            Assert.True(CLFunction.GetPrice("1.25", ref price));
            Assert.Equal(1.25, price);
            Assert.False(CLFunction.CheckPrice("1.255"));
            Assert.False(CLFunction.CheckPrice("0"));
            Assert.False(CLFunction.CheckPrice("abc"));
        }
    }
}
