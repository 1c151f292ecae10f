/*
 * Asks 019's segmentation service, through DataReader, to split a phrase while keeping one
 * part-of-speech tag, and looks up the keywords containing a word in the collection the fixture
 * seeds.
 */
using System.Linq;
using Xunit;

namespace NorraTor.DDL.Tests
{
    // Word segmentation and keyword lookup: DataReader -> 019's WordsegmentationWebservice.asmx.
    [Collection("services")]
    public class WordSegmentationTests
    {
        public WordSegmentationTests(ServiceFixture fx) { }

        [Fact]
        public void Segmentation_KeepsTheWordsOfTheAskedPartOfSpeech()
        {
            var words = new DataReader().GetTokenizedWordByMode("北京鲜花快递公司", 2, false, new[] { "POS_D_N" });

            Assert.Equal(new[] { "鲜花", "公司" }, words.Select(w => w.Keyword).ToArray());
            Assert.All(words, w => Assert.Equal("POS_D_N", w.WordType));
        }

        [Fact]
        public void KeywordLookup_FindsTheKeywordsOfAWord()
        {
            var keywords = new DataReader().GetKeywordsByModeOrderLimit(new[] { "快递" }, 1, 10, 0);

            // The two seeded keywords whose word lists include the asked word match, the third
            // does not, and sorting makes the order irrelevant.
            Assert.Equal(new[] { "快递公司", "鲜花快递" }, keywords.Select(k => k.Query).OrderBy(q => q).ToArray());
        }
    }
}
