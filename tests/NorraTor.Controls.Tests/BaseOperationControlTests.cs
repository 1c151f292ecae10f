/*
 * Reaches protected batching helpers of BaseOperationControl through the nested Batch subclass and
 * checks batch size, the filtering of successful keywords, slicing and the special-character list.
 * Accounts builds an account map with a single account for one media id.
 */
using System.Collections.Generic;
using NorraTor.Controls;
using NorraTor.Entity;
using Xunit;

namespace NorraTor.Controls.Tests
{
    public class BaseOperationControlTests
    {
        /// <summary>
        /// Exists only to expose the protected members and adds no behaviour.
        /// </summary>
        private class Batch : BaseOperationControl
        {
            public int CountPerOperation(int rows, Dictionary<int, Dictionary<string, string>> accounts) { return getCountPerOperation(rows, accounts); }
            public List<OperateInfo> Successful(List<OperateInfo> data, bool tracking) { return getSuccessPerKWOperateData(data, tracking); }
            public List<OperateInfo> Slice(List<OperateInfo> data, int start, int end) { return getPerOperateData(data, start, end); }
            public string[] SpecialChars { get { return specialList; } }
        }

        private static Dictionary<int, Dictionary<string, string>> Accounts(int media)
        {
            return new Dictionary<int, Dictionary<string, string>> { { media, new Dictionary<string, string> { { "acc", "acc" } } } };
        }

        [Fact]
        public void BatchSize_Is200_UnlessMoreThan1000RowsWithoutSogouOr360()
        {
            Batch batch = new Batch();

            // At 800 rows the size stays at 200 whatever the media.
            Assert.Equal(200, batch.CountPerOperation(800, Accounts(1)));
            // Media 3 and 10 keep 200 even above 1000 rows; only media 1 with 1500 rows takes the
            // larger count.
            Assert.Equal(200, batch.CountPerOperation(1500, Accounts(3)));
            Assert.Equal(200, batch.CountPerOperation(1500, Accounts(10)));
            Assert.Equal(500, batch.CountPerOperation(1500, Accounts(1))); // keywordcount in the test's app.config
        }

        [Fact]
        public void SuccessfulKeywords_AreKeptWithMappedMatchTypeAndPause()
        {
            List<OperateInfo> data = new List<OperateInfo>
            {
                new KeyWordInfo { OperateResult = "成功", Name = "a", MatchType = "短语", Pause = "暂停", URL = "u", RealURL = "r" },
                new KeyWordInfo { OperateResult = "失败", Name = "b", MatchType = "EXACT", Pause = "false" },
                new KeyWordInfo { OperateResult = "成功", Name = "c", MatchType = "广泛", Pause = "启用", URL = "u", RealURL = "r" },
                new KeyWordInfo { OperateResult = "成功", Name = "d", MatchType = "whatever", Pause = "TRUE", URL = "u", RealURL = "r" },
            };

            // Only 成功 rows are kept, so the failed "b" is dropped.
            List<OperateInfo> kept = new Batch().Successful(data, false);

            Assert.Equal(new[] { "a", "c", "d" }, kept.ConvertAll(k => ((KeyWordInfo)k).Name).ToArray());
            // 短语 becomes PHRASE, 广泛 becomes BROAD, and an unrecognised text becomes EXACT.
            Assert.Equal(new[] { "PHRASE", "BROAD", "EXACT" }, kept.ConvertAll(k => ((KeyWordInfo)k).MatchType).ToArray());
            // 暂停 and TRUE become "true", while 启用 becomes "false".
            Assert.Equal(new[] { "true", "false", "true" }, kept.ConvertAll(k => ((KeyWordInfo)k).Pause).ToArray());
            // Kept keywords have URL replaced by RealURL.
            Assert.Equal("r", ((KeyWordInfo)kept[0]).URL);
        }

        [Fact]
        public void Slice_TakesTheHalfOpenRange()
        {
            List<OperateInfo> data = new List<OperateInfo> { new OperateInfo(), new OperateInfo(), new OperateInfo() };

            // Start is inclusive and end exclusive, so 1 to 3 gives items 1 and 2, and they are
            // the same objects.
            List<OperateInfo> slice = new Batch().Slice(data, 1, 3);

            Assert.Equal(2, slice.Count);
            Assert.Same(data[1], slice[0]);
        }

        [Fact]
        public void SpecialChars_AreLoadedFromTheEmbeddedList()
        {
            // The list includes the zero-width space U+200B.
            Assert.Contains("\u200b", new Batch().SpecialChars);
        }
    }
}
