/*
 * Turns the rows of a per-cid MySQL query into NewReportDataRes report records and builds the
 * string keys used to group such records. fetchResult opens the cid's connection and records the
 * column names once. It then reads each row into a record, filling optional fields only when their
 * column exists and giving absent ones fixed defaults such as null, empty, -1 or an unknown-name
 * text. Account, media, channel and uid names come from per-cid dictionaries and shared caches.
 * GetKey and GetKWReportKey join a record's ids and an optional day stamp with underscores, in a
 * shape chosen by the requested statistics level.
 */
using FennoRix.Entity;
using FennoRix.Util;
using CustomerReportWebServiceV4.Cache;
using CustomerReportWebServiceV4.entity;
using log4net.Config;
using MySQLPackage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace CustomerReportWebServiceV4.operation
{
    public class FormatDataCreator
    {
        /// <summary>
        /// Dic is replaced by the reference passed to the second constructor, so the instance and
        /// its caller then work on the same dictionary; KWDicMap always starts empty.
        /// </summary>
        public Dictionary<string, NewReportDataRes> Dic = new Dictionary<string, NewReportDataRes>();
        public Dictionary<string, KWReportDataRes> KWDicMap = new Dictionary<string, KWReportDataRes>();

        public FormatDataCreator()
        {
        }

        public FormatDataCreator(Dictionary<string, NewReportDataRes> _dic)
        {
            Dic = _dic;
        }


        /// <summary>
        /// Reads every row of sql into a new record and returns them in reader order; no rows gives
        /// an empty list. The columns datetime, cid, sumclick, sumimpression, sumcost and sumrev1
        /// through sumrevN (N from the cid's RevConfig) are read without a presence check, so sql
        /// must return them; every other column is optional.
        /// </summary>
        public List<NewReportDataRes> fetchResult(String sql, int cid, ReportOption option)
        {
            List<NewReportDataRes> result = new List<NewReportDataRes> { };

            AccountDic aDic = new AccountDic();

            // Built once per call from the cid and reused for every row.
            aDic = new AccountDic(cid);

            UDic uDic = new UDic();
            uDic = new UDic(cid);
            //查询账户rev配置
            Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "； 获取RevConfig");
            RevConfig revCon = RevConfig.getRevConfig(cid);

            // revNum fixes how many sumrevK columns are read into each record's rev array; e.g. a
            // count of 3 reads sumrev1, sumrev2 and sumrev3 into rev[0], rev[1] and rev[2].
            int revNum = revCon.getRevCount();

            // Holds the result set's column names so optional fields are tested with ContainsKey
            // before the reader is indexed by name.
            Dictionary<string, bool> mapColumns = new Dictionary<string, bool>();
            MySql.Data.MySqlClient.MySqlDataReader reader = null;
            MySql.Data.MySqlClient.MySqlConnection conn = null;
            int i = 0;
            try
            {
                string language = string.Empty;
                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取搜索词及其他数据");
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                reader = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql, null);

                while (reader.Read())
                {
                    i++;
                    // The column set is the same for every row, so the names are captured once, on
                    // the first row, while the map is still empty.
                    if (mapColumns.Count == 0)
                    {
                        for (int fI = 0; fI < reader.FieldCount; fI++)
                        {
                            mapColumns[reader.GetName(fI)] = true;
                        }
                    }
                    
                    NewReportDataRes res = new NewReportDataRes();

                    res.startDate = option.startDate;
                    res.endDate = option.endDate;
                    CommonMethod method = new CommonMethod();
                    // startDiff and endDiff are elements 0 and 1 of what GetStartAndEnd derives
                    // from the row's datetime and the option; GetKey later stamps keys with
                    // startDiff.
                    res.startDiff = method.GetStartAndEnd(Convert.ToDateTime(reader["datetime"]),option).ToArray()[0];
                    res.endDiff = method.GetStartAndEnd(Convert.ToDateTime(reader["datetime"]), option).ToArray()[1];
                    res.cid = cid;
                    res.rev = new double[revNum];
                    for (int rN = 0; rN < revNum; rN++)
                    {
                        res.rev[rN] = 0;
                    }

                    //从reader中获取搜索词及其他数据
                    if (mapColumns.ContainsKey("createtime"))
                    {
                        // With a createtime column, an empty value leaves createTime untouched;
                        // without the column it is set to DateTime.MinValue.
                        if (!string.IsNullOrEmpty(reader["createtime"].ToString()))
                        {
                            res.createTime = Convert.ToDateTime(reader["createtime"].ToString());
                        }
                    }
                    else
                    {
                        res.createTime = DateTime.MinValue;
                    }
                    double[] r = new double[revNum];
                    for (int rI = 1; rI <= revNum; rI++)
                    {
                        string revName = "sumrev" + rI;
                        // Each value is rounded to two decimals by formatting with F2 and parsing
                        // back, e.g. 3.14159 becomes "3.14" and then 3.14; both steps use the
                        // current culture. The same pattern recurs for cost, orev, ctr, cpc, roi,
                        // qs, position and bid.
                        r[rI - 1] =Convert.ToDouble(  Convert.ToDouble(reader[revName].ToString()).ToString("F2"));
                    }
                    res.rev = r;

                    if (mapColumns.ContainsKey("sumorev"))
                    {
                        if (!string.IsNullOrEmpty(reader["sumorev"].ToString()))
                        {
                            // orev is set only when the column exists and its value is non-empty;
                            // otherwise it keeps the record's initial value.
                            res.orev = Convert.ToDouble( Convert.ToDouble(reader["sumorev"].ToString()).ToString("F2"));
                        }
                    }

                    // The row's own cid column overwrites the cid parameter copied earlier; a
                    // value that does not parse as an int makes TryParse store 0.
                    int.TryParse(reader["cid"].ToString(), out res.cid);
                    if (mapColumns.ContainsKey("accid"))
                    {
                        // An unparsable accid becomes 0. accname is looked up only for an id other
                        // than 0 or -1 and a non-empty account dictionary; otherwise it keeps its
                        // initial value.
                        int.TryParse(reader["accid"].ToString(), out res.accid);

                        if (res.accid != 0 && res.accid != -1 && aDic.accountDic.Count != 0)
                        {
                            res.accname = aDic.GetAccountName(res.accid);
                        }
                    }
                    else
                    {
                        // -1 marks a result without an accid column, which makes the block below
                        // skip the media and channel lookups.
                        res.accid = -1;
                        res.accname = "--";
                    }

                    #region MediaAndChannel
                    Media m = null;
                    Channel c = null;
                    // Media and channel ids come from the account dictionary, and their objects
                    // come from the shared caches by the id's string form. When there is no accid
                    // column (accid -1), or a cache returns null, the name falls back to the
                    // unknown-media or unknown-channel text. An accid of 0 still goes through the
                    // lookup.
                    if (res.accid != -1)
                    {
                        res.medialid = aDic.GetMediaId(res.accid);
                        res.channelid = aDic.GetChannelId(res.accid);

                        m = MediaCache.GetInstance().Get(res.medialid.ToString());
                        c = ChannelCache.GetInstance().Get(res.channelid.ToString());
                    }

                    res.medianame = m != null ? m.MediaName : "未知媒体";
                    res.channelname = c != null ? c.ChannelName : "未知渠道";
                    #endregion

                    if (mapColumns.ContainsKey("ukey"))
                    {
                        res.ukey = reader["ukey"].ToString();
                    }
                    else
                    {
                        res.ukey = null;
                    }

                    int.TryParse(reader["sumclick"].ToString(), out res.click);
                    int.TryParse(reader["sumimpression"].ToString(), out res.imp);
                    double.TryParse(Convert.ToDouble(reader["sumcost"].ToString()).ToString("F2"), out res.cost);
                    if (mapColumns.ContainsKey("CTR") && !string.IsNullOrEmpty(reader["CTR"].ToString()))
                    {
                        double.TryParse(Convert.ToDouble(reader["CTR"].ToString()).ToString("F2"), out res.ctr);
                    }
                    if (mapColumns.ContainsKey("totalCPC") && !string.IsNullOrEmpty(reader["totalCPC"].ToString()))
                    {
                        double.TryParse(Convert.ToDouble(reader["totalCPC"].ToString()).ToString("F2"), out res.cpc);
                    }
                    if (mapColumns.ContainsKey("ROI") && !string.IsNullOrEmpty(reader["ROI"].ToString()))
                    {
                        double.TryParse(Convert.ToDouble(reader["ROI"].ToString()).ToString("F2"), out res.roi);
                    }

                    // arrive and uv are filled only when their columns exist and get no default
                    // otherwise.
                    if (mapColumns.ContainsKey("sumarrive"))
                    {
                        int.TryParse(reader["sumarrive"].ToString(), out res.arrive);
                    }

                    if (mapColumns.ContainsKey("sumuv"))
                    {
                        int.TryParse(reader["sumuv"].ToString(), out res.uv);
                    }

                    // A missing text column maps to null here and for des2–des5, searchword,
                    // src1–src3, ukey and seid, but to an empty string for the URL columns further
                    // down. GetKey joins src and searchword values, where a null shows as an empty
                    // segment.
                    if (mapColumns.ContainsKey("des1"))
                    {
                        res.des1 = reader["des1"].ToString();
                    }
                    else
                    {
                        res.des1 = null;
                    }

                    if (mapColumns.ContainsKey("des2"))
                    {
                        res.des2 = reader["des2"].ToString();
                    }
                    else
                    {
                        res.des2 = null;
                    }

                    if (mapColumns.ContainsKey("des3"))
                    {
                        res.des3 = reader["des3"].ToString();
                    }
                    else
                    {
                        res.des3 = null;
                    }

                    if (mapColumns.ContainsKey("des4"))
                    {
                        res.des4 = reader["des4"].ToString();
                    }
                    else
                    {
                        res.des4 = null;
                    }

                    if (mapColumns.ContainsKey("des5"))
                    {
                        res.des5 = reader["des5"].ToString();
                    }
                    else
                    {
                        res.des5 = null;
                    }

                    if (mapColumns.ContainsKey("searchword"))
                    {
                        res.searchword = reader["searchword"].ToString();
                    }
                    else
                    {
                        res.searchword = null;
                    }

                    if (mapColumns.ContainsKey("src1"))
                    {
                        res.src1 = reader["src1"].ToString();
                    }
                    else
                    {
                        res.src1 = null;
                    }

                    if (mapColumns.ContainsKey("src2"))
                    {
                        res.src2 = reader["src2"].ToString();
                    }
                    else
                    {
                        res.src2 = null;
                    }

                    if (mapColumns.ContainsKey("src3"))
                    {
                        res.src3 = reader["src3"].ToString();
                    }
                    else
                    {
                        res.src3 = null;
                    }
                    if (mapColumns.ContainsKey("uid"))
                    {
                        // uname is set only for a uid other than 0 or -1 when the name dictionary
                        // is non-empty: a known uid gets its name and an unknown one gets "未知".
                        // Without a uid column, uid is -1.
                        int.TryParse(reader["uid"].ToString(), out res.uid);

                        if (res.uid != 0 && res.uid != -1 && uDic.uDic.Count != 0)
                        {
                            if (uDic.uDic.ContainsKey(res.uid))
                                res.uname = uDic.GetUName(res.uid);
                            else
                                res.uname = "未知";
                        }
                    }
                    else
                    {
                        res.uid = -1;
                    }

                    // matchType, tag, status and revSrcId use -1 when their column is absent,
                    // while pause, qs, position and bid are simply left untouched.
                    if (mapColumns.ContainsKey("matchtype"))
                    {
                        int.TryParse(reader["matchtype"].ToString(), out res.matchType);
                    }
                    else
                    {
                        res.matchType = -1;
                    }

                    if (mapColumns.ContainsKey("seid"))
                    {
                        res.seid = reader["seid"].ToString();
                    }
                    else
                    {
                        res.seid = null;
                    }

                    if (mapColumns.ContainsKey("tag"))
                    {
                        int.TryParse(reader["tag"].ToString(), out res.tag);
                    }
                    else
                    {
                        res.tag = -1;
                    }

                    if (mapColumns.ContainsKey("avgqs"))
                    {
                        double.TryParse(Convert.ToDouble(reader["avgqs"].ToString()).ToString("F2"), out res.qs);
                    }

                    if (mapColumns.ContainsKey("avgposition"))
                    {
                        double.TryParse(Convert.ToDouble(reader["avgposition"].ToString()).ToString("F2"), out res.position);
                    }

                    if (mapColumns.ContainsKey("avgbid"))
                    {
                        double.TryParse(Convert.ToDouble(reader["avgbid"].ToString()).ToString("F2"), out res.bid);
                    }

                    if (mapColumns.ContainsKey("pause"))
                    {
                        int.TryParse(reader["pause"].ToString(), out res.pause);
                    }

                    if (mapColumns.ContainsKey("status"))
                    {
                        int.TryParse(reader["status"].ToString(), out res.status);
                    }
                    else
                    {
                        res.status = -1;
                    }

                    //Rev
                    if (mapColumns.ContainsKey("srcid"))
                    {
                        int.TryParse(reader["srcid"].ToString(), out res.revSrcId);
                    }
                    else
                    {
                        res.revSrcId = -1;
                    }

                    // The URL columns default to empty strings rather than null when absent.
                    if (mapColumns.ContainsKey("kwurl"))
                    {
                        res.kwurl = reader["kwurl"].ToString();
                    }
                    else
                    {
                        res.kwurl = "";
                    }

                    if (mapColumns.ContainsKey("kwtrackingurl"))
                    {
                        res.kwtrackingurl = reader["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        res.kwtrackingurl = "";
                    }

                    if (mapColumns.ContainsKey("ideaurl"))
                    {
                        res.ideaurl = reader["ideaurl"].ToString();
                    }
                    else
                    {
                        res.ideaurl = "";
                    }

                    if (mapColumns.ContainsKey("mideaurl"))
                    {
                        res.mideaurl = reader["mideaurl"].ToString();
                    }
                    else
                    {
                        res.mideaurl = "";
                    }

                    if (mapColumns.ContainsKey("mtrackingurl"))
                    {
                        res.mtrackingurl = reader["mtrackingurl"].ToString();
                    }
                    else
                    {
                        res.mtrackingurl = "";
                    }
                    result.Add(res);
                }

                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取搜索词及其他数据结束");
                reader.Close();

            }
            catch (Exception ex)
            {
                Global.log.Info("NewReportManager---FormatDataCreator-- 度数据抛出异常!sql=" + sql + ex);
                // Only one level of InnerException is unwrapped. The new exception keeps that
                // exception's message and carries its stack trace as the message of a fresh inner
                // exception, so the original exception type is not kept.
                Exception inner = ex.InnerException ?? ex;
                throw new Exception(inner.Message, new Exception(inner.StackTrace));
            }
            finally
            {
                // Closes reader and connection whether the loop finished or threw; the null checks
                // cover a failure before either was created.
                if (reader != null)
                    reader.Close();

                if (conn != null)
                    conn.Close();
            }
            // i counts the rows read, so it equals result.Count here.
            Global.log.Info("当前线程名称："+Thread.CurrentThread.ManagedThreadId.ToString()+",End sql , fetched data count=" + i);

            return result;
        }

        /// <summary>
        /// Rounds p by formatting it with n and parsing it back, e.g. FloatFormat(2.71828, "F1")
        /// gives 2.7. If the formatted text cannot be parsed, TryParse sets result to 0, so the
        /// initial -1 is not what is returned.
        /// </summary>
        public double FloatFormat(double p, string n)
        {
            double result = -1;

            double.TryParse(Convert.ToDouble(p).ToString(n), out result);

            return result;
        }

        /// <summary>
        /// Builds a record's grouping key. Each branch that matches reportStatLevel replaces the
        /// default, and the option holds one level, so at most one branch applies. With havetime
        /// true the key ends with startDiff as yyyyMMdd, otherwise with nothing after the last
        /// underscore; e.g. MEDIA with cid 12, medialid 5 and no time gives "12_5_". Levels without
        /// a branch keep the default cid, accid, src1–src3, uid and ukey key, which never carries
        /// the date.
        /// </summary>
        public string GetKey(ReportOption option, NewReportDataRes rdr, Boolean havetime)
        {
            //默认KW及账户层级
            string result = rdr.cid + "_" + rdr.accid + "_" + rdr.src1 + "_" + rdr.src2 + "_" + rdr.src3 + "_" + rdr.uid + "_" + rdr.ukey;

            //辅助
            string keydatetime = (havetime == true) ? rdr.startDiff.ToString("yyyyMMdd") : string.Empty;

            if (option.reportStatLevel == ReportOption.STAT_LEVEL.MEDIA)
            {
                result = string.Format("{0}_{1}_{2}", rdr.cid, rdr.medialid, keydatetime);
            }

            if (option.reportStatLevel == ReportOption.STAT_LEVEL.CHANNEL)
            {
                result = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.medialid, rdr.channelid, keydatetime);
            }

            if (option.reportStatLevel == ReportOption.STAT_LEVEL.ACCID)//account
            {
                result = string.Format("{0}_{1}_{2}", rdr.cid, rdr.accid, keydatetime);
            }

            if (option.reportStatLevel == ReportOption.STAT_LEVEL.UID)//kw
            {
                result = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, rdr.uid, keydatetime);

                // When the option's set level is not UID as well, the key uses cid, src1–src3 and
                // uid and drops accid, so rows differing only in account share a key.
                if (option.reportOptSetStatLevel != ReportOption.STAT_LEVEL.UID)
                {
                    result = string.Format("{0}_{1}_{2}_{3}_{4}_{5}", rdr.cid, rdr.src1, rdr.src2, rdr.src3, rdr.uid, keydatetime);
                }
            }

            // UIDKEYWORD and UIDIDEA build the same shape as the plain UID key, from cid, accid
            // and uid.
            if (option.reportStatLevel == ReportOption.STAT_LEVEL.UIDKEYWORD)
            {
                result = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, rdr.uid, keydatetime);
            }

            if (option.reportStatLevel == ReportOption.STAT_LEVEL.UIDIDEA)//ad
            {
                result = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, rdr.uid, keydatetime);
            }

            if (option.reportStatLevel == ReportOption.STAT_LEVEL.AD1)//ad1
            {
                result = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, rdr.src1, keydatetime);
            }

            if (option.reportStatLevel == ReportOption.STAT_LEVEL.AD2)//ad2
            {
                result = string.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid, rdr.src1, rdr.src2, keydatetime);
            }

            // AD3 and IDEA build identical keys from cid, accid and src1–src3.
            if (option.reportStatLevel == ReportOption.STAT_LEVEL.AD3)//ad3
            {
                result = string.Format("{0}_{1}_{2}_{3}_{4}_{5}", rdr.cid, rdr.accid, rdr.src1, rdr.src2, rdr.src3, keydatetime);
            }
            if (option.reportStatLevel == ReportOption.STAT_LEVEL.IDEA)//idea
            {
                result = string.Format("{0}_{1}_{2}_{3}_{4}_{5}", rdr.cid, rdr.accid, rdr.src1, rdr.src2, rdr.src3, keydatetime);
            }
            // SEARCHWORD groups by searchword and src3 within an account and ignores src1 and
            // src2.
            if (option.reportStatLevel == ReportOption.STAT_LEVEL.SEARCHWORD)//searchword
            {
                result = string.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid, rdr.searchword, rdr.src3, keydatetime);
            }

            return result;
        }

        /// <summary>
        /// Keyword-report counterpart of GetKey: levels other than MEDIA, AD3 and SRC3 keep the
        /// bare cid, with no date. MEDIA and AD3 include matchType and SRC3 does not; e.g. SRC3
        /// with cid 7, accid 3, src3 "x" and no time yields "7_3_x_".
        /// </summary>
        public string GetKWReportKey(GetCostAndRevByKeywordRequest option, KWReportDataRes rdr, Boolean havetime)
        {
            //默认KW及账户层级
            string result = rdr.cid.ToString();

            //辅助
            string keydatetime = (havetime == true) ? rdr.startDiff.ToString("yyyyMMdd") : string.Empty;

            // MEDIA, AD3 and SRC3 append startDiff as yyyyMMdd only when havetime is true.
            if (option.reportStatLevel == GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.MEDIA)
            {
                result = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.medialid, rdr.matchType, keydatetime);
            }

            if (option.reportStatLevel == GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.AD3)
            {
                result = string.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid,  rdr.src3, rdr.matchType, keydatetime);
            }
            if (option.reportStatLevel == GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.SRC3)
            {
                result = rdr.cid + "_" + rdr.accid + "_" + rdr.src3 + "_" + keydatetime;
            }

            return result;
        }
    }
}
