/*
 * Flat record of one account, made only of public get/set properties with no logic or validation.
 * Members never set keep their type defaults: 0 for the int and float members, null for the
 * strings, and DateTime.MinValue for CheckTime, CreateTime and UpdateTime.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class AccountV1
    {
        public AccountV1() { }
        /// <summary>
        /// Accid and Id are separate members, and nothing in this class keeps them related.
        /// </summary>
        public int Accid
        {
            get;
            set;
        }
        public string AccName
        {
            get;
            set;
        }
        public string AccPass
        {
            get;
            set;
        }
        /// <summary>
        /// Balance and Budget are single-precision floats with about seven significant digits, so
        /// 1234567.89 is stored as 1234567.875 and its cents are lost.
        /// </summary>
        public float Balance
        {
            get;
            set;
        }
        public float Budget
        {
            get;
            set;
        }
        public string BudgetOfflineTime
        {
            get;
            set;
        }
        public int ChannelId
        {
            get;
            set;
        }
        public DateTime CheckTime
        {
            get;
            set;
        }
        public int Cid
        {
            get;
            set;
        }
        public string ClientId
        {
            get;
            set;
        }
        public DateTime CreateTime
        {
            get;
            set;
        }
        public int DeleteFlag
        {
            get;
            set;
        }
        public string DevToken
        {
            get;
            set;
        }
        public int ErrCode
        {
            get;
            set;
        }
        public string ErrMsg
        {
            get;
            set;
        }
        public int Id
        {
            get;
            set;
        }
        public string MccClientId
        {
            get;
            set;
        }
        public string MccName
        {
            get;
            set;
        }
        public string MccPass
        {
            get;
            set;
        }
        public int MediaId
        {
            get;
            set;
        }
        public int Pause
        {
            get;
            set;
        }
        public int Quota
        {
            get;
            set;
        }
        public string Realaccname
        {
            get;
            set;
        }
        public string Region
        {
            get;
            set;
        }
        public string Token
        {
            get;
            set;
        }
        public DateTime UpdateTime
        {
            get;
            set;
        }
    }
}
