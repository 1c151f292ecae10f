/*
 * A point with int X and Y, both starting at 0; AddSegmentType uses it as CropLocation.
 */
namespace SEAPICommons.common.Entity.baiduV4.ImageSegment
{
    public class CoordinateType
    {
        private int x = 0;

        private int y = 0;

        public int X
        {
			get { return x; }
			set { x = value; }
		}

        public int Y
        {
			get { return y; }
			set { y = value; }
		}
    }
}
