/*
 * Describes one logo entry through five backing fields. Area, GravityX, GravityY and Opacity are
 * ints starting at 0, and LogoImgContent is a string starting null. Nothing limits the ranges, so
 * any int, including a negative one, is stored unchanged.
 */
namespace SEAPICommons.common.Entity.baiduV4.ImageSegment
{
    public class LogoPicType
    {
        private int area = 0;

        public int Area
        {
        	get { return area; }
        	set { area = value; }
        }

        private int gravityX = 0;

        public int GravityX
        {
        	get { return gravityX; }
        	set { gravityX = value; }
        }

        private int gravityY = 0;
        
        public int GravityY
        {
            get { return gravityY; }
            set { gravityY = value; }
        }

        private string logoImgContent = null;

        public string LogoImgContent
        {
        	get { return logoImgContent; }
        	set { logoImgContent = value; }
        }

        private int opacity = 0;
        
        public int Opacity
        {
            get { return opacity; }
            set { opacity = value; }
        }
    }
}
