/*
 * A serializable bag of task-group values, with plain get/set properties and no logic. Because it
 * is marked Serializable, binary serialization copies the private fields below rather than the
 * properties.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    [Serializable]
    public class AGTaskGroup
    {
        /// <summary>
        /// id and cid start at -1, not 0, so an object whose keys were never set holds -1 here.
        /// </summary>
        private int id = -1;
        private int cid = -1;
        private string taskName = string.Empty;
        /// <summary>
        /// TaskIDs and GroupNames are single strings that this class neither splits nor checks, so
        /// any list format is up to the code that fills them.
        /// </summary>
        private string taskIds = string.Empty;
        private string groupNames = string.Empty;
        /// <summary>
        /// Both dates stay at DateTime.MinValue until assigned.
        /// </summary>
        private DateTime beginTime = DateTime.MinValue;
        private DateTime endTime = DateTime.MinValue;
        private int pause = 0;
        private int oprtype = 0;

        public AGTaskGroup()
        {
        }
         
        public int ID
        {
            set { this.id = value; }
            get { return this.id; }
        }

        public int CID
        {
            set { this.cid = value; }
            get { return this.cid; }
        }

        public string TaskName
        {
            set { this.taskName = value; }
            get { return this.taskName; }
        }

        public string TaskIDs
        {
            set { this.taskIds = value; }
            get { return this.taskIds; }
        }

        public string GroupNames
        {
            set { this.groupNames = value; }
            get { return this.groupNames; }
        }

        public DateTime BeginTime
        {
            set { this.beginTime = value; }
            get { return this.beginTime; }
        }

        public int Pause
        {
            set { this.pause = value; }
            get { return this.pause; }
        }

        public DateTime EndTime
        {
            set { this.endTime = value; }
            get { return this.endTime; }
        }

        public int OprType
        {
            set { this.oprtype = value; }
            get { return this.oprtype; }
        }
    }
}
