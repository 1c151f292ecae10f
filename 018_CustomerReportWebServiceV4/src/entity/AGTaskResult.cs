/*
 * A serializable record of one task result: an id, a task id string, an update time, a result
 * string and a file name, each exposed through a plain get/set property with no checks.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    [Serializable]
    public class AGTaskResult
    {
        /// <summary>
        /// id starts at -1, the strings at empty and updateTime at DateTime.MinValue, so nothing
        /// here is null until a setter stores null.
        /// </summary>
        private int id = -1;
        private string taskId = string.Empty;
        private DateTime updateTime = DateTime.MinValue;
        private string result = string.Empty;
        private string fileName = string.Empty;

        public AGTaskResult() { }

        public int ID
        {
            set { this.id = value; }
            get { return this.id; }
        }

        public string TaskID
        {
            set { this.taskId = value; }
            get { return this.taskId; }
        }

        public DateTime UpdateTime
        {
            set { this.updateTime = value; }
            get { return this.updateTime; }
        }

        public string Result
        {
            set { this.result = value; }
            get { return this.result; }
        }

        public string FileName
        {
            set { this.fileName = value; }
            get { return this.fileName; }
        }
    }
}
