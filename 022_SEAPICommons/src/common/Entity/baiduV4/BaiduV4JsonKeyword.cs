/*
 * Shapes a keyword reply as a Header plus a BodyKeyword whose data array holds KeywordTypeWithTabs
 * items. KeywordTypeWithTabs extends the shared KeywordType with several additions: a tabs int
 * array, separate pc and mobile quality and reason ints, a deeplink, a miniProgramUrl string and a
 * long campaignId.
 */
using System;
using System.Xml.Serialization;
using BaiduAPIV3.KeywordServiceV3;
namespace SEAPICommons.common.Entity.baiduV4
{
    public class BaiduV4JsonKeyword
    {
        private ResHeader _header; 
        private BodyKeyword _body;

        public ResHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public BodyKeyword Body
        {
            get { return _body; }
            set { _body = value; }
        }
    }

    public class BodyKeyword
    {
        public BodyKeyword()
        {
           
        }
        
        [XmlElement("data", Order = 0)]
        public KeywordTypeWithTabs[] data{ get; set; }
    }

    [Serializable()]
    public class KeywordTypeWithTabs : KeywordType
    {
        public KeywordTypeWithTabs()
        {
        }

        /// <summary>
        /// tabs has no initializer, so it stays null, not empty, when nothing fills it.
        /// </summary>
        public int[] tabs { get; set; }

        public int pcQuality { get; set; }

        public int pcReason { get; set; }

        public int mobileQuality { get; set; }

        public int mobileReason { get; set; }

        public string deeplink { get; set; }

        public string miniProgramUrl { get; set; }

        public long campaignId { get; set; }
    }
}
