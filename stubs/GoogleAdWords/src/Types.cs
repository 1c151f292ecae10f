// Stand-in for the Google AdWords API .NET library (data types): only what 022_SEAPICommons calls.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Google.Api.Ads.AdWords.v201402
{
    public class ApiException
    {
        [XmlElement("errors")]
        public ApiError[] errors { get; set; }
    }
    public class ApiError
    {
        public string ApiErrorType { get; set; }
        public string errorString { get; set; }
        public string fieldPath { get; set; }
        public string trigger { get; set; }
    }
    public class Predicate
    {
        public string field { get; set; }
        public PredicateOperator @operator { get; set; }
        [XmlElement("values")]
        public string[] values { get; set; }
    }
    public class Selector
    {
        public DateRange dateRange { get; set; }
        [XmlElement("fields")]
        public string[] fields { get; set; }
        [XmlElement("ordering")]
        public OrderBy[] ordering { get; set; }
        [XmlElement("predicates")]
        public Predicate[] predicates { get; set; }
    }
    public class Campaign
    {
        public AdvertisingChannelType advertisingChannelType { get; set; }
        public BiddingStrategyConfiguration biddingStrategyConfiguration { get; set; }
        public Budget budget { get; set; }
        /// <summary>
        /// Value-type fields have no Specified partner in this stub, so XmlSerializer always writes
        /// them, even unset (an id of 0, the first enum value), while the library's classes leave
        /// them out until assigned.
        /// </summary>
        public long id { get; set; }
        public string name { get; set; }
        public CampaignServingStatus servingStatus { get; set; }
        [XmlElement("settings")]
        public Setting[] settings { get; set; }
        public CampaignStatus status { get; set; }
    }
    public class Budget
    {
        public Money amount { get; set; }
        public long budgetId { get; set; }
        public BudgetBudgetDeliveryMethod deliveryMethod { get; set; }
        public string name { get; set; }
        public BudgetBudgetPeriod period { get; set; }
    }
    public class Money
    {
        public long microAmount { get; set; }
    }
    public class AdGroup
    {
        public BiddingStrategyConfiguration biddingStrategyConfiguration { get; set; }
        public long campaignId { get; set; }
        public long id { get; set; }
        public string name { get; set; }
        public AdGroupStatus status { get; set; }
    }
    public class AdGroupAd
    {
        public Ad ad { get; set; }
        public long adGroupId { get; set; }
        public AdGroupAdStatus status { get; set; }
    }
    [XmlInclude(typeof(TextAd))]
    public class Ad
    {
        public long id { get; set; }
        public string url { get; set; }
        public string displayUrl { get; set; }
    }
    public class TextAd : Ad
    {
        public string headline { get; set; }
        public string description1 { get; set; }
        public string description2 { get; set; }
    }
    public class CpcBid : Bids
    {
        public Money bid { get; set; }
        public Money contentBid { get; set; }
    }
    [XmlInclude(typeof(CpcBid))]
    public class Bids
    {
    }
    public class BiddingStrategyConfiguration
    {
        public BiddingStrategyType biddingStrategyType { get; set; }
        [XmlElement("bids")]
        public Bids[] bids { get; set; }
    }
    public class BiddableAdGroupCriterion : AdGroupCriterion
    {
        public UserStatus userStatus { get; set; }
        public string destinationUrl { get; set; }
        public BiddingStrategyConfiguration biddingStrategyConfiguration { get; set; }
    }
    public class NegativeAdGroupCriterion : AdGroupCriterion
    {
    }
    [XmlInclude(typeof(BiddableAdGroupCriterion))]
    [XmlInclude(typeof(NegativeAdGroupCriterion))]
    public class AdGroupCriterion
    {
        public long adGroupId { get; set; }
        public Criterion criterion { get; set; }
    }
    [XmlInclude(typeof(Keyword))]
    public class Criterion
    {
        public long id { get; set; }
        public int CriterionType { get; set; }
    }
    public class Keyword : Criterion
    {
        public string text { get; set; }
        public KeywordMatchType matchType { get; set; }
    }
    public class DateRange
    {
        public string max { get; set; }
        public string min { get; set; }
    }
    public class OrderBy
    {
        public string field { get; set; }
        public SortOrder sortOrder { get; set; }
    }
    public class ReportDefinition
    {
        public ReportDefinitionDateRangeType dateRangeType { get; set; }
        public DownloadFormat downloadFormat { get; set; }
        public bool includeZeroImpressions { get; set; }
        public string reportName { get; set; }
        public ReportDefinitionReportType reportType { get; set; }
        public Selector selector { get; set; }
    }
    public class CampaignOperation : Operation
    {
        public Campaign operand { get; set; }
        public Operator @operator { get; set; }
    }
    public class AdGroupOperation : Operation
    {
        public AdGroup operand { get; set; }
        public Operator @operator { get; set; }
    }
    public class AdGroupCriterionOperation : Operation
    {
        public AdGroupCriterion operand { get; set; }
        public Operator @operator { get; set; }
    }
    public class AdGroupAdOperation : Operation
    {
        public AdGroupAd operand { get; set; }
        public Operator @operator { get; set; }
    }
    public class BudgetOperation : Operation
    {
        public Budget operand { get; set; }
        public Operator @operator { get; set; }
    }
    public class Operation
    {
    }
    public class CampaignReturnValue
    {
        [XmlElement("value")]
        public Campaign[] value { get; set; }
    }
    public class AdGroupReturnValue
    {
        [XmlElement("value")]
        public AdGroup[] value { get; set; }
    }
    public class AdGroupCriterionReturnValue
    {
        [XmlElement("partialFailureErrors")]
        public ApiError[] partialFailureErrors { get; set; }
        [XmlElement("value")]
        public AdGroupCriterion[] value { get; set; }
    }
    public class AdGroupAdReturnValue
    {
        [XmlElement("partialFailureErrors")]
        public ApiError[] partialFailureErrors { get; set; }
        [XmlElement("value")]
        public AdGroupAd[] value { get; set; }
    }
    public class BudgetReturnValue
    {
        [XmlElement("value")]
        public Budget[] value { get; set; }
    }
    public class CampaignPage
    {
        [XmlElement("entries")]
        public Campaign[] entries { get; set; }
    }
    public class AdGroupPage
    {
        [XmlElement("entries")]
        public AdGroup[] entries { get; set; }
    }
    public class AdGroupAdPage
    {
        [XmlElement("entries")]
        public AdGroupAd[] entries { get; set; }
    }
    public class AdGroupCriterionPage
    {
        [XmlElement("entries")]
        public AdGroupCriterion[] entries { get; set; }
    }
    public class ManagedCustomerPage
    {
        [XmlElement("entries")]
        public ManagedCustomer[] entries { get; set; }
    }
    public class ManagedCustomer
    {
        public bool canManageClients { get; set; }
        public string companyName { get; set; }
        public long customerId { get; set; }
        public string login { get; set; }
    }
    public class KeywordMatchSetting : Setting
    {
        public bool optIn { get; set; }
    }
    [XmlInclude(typeof(KeywordMatchSetting))]
    public class Setting
    {
    }
    public enum Operator { ADD, REMOVE, SET }
    public enum KeywordMatchType { EXACT, PHRASE, BROAD }
    public enum PredicateOperator { EQUALS, NOT_EQUALS, IN, NOT_IN, GREATER_THAN, GREATER_THAN_EQUALS, LESS_THAN, LESS_THAN_EQUALS }
    public enum CampaignStatus { ENABLED, PAUSED, DELETED }
    public enum AdGroupStatus { ENABLED, PAUSED, DELETED, REMOVED }
    public enum AdGroupAdStatus { ENABLED, PAUSED, DISABLED }
    public enum UserStatus { ENABLED, PAUSED, REMOVED }
    public enum SortOrder { ASCENDING, DESCENDING }
    public enum DownloadFormat { CSVFOREXCEL, CSV, TSV, XML, GZIPPED_CSV, GZIPPED_XML }
    public enum ReportDefinitionReportType { CAMPAIGN_PERFORMANCE_REPORT, ADGROUP_PERFORMANCE_REPORT, AD_PERFORMANCE_REPORT, KEYWORDS_PERFORMANCE_REPORT }
    public enum ReportDefinitionDateRangeType { TODAY, YESTERDAY, LAST_7_DAYS, CUSTOM_DATE }
    public enum AdvertisingChannelType { SEARCH, DISPLAY }
    public enum BiddingStrategyType { MANUAL_CPC }
    public enum BudgetBudgetDeliveryMethod { STANDARD, ACCELERATED }
    public enum BudgetBudgetPeriod { DAILY }
    public enum CampaignServingStatus { SERVING, NONE, ENDED, PENDING, SUSPENDED }
}
