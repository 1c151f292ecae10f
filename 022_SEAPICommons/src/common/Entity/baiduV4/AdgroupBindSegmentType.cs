/*
 * Describes one binding between an ad group and a segment, with the segment's type, sign, status,
 * audit result and reason text. Each property reads and writes its own private backing field and
 * does nothing else, so the class checks no values. A new instance starts with BindId, SegmentId,
 * AdgroupId, SegmentType and AuditStatus at 0 and every string or array at null. An id of 0
 * therefore cannot be told apart from one left unset, and readers should check the strings for
 * null before using them.
 */
namespace SEAPICommons.common.Entity.baiduV4
{
    public class AdgroupBindSegmentType
    {
        public AdgroupBindSegmentType()
        {
        }

        private long bindId = 0;


        public long BindId
        {
            get { return bindId; }
            set { bindId = value; }
        }

        private long segmentId = 0;


        public long SegmentId
        {
            get { return segmentId; }
            set { segmentId = value; }
        }

        private long adgroupId = 0;


        public long AdgroupId
        {
            get { return adgroupId; }
            set { adgroupId = value; }
        }

        /// <summary>
        /// Desc is a string array, so one binding can carry several descriptions; it stays null,
        /// not empty, until assigned.
        /// </summary>
        private string[] desc = null;


        public string[] Desc
        {
            get { return desc; }
            set { desc = value; }
        }

        private string url = null;


        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        private long segmentType = 0;


        public long SegmentType
        {
            get { return segmentType; }
            set { segmentType = value; }
        }

        private string segmentSign = null;


        public string SegmentSign
        {
            get { return segmentSign; }
            set { segmentSign = value; }
        }

        private string segmentStatus = null;


        public string SegmentStatus
        {
            get { return segmentStatus; }
            set { segmentStatus = value; }
        }

        private int auditStatus = 0;


        public int AuditStatus
        {
            get { return auditStatus; }
            set { auditStatus = value; }
        }

        private string reasonText = null;


        public string ReasonText
        {
            get { return reasonText; }
            set { reasonText = value; }
        }
    }
}
