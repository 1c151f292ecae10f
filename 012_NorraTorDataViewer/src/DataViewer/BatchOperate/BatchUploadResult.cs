using System.Collections.Generic;
using SEAPICommons.common;

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    /// <summary>Counts of one quick-upload batch (keywords or creatives), and the creatives left out.</summary>
    internal class BatchUploadResult
    {
        public int SuccessCreateKeywordCnt { get; set; }
        public int SuccessUpdateKeywordCnt { get; set; }
        public int SuccessDeleteKeywordCnt { get; set; }
        public int SuccessCreateCreativeCnt { get; set; }
        public int SuccessUpdateCreativeCnt { get; set; }
        public int SuccessDeleteCreativeCnt { get; set; }

        /// <summary>Keywords not sent because their plan or unit was not found.</summary>
        public List<SEKeyword> IgnoredkwList { get; } = new List<SEKeyword>();

        /// <summary>Creatives not sent because their plan, unit or creative was not found.</summary>
        public List<SECreative> IgnoredCrList { get; } = new List<SECreative>();
    }
}
