/*
 * Turns the rows of one SQL query into report records (page views, visitors, entries, bounces,
 * pages and durations) and merges them into a dictionary keyed by report dimensions. PvFormat
 * opens a connection for the given cid and reads the result row by row. For each row it builds a
 * FeedReportDataRes from whichever columns the result set contains, learned once from the first
 * row, and fills in names from the account, user and plan lookups and the media and channel
 * caches. It then inserts the record, or folds its counts into the record already stored under the
 * same key, with averages weighted by entry visits. The caller's dictionary is changed and
 * returned, so successive calls with different SQL add to the same set of records.
 */
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using MySQLPackage;
using System;
using System.Collections.Generic;
using System.Data;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// Holds one FormatDataCreator, which every PvFormat call on this instance uses to build keys
    /// and round merged averages. It keeps no other state between calls.
    /// </summary>
    public class FeedPvRateFormatManager
    {
        /// <summary>
        /// Used for GetKey when a row is placed in the dictionary and for FloatFormat when weighted
        /// averages are merged.
        /// </summary>
        private FormatDataCreator fdc = new FormatDataCreator();
        public FeedPvRateFormatManager()
        {
        }

        /// <summary>
        /// Reads every row of sql on the connection for cid and adds or merges it into Dic. Dic is
        /// changed in place and the same instance is returned. Any exception is logged and
        /// rethrown. revNum sets the length of each new record's rev array.
        /// </summary>
        public Dictionary<string, FeedReportDataRes> PvFormat(string sql, int cid, ReportOption option, Dictionary<string, FeedReportDataRes> Dic, int revNum, AccountDic accountDic, UDic uDic, PlanDic planDic)
        {
            Dictionary<string, FeedReportDataRes> Dic2 = new Dictionary<string, FeedReportDataRes>();
            // Column names of the result set, filled once from the first row. The default string
            // comparer is case-sensitive, so a query must return its columns with exactly the
            // lower-case names tested below, or the fields are treated as absent.
            Dictionary<string, bool> existColumns = new Dictionary<string, bool>();
            MySqlDataReader pvDataReader = null;
            MySqlConnection mySqlCon = null;
            // Counts rows read, for the closing log line. That line is reached only when the read
            // finishes without an exception.
            int lineCount = 0;

            try
            {
                String tempKey = String.Empty;
                Global.log.Info("NewReportManager---FeedPvRateFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取流量数据");
                // The connection is chosen per cid. Both it and the reader are closed in the
                // finally block, reader first.
                mySqlCon = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                pvDataReader = MySqlHelperBase.ExcuteReader(mySqlCon, CommandType.Text, sql, null);
                while (pvDataReader.Read())
                {
                    lineCount++;
                    // Runs only on the first row. With an empty result the loop body never runs,
                    // so Dic comes back unchanged.
                    if (existColumns.Count == 0)
                        for (int i = 0; i < pvDataReader.FieldCount; i++)
                            existColumns[pvDataReader.GetName(i)] = true;
                    FeedReportDataRes tempRes = new FeedReportDataRes();
                    tempRes.startDate = option.startDate;
                    tempRes.endDate = option.endDate;
                    CommonMethod commonMethod = new CommonMethod();
                    // GetStartAndEnd is given the row's dateline and the option, and its first two
                    // elements become startDiff and endDiff. A dateline column is required on
                    // every row, because it is read without checking existColumns.
                    tempRes.startDiff = commonMethod.GetStartAndEnd(Convert.ToDateTime(pvDataReader["dateline"]),option).ToArray()[0];
                    tempRes.endDiff = commonMethod.GetStartAndEnd(Convert.ToDateTime(pvDataReader["dateline"]), option).ToArray()[1];
                    tempRes.cid = cid;
                    // rev gets one slot per revNum, all zero; this method does not fill it
                    // further. A negative revNum makes the array allocation throw, and that
                    // exception is logged and rethrown by the catch below.
                    tempRes.rev = new double[revNum];
                    for (int i = 0; i < revNum; i++) {
                        tempRes.rev[i] = 0;
                    }
                    if (existColumns.ContainsKey("createtime"))
                    {
                        // A NULL or empty createtime leaves createTime as the new record had it.
                        // Only a missing column forces DateTime.MinValue.
                        if (!String.IsNullOrEmpty(pvDataReader["createtime"].ToString()))
                        {
                            tempRes.createTime = Convert.ToDateTime(pvDataReader["createtime"].ToString());
                        }
                    }
                    else
                    {
                        tempRes.createTime = DateTime.MinValue;
                    }
                    if (existColumns.ContainsKey("updatetime"))
                    {
                        // As with createtime: an empty value leaves updateTime untouched, while a
                        // missing column gives DateTime.MinValue.
                        if (!String.IsNullOrEmpty(pvDataReader["updatetime"].ToString()))
                        {
                            tempRes.updateTime = Convert.ToDateTime(pvDataReader["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        tempRes.updateTime = DateTime.MinValue;
                    }
                    if (existColumns.ContainsKey("accid")) //账户
                    {
                        // An unparsable accid becomes 0 through TryParse. The account name is
                        // looked up only for ids other than 0 and -1, and only when the account
                        // dictionary has entries.
                        int.TryParse(pvDataReader["accid"].ToString(), out tempRes.accid);
                        if (tempRes.accid != 0 && tempRes.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            tempRes.accname = accountDic.GetAccountName(tempRes.accid);
                        }
                    }
                    else
                    {
                        // -1 marks that the query had no account column. The check below uses it
                        // to skip the media and channel lookups.
                        tempRes.accid = -1;
                        tempRes.accname = "--";
                    }
                    FennoRix.Entity.Media media = null;
                    FennoRix.Entity.Channel channel = null;
                    // An accid of 0, from an empty or unparsable value, still goes through the
                    // media and channel lookups. Only -1 skips them.
                    if (tempRes.accid != -1)
                    {
                        tempRes.medialid = accountDic.GetMediaId(tempRes.accid);
                        tempRes.channelid = accountDic.GetChannelId(tempRes.accid);
                        media = Cache.MediaCache.GetInstance().Get(tempRes.medialid.ToString());
                        channel = Cache.ChannelCache.GetInstance().Get(tempRes.channelid.ToString());
                    }
                    // A cache miss, or a skipped lookup, falls back to a fixed placeholder name so
                    // the report never shows an empty media or channel.
                    tempRes.medianame = media !=null ? media.MediaName : "未知媒体";
                    tempRes.channelname = channel !=null ? channel.ChannelName : "未知渠道";

                    if (existColumns.ContainsKey("des1"))
                    {
                        // A NULL value in the column gives an empty string, while a missing column
                        // gives null (set below). Callers can tell the two cases apart this way,
                        // and the same holds for des2 to des5.
                        tempRes.des1 = pvDataReader["des1"].ToString();
                    }
                    else
                    {
                        tempRes.des1 = null;
                    }
                    if (existColumns.ContainsKey("des2"))
                    {
                        tempRes.des2 = pvDataReader["des2"].ToString();
                    }
                    else
                    {
                        tempRes.des2 = null;
                    }
                    if (existColumns.ContainsKey("des3"))
                    {
                        tempRes.des3 = pvDataReader["des3"].ToString();
                    }
                    else
                    {
                        tempRes.des3 = null;
                    }
                    if (existColumns.ContainsKey("des4"))
                    {
                        tempRes.des4 = pvDataReader["des4"].ToString();
                    }
                    else
                    {
                        tempRes.des4 = null;
                    }
                    if (existColumns.ContainsKey("des5"))
                    {
                        tempRes.des5 = pvDataReader["des5"].ToString();
                    }
                    else
                    {
                        tempRes.des5 = null;
                    }
                    if (existColumns.ContainsKey("searchword"))
                    {
                        tempRes.searchword = pvDataReader["searchword"].ToString();
                    }
                    else
                    {
                        tempRes.searchword = null;
                    }
                    if (existColumns.ContainsKey("seid"))
                    {
                        tempRes.seid = pvDataReader["seid"].ToString();
                    }
                    else
                    {
                        // Unlike the des fields, a missing seid column gives an empty string, not
                        // null.
                        tempRes.seid = string.Empty;
                    }
                    if (existColumns.ContainsKey("src1"))
                    {   
                        tempRes.src1 = pvDataReader["src1"].ToString();
                        // Plan details are filled only when src1 is a key in the plan dictionary.
                        // The stored string is split on '$' into region target, schedule time,
                        // price ratio and budget offline time, in that order. A string with fewer
                        // than four parts, or a third part that is not a number, throws. That
                        // exception aborts the whole read through the catch below.
                        if (planDic.planDic.ContainsKey(tempRes.src1))
                        {
                            string planInfo = planDic.GetPlanInfo(tempRes.src1); 
                            tempRes.regiontarget = planInfo.Split('$')[0];
                            tempRes.scheduletime = planInfo.Split('$')[1];
                            tempRes.priceratio = double.Parse(planInfo.Split('$')[2]);
                            tempRes.budgetofflinetime = planInfo.Split('$')[3];
                        }                         
                    }
                    else
                    {
                        tempRes.src1 = null;
                    }
                    if (existColumns.ContainsKey("src2"))
                    {
                        tempRes.src2 = pvDataReader["src2"].ToString();
                    }
                    else
                    {
                        tempRes.src2 = null;
                    }
                    if (existColumns.ContainsKey("src3"))
                    {
                        tempRes.src3 = pvDataReader["src3"].ToString();
                    }
                    else
                    {
                        tempRes.src3 = null;
                    }
                    if (existColumns.ContainsKey("uid"))
                    {
                        // uname is set to "--" whenever the uid is 0, -1, not in the user
                        // dictionary, or the dictionary is empty. When the uid column is missing,
                        // uid becomes -1 and uname is not touched.
                        int.TryParse(pvDataReader["uid"].ToString(), out tempRes.uid);
                        if (tempRes.uid != 0 && tempRes.uid != -1 && uDic.uDic.Count != 0)
                        {
                            if (uDic.uDic.ContainsKey(tempRes.uid))
                            {
                                tempRes.uname = uDic.GetUName(tempRes.uid);
                            }
                            else {
                                tempRes.uname =  "--";
                            }
                        }
                        else {
                            tempRes.uname =  "--";
                        }
                    }
                    else
                    {
                        tempRes.uid = -1;
                    }
                    // At every level except IDEA, device is read without checking existColumns, so
                    // the query must return a device column there or the read aborts. An
                    // option.device of 2 forces every row to 2 whatever the column says.
                    if (option.reportStatLevel != ReportOption.STAT_LEVEL.IDEA)
                    {
                        if (option.device == 2)
                        {
                            tempRes.device = 2;
                        }
                        else {
                            int.TryParse(pvDataReader["device"].ToString(), out tempRes.device);
                        }
                    }
                    // When matchtype is missing or unparsable, matchType keeps its initial value;
                    // an unparsable value becomes 0.
                    if (existColumns.ContainsKey("matchtype"))
                    {
                        int.TryParse(pvDataReader["matchtype"].ToString(), out tempRes.matchType);
                    }
                    if (existColumns.ContainsKey("avgbid"))
                    {
                        if (!String.IsNullOrEmpty(pvDataReader["avgbid"].ToString())) double.TryParse(Convert.ToDouble(pvDataReader["avgbid"].ToString()).ToString("F2"), out tempRes.bid);
                    }
                    if (existColumns.ContainsKey("avgqs"))
                    {
                        if (!String.IsNullOrEmpty(pvDataReader["avgqs"].ToString())) double.TryParse(Convert.ToDouble(pvDataReader["avgqs"].ToString()).ToString("F2"), out tempRes.qs);
                    }
                    if (existColumns.ContainsKey("avgmqs"))
                    {
                        if (!String.IsNullOrEmpty(pvDataReader["avgmqs"].ToString())) double.TryParse(Convert.ToDouble(pvDataReader["avgmqs"].ToString()).ToString("F2"), out tempRes.mqs);
                    }
                    if (existColumns.ContainsKey("pause"))
                    {
                        int.TryParse(pvDataReader["pause"].ToString(), out tempRes.pause);
                    }
                    else
                    {
                        // -1 marks a missing pause column. status and srcid below use the same -1
                        // marker, so 0 stays a real parsed value.
                        tempRes.pause = -1;
                    }

                    if (existColumns.ContainsKey("status"))
                    {
                        int.TryParse(pvDataReader["status"].ToString(), out tempRes.status);
                    }
                    else
                    {
                        tempRes.status = -1;
                    }
                    if (existColumns.ContainsKey("srcid"))
                    {
                        int.TryParse(pvDataReader["srcid"].ToString(), out tempRes.revSrcId);
                    }
                    else
                    {
                        tempRes.revSrcId = -1;
                    }
                    if (existColumns.ContainsKey("kwurl"))
                    {
                        tempRes.kwurl = pvDataReader["kwurl"].ToString();
                    }
                    else
                    {
                        // URL fields default to an empty string, not null, when their column is
                        // missing.
                        tempRes.kwurl = "";
                    }
                    if (existColumns.ContainsKey("kwtrackingurl"))
                    {
                        tempRes.kwtrackingurl = pvDataReader["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        tempRes.kwtrackingurl = "";
                    }
                    if (existColumns.ContainsKey("murl"))
                    {
                        tempRes.murl = pvDataReader["murl"].ToString();
                    }
                    else
                    {
                        tempRes.murl = "";
                    }
                    if (existColumns.ContainsKey("mtrackingurl"))
                    {
                        tempRes.mtrackingurl = pvDataReader["mtrackingurl"].ToString();
                    }
                    else
                    {
                        tempRes.mtrackingurl = "";
                    }
                    if (existColumns.ContainsKey("ideaurl"))
                    {
                        tempRes.ideaurl = pvDataReader["ideaurl"].ToString();
                    }
                    else
                    {
                        tempRes.ideaurl = "";
                    }
                    if (existColumns.ContainsKey("mideatrackingurl"))
                    {
                        tempRes.mideatrackingurl = pvDataReader["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        tempRes.mideatrackingurl = "";
                    }
                    if (existColumns.ContainsKey("mideaurl"))
                    {
                        tempRes.mideaurl = pvDataReader["mideaurl"].ToString();
                    }
                    else
                    {
                        tempRes.mideaurl = "";
                    }
                    if (existColumns.ContainsKey("pv"))
                    {
                        // int.TryParse writes 0 on failure, so a NULL or non-numeric count counts
                        // as 0. A missing column also gives 0, which keeps the sums in the merge
                        // below well defined. The same holds for entryvisit, uv, nuv and ip.
                        int.TryParse(pvDataReader["pv"].ToString(), out tempRes.pv);
                    }
                    else
                    {
                        tempRes.pv = 0;
                    }
                    if (existColumns.ContainsKey("entryvisit"))
                    {
                        int.TryParse(pvDataReader["entryvisit"].ToString(), out tempRes.entryvisit);
                    }
                    else
                    {
                        tempRes.entryvisit = 0;
                    }
                    if (existColumns.ContainsKey("uv"))
                    {
                        // The uv column is stored in da_uv; the merge below adds to that same
                        // field.
                        int.TryParse(pvDataReader["uv"].ToString(), out tempRes.da_uv);
                    }
                    else
                    {
                        tempRes.da_uv = 0;
                    }
                    if (existColumns.ContainsKey("nuv"))
                    {
                        int.TryParse(pvDataReader["nuv"].ToString(), out tempRes.nuv);
                    }
                    else
                    {
                        tempRes.nuv = 0;
                    }
                    if (existColumns.ContainsKey("ip"))
                    {
                        int.TryParse(pvDataReader["ip"].ToString(), out tempRes.ip);
                    }
                    else
                    {
                        tempRes.ip = 0;
                    }
                    if (existColumns.ContainsKey("bounce"))
                    {
                        int.TryParse(pvDataReader["bounce"].ToString(), out tempRes.bounce);
                        // The bounce rate is set again below for every row, so whatever is
                        // assigned here is replaced.
                        tempRes.bouncerate = tempRes.entryvisit == 0 ? 0 : tempRes.bounce / tempRes.entryvisit;
                    }
                    else
                    {
                        tempRes.bounce = 0;
                    }
                    // Floating division of bounces by entry visits, for example 3 bounces over 4
                    // entries gives 0.75. It is 0 when there are no entry visits, which also
                    // covers a missing bounce or entryvisit column.
                    tempRes.bouncerate = tempRes.entryvisit == 0 ? 0f : (float)(tempRes.bounce*1.0 / tempRes.entryvisit);
                    if (existColumns.ContainsKey("pagenum"))
                    {
                        Single.TryParse(pvDataReader["pagenum"].ToString(), out tempRes.pagenum);
                    }
                    else
                    {
                        tempRes.pagenum = 0;
                    }

                    // Turns the pagenum column into pages per entry visit, rounded to two decimals
                    // through an F2 round trip. For example 10 pages over 4 entries gives 2.5.
                    // With no entry visits the result is 0. The merge below relies on pagenum
                    // already being a per-entry average.
                    Single.TryParse((tempRes.entryvisit == 0 ? 0 : tempRes.pagenum/tempRes.entryvisit ).ToString("F2"),out tempRes.pagenum);
                    if (existColumns.ContainsKey("avgduration"))
                    {
                        Single.TryParse(pvDataReader["avgduration"].ToString(), out tempRes.avgduration);
                    }
                    else
                    {
                        tempRes.avgduration = 0;
                    }
                    Global.log.Info($"FeedPvRateFormatManager avgduration={tempRes.avgduration}");
                    // avgduration is used as an average already and is only rounded, not divided.
                    // For example 12.3456 becomes 12.35. The log lines on either side record the
                    // value before and after rounding.
                    Single.TryParse(Math.Round((double)tempRes.avgduration,2).ToString(), out tempRes.avgduration);
                    Global.log.Info($"FeedPvRateFormatManager end avgduration={tempRes.avgduration}");

                    if (existColumns.ContainsKey("feedname"))
                    {
                        // Content fields from here to feedurl are null when their column is
                        // missing, like the des fields. A NULL value still gives an empty string.
                        tempRes.feedname = pvDataReader["feedname"].ToString();
                    }
                    else
                    {
                        tempRes.feedname = null;
                    }
                    if (existColumns.ContainsKey("title"))
                    {
                        tempRes.title = pvDataReader["title"].ToString();
                    }
                    else
                    {
                        tempRes.title = null;
                    }
                    if (existColumns.ContainsKey("content"))
                    {
                        tempRes.content = pvDataReader["content"].ToString();
                    }
                    else
                    {
                        tempRes.content = null;
                    }
                    if (existColumns.ContainsKey("pictures1"))
                    {
                        tempRes.pictures1 = pvDataReader["pictures1"].ToString();
                    }
                    else
                    {
                        tempRes.pictures1 = null;
                    }
                    if (existColumns.ContainsKey("pictures2"))
                    {
                        tempRes.pictures2 = pvDataReader["pictures2"].ToString();
                    }
                    else
                    {
                        tempRes.pictures2 = null;
                    }
                    if (existColumns.ContainsKey("pictures3"))
                    {
                        tempRes.pictures3 = pvDataReader["pictures3"].ToString();
                    }
                    else
                    {
                        tempRes.pictures3 = null;
                    }
                    if (existColumns.ContainsKey("feedurl"))
                    {
                        tempRes.feedurl = pvDataReader["feedurl"].ToString();
                    }
                    else
                    {
                        tempRes.feedurl = null;
                    }
                    if (existColumns.ContainsKey("cpm"))
                    {
                        // cpm is rounded to two decimals in the same way as avgbid. A missing
                        // column gives -1, while a NULL value leaves the initial value.
                        if (!String.IsNullOrEmpty(pvDataReader["cpm"].ToString())) double.TryParse(Convert.ToDouble(pvDataReader["cpm"].ToString()).ToString("F2"), out tempRes.cpm);
                    }
                    else
                    {
                        tempRes.cpm = -1;
                    }
                    if (existColumns.ContainsKey("planseid"))
                    {
                        tempRes.planseid = pvDataReader["planseid"].ToString();
                    }
                    else
                    {
                        // Fields from here to sbf fall back to an empty string when their column
                        // is missing.
                        tempRes.planseid = "";
                    }
                    if (existColumns.ContainsKey("unitseid"))
                    {
                        tempRes.unitseid = pvDataReader["unitseid"].ToString();
                    }
                    else
                    {
                        tempRes.unitseid = "";
                    }
                    if (existColumns.ContainsKey("biztype"))
                    {
                        tempRes.biztype = pvDataReader["biztype"].ToString();
                    }
                    else
                    {
                        tempRes.biztype = "";
                    }
                    if (existColumns.ContainsKey("adspec"))
                    {
                        tempRes.adspec = pvDataReader["adspec"].ToString();
                    }
                    else
                    {
                        tempRes.adspec = "";
                    }
                    if (existColumns.ContainsKey("billingtype"))
                    {
                        tempRes.billingtype = pvDataReader["billingtype"].ToString();
                    }
                    else
                    {
                        tempRes.billingtype = "";
                    }
                    
                    if (existColumns.ContainsKey("auditstatus"))
                    {
                        tempRes.auditstatus = pvDataReader["auditstatus"].ToString();
                    }
                    else
                    {
                        tempRes.auditstatus = "";
                    }
                    if (existColumns.ContainsKey("materialstyle"))
                    {
                        tempRes.materialstyle = pvDataReader["materialstyle"].ToString();
                    }
                    else
                    {
                        tempRes.materialstyle = "";
                    }
                    if (existColumns.ContainsKey("apppackage"))
                    {
                        tempRes.apppackage = pvDataReader["apppackage"].ToString();
                    }
                    else
                    {
                        tempRes.apppackage = "";
                    }
                    if (existColumns.ContainsKey("sts"))
                    {
                        tempRes.sts = pvDataReader["sts"].ToString();
                    }
                    else
                    {
                        tempRes.sts = "";
                    }
                    if (existColumns.ContainsKey("sbf"))
                    {
                        tempRes.sbf = pvDataReader["sbf"].ToString();
                    }
                    else
                    {
                        tempRes.sbf = "";
                    }
                    if (existColumns.ContainsKey("price"))
                    {
                        // A price that does not parse as a float is ignored, and price keeps the
                        // value the new record had. Only a missing column sets 0.
                        try
                        {
                            tempRes.price = float.Parse(pvDataReader["price"].ToString());
                        }
                        catch
                        {
                        }

                    }
                    else
                    {
                        tempRes.price = 0;
                    }

                    // The key is built from the option and the record's own fields, so rows with
                    // the same dimensions land on the same entry. The key must be computed after
                    // every field it may read has been filled.
                    tempKey = fdc.GetKey(option, tempRes,true);
                    // An empty dictionary takes the record directly. A non-empty one is checked
                    // for the key first, so a duplicate key never reaches Dic.Add.
                    if(Dic.Count > 0) {
                        if (Dic.ContainsKey(tempKey)) {
                            // Merging changes the stored record in place, including records added
                            // by earlier calls with other SQL. Only the counts and averages below
                            // are combined; every other field keeps the value from the first row
                            // stored under the key.
                            Dic[tempKey].pv = tempRes.pv + Dic[tempKey].pv;
                            // With no entry visits stored yet there is nothing to weight, so the
                            // new row's per-entry values are taken as they are.
                            if (Dic[tempKey].entryvisit == 0) {
                                Dic[tempKey].pagenum = tempRes.pagenum;
                                Dic[tempKey].avgduration = tempRes.avgduration;
                            }
                            else {
                                // Weighted by entry visits, and this must run before entryvisit is
                                // summed below. For example, stored 2.0 pages over 10 entries and
                                // new 4.0 over 30 give (20 + 120) / 40 = 3.5. Average duration is
                                // combined the same way.
                                Dic[tempKey].pagenum = (float)fdc.FloatFormat((Dic[tempKey].entryvisit + tempRes.entryvisit) == 0 ? 0f : (Dic[tempKey].pagenum * Dic[tempKey].entryvisit + tempRes.pagenum * tempRes.entryvisit) / (Dic[tempKey].entryvisit + tempRes.entryvisit), "F2");
                                Dic[tempKey].avgduration = (float)fdc.FloatFormat((Dic[tempKey].entryvisit + tempRes.entryvisit) == 0 ? 0f : (Dic[tempKey].avgduration * Dic[tempKey].entryvisit + tempRes.avgduration * tempRes.entryvisit) / (Dic[tempKey].entryvisit + tempRes.entryvisit), "F2");
                            }
                            // Summed only after both weighted averages above have used the old
                            // stored count.
                            Dic[tempKey].entryvisit = tempRes.entryvisit + Dic[tempKey].entryvisit;
                            Dic[tempKey].da_uv = tempRes.da_uv + Dic[tempKey].da_uv;
                            Dic[tempKey].nuv = tempRes.nuv + Dic[tempKey].nuv;
                            Dic[tempKey].ip = tempRes.ip + Dic[tempKey].ip;
                            Dic[tempKey].bounce = tempRes.bounce + Dic[tempKey].bounce;
                            // Recomputed from the summed bounces and entry visits, not averaged
                            // from the two rates. For example, 3 bounces over 4 entries plus 1
                            // over 6 gives 4 / 10 = 0.4.
                            Dic[tempKey].bouncerate = Dic[tempKey].entryvisit == 0 ? 0f : (float)(Dic[tempKey].bounce * 1.0/Dic[tempKey].entryvisit);
                        }
                        else
                        {
                            Dic.Add(tempKey, tempRes);
                            Global.log.Info("NewReportManager---FeedPvRateFormatManager---当前key名称：" + tempKey + "；数据字典中不存在该key，插入到数据字典中");
                        }
                    }
                    else
                    {
                        Dic.Add(tempKey, tempRes);
                        Global.log.Info("NewReportManager---FeedPvRateFormatManager---当前key名称：" + tempKey + "；数据字典中不存在该key，插入到数据字典中");
                    }
                }
                Global.log.Info("NewReportManager---FeedPvRateFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取收益数据结束-sql=" + sql);
            }
            catch (Exception ex)
            {
                // The exception is logged together with the SQL text and rethrown as it is, so the
                // caller sees the original exception and stack, and Dic may hold the rows merged
                // before the failure.
                Global.log.Error("NewReportManager---FeedPvRateFormatManager---读取处理流量数据抛出异常 sql=" + sql, ex);
                throw;
            }
            finally
            {
                // Closing the reader before the connection matters, because an open reader keeps
                // the connection busy. Both can be null when the failure happens before they are
                // created.
                if (pvDataReader != null) pvDataReader.Close();
                if (mySqlCon != null) mySqlCon.Close();
            }

            Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + ",End sql , fetched data count=" + lineCount);
            // The returned reference is Dic itself, so the caller's dictionary and the result are
            // one object.
            Dic2 = Dic;
            return Dic2;
        }
    }
}
