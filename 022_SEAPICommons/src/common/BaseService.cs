// Base of every engine service, CLService and the APIInfo services: the shared log, the engines'
// hosts (settings of the host program's config, defaulting to the engines' addresses), and the
// code -> text maps that each engine's APIInfo service fills through its Init*Map overrides.
using System;
using System.Collections.Generic;
using System.Configuration;
using log4net;

namespace SEAPICommons.common
{
    /// <summary>
    /// Holds what every engine service shares: one static logger, the configured Baidu host, and
    /// lazily built code-to-text maps. Each public lookup first calls the matching virtual Init
    /// method. That method makes sure the map exists, then passes the map and code to GetStatus,
    /// which never throws on a missing entry. Engine subclasses fill the maps by overriding the
    /// Init methods. An engine that overrides none gets empty dictionaries, so every status lookup
    /// returns an empty string and every error message reads "未知错误(code)". The two header builders
    /// map an SEAuthHeader onto Baidu's JSON request header or an AdWords user, decoding the token
    /// when the global settings call for it.
    /// </summary>
    public class BaseService
    {
        /// <summary>
        /// Static, so every subclass instance writes to the same "SEAPICommons" logger rather than
        /// one per type.
        /// </summary>
        public static readonly ILog log = LogManager.GetLogger("SEAPICommons");

        /// <summary>Baidu's JSON API ("sms v4"); appSetting "SEAPI.BaiduHost".</summary>
        public static string host_baidu = ConfigurationManager.AppSettings["SEAPI.BaiduHost"] ?? "https://api.baidu.com/json/sms/service";

        /// <summary>How many ids one Qihoo request carries.</summary>
        protected static int countPerOperation_qihoo = 100;

        /// <summary>
        /// These stay null until the first lookup that needs them, so building a service costs
        /// nothing until a code is translated.
        /// </summary>
        protected Dictionary<string, string> _messageMap = null;
        protected Dictionary<string, string> _planStatusMap = null;
        protected Dictionary<string, string> _unitStatusMap = null;
        protected Dictionary<string, string> _keywordStatusMap = null;
        protected Dictionary<string, string> _creativeStatusMap = null;
        protected Dictionary<string, string> _pcQualityReasonMap = null;
        protected Dictionary<string, string> _mobileQualityReasonMap = null;
        protected Dictionary<string, string> _sublinkStatusMap = null;
        protected Dictionary<string, string> _phoneStatusMap = null;
        protected Dictionary<string, string> _appStatusMap = null;

        /// <summary>
        /// Lookups call these on every request, so an override should keep the null check or it
        /// will rebuild its map on each call.
        /// </summary>
        protected virtual void InitMessageMap() { if (_messageMap == null) _messageMap = new Dictionary<string, string>(); }
        protected virtual void InitPlanStatusMap() { if (_planStatusMap == null) _planStatusMap = new Dictionary<string, string>(); }
        protected virtual void InitUnitStatusMap() { if (_unitStatusMap == null) _unitStatusMap = new Dictionary<string, string>(); }
        protected virtual void InitKeywordStatusMap() { if (_keywordStatusMap == null) _keywordStatusMap = new Dictionary<string, string>(); }
        protected virtual void InitCreativeStatusMap() { if (_creativeStatusMap == null) _creativeStatusMap = new Dictionary<string, string>(); }
        protected virtual void InitPCQualityReasonMap() { if (_pcQualityReasonMap == null) _pcQualityReasonMap = new Dictionary<string, string>(); }
        protected virtual void InitMobileQualityReasonMap() { if (_mobileQualityReasonMap == null) _mobileQualityReasonMap = new Dictionary<string, string>(); }
        protected virtual void InitSublinkStatusMap() { if (_sublinkStatusMap == null) _sublinkStatusMap = new Dictionary<string, string>(); }
        protected virtual void InitPhoneStatusMap() { if (_phoneStatusMap == null) _phoneStatusMap = new Dictionary<string, string>(); }
        protected virtual void InitAppStatusMap() { if (_appStatusMap == null) _appStatusMap = new Dictionary<string, string>(); }

        /// <summary>
        /// Only six maps are exposed this way, and they return the live dictionary, so a caller
        /// that adds or removes entries changes later lookups on the same instance.
        /// </summary>
        public Dictionary<string, string> PlanStatusMap { get { InitPlanStatusMap(); return _planStatusMap; } }
        public Dictionary<string, string> UnitStatusMap { get { InitUnitStatusMap(); return _unitStatusMap; } }
        public Dictionary<string, string> KeywordStatusMap { get { InitKeywordStatusMap(); return _keywordStatusMap; } }
        public Dictionary<string, string> CreativeStatusMap { get { InitCreativeStatusMap(); return _creativeStatusMap; } }
        public Dictionary<string, string> PCQualityReasonMap { get { InitPCQualityReasonMap(); return _pcQualityReasonMap; } }
        public Dictionary<string, string> MobileQualityReasonMap { get { InitMobileQualityReasonMap(); return _mobileQualityReasonMap; } }

