/*
 * Wraps the segments to add in one call; AddSegmentRequestTypes stays null until set. The Preview
 * flag starts true, so an untouched instance carries Preview true.
 */
using System.Xml.Serialization;

namespace SEAPICommons.common.Entity.baiduV4.ImageSegment
{
    public class AddImageSegmentRequest
    {
        public AddSegmentType[] AddSegmentRequestTypes
        {
            get { return addSegmentRequestTypes; }
            set { addSegmentRequestTypes = value; }
        }
        private AddSegmentType[] addSegmentRequestTypes = null;

        private bool preview = true;
        public bool Preview
        {
			get { return preview; }
			set { preview = value; }
		}
    }
}
