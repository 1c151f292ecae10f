/*
 * Describes one segment to add: SImageContent text, a SegmentType long starting at 0, a Desc
 * string array, a CropLocation point and an array of LogoPicType entries. Every reference member
 * starts null, so CropLocation and LogoPicTypes are absent until a caller supplies them.
 */
namespace SEAPICommons.common.Entity.baiduV4.ImageSegment
{
    public class AddSegmentType
    {
        private string sImageContent = null;

        private long segmentType = 0;

        public string SImageContent
        {
			get { return sImageContent; }
			set { sImageContent = value; }
		}

        public long SegmentType
        {
            get { return segmentType; }
            set { segmentType = value; }
        }
        private string[] desc = null;

        public string[] Desc
        {
            get { return desc; }
            set { desc = value; }
        }
        private CoordinateType cropLocation = null;

        public CoordinateType CropLocation
        {
            get { return cropLocation; }
            set { cropLocation = value; }
        }

        private LogoPicType[] logoPicTypes = null;

        public LogoPicType[] LogoPicTypes
        {
            get { return logoPicTypes; }
            set { logoPicTypes = value; }
        }
    }
}
