/*
 * Calls the service's segmentation methods through the shared fixture of the "service" collection
 * and reads the answers as keyword/part-of-speech pairs. Segment builds the request body from the
 * Demo credentials, the text, the mode, the singleword flag and an optional part-of-speech filter.
 * Mode 1 merges PanGu with ShootSeg, mode 2 uses PanGu with filtering, and any other mode gives
 * ShootSeg words tagged POS_UNK.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static MongoDBWebService.Tests.Soap;

namespace MongoDBWebService.Tests
{
    // J1: segmentation through PanGu and ShootSeg with the single-character and part-of-speech rules.
    [Collection("service")]
    public class SegmentationTests
    {
        readonly ServiceFixture svc;
        public SegmentationTests(ServiceFixture svc) { this.svc = svc; }

        XElement Segment(string text, int mode, bool singleword, string wordtypes)
        {
            // wordtypes is split on '|' into string elements; null leaves out the wordtype element
            // entirely. The text goes into the body as given, without escaping.
            return svc.Call("GetTokenizedWordByMode", null, Demo + "<keyword>" + text + "</keyword><mode>" + mode
                + "</mode><singleword>" + (singleword ? "true" : "false") + "</singleword>"
                + (wordtypes == null ? "" : "<wordtype>" + Strings(wordtypes.Split('|')) + "</wordtype>"));
        }

        [Fact]
        public void Mode1_KeepsPanGuWordsAndAddsShootSegsOthers()
        {
            var words = Segments(Segment("小明硕士毕业于中国科学院计算所", 1, true, null));
            // PanGu finds the name with its part of speech; ShootSeg's dictionary cut adds its single characters.
            Assert.Contains(System.Tuple.Create("小明", "POS_A_NR"), words);
            Assert.Contains(System.Tuple.Create("小", "POS_UNK"), words);
            // A word both segmenters find appears only once in the merged answer.
            Assert.Single(words, w => w.Item1 == "硕士");
        }

        [Fact]
        public void Mode2_PanGuOnly_FilteredByPartOfSpeech()
        {
            // Only words tagged POS_D_N pass the filter, so 北京 and 快递 are dropped.
            var words = Segments(Segment("北京鲜花快递公司", 2, false, "POS_D_N"));
            Assert.Equal(new[] { "鲜花", "公司" }, words.Select(w => w.Item1));
        }

        [Fact]
        public void OtherMode_ShootSegOnly_WithoutPartOfSpeech()
        {
            var words = Segments(Segment("小明硕士毕业于中国科学院计算所", 3, false, null));
            // Mode 3 keeps no single characters and tags every word POS_UNK.
            Assert.Equal(new[] { "硕士", "毕业", "中国科学院", "计算所" }, words.Select(w => w.Item1));
            Assert.All(words, w => Assert.Equal("POS_UNK", w.Item2));
        }

        [Fact]
        public void SingleWord_DecidesOnSingleCharacters_StopWordAlwaysDropped()
        {
            // singleword decides whether the single characters 我 and 爱 are kept; 的 is dropped
            // either way.
            var with = Segments(Segment("我爱红色的鲜花", 2, true, null)).Select(w => w.Item1).ToList();
            var without = Segments(Segment("我爱红色的鲜花", 2, false, null)).Select(w => w.Item1).ToList();
            Assert.Equal(new[] { "我", "爱", "红色", "鲜花" }, with);
            Assert.Equal(new[] { "红色", "鲜花" }, without);
        }

        [Fact]
        public void NothingLeftAfterFilter_GivesNull()
        {
            // When the filter removes every word, the answer is null, not an empty array.
            Assert.Null(Segment("北京鲜花快递公司", 2, false, "POS_D_E"));
        }

        [Fact]
        public void Batch_OneEntryPerText_NullForBlankText()
        {
            // The two texts go as a string array, and the second is blank.
            XElement result = svc.Call("GetTokenizedWordsByMode", null, Demo + "<keyword>" + Strings("鲜花快递", " ")
                + "</keyword><mode>2</mode><singleword>false</singleword>");
            var entries = result.Elements(N("ArrayOfSegmention")).ToList();
            Assert.Equal(2, entries.Count);
            Assert.Equal(new[] { "鲜花", "快递" }, Segments(entries[0]).Select(w => w.Item1));
            // A blank text gives an entry marked xsi:nil="true" in place of a segment array.
            Assert.Equal("true", (string)entries[1].Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")));
        }

        [Fact]
        public void V3_SignedInByToken()
        {
            // The V3 method signs in with the token in the SOAP header, so the body has no ah
            // element.
            XElement result = svc.Call("GetTokenizedWordByModeV3", DemoTokenHeader,
                "<keyword>北京鲜花</keyword><mode>2</mode><singleword>false</singleword>");
            Assert.Equal(new[] { "北京", "鲜花" }, Segments(result).Select(w => w.Item1));
        }
    }
}
