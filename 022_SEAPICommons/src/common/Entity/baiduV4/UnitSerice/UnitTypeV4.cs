/*
 * Holds a slim ad group record. AdgroupId, CampaignId, AdgroupName and Status sit in private
 * backing fields starting at 0 or null, and BudgetOfflineTime is a string auto-property. It does
 * not derive from AdgroupType or AdgroupTypeV4, so it carries none of their members.
 */
using BaiduAPIV3.AdgroupServiceV3;
using System.Xml.Serialization;
using SEAPICommons.common.Entity.baiduV4.KeywordService;
namespace SEAPICommons.common.Entity.baiduV4.UnitSerice
{
    public class UnitTypeV4
    {

        private long adgroupId = 0;


        public long AdgroupId
        {
            get { return adgroupId; }
            set { adgroupId = value; }
        }

        private long campaignId = 0;


        public long CampaignId
        {
            get { return campaignId; }
            set { campaignId = value; }
        }

        private string adgroupName = null;


        public string AdgroupName
        {
            get { return adgroupName; }
            set { adgroupName = value; }
        }

        private int status = 0;


        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        public string BudgetOfflineTime { get; set; }
    }
}
