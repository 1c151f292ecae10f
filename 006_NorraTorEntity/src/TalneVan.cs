/*
 * Holds the full record of one ad account: customer and account IDs, name, media and channel
 * codes, status, type and delete flag, plus password, token and MCC fields. The getters SE,
 * IsSEAccount, IsUnionAccount, IsPaused, IsLocalAccount and AccNameWithMediaTag work out their
 * answers from the stored codes on each read. They therefore follow any change to MediaId,
 * ChannelId, ChannelTypeId, Status, AccountType or the name, and need no call order. AGChannel
 * rows use the same channel and media codes.
 */
namespace NorraTor.Entity
{
    /// <summary>
    /// 账户信息
    /// </summary>
   public class TalneVan
    {
        public TalneVan() { }

        #region 属性
        //客户编号
        private int cid;
        /// <summary>
        /// 客户ID
        /// </summary>
        public int Cid
        {
            set { cid = value; }
            get { return cid; }
        }

        //账户编号
        private int accid;
        /// <summary>
        /// 账户ID
        /// </summary>
        public int Accid
        {
            set { accid = value; }
            get { return accid; }
        }

        //账户名称
        private string accname;
        /// <summary>
        /// 账户名称
        /// </summary>
        public string Accname
        {
            set { accname = value; }
            get { return accname; }
        }

        /// <summary>
        /// SE and AccNameWithMediaTag read this backing field directly, so both follow any value
        /// set through MediaId.
        /// </summary>
        private int mediaIdField;
        /// <summary>
        /// 媒体ID
        /// (百度为1，谷歌为2，搜狗为3，淘宝为4，诺亚为15，腾讯为5，360为10，网盟为12，奇虎预留为14，当搜索推广平台没有提供媒体ID的时候使用这个)
        /// </summary>
        public int MediaId
        {
            get
            {
                return this.mediaIdField;
            }
            set
            {
                this.mediaIdField = value;
            }
        }

        private string mediaNameField;
        /// <summary>
        /// 媒体名称
        /// </summary>
        public string MediaName
        {
            get
            {
                return this.mediaNameField;
            }
            set
            {
                this.mediaNameField = value;
            }
        }

        private int channelIdField;
        /// <summary>
        /// 处理目标类型ID
        /// (搜索1, 展现2, 泛搜索3)
        /// </summary>
        public int ChannelId
        {
            get
            {
                return this.channelIdField;
            }
            set
            {
                this.channelIdField = value;
            }
        }

        private string channelNameField;
        /// <summary>
        /// 处理目标类型名称
        /// </summary>
        public string ChannelName
        {
            get
            {
                return this.channelNameField;
            }
            set
            {
                this.channelNameField = value;
            }
        }

        private int channelTypeIdField;
        /// <summary>
        /// 媒介类型
        /// (搜索:1,门户:2, 网盟:3)
        /// </summary>
        public int ChannelTypeId
        {
            get
            {
                return this.channelTypeIdField;
            }
            set
            {
                this.channelTypeIdField = value;
            }
        }

        /// <summary>数据来源
        /// 返回账户的数据来源的ID
        /// 搜索账户返回媒体ID，媒体为搜狗且渠道ID为19的账户返回1000，其他返回99
        /// </summary>
        public int SE
        {
            get
            {
                // Search accounts (ChannelTypeId 1) return their own media ID, except on channels
                // 16 and 46, which is the same test as IsSEAccount. Otherwise a Sogou account
                // (media 3) on channel 19 returns 1000, and anything else returns 99. For example,
                // type 1, channel 5, media 2 returns 2. Type 1, channel 16, media 3 returns 99,
                // since channel 16 also fails the Sogou test. Type 2, channel 19, media 3 returns
                // 1000.
                if (this.ChannelTypeId == 1 &&this.ChannelId!=16&&this.ChannelId!=46)
                {
                    return this.mediaIdField;
                }
                else if(this.mediaIdField==3&&this.ChannelId == 19)
                {
                    return 1000;
                }
                else
                {
                    return 99;
                }
            }
        }

        /// <summary>
        /// true表示该账户为搜索账户，否则不是
        /// </summary>
        public bool IsSEAccount
        {
            // Repeats the first test in SE, so IsSEAccount is true exactly when SE takes its first
            // branch. For example, ChannelTypeId 1 with ChannelId 46 gives false.
            get { return this.ChannelTypeId == 1 && this.ChannelId != 16 && this.ChannelId!=46; }
        }
        
        /// <summary>
        /// true表示该账户为网盟账户，否则不是
        /// </summary>
        public bool IsUnionAccount
        {
            // A union account means ChannelTypeId 3, except channel 38. A type-3 account on
            // channel 38 is neither a search nor a union account by these tests.
            get { return this.ChannelTypeId == 3 && this.ChannelId != 38; }
        }

        //账户是否为暂停状态
        public bool IsPaused
        {
            // Reads the private status field, so only a Status of 1 counts as paused, and the
            // delete flag does not affect the result.
            get { return this.status == 1; }
        }

        //账户是否为本地账户
        public bool IsLocalAccount
        {
            // Only an AccountType of 1 counts as local; 0 and any other value do not.
            get { return this.accounttype == 1; }
        }
        #endregion

        private string accpass;
        /// <summary>
        /// 帐号密码
        /// </summary>
        public string Accpass
        {
            set { accpass = value; }
            get { return accpass; }
        }

