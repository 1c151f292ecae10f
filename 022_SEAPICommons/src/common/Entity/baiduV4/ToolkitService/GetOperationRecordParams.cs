/*
 * Describes an operation record query by a date range, lists of optTypes and optContents, and an
 * optLevel, alongside OptlogType as one record row. OptlogType uses public fields, not properties,
 * and System.Text.Json skips fields unless IncludeFields is enabled.
 */
using System.Collections.Generic;
using BaiduAPIV3.AccountServiceV3;

namespace SEAPICommons.common.Entity.baiduV4.ToolkitService
{
    public class GetOperationRecordParams
    {
        public string startDate { get; set; }
        public string endDate { get; set; }
        public List<int>  optTypes { get; set; }
        public int optLevel { get; set; }
        public List<string> optContents { get; set; }
    }

    public class OptlogType
    {
        public long userId;
        public long planId;
        public long unitId;
        public string optTime;
        public string optContent;
        public int optType;
        public int optLevel;
        public string oldValue;
        public string newValue;
        public string optObj;

    }
}
