/*
 * Five mutable record types each hold one ad-level item. Each item is tied to its campaign and ad
 * group by id and name, and carries a pause flag, a status string and a negativeReason string.
 * None of them has logic: each property reads or writes one private field, so values go in and
 * come out unchanged, with no validation, trimming or conversion. The types share no base class or
 * interface, so the common properties are declared separately in each, and code that handles
 * several kinds must read them type by type. New instances start with every string null and pause
 * false.
 */
using System.Windows.Forms;
using NorraTor.Function;
using NorraTor.Entity;

namespace NorraTor.DataController.AccData
{
    /// <summary>
    /// Holds a single creative: its own id plus a title, a description and two URL strings,
    /// destinationUrl and displayUrl, which are stored separately and never compared or derived
    /// from each other here.
    /// </summary>
    class Creative
    {
        /// <summary>
        /// The four fields that place the item in its campaign and ad group come first in every
        /// class in this file, with the same names and types, so the same assignments can be
        /// repeated for each kind.
        /// </summary>
        private string _campaignId;
        private string _campaignName;
        private string _adgroupId;
        private string _adgroupName;
        private string _creativeId;
        private string _title;
        private string _description;
        private string _destinationUrl;
        private string _displayUrl;
        /// <summary>
        /// A plain bool, so an unset Creative reads as not paused; a deliberate false cannot be
        /// told apart from one never assigned.
        /// </summary>
        private bool _pause;
        /// <summary>
        /// status and negativeReason are free strings; nothing here limits them to a set of values
        /// or links one to the other, so negativeReason may be set whatever status holds.
        /// </summary>
        private string _status;
        private string _negativeReason;

