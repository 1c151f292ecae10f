using System;

namespace NorraTor.DataController
{
    /// <summary>
    /// Operation history of the bulk upload pages, kept as operation records (RecordController,
    /// table RecordInfo): Des3 names the page, Cnt1 the rows done, Cnt2 all rows.
    /// </summary>
    public class IxdatoDBController
    {
        /// <summary>
        /// Records one upload run: media, operation name (Des1), page (Des3, e.g. "uploadv2"), the
        /// uploaded file, the kind of run (Cnt3: 0 add, 1 update) and the row counts.
        /// </summary>
        public void WriterHistory(DateTime startTime, DateTime endTime, int mediaId, string opType, string page, string filePath, int optype, int total, int successCnt)
        {
            RecordInfo record = new RecordInfo
            {
                StartTime = startTime,
                EndTime = endTime,
                MediaId = mediaId,
                Des1 = opType,
                Des2 = optype == 1 ? "更新" : "新增",
                Des3 = page,
                Des4 = string.Empty,
                Cnt1 = successCnt,
                Cnt2 = total,
                Cnt3 = optype,
                FileName = filePath
            };
            new RecordController().InsertRecord(record);
        }
    }
}