        private string token;
        /// <summary>
        /// 帐号token
        /// </summary>
        public string Token
        {
            set { token = value; }
            get { return token; }
        }

        /// <summary>
        /// No codes for AccountType are listed here. Only 1 has a meaning, through IsLocalAccount.
        /// </summary>
        private int accounttype;			
        /// <summary>
        /// 账户类型
        /// </summary>
        public int AccountType
        {
            set { accounttype = value; }
            get { return accounttype; }
        }

        private int status;			
        /// <summary>
        /// 账户状态。0-激活，1-暂停
        /// </summary>
        public int Status
        {
            set { status = value; }
            get { return status; }
        }

        /// <summary>
        /// Any value of 1 or more means deleted, so a deletion check compares against 0 rather than
        /// testing for 1.
        /// </summary>
        private int delflag;			
        /// <summary>
        /// 是否删除。0-否，>=1-是
        /// </summary>
        public int DelFlag
        {
            set { delflag = value; }
            get { return delflag; }
        }

        /// <summary>
        /// Token1, Token2, ClientID, DeveloperToken and AuthToken are separate strings that start
        /// null. Nothing here checks which of them a given media needs.
        /// </summary>
        private string token1Field;
        /// <summary>
        /// 授权tonken1
        /// </summary>
        public string Token1
        {
            get
            {
                return this.token1Field;
            }
            set
            {
                this.token1Field = value;
            }
        }

        private string token2Field;
        /// <summary>
        /// 授权token2
        /// </summary>
        public string Token2
        {
            get
            {
                return this.token2Field;
            }
            set
            {
                this.token2Field = value;
            }
        }

        private string clientidField;
        /// <summary>
        /// ClientID
        /// </summary>
        public string ClientID
        {
            get
            {
                return this.clientidField;
            }
            set
            {
                this.clientidField = value;
            }
        }

        private string developertokenField;
        /// <summary>
        /// 开发者token
        /// </summary>
        public string DeveloperToken
        {
            get
            {
                return this.developertokenField;
            }
            set
            {
                this.developertokenField = value;
            }
        }

        private string authtokenField;
        /// <summary>
        /// 授权token
        /// </summary>
        public string AuthToken
        {
            get
            {
                return this.authtokenField;
            }
            set
            {
                this.authtokenField = value;
            }
        }

        private string mcc;
        /// <summary>
        /// 所属mcc
        /// </summary>
        public string Mcc
        {
            set { this.mcc = value; }
            get { return this.mcc; }
        }

        private string mccid;
        /// <summary>
        /// 所属mccid
        /// </summary>
        public string Mccid
        {
            set { this.mccid = value; }
            get { return this.mccid; }
        }

        private int rquota;
        /// <summary>
        /// google内部使用
        /// </summary>
        public int Rquota
        {
            set { this.rquota = value; }
            get { return this.rquota; }
        }

        private string mccpwd;
        /// <summary>
        /// 所属mccpwd
        /// 保存原始密码，用于mcc查询
        /// </summary>
        public string Mccpwd
        {
            set { this.mccpwd = value; }
            get { return this.mccpwd; }
        }

        /// <summary>
        /// The three security fields start as empty strings rather than null, unlike the token
        /// fields above.
        /// </summary>
        private string pwdQuestion = string.Empty;
        /// <summary>
        /// 密保问题
        /// </summary>
        public string PwdQuestion
        {
            get
            {
                return pwdQuestion;
            }
            set
            {
                pwdQuestion = value;
            }
        }

        private string pwdAnswer = string.Empty;
        /// <summary>
        /// 密保答案
        /// </summary>
        public string PwdAnswer
        {
            get
            {
                return pwdAnswer;
            }
            set
            {
                pwdAnswer = value;
            }
        }

        private string pwdMobile = string.Empty;
        /// <summary>
        /// 密保手机
        /// </summary>
        public string PwdMobile
        {
            get
            {
                return pwdMobile;
            }
            set
            {
                pwdMobile = value;
            }
        }

        /// <summary>
        /// Starts as an empty string, and no report types are defined here.
        /// </summary>
        private string reporttype = string.Empty;
        public string ReportType
        {
            get { return reporttype; }
            set { reporttype = value; }
        }

        public string AccNameWithMediaTag
        {
            get
            {
                // Starts null, so an unknown media ID adds nothing, because string concatenation
                // treats null as empty. For example, media 7 with name "abc" gives "abc", while
                // media 1 gives "[Baidu]abc".
                string type = null;
                // The switch covers the twelve codes in its cases. Code 14, which the MediaId note
                // reserves, matches no case and leaves type null.
                switch (this.mediaIdField)
                {
                    case 1: type = "[Baidu]"; break;
                    case 2: type = "[Google]"; break;
                    case 3: type = "[Sogou]"; break;
                    case 10: type = "[360]"; break;
                    case 5: type = "[腾讯]"; break;
                    case 6: type = "[必应]"; break;
                    case 15: type = "[Shenma]"; break;
                    case 4: type = "[淘宝]"; break;
                    case 11: type = "[新浪]"; break;
                    case 13: type = "[电信]"; break;
                    case 12: type = "[EDM]"; break;
                    case 8: type = "[网易]"; break;
                }
                // If accname is also null, the result is just the tag, or an empty string when the
                // media is unknown.
                return type + accname;
            }
        }
    }
}