        /// <summary>
        /// Property names are lower camel case and match the field names without the underscore;
        /// each getter returns the field as is, including null.
        /// </summary>
        public string campaignId
        {
            get { return _campaignId; }
            set { _campaignId = value; }
        }
        public string campaignName
        {
            get { return _campaignName; }
            set { _campaignName = value; }
        }
        public string adgroupId
        {
            get { return _adgroupId; }
            set { _adgroupId = value; }
        }
        public string adgroupName
        {
            get { return _adgroupName; }
            set { _adgroupName = value; }
        }
        public string creativeId
        {
            get { return _creativeId; }
            set { _creativeId = value; }
        }
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string destinationUrl
        {
            get { return _destinationUrl; }
            set { _destinationUrl = value; }
        }
        public string displayUrl
        {
            get { return _displayUrl; }
            set { _displayUrl = value; }
        }
        public bool pause
        {
            get { return _pause; }
            set { _pause = value; }
        }
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }
        public string negativeReason
        {
            get { return _negativeReason; }
            set { _negativeReason = value; }
        }
    }

    /// <summary>
    /// Holds one sublink with up to four description and destination URL pairs in numbered fields
    /// rather than a collection, so the count is fixed at four and the pairs cannot be iterated.
    /// </summary>
    class Sublink
    {
        private string _campaignId;
        private string _campaignName;
        private string _adgroupId;
        private string _adgroupName;
        private string _sublinkId;
        /// <summary>
        /// Nothing keeps a pair complete: description2 can be set while destinationUrl2 stays null,
        /// and slots need not be filled in order, so readers should check each numbered field on
        /// its own.
        /// </summary>
        private string _description1;
        private string _destinationUrl1;
        private string _description2;
        private string _destinationUrl2;
        private string _description3;
        private string _destinationUrl3;
        private string _description4;
        private string _destinationUrl4;
        private bool _pause;
        private string _status;
        private string _negativeReason;

        public string campaignId
        {
            get { return _campaignId; }
            set { _campaignId = value; }
        }
        public string campaignName
        {
            get { return _campaignName; }
            set { _campaignName = value; }
        }
        public string adgroupId
        {
            get { return _adgroupId; }
            set { _adgroupId = value; }
        }
        public string adgroupName
        {
            get { return _adgroupName; }
            set { _adgroupName = value; }
        }
        public string sublinkId
        {
            get { return _sublinkId; }
            set { _sublinkId = value; }
        }
        public string description1
        {
            get { return _description1; }
            set { _description1 = value; }
        }
        public string destinationUrl1
        {
            get { return _destinationUrl1; }
            set { _destinationUrl1 = value; }
        }
        public string description2
        {
            get { return _description2; }
            set { _description2 = value; }
        }
        public string destinationUrl2
        {
            get { return _destinationUrl2; }
            set { _destinationUrl2 = value; }
        }
        public string description3
        {
            get { return _description3; }
            set { _description3 = value; }
        }
        public string destinationUrl3
        {
            get { return _destinationUrl3; }
            set { _destinationUrl3 = value; }
        }
        public string description4
        {
            get { return _description4; }
            set { _description4 = value; }
        }
        public string destinationUrl4
        {
            get { return _destinationUrl4; }
            set { _destinationUrl4 = value; }
        }
        public bool pause
        {
            get { return _pause; }
            set { _pause = value; }
        }
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }
        public string negativeReason
        {
            get { return _negativeReason; }
            set { _negativeReason = value; }
        }
    }

    /// <summary>
    /// Holds one phone entry: an id for the item and the number as a string, so leading zeros,
    /// spaces or signs are kept exactly as assigned and no format is checked.
    /// </summary>
    class Phone
    {
        private string _campaignId;
        private string _campaignName;
        private string _adgroupId;
        private string _adgroupName;
        private string _phoneId;
        private string _phoneNum;
        private bool _pause;
        private string _status;
        private string _negativeReason;

        public string campaignId
        {
            get { return _campaignId; }
            set { _campaignId = value; }
        }
        public string campaignName
        {
            get { return _campaignName; }
            set { _campaignName = value; }
        }
        public string adgroupId
        {
            get { return _adgroupId; }
            set { _adgroupId = value; }
        }
        public string adgroupName
        {
            get { return _adgroupName; }
            set { _adgroupName = value; }
        }
        /// <summary>
        /// phoneId and phoneNum are independent strings; setting one never fills or clears the
        /// other.
        /// </summary>
        public string phoneId
        {
            get { return _phoneId; }
            set { _phoneId = value; }
        }
        public string phoneNum
        {
            get { return _phoneNum; }
            set { _phoneNum = value; }
        }
        public bool pause
        {
            get { return _pause; }
            set { _pause = value; }
        }
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }
        public string negativeReason
        {
            get { return _negativeReason; }
            set { _negativeReason = value; }
        }
    }

    /// <summary>
    /// Holds one Android app item: an app id, a name, a logo string and two address strings,
    /// downloadAddrAndroid and detailAddrAndroid, each stored without checks.
    /// </summary>
    class AndroidApp
    {
        private string _campaignId;
        private string _campaignName;
        private string _adgroupId;
        private string _adgroupName;
        /// <summary>
        /// appId, appName and appLogo have the same names and types as in IosApp, but the two
        /// classes are unrelated types, so one cannot be passed where the other is expected and any
        /// copy between them must go property by property.
        /// </summary>
        private string _appId;
        private string _appName;
        private string _appLogo;
        private string _downloadAddrAndroid;
        private string _detailAddrAndroid;
        private bool _pause;
        private string _status;
        private string _negativeReason;

        public string campaignId
        {
            get { return _campaignId; }
            set { _campaignId = value; }
        }
        public string campaignName
        {
            get { return _campaignName; }
            set { _campaignName = value; }
        }
        public string adgroupId
        {
            get { return _adgroupId; }
            set { _adgroupId = value; }
        }
        public string adgroupName
        {
            get { return _adgroupName; }
            set { _adgroupName = value; }
        }
        public string appId
        {
            get { return _appId; }
            set { _appId = value; }
        }
        public string appName
        {
            get { return _appName; }
            set { _appName = value; }
        }
        public string appLogo
        {
            get { return _appLogo; }
            set { _appLogo = value; }
        }
        public string downloadAddrAndroid
        {
            get { return _downloadAddrAndroid; }
            set { _downloadAddrAndroid = value; }
        }
        public string detailAddrAndroid
        {
            get { return _detailAddrAndroid; }
            set { _detailAddrAndroid = value; }
        }
        public bool pause
        {
            get { return _pause; }
            set { _pause = value; }
        }
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }
        public string negativeReason
        {
            get { return _negativeReason; }
            set { _negativeReason = value; }
        }
    }

    /// <summary>
    /// Same shape as AndroidApp, but with a single download address, downloadAddrIOS, and no detail
    /// address field.
    /// </summary>
    class IosApp
    {
        private string _campaignId;
        private string _campaignName;
        private string _adgroupId;
        private string _adgroupName;
        private string _appId;
        private string _appName;
        private string _appLogo;
        private string _downloadAddrIOS;
        /// <summary>
        /// As in the other four classes, pause, status and negativeReason close the field list and
        /// behave the same way.
        /// </summary>
        private bool _pause;
        private string _status;
        private string _negativeReason;

        public string campaignId
        {
            get { return _campaignId; }
            set { _campaignId = value; }
        }
        public string campaignName
        {
            get { return _campaignName; }
            set { _campaignName = value; }
        }
        public string adgroupId
        {
            get { return _adgroupId; }
            set { _adgroupId = value; }
        }
        public string adgroupName
        {
            get { return _adgroupName; }
            set { _adgroupName = value; }
        }
        public string appId
        {
            get { return _appId; }
            set { _appId = value; }
        }
        public string appName
        {
            get { return _appName; }
            set { _appName = value; }
        }
        public string appLogo
        {
            get { return _appLogo; }
            set { _appLogo = value; }
        }
        public string downloadAddrIOS
        {
            get { return _downloadAddrIOS; }
            set { _downloadAddrIOS = value; }
        }
        public bool pause
        {
            get { return _pause; }
            set { _pause = value; }
        }
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// negativeReason is the last property in every class; with no constructor, any value must
        /// be set through these setters after construction.
        /// </summary>
        public string negativeReason
        {
            get { return _negativeReason; }
            set { _negativeReason = value; }
        }
    }
}
