/*
 * Tests the static helpers in Utility and the key=value Settings store. It covers tracking URL
 * wrapping, post-tracking parameters, key and tid generation, SQL literal quoting, and reading
 * settings from a GB2312 file.
 */
using System.IO;
using System.Text;
using System.Web;
using FennoRix.Util;
using Xunit;

namespace FennoRix.Tests
{
    public class UtilityTests
    {
        /// <summary>
        /// Holds usingAGTracking, which switches on the wrap in GenTrackingURL, and the entrypoint
        /// the wrapped URL starts with.
        /// </summary>
        private static readonly Settings Tracking = new Settings(new[] { "usingAGTracking=1", "AGT_Mode=1", "AGT_Entrypoint=http://127.0.0.1:8080/t" });

        [Fact]
        public void TrackingUrlWrapsDestinationOnlyWhenTrackingIsSet()
        {
            string dest = "http://example.com/a?b=1";
            Assert.Equal("http://127.0.0.1:8080/t?eid=1&pid=2&cus=5&p=U1&d=" + HttpUtility.UrlEncode(dest),
                Utility.GenTrackingURL(dest, "U1", 2, Tracking, 5));
            // Without usingAGTracking the destination comes back untouched, even though AGT_Mode
            // is set.
            Assert.Equal(dest, Utility.GenTrackingURL(dest, "U1", 2, new Settings(new[] { "AGT_Mode=1" }), 5));
        }

        [Fact]
        public void AfterTrackingUrlAddsKeywordIdAndBaiduParameters()
        {
            Assert.Equal("http://e.com/?x=1&ag_kwid=T&src=Baidu&medium=PPC&Network={mediatype}&kw={keywordid}&ad={creative}&site={placement}",
                Utility.GenAfterTrackingURL(Tracking, "http://e.com/?x=1", 1, "T"));
            // With 3 only ag_kwid is added, and since the URL has no query it is joined with ?.
            Assert.Equal("http://e.com/?ag_kwid=T", Utility.GenAfterTrackingURL(Tracking, "http://e.com/", 3, "T"));
        }

        [Fact]
        public void KeysTidsAndSqlText()
        {
            // The six-argument GenUKey ignores case in the plan, unit and word texts.
            Assert.Equal(Utility.GenUKey(1, 2, "Plan", "Unit", "Word", 1), Utility.GenUKey(1, 2, "plan", "unit", "word", 1));
            // The seven-argument overload keeps case, so the same names in another case give a
            // different key.
            Assert.NotEqual(Utility.GenUKey(10, 1, 2, "Plan", "Unit", "Word", 1), Utility.GenUKey(10, 1, 2, "plan", "unit", "word", 1));
            string src = Utility.GenSrc(5, "x");
            // The tid is cid, accid, the first 16 characters of src, a dot and the rest. A src as
            // short as 'short' gives null.
            Assert.Equal("5-7-" + src.Substring(0, 16) + "." + src.Substring(16), Utility.GenTid(5, 7, src));
            Assert.Null(Utility.GenTid(5, 7, "short"));
            // The literal is quoted, with the inner quote doubled and the backslash doubled, and
            // null becomes the bare word NULL.
            Assert.Equal("'it''s \\\\'", Utility.SqlFormat("it's \\"));
            Assert.Equal("NULL", Utility.SqlFormat((string)null));
        }
    
        [Fact]
        public void SettingsFileSplitsAtFirstEqualsSign()
        {
            string file = Path.Combine(Path.GetTempPath(), "fennorix-settings-" + System.Guid.NewGuid().ToString("N") + ".txt");
            // The lines cover a plain entry, a value that itself contains =, and a tag with no
            // value.
            File.WriteAllText(file, "AGT_Mode=10\r\n名称=甲=乙\r\nflag\r\n", Encoding.GetEncoding("GB2312"));
            try
            {
                Settings s = new Settings();
                s.ReadFile(file);
                int mode;
                Assert.True(s.GetValint("agt_mode", out mode));
                Assert.Equal(10, mode);
                Assert.Equal("甲=乙", s.GetVal("名称"));
                Assert.True(s.TagExists("flag"));
                // The string-array constructor gives only b for a=b=c, unlike ReadFile, which
                // keeps everything after the first =.
                Assert.Equal("b", new Settings(new[] { "a=b=c" }).GetVal("A"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
