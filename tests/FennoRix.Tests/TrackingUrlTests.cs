/*
 * Tests how AGTrackingURL.EncodeTrackingURL extends a keyword's URL according to an EncodeOption,
 * and how its Encoding method escapes a URL.
 */
using FennoRix.Entity;
using FennoRix.Operation;
using FennoRix.Util;
using Xunit;

namespace FennoRix.Tests
{
    public class TrackingUrlTests
    {
        private static Keyword NewKeyword()
        {
            string ukey = Utility.GenUKey(5, 7, "p", "u", "鲜花", 1);
            return new Keyword { Cid = 5, Accid = 7, Ukey = ukey, Url = "http://e.com/a?x=1", MUrl = "http://m.e.com/" };
        }

        [Fact]
        public void AdvancedAnGWithGaAddsSignBaiduWildcardsAndUtm()
        {
            EncodeOption opt = new EncodeOption { RunMode = OprMode.Advanced, AGTrackingMode = 1, UseBaiduPPC = true, BaiduPPC = "&hmsr=baidu", UseGA = true,
                GAParams = new GAParams { UTM_Source = "baidu", UTM_Term = "鲜花 店" } };

            // The Baidu string is appended as given, then the src, medium and wildcard block, then
            // the UTM fields. The term is escaped in lowercase hex, with its space as +.
            Assert.Equal("http://e.com/a?x=1&hmsr=baidu&src=Baidu&medium=PPC&Network={mediatype}&kw={keywordid}&ad={creative}&site={placement}"
                + "&utm_source=baidu&utm_term=%e9%b2%9c%e8%8a%b1+%e5%ba%97",
                AGTrackingURL.EncodeTrackingURL(1, NewKeyword(), opt));
        }

        [Fact]
        public void KeywordIdOnMobileUrlAndDefaultsLeaveUrl()
        {
            Keyword kw = NewKeyword();
            string tid = Utility.GenTid(5, 7, kw.Ukey);
            // With IsMobileURL the MUrl is used. It has no query, so ag_kwid is joined with ? and
            // carries the tid plus _m.
            Assert.Equal("http://m.e.com/?ag_kwid=" + tid + "_m",
                AGTrackingURL.EncodeTrackingURL(2, kw, new EncodeOption { IsMobileURL = true, UseAGKWID = true }));
            // A default EncodeOption leaves the URL unchanged.
            Assert.Equal("http://e.com/a?x=1", AGTrackingURL.EncodeTrackingURL(1, kw, new EncodeOption()));
        }

        [Fact]
        public void EncodingKeepsUrlCharactersAndEscapesTheRest()
        {
            // URL delimiters stay as they are. The space and the non-ASCII text become uppercase
            // hex, unlike the lowercase utm_term above, and braces are escaped too.
            Assert.Equal("http://e.com/a%20b?k=%E9%B2%9C%E8%8A%B1&t={x}".Replace("{x}", "%7Bx%7D"), AGTrackingURL.Encoding("http://e.com/a b?k=鲜花&t={x}"));
        }
    }
}
