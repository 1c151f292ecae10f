/*
 * Extends the V2 creative type with a mobile destination URL and a mobile display URL. Each URL
 * starts null and has a Specified flag that starts false. The flags are separate state: setting a
 * URL does not set its flag, so both have to be written.
 */
namespace SEAPICommons.common.Entity.baiduV3
{
    /// <summary>
    /// 组装组件对象
    /// </summary>
    public class SECreativeBaiduV3 : SECreativeBaiduV2
    {

        /// <summary>
        /// 移动落地页
        /// </summary>
        private string mobileDestinationUrl = null;
        public string MobileDestinationUrl
        {
            get { return mobileDestinationUrl; }
            set { mobileDestinationUrl = value; }
        }

        /// <summary>
        /// Both URLs are stored exactly as given, and no format check runs on them.
        /// </summary>
        private string mobileDisplayUrl = null;
        public string MobileDisplayUrl
        {
            get { return mobileDisplayUrl; }
            set { mobileDisplayUrl = value; }
        }

        private bool mobileDisplayUrlSpecified = false;
        public bool MobileDisplayUrlSpecified
        {
            get { return mobileDisplayUrlSpecified; }
            set { mobileDisplayUrlSpecified = value; }
        }
        private bool mobileDestinationUrlSpecified = false;


        public bool MobileDestinationUrlSpecified
        {
            get { return mobileDestinationUrlSpecified; }
            set { mobileDestinationUrlSpecified = value; }
        }
    }
}
