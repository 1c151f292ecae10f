/*
 * Extends the V2 keyword type with a mobile destination URL and a phrase type. Each has a
 * Specified flag that starts false and is never changed by the value's setter.
 */
namespace SEAPICommons.common.Entity.baiduV3
{
    /// <summary>
    /// 组装组件对象
    /// </summary>
    public class SEKeywordBaiduV3 : SEKeywordBaiduV2
    {
        /// <summary>
        /// 移动端访问URL
        /// </summary>
        private string mobileDestinationUrl = null;
        public string MobileDestinationUrl
        {
            get { return mobileDestinationUrl; }
            set { mobileDestinationUrl = value; }
        }

        private bool mobileDestinationUrlSpecified = false;
        public bool MobileDestinationUrlSpecified
        {
            get { return mobileDestinationUrlSpecified; }
            set { mobileDestinationUrlSpecified = value; }
        }


        /// <summary>
        /// PhraseType defaults to -1, so a new object holds -1 together with PhraseTypeSpecified
        /// false until a caller sets both.
        /// </summary>
        private int phraseType = -1;
        public int PhraseType
        {
            get { return phraseType; }
            set { phraseType = value; }
        }

        private bool phraseTypeSpecified = false;
        public bool PhraseTypeSpecified
        {
            get { return phraseTypeSpecified; }
            set { phraseTypeSpecified = value; }
        }
    }
}