        /// <summary>The text of code in map; an empty string when the code is not listed.</summary>
        protected string GetStatus(Dictionary<string, string> map, string code)
        {
            string text;
            // Dictionary.TryGetValue throws on a null key, so a null code is caught here and, like
            // an unlisted code or a null map, yields string.Empty.
            if (map != null && code != null && map.TryGetValue(code, out text))
                return text;
            return string.Empty;
        }

        /// <summary>The engine's message for an error code; "未知错误(code)" when the code is not listed.</summary>
        public string GetErrorMessge(string errCode)
        {
            // An override of InitMessageMap must leave _messageMap non-null, because the lookup
            // below does not test the map itself.
            InitMessageMap();
            string text;
            if (errCode != null && _messageMap.TryGetValue(errCode, out text))
                return text;
            // Concatenation turns a null code into nothing, so null gives "未知错误()", and an
            // unlisted "RateExceededError.RATE_EXCEEDED" gives
            // "未知错误(RateExceededError.RATE_EXCEEDED)".
            return "未知错误(" + errCode + ")";
        }

        public string GetPlanStatus(string seStatus) { InitPlanStatusMap(); return GetStatus(_planStatusMap, seStatus); }
        public string GetUnitStatus(string seStatus) { InitUnitStatusMap(); return GetStatus(_unitStatusMap, seStatus); }
        public string GetKeywordStatus(string seStatus) { InitKeywordStatusMap(); return GetStatus(_keywordStatusMap, seStatus); }
        public string GetCreativeStatus(string seStatus) { InitCreativeStatusMap(); return GetStatus(_creativeStatusMap, seStatus); }
        public string GetSublinkStatus(string seStatus) { InitSublinkStatusMap(); return GetStatus(_sublinkStatusMap, seStatus); }
        public string GetPhoneStatus(string seStatus) { InitPhoneStatusMap(); return GetStatus(_phoneStatusMap, seStatus); }
        public string GetAppStatus(string seStatus) { InitAppStatusMap(); return GetStatus(_appStatusMap, seStatus); }

        /// <summary>The reason of a low PC quality; engines with reason codes override this.</summary>
        public string GetPCQualityReason(string pcQuality, string sePCReasonCode)
        {
            InitPCQualityReasonMap();
            // Only the reason code is looked up; pcQuality does not take part in this base
            // version.
            return GetStatus(_pcQualityReasonMap, sePCReasonCode);
        }

        public string GetMobileQualityReason(string mobileQuality, string seMobileReasonCode)
        {
            InitMobileQualityReasonMap();
            return GetStatus(_mobileQualityReasonMap, seMobileReasonCode);
        }

        /// <summary>The header of Baidu's JSON API; the token is decoded when stored tokens are encrypted.</summary>
        protected SEAPICommons.common.Entity.baiduV4.RequestHeader TransToV4Header(SEAuthHeader sEAuthHeader)
        {
            SEAPICommons.common.Entity.baiduV4.RequestHeader header = new SEAPICommons.common.Entity.baiduV4.RequestHeader();
            header.username = sEAuthHeader.User;
            // DesDecode runs only when IsTokenEncrypted is set, so a plain stored token is passed
            // through untouched; username, password and target are always copied as given.
            header.token = GlobalSetting.GetInstance().IsTokenEncrypted ? CryptoProvider.DesDecode(sEAuthHeader.Token) : sEAuthHeader.Token;
            header.password = sEAuthHeader.Password;
            header.target = sEAuthHeader.Target;
            return header;
        }

        /// <summary>The AdWords user of a Google account: DeveloperToken, client id (ClientID), the
        /// OAuth refresh token (Token) and the customer id (Target).</summary>
        protected Google.Api.Ads.AdWords.Lib.AdWordsUser buildAdWordsUser_Google(SEAuthHeader header)
        {
            Google.Api.Ads.AdWords.Lib.AdWordsUser user = new Google.Api.Ads.AdWords.Lib.AdWordsUser();
            Google.Api.Ads.AdWords.Lib.AdWordsAppConfig config = (Google.Api.Ads.AdWords.Lib.AdWordsAppConfig)user.Config;
            config.DeveloperToken = header.DeveloperToken;
            // With no Target, the customer id falls back to User, e.g. Target "" and User
            // "123-456" gives ClientCustomerId "123-456".
            config.ClientCustomerId = string.IsNullOrEmpty(header.Target) ? header.User : header.Target;
            config.Email = header.User;
            config.OAuth2ClientId = header.ClientID;
            // This checks GlobalSetting's Decode flag, a separate setting from the
            // IsTokenEncrypted flag used for Baidu, so the two engines' tokens can be stored
            // differently.
            config.OAuth2RefreshToken = GlobalSetting.GetInstance().Decode ? CryptoProvider.DesDecode(header.Token) : header.Token;
            return user;
        }
    }
}
