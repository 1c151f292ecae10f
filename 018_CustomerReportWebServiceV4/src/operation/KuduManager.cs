/*
 * Reads and writes a customer's accounts, ads and cost rows through a KuduStore with parameterised
 * SQL, and builds the cost report from them. Account reads and most lookups see only rows with
 * deleteflag 0. AddAds needs each ad's account to exist first, because the account's media decides
 * how the tracking URLs are encoded. GetCostAndRev joins cost rows to accounts and folds them into
 * one row per group, period and device, using CommonMethod.GetStartAndEnd for the periods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.entity;
using FennoRix.Entity;
using FennoRix.Operation;
using MySql.Data.MySqlClient;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// The account mirror, the ads and the cost report kept in Kudu, through KuduStore (the
    /// stand-in of the Kudu store).
    /// </summary>
    public class KuduManager
    {
        /// <summary>
        /// One store per manager instance, used by every method here together with the customer's
        /// cid.
        /// </summary>
        private readonly KuduStore store = new KuduStore();

        /// <summary>
        /// This column order must match the VALUES list in AddAccount, where deleteflag is written
        /// as the literal 0.
        /// </summary>
        private const string AccountColumns = "cid,accid,accname,realaccname,accpass,token,mediaid,channelid,clientid,budget,balance,pause,deleteflag,createtime,updatetime";

        /// <summary>The customer's accounts of the media and channels given (all when null or empty); pause -1 for any.</summary>
        public List<Account> GetAccounts(int cid, List<int> mediaids, List<int> channelids, int pause)
        {
            List<MySqlParameter> ps = new List<MySqlParameter> { new MySqlParameter("@cid", cid) };
            string sql = "SELECT " + AccountColumns + " FROM " + KuduStore.AccountTable + " WHERE cid=@cid AND deleteflag=0";
            // Each list filter narrows only when it has values, e.g. mediaids [1, 2] adds " AND
            // mediaid IN (@m0,@m1)"; the different prefixes keep media and channel parameters
            // apart.
            sql += InList("mediaid", "@m", mediaids, ps);
            sql += InList("channelid", "@c", channelids, ps);
            // Any negative pause leaves the pause state open, not only -1.
            if (pause >= 0)
            {
                sql += " AND pause=@pause";
                ps.Add(new MySqlParameter("@pause", pause));
            }
            sql += " ORDER BY accid";
            List<Account> accounts = new List<Account>();
            store.Query(cid, sql, dr =>
            {
                Account a = new Account();
                a.Cid = Convert.ToInt32(dr["cid"]);
                a.Accid = Convert.ToInt32(dr["accid"]);
                a.AccName = Text(dr["accname"]);
                a.Realaccname = Text(dr["realaccname"]);
                a.AccPass = Text(dr["accpass"]);
                a.Token = Text(dr["token"]);
                a.MediaId = Convert.ToInt32(dr["mediaid"]);
                a.ChannelId = Convert.ToInt32(dr["channelid"]);
                a.ClientId = Text(dr["clientid"]);
                // Budget and balance are read as single-precision values.
                a.Budget = Convert.ToSingle(dr["budget"]);
                a.Balance = Convert.ToSingle(dr["balance"]);
                a.Pause = Convert.ToInt32(dr["pause"]);
                a.DeleteFlag = Convert.ToInt32(dr["deleteflag"]);
                // NULL times become DateTime.MinValue.
                a.CreateTime = dr["createtime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["createtime"]);
                a.UpdateTime = dr["updatetime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["updatetime"]);
                accounts.Add(a);
            }, ps.ToArray());
            return accounts;
        }

        /// <summary>Whether the customer's data is kept in Kudu: it has an account there.</summary>
        public bool Kuduabel(int cid)
        {
            // Only accounts not flagged deleted are counted; a null result counts as no.
            object n = store.Scalar(cid, "SELECT COUNT(*) FROM " + KuduStore.AccountTable + " WHERE cid=@cid AND deleteflag=0", new MySqlParameter("@cid", cid));
            return n != null && Convert.ToInt32(n) > 0;
        }

        /// <summary>
        /// Adds the account (a new accid, the customer's largest plus one, when none is given);
        /// an account of the same name and media that is already there is refused.
        /// </summary>
        public AccountListResponse AddAccount(Account account)
        {
            AccountListResponse response = new AccountListResponse();
            int cid = account.Cid;
            // The duplicate check compares name plus media among the customer's undeleted
            // accounts, so the same name under another media is allowed.
            object exists = store.Scalar(cid, "SELECT accid FROM " + KuduStore.AccountTable + " WHERE cid=@cid AND accname=@accname AND mediaid=@mediaid AND deleteflag=0",
                new MySqlParameter("@cid", cid), new MySqlParameter("@accname", account.AccName), new MySqlParameter("@mediaid", account.MediaId));
            if (exists != null)
            {
                // On a duplicate, the caller's account comes back carrying the existing accid,
                // with FAIL and ACCOUNT_ALREADY_EXIST, and nothing is written.
                account.Accid = Convert.ToInt32(exists);
                response.status = OperCode.FAIL;
                response.errors.Add(new WebServiceError { errorCode = OperCode.ACCOUNT_ALREADY_EXIST, errmsg = "account already exists in Kudu" });
                response.value.Add(account);
                return response;
            }
            if (account.Accid <= 0)
            {
                // MAX runs over all of the customer's rows, deleted-flag rows included; e.g. a
                // largest accid of 15 gives 16, and a null result gives 1.
                object max = store.Scalar(cid, "SELECT MAX(accid) FROM " + KuduStore.AccountTable + " WHERE cid=@cid", new MySqlParameter("@cid", cid));
                account.Accid = max == null ? 1 : Convert.ToInt32(max) + 1;
            }
            DateTime now = DateTime.Now;
            // Both times take the same moment, so a new account starts with equal create and
            // update times.
            account.CreateTime = now;
            account.UpdateTime = now;
            store.Execute(cid, "INSERT INTO " + KuduStore.AccountTable + " (" + AccountColumns + ") VALUES (@cid,@accid,@accname,@realaccname,@accpass,@token,@mediaid,@channelid,@clientid,@budget,@balance,@pause,0,@createtime,@updatetime)",
                AccountParams(account).ToArray());
            response.value.Add(account);
            response.status = OperCode.SUCCESS;
            return response;
        }

        public bool DeleteAccount(Account account)
        {
            // Removes the row itself instead of setting deleteflag; returns true when at least one
            // row went.
            return store.Execute(account.Cid, "DELETE FROM " + KuduStore.AccountTable + " WHERE cid=@cid AND accid=@accid",
                new MySqlParameter("@cid", account.Cid), new MySqlParameter("@accid", account.Accid)) > 0;
        }

        public bool UpdateAccount(Account account)
        {
            // The stamp is set on the passed account before the parameters are built, so the
            // caller sees the new time even when no row matched.
            account.UpdateTime = DateTime.Now;
            // Only undeleted rows with this cid and accid change, and createtime is not in the SET
            // list; returns true when a row was affected.
            return store.Execute(account.Cid, "UPDATE " + KuduStore.AccountTable + " SET accname=@accname,realaccname=@realaccname,accpass=@accpass,token=@token,mediaid=@mediaid,channelid=@channelid,clientid=@clientid,budget=@budget,balance=@balance,pause=@pause,updatetime=@updatetime WHERE cid=@cid AND accid=@accid AND deleteflag=0",
                AccountParams(account).ToArray()) > 0;
        }

        /// <summary>
        /// Writes the ads (keyed by cid, accid and src3) with their tracking URLs, encoded for the
        /// account's media with eo. An ad already there is updated when existUpdate, else left
        /// with an error in Errs; an ad whose account is not in Kudu gets an error too.
        /// </summary>
        public List<KuduAd> AddAds(List<KuduAd> kdads, bool existUpdate, EncodeOption eo)
        {
            if (kdads == null)
            {
                // A null list gives a new empty list, not null.
                return new List<KuduAd>();
            }
            foreach (KuduAd ad in kdads)
            {
                // An ad whose account is missing or flagged deleted gets an error and is skipped
                // without any other change to it.
                object media = store.Scalar(ad.Cid, "SELECT mediaid FROM " + KuduStore.AccountTable + " WHERE cid=@cid AND accid=@accid AND deleteflag=0",
                    new MySqlParameter("@cid", ad.Cid), new MySqlParameter("@accid", ad.Accid));
                if (media == null)
                {
                    ad.Errs.Add("account " + ad.Accid + " is not in Kudu");
                    continue;
                }
                int mediaId = Convert.ToInt32(media);
                // Two copies are made so the desktop and mobile encodings differ only in
                // IsMobileURL, and the caller's eo stays as it was.
                EncodeOption pc = Copy(eo, false);
                EncodeOption mobile = Copy(eo, true);
                ad.TrackingUrl = AGTrackingURL.EncodeTrackingURL(mediaId, ad, pc);
                ad.MTrackingUrl = AGTrackingURL.EncodeTrackingURL(mediaId, ad, mobile);
                // Tkis is rebuilt on each call from the non-empty URLs just made, so it holds
                // zero, one or two entries.
                ad.Tkis.Clear();
                if (!string.IsNullOrEmpty(ad.TrackingUrl))
                {
                    ad.Tkis.Add(ad.TrackingUrl);
                }
                if (!string.IsNullOrEmpty(ad.MTrackingUrl))
                {
                    ad.Tkis.Add(ad.MTrackingUrl);
                }
                // An ad counts as already there when a row has the same cid, accid and src3.
                object exists = store.Scalar(ad.Cid, "SELECT id FROM " + KuduStore.AdTable + " WHERE cid=@cid AND accid=@accid AND src3=@src3",
                    new MySqlParameter("@cid", ad.Cid), new MySqlParameter("@accid", ad.Accid), new MySqlParameter("@src3", ad.Src3));
                DateTime now = DateTime.Now;
                // UpdateTime and the new tracking URLs are set on the object before the existence
                // check, so they stay on an ad refused as existing, though nothing is written for
                // it.
                ad.UpdateTime = now;
                if (exists != null)
                {
                    if (!existUpdate)
                    {
                        ad.Errs.Add("ad " + ad.Src3 + " already exists");
                        continue;
                    }
                    // The update goes by the found row id and leaves the stored createtime as it
                    // is.
                    store.Execute(ad.Cid, "UPDATE " + KuduStore.AdTable + " SET src1=@src1,src2=@src2,seid=@seid,des1=@des1,des2=@des2,des3=@des3,matchtype=@matchtype,matchtype2=@matchtype2,ukey=@ukey,url=@url,murl=@murl,trackingurl=@trackingurl,mtrackingurl=@mtrackingurl,price=@price,pause=@pause,status=@status,updatetime=@updatetime WHERE id=@id",
                        AdParams(ad, Convert.ToInt32(exists)).ToArray());
                }
                else
                {
                    ad.CreateTime = now;
                    // AdParams gets id 0 here; the INSERT has no id column, so that value goes
                    // unused.
                    store.Execute(ad.Cid, "INSERT INTO " + KuduStore.AdTable + " (cid,accid,src1,src2,src3,seid,des1,des2,des3,matchtype,matchtype2,ukey,url,murl,trackingurl,mtrackingurl,price,pause,status,createtime,updatetime) VALUES (@cid,@accid,@src1,@src2,@src3,@seid,@des1,@des2,@des3,@matchtype,@matchtype2,@ukey,@url,@murl,@trackingurl,@mtrackingurl,@price,@pause,@status,@createtime,@updatetime)",
                        AdParams(ad, 0).ToArray());
                }
            }
            // The same list comes back with each ad's URLs, times and Errs filled in; Errs shows
            // which ads were not written.
            return kdads;
        }

        /// <summary>Cost and revenue from Kudu by account, media or channel, per day, week, month or in sum.</summary>
        public List<AccReportDataRes> GetCostAndRev(AccoutReportOption option, int cid)
        {
            List<MySqlParameter> ps = new List<MySqlParameter>
            {
                new MySqlParameter("@cid", cid), new MySqlParameter("@start", option.startDate.Date), new MySqlParameter("@end", option.endDate.Date)
            };
            // The LEFT JOIN keeps cost rows with no matching account, whose media and channel read
            // as -1 below; a media or channel filter drops those rows, since a NULL column is
            // never IN a list.
            string sql = "SELECT C.accid, C.dateline, C.device, C.impression, C.click, C.cost, C.orev, C.updatetime, A.accname, A.mediaid, A.channelid FROM "
                + KuduStore.CostTable + " C LEFT JOIN " + KuduStore.AccountTable + " A ON A.cid=C.cid AND A.accid=C.accid WHERE C.cid=@cid AND C.dateline>=@start AND C.dateline<=@end";
            // Only PC and MOBILE filter on the device column; any other device setting reads both
            // devices.
            if (option.device == AccoutReportOption.Device.PC || option.device == AccoutReportOption.Device.MOBILE)
            {
                sql += " AND C.device=@device";
                ps.Add(new MySqlParameter("@device", (int)option.device));
            }
            sql += InList("C.accid", "@a", option.accidList, ps);
            sql += InList("A.mediaid", "@m", option.mediaIdList, ps);
            sql += InList("A.channelid", "@c", option.channelIdList, ps);
            sql += " ORDER BY C.dateline";
            // isSUM takes precedence over timeLevel; the report's own level is mapped to
            // TIME_LEVEL by its number.
            ReportOption.TIME_LEVEL timeLevel = option.isSUM ? ReportOption.TIME_LEVEL.SUM : (ReportOption.TIME_LEVEL)(int)option.timeLevel;
            // This ReportOption is built so that CommonMethod can place each day in its period
            // within the range.
            ReportOption span = new ReportOption { reportTimeLevel = timeLevel, startDate = option.startDate, endDate = option.endDate };
            CommonMethod cm = new CommonMethod();
            Dictionary<string, AccReportDataRes> rows = new Dictionary<string, AccReportDataRes>();
            store.Query(cid, sql, dr =>
            {
                int accid = Convert.ToInt32(dr["accid"]);
                int mediaId = dr["mediaid"] == DBNull.Value ? -1 : Convert.ToInt32(dr["mediaid"]);
                int channelId = dr["channelid"] == DBNull.Value ? -1 : Convert.ToInt32(dr["channelid"]);
                // ALL_IN_ONE adds both devices into one row; the others keep a row per device.
                int device = option.device == AccoutReportOption.Device.ALL_IN_ONE ? (int)AccoutReportOption.Device.ALL_IN_ONE : Convert.ToInt32(dr["device"]);
                // diff[0] and diff[1] are the first and last day of the period that holds the
                // row's day, cut to the range; e.g. at WEEK level a Wednesday maps to its Monday
                // and Sunday.
                List<DateTime> diff = cm.GetStartAndEnd(Convert.ToDateTime(dr["dateline"]), span);
                string id;
                // The letter marks the level; ACCID and any level not listed here group by
                // account.
                switch (option.statLevel)
                {
                    case AccoutReportOption.ACC_STAT_LEVEL.MEDIA: id = "m" + mediaId; break;
                    case AccoutReportOption.ACC_STAT_LEVEL.CHANNEL: id = "c" + channelId; break;
                    case AccoutReportOption.ACC_STAT_LEVEL.CHANNELTYPE:
                        FennoRix.Entity.Channel ch = CustomerReportWebServiceV4.Cache.ChannelCache.GetInstance().Get(channelId.ToString());
                        // A channel the cache does not know falls into type group -1.
                        id = "t" + (ch != null ? ch.ChannelTypeId : -1);
                        break;
                    default: id = "a" + accid; break;
                }
                // This gives one result row per group, period start and device; e.g. account 12 at
                // SUM level with ALL_IN_ONE gives "a12|", the range start as yyyyMMdd, "|" and the
                // ALL_IN_ONE number.
                string key = id + "|" + diff[0].ToString("yyyyMMdd") + "|" + device;
                AccReportDataRes r;
                if (!rows.TryGetValue(key, out r))
                {
                    r = new AccReportDataRes();
                    r.cid = cid;
                    r.startDate = option.startDate;
                    r.endDate = option.endDate;
                    r.startDiff = diff[0];
                    r.endDiff = diff[1];
                    r.device = (AccoutReportOption.Device)device;
                    // Media and channel ids come from the first cost row that created the key, so
                    // at MEDIA, CHANNELTYPE and other grouping levels they show that row's values.
                    r.medialid = mediaId;
                    r.channelid = channelId;
                    // accid and accname are filled only at ACCID level; other levels leave them
                    // unset.
                    if (option.statLevel == AccoutReportOption.ACC_STAT_LEVEL.ACCID)
                    {
                        r.accid = accid;
                        r.accname = Text(dr["accname"]);
                    }
                    r.orev = 0;
                    rows.Add(key, r);
                }
                // Totals build up across all rows sharing the key; impCount and clickCount mirror
                // the running sums.
                r.imp += Convert.ToInt32(dr["impression"]);
                r.click += Convert.ToInt32(dr["click"]);
                r.cost += Convert.ToDouble(dr["cost"]);
                r.orev += Convert.ToDouble(dr["orev"]);
                r.impCount = r.imp;
                r.clickCount = r.click;
                DateTime updated = dr["updatetime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["updatetime"]);
                // updateTime keeps the latest update time among the rows folded in.
                r.updateTime = updated > r.updateTime ? updated : r.updateTime;
            }, ps.ToArray());
            foreach (AccReportDataRes r in rows.Values)
            {
                // Cost is rounded before the ratios, which are computed once all rows are in; e.g.
                // cost 10, 4 clicks, 200 impressions and orev 30 give cpc 2.5, ctr 0.02 and roi 3,
                // and a zero divisor gives 0.
                r.cost = Math.Round(r.cost, 2);
                r.cpc = r.click != 0 ? Math.Round(r.cost / r.click, 2) : 0;
                r.ctr = r.imp != 0 ? Math.Round((double)r.click / r.imp, 4) : 0;
                r.roi = r.cost != 0 ? Math.Round(r.orev / r.cost, 2) : 0;
            }
            return rows.Values.ToList();
        }

        private static EncodeOption Copy(EncodeOption eo, bool mobile)
        {
            // A null eo gives default options with only IsMobileURL set.
            EncodeOption o = new EncodeOption();
            if (eo != null)
            {
                o.UseClickMode = eo.UseClickMode;
                o.GAParams = eo.GAParams;
                o.MediaId = eo.MediaId;
                o.RunMode = eo.RunMode;
                o.AGTrackingMode = eo.AGTrackingMode;
                o.UseBaiduPPC = eo.UseBaiduPPC;
                o.BaiduPPC = eo.BaiduPPC;
                o.UseGA = eo.UseGA;
                o.UseAGKWID = eo.UseAGKWID;
            }
            o.IsMobileURL = mobile;
            return o;
        }

        private static List<MySqlParameter> AccountParams(Account a)
        {
            // Builds all of an account's parameters; the UPDATE statement reads every one except
            // @createtime.
            return new List<MySqlParameter>
            {
                new MySqlParameter("@cid", a.Cid), new MySqlParameter("@accid", a.Accid), new MySqlParameter("@accname", a.AccName),
                new MySqlParameter("@realaccname", a.Realaccname), new MySqlParameter("@accpass", a.AccPass), new MySqlParameter("@token", a.Token),
                new MySqlParameter("@mediaid", a.MediaId), new MySqlParameter("@channelid", a.ChannelId), new MySqlParameter("@clientid", a.ClientId),
                new MySqlParameter("@budget", a.Budget), new MySqlParameter("@balance", a.Balance), new MySqlParameter("@pause", a.Pause),
                new MySqlParameter("@createtime", a.CreateTime), new MySqlParameter("@updatetime", a.UpdateTime)
            };
        }

        private static List<MySqlParameter> AdParams(KuduAd ad, int id)
        {
            // @id is read only by the UPDATE in AddAds.
            return new List<MySqlParameter>
            {
                new MySqlParameter("@id", id), new MySqlParameter("@cid", ad.Cid), new MySqlParameter("@accid", ad.Accid),
                new MySqlParameter("@src1", ad.Src1), new MySqlParameter("@src2", ad.Src2), new MySqlParameter("@src3", ad.Src3),
                new MySqlParameter("@seid", ad.SeId), new MySqlParameter("@des1", ad.Des1), new MySqlParameter("@des2", ad.Des2),
                new MySqlParameter("@des3", ad.Des3), new MySqlParameter("@matchtype", (int)ad.MatchType), new MySqlParameter("@matchtype2", ad.MatchType2),
                new MySqlParameter("@ukey", ad.Ukey), new MySqlParameter("@url", ad.Url), new MySqlParameter("@murl", ad.MUrl),
                new MySqlParameter("@trackingurl", ad.TrackingUrl), new MySqlParameter("@mtrackingurl", ad.MTrackingUrl),
                new MySqlParameter("@price", ad.Price), new MySqlParameter("@pause", ad.Pause), new MySqlParameter("@status", ad.Status),
                new MySqlParameter("@createtime", ad.CreateTime), new MySqlParameter("@updatetime", ad.UpdateTime)
            };
        }

        private static string InList(string column, string prefix, List<int> values, List<MySqlParameter> ps)
        {
            // A null or empty list adds no condition, which means no filter on that column.
            if (values == null || values.Count == 0)
            {
                return string.Empty;
            }
            List<string> names = new List<string>();
            for (int i = 0; i < values.Count; i++)
            {
                names.Add(prefix + i);
                ps.Add(new MySqlParameter(prefix + i, values[i]));
            }
            return " AND " + column + " IN (" + string.Join(",", names.ToArray()) + ")";
        }

        private static string Text(object value)
        {
            // DBNull becomes null; other values become their ToString text.
            return value == DBNull.Value ? null : value.ToString();
        }
    }
}
