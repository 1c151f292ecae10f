/*
 * Holds one advertising account record as a serializable data object: login and session values,
 * media and channel links, MCC credentials, budget and balance, status flags and timestamps. Every
 * field is private behind a plain get/set property with no validation, so any value, including
 * negative ids or null strings, is accepted. The parameterless constructor gives each field a
 * start value so an unfilled record can be told apart from a filled one. Because the class is
 * marked [Serializable], binary serializers copy the private fields by name, so renaming a field
 * changes the serialized form.
 */
using System;

namespace FennoRix.Entity
{
    /// <summary>
    /// 推广账户类
    /// </summary>
    [Serializable]
    public class Account
    {
        /// <summary>
        /// Integer ids start at -1 in the constructor, so -1, not 0, marks an id that was never
        /// filled in.
        /// </summary>
        private int id;//客户账户映射表主键
        private int cid;//客户编号
        private int accid;//账户ID
        private string accname;//账户名
        private string accpass;//密码
        private string token;//会话Toekn
        private string devtoken;//DevToken
        private int mediaid; //媒体ID
        private string realaccname;//推广账户名
        private int channelid;//渠道Id
        private string clientid;//广告主客户Id
        private string mccname;//mcc账户名
        private string mccpass;//mcc密码
        private string mccclientid;//mcc对应广告客户账户Id
        /// <summary>
        /// Budget and balance are single-precision floats, so large amounts round; for example
        /// 16777217 is stored as 16777216.
        /// </summary>
        private float budget;//账户预算金额
        private float balance;//账户余额
        /// <summary>
        /// errcode starts at -1 and errmsg at null; nothing in this class sets them from any
        /// operation, so they hold only what a caller assigns.
        /// </summary>
        private int errcode;//错误码
        private string errmsg;//错误信息
        private DateTime checktime;//账户信息查询时间
        /// <summary>
        /// pause and deleteflag are plain ints with a -1 start value; the class defines no named
        /// states for them.
        /// </summary>
        private int pause;//账户启停状态
        private int deleteflag;//账户删除标志
        private int quota; //账户每日流量上限
        /// <summary>
        /// The offline date is kept as a string rather than a DateTime, so its format is whatever
        /// the caller writes; no parsing happens here.
        /// </summary>
        private string budgetofflinetime;//账户下线日期
        private DateTime createtime;//账户转换入库时间
        private DateTime updatetime;//账户最近一次更新时间
        private string pwdquestion;//密保问题
        private string pwdanswer;//密保答案
        private string pwdmobile;//密保手机号

        public string Realaccname
        {
            get { return realaccname; }
            set { realaccname = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int Cid
        {
            get { return cid; }
            set { cid = value; }
        }

        public int Accid
        {
            get { return accid; }
            set { accid = value; }
        }

        public string AccName
        {
            get { return accname; }
            set { accname = value; }
        }

        public string AccPass
        {
            get { return accpass; }
            set { accpass = value; }
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string DevToken
        {
            get { return devtoken; }
            set { devtoken = value; }
        }

        public int MediaId
        {
            get { return mediaid; }
            set { mediaid = value; }
        }

        public int ChannelId
        {
            get { return channelid; }
            set { channelid = value; }
        }

        public string ClientId
        {
            get { return clientid; }
            set { clientid = value; }
        }

        public string MccName
        {
            get { return mccname; }
            set { mccname = value; }
        }

        public string MccPass
        {
            get { return mccpass; }
            set { mccpass = value; }
        }

        public string MccClientId
        {
            get { return mccclientid; }
            set { mccclientid = value; }
        }

        public float Budget
        {
            get { return budget; }
            set { budget = value; }
        }

        public float Balance
        {
            get { return balance; }
            set { balance = value; }
        }

        public int ErrCode
        {
            get { return errcode; }
            set { errcode = value; }
        }

        public string ErrMsg
        {
            get { return errmsg; }
            set { errmsg = value; }
        }

        public int Pause
        {
            get { return pause; }
            set { pause = value; }
        }

        public int DeleteFlag
        {
            get { return deleteflag; }
            set { deleteflag = value; }
        }

        public string BudgetOfflineTime
        {
            get { return budgetofflinetime; }
            set { budgetofflinetime = value; }
        }

        public DateTime CheckTime
        {
            get { return checktime; }
            set { checktime = value; }
        }

        public int Quota
        {
            get { return quota; }
            set { quota = value; }
        }

        public DateTime CreateTime
        {
            get { return createtime; }
            set { createtime = value; }
        }

        public DateTime UpdateTime
        {
            get { return updatetime; }
            set { updatetime = value; }
        }

        public string PwdQuestion
        {
            get { return pwdquestion; }
            set { pwdquestion = value; }
        }

        public string PwdAnswer
        {
            get { return pwdanswer; }
            set { pwdanswer = value; }
        }

        public string PwdMobile
        {
            get { return pwdmobile; }
            set { pwdmobile = value; }
        }

        /// <summary>
        /// Sets every field explicitly: ids, mediaid, channelid, errcode, pause and deleteflag to
        /// -1, strings to null, budget, balance and quota to 0, and the three DateTime fields to
        /// DateTime.MinValue, which marks a time that was never recorded.
        /// </summary>
        public Account()
        {
            this.id = -1;
            this.cid = -1;
            this.accid = -1;
            this.accname = null;
            this.accpass = null;
            this.token = null;
            this.devtoken = null;
            this.mediaid = -1;
            this.channelid = -1;
            this.clientid = null;
            this.mccname = null;
            this.mccpass = null;
            this.mccclientid = null;
            this.budget = 0.0F;
            this.balance = 0.0F;
            this.errcode = -1;
            this.errmsg = null;
            this.checktime = DateTime.MinValue;
            this.pause = -1;
            this.deleteflag = -1;
            this.quota = 0;
            this.budgetofflinetime = null;
            this.createtime = DateTime.MinValue;
            this.updatetime = DateTime.MinValue;
            this.realaccname = null;
            this.pwdquestion = null;
            this.pwdanswer = null;
            this.pwdmobile = null;
        }
    }
}
