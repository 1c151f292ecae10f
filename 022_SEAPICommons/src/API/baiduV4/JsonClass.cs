/*
 * Plain data classes that mirror the header-and-body shape of Baidu V4 JSON replies. One body form
 * holds untyped data items and the other holds campaign items. CampaignTypeV4 extends the V3
 * CampaignType with fields that the JSON interface adds. Each holder keeps its values in backing
 * fields behind get/set properties, without checks.
 */
using BaiduAPIV3.CampaignServiceV3;
using System.Xml.Serialization;

namespace SEAPICommons.API.baiduV4
{
    public class BaiduV4Json
    {
        public BaiduV4Json()
        {
        }

        private ResHeader _header;

        public ResHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        private Body _body;

        public Body Body
        {
            get { return _body; }
            set { _body = value; }
        }
    }
    public class BaiduV4JsonPlan
    {
        public BaiduV4JsonPlan()
        {
        }

        private ResHeader _header;

        public ResHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        private BodyPlan _body;

        public BodyPlan Body
        {
            get { return _body; }
            set { _body = value; }
        }
    }
    public class Body
    {
        public Body()
        {
        }

        /// <summary>
        /// The XmlElement attribute only affects XML serialization; for JSON, the property name
        /// data is the key.
        /// </summary>
        [XmlElement("data", Order = 0)]
        public object[] data { get; set; }
    }
    public class BodyPlan
    {
        public BodyPlan()
        {
        }

        /// <summary>
        /// Typed counterpart of Body: the data items are read as CampaignTypeV4, so the extra JSON
        /// fields are kept alongside the inherited campaign fields.
        /// </summary>
        [XmlElement("data", Order = 0)]
        public CampaignTypeV4[] data { get; set; }
    }
    // 为百度ＨＴＴＰＪＳＯＮ接口增加的参数
    public class CampaignTypeV4 : CampaignType
    {
        // 流量偏好：竞价比重 -4.5 ～ 4.5(1～9)
        public int bidPrefer {get; set;}

        // 潜在毛利率
        public double pcPriceRatio { get; set; }

        // 营销计划场景
        public int marketingTargetId { get; set; }

        // 搜索推广计划类型
        public int adType { get; set; }
    }
}
