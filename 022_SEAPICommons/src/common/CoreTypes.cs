// Core types of SEAPICommons.common that the services, CLService and the suite's callers use
// (written from the callers; the originals are not in the repository).
using System;
using System.Collections.Generic;
using SEAPICommons.common.Entity;

namespace SEAPICommons.common
{
    /// <summary>Which engine an SEAuthHeader.Se value names.</summary>
    public enum SEType
    {
        /// <summary>
        /// The numbers are not consecutive (3, then 10, then 15), so code must compare against
        /// these members rather than count through them.
        /// </summary>
        Baidu = 1,
        Google = 2,
        Sogou = 3,
        Qihoo = 10,
        Shenma = 15
    }

    /// <summary>Credentials of one engine account; Se chooses the engine (see SEType).</summary>
    public partial class SEAuthHeader
    {
        /// <summary>
        /// The Shenma token cache keys on this value, and it is sent as "username" by both the
        /// Baidu V4 and Shenma senders.
        /// </summary>
        public string User { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// The Baidu V4 sender decodes this with CryptoProvider.DesDecode when
        /// GlobalSetting.IsTokenEncrypted is set, so it may hold the encrypted form.
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// The Baidu V4 sender adds it to the request header only when it is non-empty.
        /// </summary>
        public string Target { get; set; }
        public string DeveloperToken { get; set; }
        public string ClientID { get; set; }
        /// <summary>
        /// Holds an SEType number as a plain int, so any value outside the enum can be stored.
        /// </summary>
        public int Se { get; set; }
        public string AgentUserName { get; set; }
        public string AgentPassword { get; set; }
        public bool IsDeepLink { get; set; }
    }

    /// <summary>Outcome of one call to an engine.</summary>
    public partial class OperResult
    {
        /// <summary>
        /// Initialized here, so FailureCollection is non-null until a caller assigns null. Callers
        /// can add failures without creating the list first.
        /// </summary>
        private OperFailureCollection _failureCollection = new OperFailureCollection();

        public AGSTATUS Code { get; set; }
        public string Message { get; set; }
        public object Obj { get; set; }
        public int Rquota { get; set; }
        public string Svalue { get; set; }
        public long Ivalue { get; set; }

        public OperFailureCollection FailureCollection
        {
            get { return _failureCollection; }
            set { _failureCollection = value; }
        }
    }

    public partial class Schedule
    {
        public long WeekDay { get; set; }
        public long StartHour { get; set; }
        public long EndHour { get; set; }
    }

    public partial class OfflineTime
    {
        public int Flag { get; set; }
        public DateTime Time { get; set; }
    }

    public partial class SEPlanCollection : List<SEPlan> { }
    public partial class SEUnitCollection : List<SEUnit> { }
    public partial class SEKeywordCollection : List<SEKeyword> { }
    public partial class SECreativeCollection : List<SECreative> { }

    public partial class SEPreviewResult
    {
        public string QueryInfo { get; set; }
        public string ResultText { get; set; }
    }

    public partial class ClientInfo
    {
        public long Userid { get; set; }
        public string Username { get; set; }
        public string AccessToken { get; set; }
    }

    public partial class SETabs
    {
        public int TabId { get; set; }
        public string TabName { get; set; }
        public int TabColor { get; set; }
        public int IdType { get; set; }
    }

    public class FileState
    {
        /// <summary>
        /// The only member; 3 marks a finished file.
        /// </summary>
        public const int TYPE_FINISH = 3;
    }
}
