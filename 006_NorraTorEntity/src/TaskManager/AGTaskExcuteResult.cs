using System;
using System.Collections.Generic;

namespace NorraTor.Entity.TaskManager
{
    /// <summary>
    /// The result of one run of a task: its time, status, details and result file.
    /// </summary>
    public class AGTaskExcuteResult
    {
        public string DownLoad { get; set; }
        public string ExcuteTime { get; set; }
        public string ResultDetail { get; set; }
        public string ResultKey { get; set; }
        public int Status { get; set; }
        public string TaskResultUrl { get; set; }
    }
}
