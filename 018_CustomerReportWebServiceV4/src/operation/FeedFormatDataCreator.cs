/*
 * Reads the rows of a report query for one cid into FeedReportDataRes records and builds the
 * grouping keys used to merge those records. fetchResult opens a MySQL connection for the cid,
 * records the result set's column names from the first row, and then maps each row. Optional
 * columns are filled only when present, and many get a sentinel such as -1, null or an empty
 * string when absent. Account, unit, media and channel names come from cid-bound lookups and
 * shared caches. GetKey and GetKWReportKey then join a record's fields with underscores according
 * to the requested statistic level, adding the start date only when asked.
 */
using CustomerReportWebServiceV4.entity;
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using System.Data;
using CustomerReportWebServiceV4.Cache;
using MySQLPackage;
using MySql.Data.MySqlClient;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.operation
{
    public class FeedFormatDataCreator
    {
        public Dictionary<string, FeedReportDataRes> Dic = new Dictionary<string, FeedReportDataRes>();

        public Dictionary<string, KWReportDataRes> KWDicMap = new Dictionary<string, KWReportDataRes>();


        public FeedFormatDataCreator()
        {
        }

        /// <summary>
        /// Stores the caller's dictionary reference rather than copying it, so entries added
        /// through either reference are seen by both.
        /// </summary>
        public FeedFormatDataCreator(Dictionary<string, FeedReportDataRes> _dic)
        {
            Dic = _dic;
        }

        /// <summary>
        /// Returns one record per row in reader order, or an empty list when the query yields no
        /// rows. The columns datetime, cid, sumclick, sumimpression, sumcost and sumrev1 to sumrevN
        /// must exist in every result, because they are read without checking the column set; a
        /// missing one throws and is rewrapped by the catch below.
        /// </summary>
        public List<FeedReportDataRes> fetchResult(string sql, int cid, ReportOption option)
        {
            List<FeedReportDataRes> listRes = new List<FeedReportDataRes>();

            AccountDic oAccountDic = new AccountDic();
            // Both lookups are bound to this cid and are consulted for every row to resolve
            // account names, media and channel ids, and unit names.
            oAccountDic = new AccountDic(cid);
            UDic oUDic = new UDic();
            oUDic = new UDic(cid);

            Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "； 获取RevConfig");
            FennoRix.Util.RevConfig oRevConfig = FennoRix.Util.RevConfig.getRevConfig(cid);
            // revCount fixes how many sumrevN columns each row must carry. For example, revCount 3
            // makes every row read sumrev1, sumrev2 and sumrev3 into rev[0..2].
            int revCount = oRevConfig.getRevCount();

            // Acts as a set of the result's column names and is filled from the first row only,
            // since every row shares the same columns. The ContainsKey checks below decide which
            // optional fields to read.
            Dictionary<string, bool> dic = new Dictionary<string, bool>();
            MySqlDataReader rdr = null;
            MySqlConnection conn = null;
            int dataCount = 0;
            try
            {
                String SeidKeyWord = string.Empty;
                Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取搜索词及其他数据");
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);

                rdr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);

                while (rdr.Read())
                {
                    dataCount++;
                    if (dic.Count == 0)
                    {
                        for (int i = 0; i < rdr.FieldCount; i++)
                        {
                            dic[rdr.GetName(i)] = true;
                        }
                    }
                    FeedReportDataRes rDRes = new FeedReportDataRes();
                    rDRes.startDate = option.startDate;
                    rDRes.endDate = option.endDate;
                    CommonMethod od = new CommonMethod();
                    // Element 0 of the returned sequence becomes startDiff and element 1 becomes
                    // endDiff, both derived from the row's datetime. A NULL datetime makes
                    // Convert.ToDateTime throw.
                    rDRes.startDiff = od.GetStartAndEnd(Convert.ToDateTime(rdr["datetime"]), option).ToArray()[0];
                    rDRes.endDiff = od.GetStartAndEnd(Convert.ToDateTime(rdr["datetime"]), option).ToArray()[1];
                    rDRes.cid = cid;
                    rDRes.rev = new double[revCount];
                    for (int i = 0; i < revCount; i++)
                    {
                        rDRes.rev[i] = 0;
                    }
                    // A createtime column that is present but NULL leaves createTime at the new
                    // object's value. MinValue is set only when the column is absent altogether.
                    if (dic.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(rdr["createtime"].ToString()))
                        {
                            rDRes.createTime = Convert.ToDateTime(rdr["createtime"].ToString());
                        }
                    }
                    else
                    {
                        rDRes.createTime = DateTime.MinValue;
                    }
                    double[] revs = new double[revCount];
                    for (int i = 1; i <= revCount; i++)
                    {
                        string rev = "sumrev" + i;
                        revs[i - 1] = Convert.ToDouble(Convert.ToDouble(rdr[rev].ToString()).ToString("F2"));
                    }
                    rDRes.rev = revs;
                    // orev is set only when the column exists and is non-empty. Otherwise it keeps
                    // its default.
                    if (dic.ContainsKey("sumorev"))
                    {
                        if (!string.IsNullOrEmpty(rdr["sumorev"].ToString()))
                        {
                            rDRes.orev = Convert.ToDouble(Convert.ToDouble(rdr["sumorev"].ToString()).ToString("F2"));
                        }
                    }

                    // The cid read from the row replaces the cid parameter assigned above. An
                    // unparsable or NULL value sets it to 0, because TryParse writes 0 on failure.
                    int.TryParse(rdr["cid"].ToString(), out rDRes.cid);
                    if (dic.ContainsKey("accid"))
                    {
                        int.TryParse(rdr["accid"].ToString(), out rDRes.accid);

                        // The name is looked up only for a real account id. A value of 0 or -1, or
                        // an empty account dictionary, leaves accname untouched.
                        if (rDRes.accid != 0 && rDRes.accid != -1 && oAccountDic.accountDic.Count != 0)
                        {
                            rDRes.accname = oAccountDic.GetAccountName(rDRes.accid);
                        }
                    }
                    else
                    {
                        // The -1 marks a result with no account column and makes the lookups below
                        // skip media and channel. A present but unparsable accid becomes 0, which
                        // is not -1, so those lookups still run with id 0.
                        rDRes.accid = -1;
                        rDRes.accname = "--";
                    }
                    Media mediaInfo = null;
                    Channel channelInfo = null;
                    if (rDRes.accid != -1)
                    {
                        rDRes.medialid = oAccountDic.GetMediaId(rDRes.accid);
                        rDRes.channelid = oAccountDic.GetChannelId(rDRes.accid);
                        mediaInfo = MediaCache.GetInstance().Get(rDRes.medialid.ToString());
                        channelInfo = ChannelCache.GetInstance().Get(rDRes.channelid.ToString());
                    }
                    // The fixed fallback names are used both when there is no account and when a
                    // cache has no entry for the id.
                    rDRes.medianame = mediaInfo != null ? mediaInfo.MediaName : "未知媒体";
                    rDRes.channelname = channelInfo != null ? channelInfo.ChannelName : "未知渠道";
                    if (dic.ContainsKey("ukey"))
                    {
                        rDRes.ukey = rdr["ukey"].ToString();
                    }
                    else
                    {
                        //当没有该字段时设置为null
                        rDRes.ukey = null;
                    }

                    int.TryParse(rdr["sumclick"].ToString(), out rDRes.click);
                    int.TryParse(rdr["sumimpression"].ToString(), out rDRes.imp);
                    double.TryParse(Convert.ToDouble(rdr["sumcost"].ToString()).ToString("F2"), out rDRes.cost);

                    // CTR, totalCPC and ROI are guarded against absence and emptiness alike, so a
                    // NULL value leaves the field at its default rather than throwing.
                    if (dic.ContainsKey("CTR") && !string.IsNullOrEmpty(rdr["CTR"].ToString()))
                    {
                        double.TryParse(Convert.ToDouble(rdr["CTR"].ToString()).ToString("F2"), out rDRes.ctr);
                    }

                    if (dic.ContainsKey("totalCPC") && !string.IsNullOrEmpty(rdr["totalCPC"].ToString()))
                    {
                        double.TryParse(Convert.ToDouble(rdr["totalCPC"].ToString()).ToString("F2"), out rDRes.cpc);
                    }
                    if (dic.ContainsKey("ROI") && !string.IsNullOrEmpty(rdr["ROI"].ToString()))
                    {
                        double.TryParse(Convert.ToDouble(rdr["ROI"].ToString()).ToString("F2"), out rDRes.roi);
                    }
                    if (dic.ContainsKey("sumarrive"))
                    {
                        int.TryParse(rdr["sumarrive"].ToString(), out rDRes.arrive);
                    }

                    if (dic.ContainsKey("sumuv"))
                    {
                        int.TryParse(rdr["sumuv"].ToString(), out rDRes.uv);
                    }
                    // Text fields read as null when the column is absent and as an empty string
                    // when it is present but NULL, because DBNull's ToString yields an empty
                    // string. Callers can tell the two cases apart.
                    if (dic.ContainsKey("des1"))
                    {
                        rDRes.des1 = rdr["des1"].ToString();
                    }
                    else
                    {
                        rDRes.des1 = null;
                    }
                    if (dic.ContainsKey("des2"))
                    {
                        rDRes.des2 = rdr["des2"].ToString();
                    }
                    else
                    {
                        rDRes.des2 = null;
                    }
                    if (dic.ContainsKey("des3"))
                    {
                        rDRes.des3 = rdr["des3"].ToString();
                    }
                    else
                    {
                        rDRes.des3 = null;
                    }
                    if (dic.ContainsKey("des4"))
                    {
                        rDRes.des4 = rdr["des4"].ToString();
                    }
                    else
                    {
                        rDRes.des4 = null;
                    }
                    if (dic.ContainsKey("des5"))
                    {
                        rDRes.des5 = rdr["des5"].ToString();
                    }
                    else
                    {
                        rDRes.des5 = null;
                    }
                    if (dic.ContainsKey("searchword"))
                    {
                        rDRes.searchword = rdr["searchword"].ToString();
                    }
                    else
                    {
                        rDRes.searchword = null;
                    }
                    if (dic.ContainsKey("src1"))
                    {
                        rDRes.src1 = rdr["src1"].ToString();
                    }
                    else
                    {
                        rDRes.src1 = null;
                    }
                    if (dic.ContainsKey("src2"))
                    {
                        rDRes.src2 = rdr["src2"].ToString();
                    }
                    else
                    {
                        rDRes.src2 = null;
                    }
                    if (dic.ContainsKey("src3"))
                    {
                        rDRes.src3 = rdr["src3"].ToString();
                    }
                    else
                    {
                        rDRes.src3 = null;
                    }

                    if (dic.ContainsKey("uid"))
                    {
                        int.TryParse(rdr["uid"].ToString(), out rDRes.uid);

                        // uname is resolved only for a uid other than 0 or -1 when the unit
                        // dictionary has entries. An id missing from it gets a fixed fallback
                        // name, and in every other case uname is left unset.
                        if (rDRes.uid != 0 && rDRes.uid != -1 && oUDic.uDic.Count != 0)
                        {
                            if (oUDic.uDic.ContainsKey(rDRes.uid))
                            {
                                rDRes.uname = oUDic.GetUName(rDRes.uid);


                            }
                            else
                            {
                                rDRes.uname = "未知";
                            }
                        }
                    }
                    else
                    {
                        rDRes.uid = -1;
                    }
                    if (dic.ContainsKey("matchtype"))
                    {
                        int.TryParse(rdr["matchtype"].ToString(), out rDRes.matchType);
                    }
                    else
                    {
                        // matchType, tag, status and revSrcId use -1 for an absent column, whereas
                        // arrive, uv and pause keep their defaults.
                        rDRes.matchType = -1;
                    }

                    if (dic.ContainsKey("seid"))
                    {
                        rDRes.seid = rdr["seid"].ToString();
                    }
                    else
                    {
                        rDRes.seid = null;
                    }
                    if (dic.ContainsKey("tag"))
                    {
                        int.TryParse(rdr["tag"].ToString(), out rDRes.tag);
                    }
                    else
                    {
                        rDRes.tag = -1;
                    }
                    if (dic.ContainsKey("avgqs"))
                    {
                        double.TryParse(Convert.ToDouble(rdr["avgqs"].ToString()).ToString("F2"), out rDRes.qs);
                    }
                    if (dic.ContainsKey("avgposition"))
                    {
                        double.TryParse(Convert.ToDouble(rdr["avgposition"].ToString()).ToString("F2"), out rDRes.position);
                    }

                    if (dic.ContainsKey("avgbid"))
                    {
                        double.TryParse(Convert.ToDouble(rdr["avgbid"].ToString()).ToString("F2"), out rDRes.bid);
                    }

                    if (dic.ContainsKey("pause"))
                    {
                        int.TryParse(rdr["pause"].ToString(), out rDRes.pause);
                    }
                    if (dic.ContainsKey("status"))
                    {
                        int.TryParse(rdr["status"].ToString(), out rDRes.status);
                    }
                    else
                    {
                        rDRes.status = -1;
                    }

                    if (dic.ContainsKey("srcid"))
                    {
                        int.TryParse(rdr["srcid"].ToString(), out rDRes.revSrcId);
                    }
                    else
                    {
                        rDRes.revSrcId = -1;
                    }
                    if (dic.ContainsKey("kwurl"))
                    {
                        rDRes.kwurl = rdr["kwurl"].ToString();
                    }
                    else
                    {
                        // The URL fields default to an empty string rather than null when their
                        // column is absent.
                        rDRes.kwurl = "";
                    }
                    if (dic.ContainsKey("kwtrackingurl"))
                    {
                        rDRes.kwtrackingurl = rdr["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        rDRes.kwtrackingurl = "";
                    }
                    if (dic.ContainsKey("ideaurl"))
                    {
                        rDRes.ideaurl = rdr["ideaurl"].ToString();
                    }
                    else
                    {
                        rDRes.ideaurl = "";
                    }
                    if (dic.ContainsKey("mideaurl"))
                    {
                        rDRes.mideaurl = rdr["mideaurl"].ToString();
                    }
                    else
                    {
                        rDRes.mideaurl = "";
                    }
                    if (dic.ContainsKey("mtrackingurl"))
                    {
                        rDRes.mtrackingurl = rdr["mtrackingurl"].ToString();
                    }
                    else
                    {
                        rDRes.mtrackingurl = "";
                    }
                    listRes.Add(rDRes);

                }
                Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取搜索词及其他数据结束");
                rdr.Close();

            }
            catch (Exception e)
            {
                // Logs the query and the exception, then rethrows a plain Exception. It carries
                // the message of e's inner exception, or of e itself when there is none, and keeps
                // that stack trace only as the message of a new inner exception, so the original
                // exception type is lost.
                Global.log.Info("NewReportManager---FeedFormatDataCreator-- 度数据抛出异常!sql=" + sql + e);
                Exception inner = e.InnerException ?? e;
                throw new Exception(inner.Message, new Exception(inner.StackTrace));
            }

            finally
            {
                // Runs on both success and failure, closing the reader before its connection.
                if (rdr != null) rdr.Close();
                if (conn != null) conn.Close();
            }
            // Reached only on success, since the catch always rethrows.
            Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + ",End sql , fetched data count=" + dataCount);

            return listRes;
        }

        /// <summary>
        /// Formats p with the format string n and parses the result back. For example, 2.71828 with
        /// "F2" gives "2.72" and then 2.72. The -1 is never returned, because TryParse always
        /// overwrites its out value and yields 0 when parsing fails.
        /// </summary>
        public double FloatFormat(double p, string n)
        {
            double rounded = -1;
            double.TryParse(Convert.ToDouble(p).ToString(n), out rounded);
            return rounded;
        }

        public string GetKey(ReportOption option, FeedReportDataRes rdr, bool havetime)
        {


            // Used as is when reportStatLevel matches none of the levels below. Null fields such
            // as ukey or src1 add empty text, so a null ukey and an empty ukey produce the same
            // key.
            string key = rdr.cid + "_" + rdr.accid + "_" + rdr.src1 + "_" + rdr.src2 + "_" + rdr.src3 + "_" + rdr.uid + "_" + rdr.ukey;

            // With havetime false the key ends in an underscore. For example, MEDIA level with cid
            // 5 and medialid 3 yields "5_3_".
            string startTime = havetime ? rdr.startDiff.ToString("yyyyMMdd") : string.Empty;
            if (option.reportStatLevel == ReportOption.STAT_LEVEL.MEDIA)
            {
                key = string.Format("{0}_{1}_{2}", rdr.cid, rdr.medialid, startTime);
            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.CHANNEL)
            {
                key = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.medialid, rdr.channelid, startTime);
            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.ACCID)
            {
                key = string.Format("{0}_{1}_{2}", rdr.cid, rdr.accid, startTime);
            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.UID)
            {
                key = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, rdr.uid, startTime);
                // At UID level, when reportOptSetStatLevel is not also UID, the account id is
                // replaced by src1 to src3. For example, cid 5, srcs a, b, c, uid 9 and no time
                // give "5_a_b_c_9_".
                if (!(option.reportOptSetStatLevel == ReportOption.STAT_LEVEL.UID))
                {
                    key = string.Format("{0}_{1}_{2}_{3}_{4}_{5}", rdr.cid, rdr.src1, rdr.src2, rdr.src3, rdr.uid, startTime);
                }

            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.UIDKEYWORD || option.reportStatLevel == ReportOption.STAT_LEVEL.UIDIDEA)
            {
                // UIDKEYWORD and UIDIDEA always use the cid, account and uid form, with no
                // alternative based on reportOptSetStatLevel.
                key = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, rdr.uid, startTime);

            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.AD1)
            {
                // AD1 to AD3 add one more src level each, so records merge at progressively finer
                // groupings under the same account.
                key = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, rdr.src1, startTime);
            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.AD2)
            {
                key = string.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid, rdr.src1, rdr.src2, startTime);
            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.AD3 || option.reportStatLevel == ReportOption.STAT_LEVEL.IDEA)
            {
                key = string.Format("{0}_{1}_{2}_{3}_{4}_{5}", rdr.cid, rdr.accid, rdr.src1, rdr.src2, rdr.src3, startTime);

            }
            else if (option.reportStatLevel == ReportOption.STAT_LEVEL.SEARCHWORD)
            {
                // The search word level groups by search word together with src3, so the same word
                // under different src3 values stays separate.
                key = string.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid, rdr.searchword, rdr.src3, startTime);
            }
            return key;
        }



        /// <summary>
        /// 关键词的key
        /// </summary>
        /// <param name="option"></param>
        /// <param name="rdr"></param>
        /// <param name="havetime"></param>
        /// <returns></returns>
        public string GetKWReportKey(GetCostAndRevByKeywordRequest option, KWReportDataRes rdr, bool havetime)
        {
            // Levels not listed group by cid alone. MEDIA, AD3 and SRC3 append startDiff as
            // yyyyMMdd only when havetime is true.
            string key = rdr.cid.ToString();

            string startTime = havetime ? rdr.startDiff.ToString("yyyyMMdd") : string.Empty;
            if (option.reportStatLevel == GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.MEDIA)
            {
                // matchType is part of the MEDIA and AD3 keys, so rows differing only in match
                // type are kept apart at those levels.
                key = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.medialid, rdr.matchType, startTime);
            }
            else if (option.reportStatLevel == GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.AD3)
            {
                key = string.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid, rdr.src3, rdr.matchType, startTime);
            }
            else if (option.reportStatLevel == GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.SRC3)
            {
                // The SRC3 key has the same shape as AD3 but without matchType. For example, cid
                // 5, accid 7, src3 "x" and no time give "5_7_x_".
                key = rdr.cid + "_" + rdr.accid + "_" + rdr.src3 + "_" + startTime;
            }
            return key;
        }
    }
}
