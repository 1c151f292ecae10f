/*
 * Reads report rows from a per-customer MySQL connection and turns each row into a
 * DspReportDataRes, then builds string keys that group those rows into buckets. fetchResult runs
 * the caller's SQL and reads a fixed set of required columns from every row. Optional columns are
 * checked against a set of column names taken from the first row. Account, media, channel and user
 * names come from AccountDic, UDic and the media and channel caches. GetKey and GetKWReportKey
 * join ids with underscores, one layout per statistic level, so that rows with equal keys fall
 * into one bucket, optionally split by day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.entity;
using FennoRix.Util;
using MySQLPackage;
using System.Data;
using MySql.Data.MySqlClient;
using FennoRix;
using CustomerReportWebServiceV4.operation;
using CustomerReportWebServiceV4.Cache;
using System.Data.Common;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// Holds two public string-keyed dictionaries of report results next to the row-mapping and
    /// key-building methods; the methods shown do not read either dictionary.
    /// </summary>
    public class DspFormatDataCreator {
        /// <summary>
        /// Starts empty; the one-argument constructor replaces it with the caller's dictionary.
        /// </summary>
        public Dictionary<string, DspReportDataRes> Dic = new Dictionary<string, DspReportDataRes>();
        /// <summary>
        /// 构建关键词数据词典，用于填充关键词数据
        /// </summary>
        public Dictionary<String, KWReportDataRes> KWDicMap = new Dictionary<string, KWReportDataRes>();
        /// <summary>
        /// Leaves Dic as the empty dictionary created by its initializer.
        /// </summary>
        public DspFormatDataCreator()
        {

        }

        public DspFormatDataCreator(Dictionary<string, DspReportDataRes> _dic)
        {
            // Stores the caller's dictionary by reference, so entries added through either
            // reference are seen by both.
            Dic = _dic;
        }
        /// <summary>
        /// Returns one result per row, in reader order; an empty result set gives an empty list.
        /// The SQL must always return datetime, cid, sumclick, sumimpression, sumcost and
        /// sumrev1..sumrevN; any other column may be absent and then gets a default.
        /// </summary>
        public List<DspReportDataRes> fetchResult(String sql,int cid,ReportOption option)
        {
            List<DspReportDataRes> DRlist = new List<DspReportDataRes>();
            AccountDic adic = new AccountDic();
            // Loaded for this cid; used below to turn accid into an account name, a media id and a
            // channel id.
            adic = new AccountDic(cid);
            UDic uDic = new UDic();
            // Loaded for this cid; used below to turn uid into a user name.
            uDic = new UDic(cid);
            Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString()+"； 获取RevConfig");
            RevConfig rev = RevConfig.getRevConfig(cid);
            // Sets how many sumrevN columns each row must have; for example, a count of 3 reads
            // sumrev1, sumrev2 and sumrev3 into rev[0..2].
            int revcount = rev.getRevCount();

            // Every row of one result has the same columns, so the names are captured once and
            // each optional column is then tested with ContainsKey, which is case-sensitive: the
            // SQL alias must be exactly "CTR", "ROI", and so on.
            Dictionary<String, bool> colNameCache = new Dictionary<string, bool>();//保存查询结果中所包含的列的名称
            MySqlDataReader msdr = null;
            MySqlConnection conn = null;
            int datacount = 0;
            try
            {
                Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString()+"；开始获取搜索词及其他数据");
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                msdr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text,sql, null);
                while (msdr.Read())
                {
                    datacount++;
                    // True only on the first row; later rows reuse the names already captured.
                    if (colNameCache.Count == 0)
                    {
                        for (int i = 0; i < msdr.FieldCount; i++)
                        {
                            colNameCache[msdr.GetName(i)] = true;
                        }
                    }
                    DspReportDataRes rdr = new DspReportDataRes();
                    rdr.startDate = option.startDate;
                    rdr.endDate = option.endDate;
                    CommonMethod cmethod = new CommonMethod();
                    // GetStartAndEnd is called once for each bound with the row's datetime;
                    // element 0 becomes startDiff and element 1 becomes endDiff.
                    rdr.startDiff = cmethod.GetStartAndEnd(Convert.ToDateTime(msdr["datetime"]), option).ToArray()[0];
                    rdr.endDiff = cmethod.GetStartAndEnd(Convert.ToDateTime(msdr["datetime"]), option).ToArray()[1];
                    rdr.cid = cid;
                    rdr.rev = new double[revcount];
                    for (int i = 0; i < revcount; i++)
                        rdr.rev[i] = 0.0;
                    // If the column is present but the value is empty, createTime is left
                    // unchanged; it is set to DateTime.MinValue only when the column is absent.
                    if (colNameCache.ContainsKey("createtime"))
                    {
                        if (!String.IsNullOrEmpty(msdr["createtime"].ToString()))
                        {
                            rdr.createTime = Convert.ToDateTime(msdr["createtime"].ToString());
                        }
                    }
                    else
                    {
                        rdr.createTime = DateTime.MinValue;
                    }
                    double[] temp = new double[revcount];
                    for (int i = 1; i <= revcount; i++)
                    {
                        String revname = "sumrev" + i;
                        temp[i - 1] = Convert.ToDouble(Convert.ToDouble(msdr[revname].ToString()).ToString("F2"));
                    }
                    rdr.rev = temp;
                    // When the column is absent or empty, orev keeps its default.
                    if (colNameCache.ContainsKey("sumorev"))
                    {
                        if (!String.IsNullOrEmpty(msdr["sumorev"].ToString()))
                        {
                            rdr.orev = Convert.ToDouble(Convert.ToDouble(msdr["sumorev"].ToString()).ToString("F2"));
                        }
                    }

                    // Replaces the cid set above with the row's value; an unparsable value sets it
                    // to 0.
                    Int32.TryParse(msdr["cid"].ToString(), out rdr.cid);
                    if (colNameCache.ContainsKey("accid"))
                    {
                        Int32.TryParse(msdr["accid"].ToString(), out rdr.accid);
                        // The name is looked up only for a real id (not 0 or -1) and only when the
                        // account dictionary has entries; otherwise accname keeps its default.
                        if (rdr.accid != 0 && rdr.accid!=-1 && adic.accountDic.Count != 0) rdr.accname = adic.GetAccountName(rdr.accid);
                    }
                    else
                    {
                        rdr.accid = -1;
                        rdr.accname = "--";
                    }
                    FennoRix.Entity.Media med = null;
                    Channel channel = null;
                    // Runs for every accid except -1, so accid 0 or an unparsable accid still
                    // triggers lookups. The cache keys are the ids as strings, and a missed lookup
                    // leaves med or channel null.
                    if (rdr.accid != -1)
                    {
                        rdr.medialid = adic.GetMediaId(rdr.accid);
                        rdr.channelid = adic.GetChannelId(rdr.accid);
                        med = MediaCache.GetInstance().Get(rdr.medialid.ToString());
                        channel = ChannelCache.GetInstance().Get(rdr.channelid.ToString());
                    }
                    // When a lookup is skipped or misses, a fixed placeholder text is used for the
                    // media name and for the channel name below.
                    rdr.medianame = med != null ? med.MediaName : "未知媒体";
                    rdr.channelname = channel != null ? channel.ChannelName : "未知渠道";

                    if (colNameCache.ContainsKey("ukey"))
                    {
                        rdr.ukey = msdr["ukey"].ToString();
                    }
                    else
                    {
                        rdr.ukey = null;
                    }
                    Int32.TryParse(msdr["sumclick"].ToString(), out rdr.click);
                    Int32.TryParse(msdr["sumimpression"].ToString(), out rdr.imp);
                    double.TryParse(Convert.ToDouble(msdr["sumcost"].ToString()).ToString("F2"), out rdr.cost);
                    // Rates are rounded to two places only when parsing succeeds; a failed
                    // TryParse leaves the field at 0.
                    if (colNameCache.ContainsKey("CTR"))
                    {
                        if (double.TryParse(msdr["CTR"].ToString(), out rdr.ctr)) rdr.ctr = FloatFormat(rdr.ctr, "F2");
                    }
                    if (colNameCache.ContainsKey("totalCPC"))
                    {
                        if (double.TryParse(msdr["totalCPC"].ToString(), out rdr.cpc)) rdr.cpc = FloatFormat(rdr.cpc, "F2");
                    }
                    if (colNameCache.ContainsKey("ROI"))
                    {
                        if (double.TryParse(msdr["ROI"].ToString(), out rdr.roi)) rdr.roi = FloatFormat(rdr.roi, "F2");
                    }
                    if (colNameCache.ContainsKey("sumarrive"))
                    {
                        Int32.TryParse(msdr["sumarrive"].ToString(), out rdr.arrive);
                    }
                    if (colNameCache.ContainsKey("sumuv"))
                    {
                        Int32.TryParse(msdr["sumuv"].ToString(), out rdr.uv);
                    }
                    // Absent text columns become null. A present column holding database NULL
                    // becomes an empty string, because DBNull.ToString returns "".
                    if (colNameCache.ContainsKey("des1"))
                    {
                        rdr.des1 = msdr["des1"].ToString();
                    }
                    else
                    {
                        rdr.des1 = null;
                    }
                    if (colNameCache.ContainsKey("des2"))
                    {
                        rdr.des2 = msdr["des2"].ToString();
                    }
                    else
                    {
                        rdr.des2 = null;
                    }
                    if (colNameCache.ContainsKey("des3"))
                    {
                        rdr.des3 = msdr["des3"].ToString();
                    }
                    else
                    {
                        rdr.des3 = null;
                    }
                    if (colNameCache.ContainsKey("des4"))
                    {
                        rdr.des4 = msdr["des4"].ToString();
                    }
                    else
                    {
                        rdr.des4 = null;
                    }
                    if (colNameCache.ContainsKey("des5"))
                    {
                        rdr.des5 = msdr["des5"].ToString();
                    }
                    else
                    {
                        rdr.des5 = null;
                    }
                    if (colNameCache.ContainsKey("searchword"))
                    {
                        rdr.searchword = msdr["searchword"].ToString();
                    }
                    else
                    {
                        rdr.searchword = null;
                    }
                    if (colNameCache.ContainsKey("src1"))
                    {
                        rdr.src1 = msdr["src1"].ToString();
                    }
                    else
                    {
                        rdr.src1 = null;
                    }
                    if (colNameCache.ContainsKey("src2"))
                    {
                        rdr.src2 = msdr["src2"].ToString();
                    }
                    else
                    {
                        rdr.src2 = null;
                    }
                    if (colNameCache.ContainsKey("src3"))
                    {
                        rdr.src3 = msdr["src3"].ToString();
                    }
                    else
                    {
                        rdr.src3 = null;
                    }
                    if (colNameCache.ContainsKey("uid"))
                    {
                        Int32.TryParse(msdr["uid"].ToString(), out rdr.uid);
                        // uname is set, from the dictionary or the fallback text, only for a real
                        // uid and a non-empty dictionary; when the column is absent uid is -1 and
                        // uname is left unset.
                        if (rdr.uid != 0 && rdr.uid!=-1 && uDic.uDic.Count != 0)
                        {
                            if (uDic.uDic.ContainsKey(rdr.uid))
                            {
                                rdr.uname = uDic.GetUName(rdr.uid);
                            }
                            else
                            {
                                rdr.uname = "未知";
                            }
                        }
                    }
                    else
                    {
                        rdr.uid = -1;
                    }
                    if (colNameCache.ContainsKey("matchtype"))
                    {
                        // When the column is present, an unparsable value becomes 0. When it is
                        // absent, the value is -1, which keeps "no column" apart from "bad value".
                        // The same holds for tag, status and srcid below.
                        Int32.TryParse(msdr["matchtype"].ToString(), out rdr.matchType);
                    }
                    else
                    {
                        rdr.matchType = -1;
                    }
                    if (colNameCache.ContainsKey("seid"))
                    {
                        rdr.seid = msdr["seid"].ToString();
                    }
                    else
                    {
                        rdr.seid = null;
                    }
                    if (colNameCache.ContainsKey("tag"))
                    {
                        Int32.TryParse(msdr["tag"].ToString(), out rdr.tag);
                    }
                    else
                    {
                        rdr.tag = -1;
                    }
                    if (colNameCache.ContainsKey("avgqs"))
                    {
                        Double.TryParse(Convert.ToDouble(msdr["avgqs"].ToString()).ToString("F2"), out rdr.qs);
                    }
                    if (colNameCache.ContainsKey("avgposition"))
                    {
                        Double.TryParse(Convert.ToDouble(msdr["avgposition"].ToString()).ToString("F2"), out rdr.position);
                    }
                    if (colNameCache.ContainsKey("avgbid"))
                    {
                        Double.TryParse(Convert.ToDouble(msdr["avgbid"].ToString()).ToString("F2"), out rdr.bid);
                    }
                    if (colNameCache.ContainsKey("pause"))
                    {
                        // pause has no absent-column default and keeps its initial value.
                        Int32.TryParse(msdr["pause"].ToString(), out rdr.pause);
                    }
                    if (colNameCache.ContainsKey("status"))
                    {
                        Int32.TryParse(msdr["status"].ToString(), out rdr.status);
                    }
                    else
                    {
                        rdr.status = -1;
                    }
                    if (colNameCache.ContainsKey("srcid"))
                    {
                        Int32.TryParse(msdr["srcid"].ToString(), out rdr.revSrcId);
                    }
                    else
                    {
                        rdr.revSrcId = -1;
                    }
                    // URL columns default to an empty string rather than null when absent.
                    if (colNameCache.ContainsKey("kwurl"))
                    {
                        rdr.kwurl = msdr["kwurl"].ToString();
                    }
                    else
                    {
                        rdr.kwurl = "";
                    }
                    if (colNameCache.ContainsKey("kwtrackingurl"))
                    {
                        rdr.kwtrackingurl = msdr["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        rdr.kwtrackingurl = "";
                    }
                    if (colNameCache.ContainsKey("ideaurl"))
                    {
                        rdr.ideaurl = msdr["ideaurl"].ToString();
                    }
                    else
                    {
                        rdr.ideaurl = "";
                    }
                    if (colNameCache.ContainsKey("mideaurl"))
                    {
                        rdr.mideaurl = msdr["mideaurl"].ToString();
                    }
                    else
                    {
                        rdr.mideaurl = "";
                    }
                    if (colNameCache.ContainsKey("mtrackingurl"))
                    {
                        rdr.mtrackingurl = msdr["mtrackingurl"].ToString();
                    }
                    else
                    {
                        rdr.mtrackingurl = "";
                    }

                    DRlist.Add(rdr);
                }
                Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取搜索词及其他数据结束");
                // The reader is closed here on success and again in finally; the connection itself
                // is closed only in finally.
                msdr.Close();
            }
            catch (Exception ex)
            {
                Global.log.Info("NewReportManager---DspFormatDataCreator-- 度数据抛出异常!sql=" + sql + ex);
                // The caller receives a plain Exception carrying the message of the first inner
                // exception, or of ex itself if there is none. That exception's stack trace is
                // kept as the message of the new InnerException, and the original exception type
                // is dropped.
                Exception inner = ex.InnerException ?? ex;
                throw new Exception(inner.Message, new Exception(inner.StackTrace));
            }
            finally
            {
                if (msdr != null) msdr.Close();
                if (conn != null) conn.Close();
                
            }
            // datacount counts the rows read, so it equals the number of items returned.
            Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + ",End sql , fetched data count=" + datacount);
            return DRlist;
        }
        /// <summary>
        /// Rounds by formatting p with the format string n and parsing back, for example (0.12345,
        /// "F2") gives "0.12" and then 0.12. A failed parse makes TryParse overwrite temp with 0.
        /// </summary>
        public double FloatFormat(double p, string n)
        {
            Double temp = -1;
            Double.TryParse(Convert.ToDouble(p).ToString(n), out temp);
            return temp;
        }
        /// <summary>
        /// 用于获取将数据分离到桶的的指标
        /// </summary>
        public string GetKey(ReportOption option, DspReportDataRes rdr, bool havetime)
        {
            // Fallback key for levels without a branch below; it joins cid, accid, src1..src3, uid
            // and ukey and never includes the day.
            String key = rdr.cid + "_" + rdr.accid + "_" + rdr.src1 + "_" + rdr.src2 + "_" + rdr.src3 + "_" + rdr.uid + "_" + rdr.ukey;
            // With havetime false the key ends in an empty segment, for example cid 12 and media 3
            // at MEDIA level give "12_3_". With havetime true and startDiff on 1 March 2020 they
            // give "12_3_20200301".
            String time = havetime ? (rdr.startDiff.ToString("yyyyMMdd")) : String.Empty;
            if (option.reportStatLevel == ReportOption.STAT_LEVEL.MEDIA)
            {
                key = string.Format("{0}_{1}_{2}", rdr.cid, rdr.medialid,time);//cid_Mediaid
            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.CHANNEL)
            {
                key = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.medialid, rdr.channelid, time);
            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.ACCID)
            {
                key = string.Format("{0}_{1}_{2}", rdr.cid, rdr.accid, time);//cid_accid;
            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.UID)
            {
                key = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, rdr.uid, time);//cid_accid_uid;
                // When the option-set level is not UID, the key drops accid and uses src1..src3
                // plus uid. The same uid under different sources then lands in different buckets.
                if (option.reportOptSetStatLevel != ReportOption.STAT_LEVEL.UID)
                {
                    key = string.Format("{0}_{1}_{2}_{3}_{4}_{5}", rdr.cid, rdr.src1, rdr.src2, rdr.src3, rdr.uid, time);
                }
            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.UIDKEYWORD || option.reportStatLevel==ReportOption.STAT_LEVEL.UIDIDEA)
            {
                // These levels use the same layout as the plain UID key.
                key = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, rdr.uid, time);
            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.AD1)
            {
                key = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, rdr.src1, time);
            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.AD2)
            {
                key = string.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid, rdr.src1, rdr.src2, time);
            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.AD3 || option.reportStatLevel == ReportOption.STAT_LEVEL.IDEA)
            {
                // IDEA shares the AD3 layout, so ideas are bucketed per third-level source and not
                // per idea.
                key = string.Format("{0}_{1}_{2}_{3}_{4}_{5}", rdr.cid, rdr.accid, rdr.src1, rdr.src2, rdr.src3, time);
            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.SEARCHWORD)
            {
                // Rows with the same search word under different src3 values stay in separate
                // buckets.
                key = string.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid,  rdr.searchword,rdr.src3, time);
            }
            return key;
        }


        /// <summary>
        /// 用于获取将数据分离到桶的的指标
        /// </summary>
        public string GetKWReportKey(GetCostAndRevByKeywordRequest option, KWReportDataRes rdr,bool havetime)
        {
            // Fallback for unmatched levels: cid alone, with no day segment, so all rows merge
            // into one bucket.
            String key = rdr.cid.ToString();
            // time is startDiff as yyyyMMdd, and empty when havetime is false.
            String time = havetime ? (rdr.startDiff.ToString("yyyyMMdd")) : String.Empty;
            if (option.reportStatLevel == GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.MEDIA)
            {
                // matchType is part of the key, so one media is split into one bucket per match
                // type.
                key = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.medialid, rdr.matchType, time);
            }
            else if (option.reportStatLevel == GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.AD3)
            {
                key = string.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid, rdr.src3, rdr.matchType, time);
            }
            else if (option.reportStatLevel == GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.SRC3)
            {
                // Unlike AD3, matchType is left out, so every match type of one src3 shares a
                // bucket.
                key = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid,  rdr.src3, time);
            }
            return key;
        }
    }

}
