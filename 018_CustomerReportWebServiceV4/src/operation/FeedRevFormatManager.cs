/*
 * Reads revenue rows for one customer id from a MySQL query and folds them into a caller-supplied
 * dictionary of feed report records keyed by report grouping. Each row becomes a
 * FeedReportDataRes. Fixed columns such as datetime, sumorev and sumrev1..sumrevN are always read,
 * while optional columns are detected by name on the first row and given defaults when absent.
 * Account, user and plan details come from the AccountDic, UDic and PlanDic arguments, and media
 * and channel names come from MediaCache and ChannelCache. FormatDataCreator builds the grouping
 * key and rounds ROI; a row whose key is already present only adds its revenue to the earlier
 * entry.
 */
using System;
using System.Collections.Generic;
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using System.Data.Common;
using MySQLPackage;
using System.Threading;
using FennoRix.Entity;
using CustomerReportWebServiceV4.Cache;
using System.Data;


namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// Keeps no per-call state in fields; each RevFormat call opens and closes its own connection
    /// and reader.
    /// </summary>
    public class FeedRevFormatManager
    {
        /// <summary>
        /// Shared by RevFormat for building keys and rounding ROI.
        /// </summary>
        private FormatDataCreator fdc = new FormatDataCreator();

        public FeedRevFormatManager()
        {
            
        }
        /// <summary>
        /// Dic is changed in place and is also the value returned. Any failure while reading is
        /// logged and rethrown. revNum must not exceed the number of sumrevN columns the query
        /// returns. Otherwise the first row throws.
        /// </summary>
        public Dictionary<string, FeedReportDataRes> RevFormat(string sql, int cid, ReportOption option, Dictionary<string, FeedReportDataRes> Dic, int revNum, AccountDic accountDic, UDic uDic, PlanDic planDic)
        {
            
            Dictionary<string,FeedReportDataRes> result = new Dictionary<string,FeedReportDataRes>();
            // Column names of the result set, filled once from the first row. Each optional field
            // below is read only if its name is here, because the reader's name indexer throws for
            // a column the query did not select.
            Dictionary<string, Boolean> dytable = new Dictionary<string, Boolean>();
            MySqlDataReader dr = null;
            MySqlConnection conn = null;
            int count = 0;
            try
            {
                string tmp = string.Empty;
                Global.log.Info("NewReportManager---FeedRevFormatManager---当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取收益数据");

                // The connection is chosen by cid; it and the reader are closed in the finally
                // block whether reading succeeds or throws.
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);

              

                // An empty result set leaves Dic unchanged and logs a count of 0.
                while (dr.Read())
                {
                    count++;

                    // Column names are the same for every row, so the set is built only while it
                    // is still empty.
                    if (dytable.Count == 0)
                    {
                        for (int ind = 0; ind < dr.FieldCount; ind++)
                        {
                            dytable[dr.GetName(ind)] = true;
                        }
                    }
                    FeedReportDataRes frdr = new FeedReportDataRes();
                    frdr.startDate = option.startDate;
                    frdr.endDate = option.endDate;
                    CommonMethod cm = new CommonMethod();
                    // GetStartAndEnd gets the row's datetime and the option; its first two values
                    // become startDiff and endDiff. The datetime column must be present and
                    // non-null, or the row throws and the whole read stops.
                    frdr.startDiff = cm.GetStartAndEnd(Convert.ToDateTime(dr["datetime"]), option).ToArray()[0];
                    frdr.endDiff = cm.GetStartAndEnd(Convert.ToDateTime(dr["datetime"]), option).ToArray()[1];

                    frdr.cid = cid;

                    frdr.rev = new double[revNum];

                    for (int i = 0; i < revNum; i++)
                    {
                        frdr.rev[i] = 0;
                    }

                    double[] revList = new double[revNum];

                    for (int i = 1; i <= revNum; i++)
                    {
                        string revFieldName = "sumrev" + i;
                        revList[i - 1] = Convert.ToDouble(Convert.ToDouble(dr[revFieldName].ToString()).ToString("F2"));

                    }
                    frdr.rev = revList;


                    frdr.orev = Convert.ToDouble(Convert.ToDouble(dr["sumorev"].ToString()).ToString("F2"));
                    // The check runs after rounding, so a sumorev of -1.004 formats as "-1.00" and
                    // also becomes 0.
                    if (frdr.orev == -1)
                    {
                        frdr.orev = 0;
                    }
                    // If the column exists but is empty, createTime keeps whatever the new record
                    // started with; only a missing column forces DateTime.MinValue.
                    if (dytable.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(dr["createtime"].ToString()))
                        {
                            frdr.createTime = Convert.ToDateTime(dr["createtime"].ToString());
                        }
                    }
                    else
                    {
                        frdr.createTime = DateTime.MinValue;
                    }
                    // Same rule as createtime. updateTime is compared when rows merge, so MinValue
                    // loses to any real time.
                    if (dytable.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(dr["updatetime"].ToString()))
                        {
                            frdr.updateTime = Convert.ToDateTime(dr["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        frdr.updateTime = DateTime.MinValue;
                    }

                    if (dytable.ContainsKey("accid"))
                    {
                        // A value that does not parse leaves accid at 0. An accid of 0 or -1, or
                        // an empty accountDic, skips the name lookup.
                        int.TryParse(dr["accid"].ToString(), out frdr.accid);
                        if (frdr.accid != 0 && frdr.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            frdr.accname = accountDic.GetAccountName(frdr.accid);
                        }
                    }
                    else
                    {
                        frdr.accid = -1;
                        frdr.accname = "--";
                    }
                    Media media = null;
                    FennoRix.Entity.Channel channel = null;
                    // Only a missing accid column gives -1, so a row whose accid parsed to 0 still
                    // goes through the media and channel lookups.
                    if (frdr.accid != -1)
                    {
                        frdr.medialid = accountDic.GetMediaId(frdr.accid);
                        frdr.channelid = accountDic.GetChannelId(frdr.accid);

                        // The caches are keyed by the ids as strings. A miss leaves media or
                        // channel null, and the fixed fallback names below are used.
                        media = MediaCache.GetInstance().Get(frdr.medialid.ToString());
                        channel = ChannelCache.GetInstance().Get(frdr.channelid.ToString());
                    }
                    frdr.medianame = media != null ? media.MediaName : "未知媒体";
                    frdr.channelname = channel != null ? channel.ChannelName : "未知渠道";

                    // Missing descriptive, search-word and source columns become null, but a
                    // missing seid becomes an empty string, so the default differs from field to
                    // field.
                    if (dytable.ContainsKey("des1"))
                    {
                        frdr.des1 = dr["des1"].ToString();
                    }
                    else
                    {
                        frdr.des1 = null;
                    }
                    if (dytable.ContainsKey("des2"))
                    {
                        frdr.des2 = dr["des2"].ToString();
                    }
                    else
                    {
                        frdr.des2 = null;
                    }
                    if (dytable.ContainsKey("des3"))
                    {
                        frdr.des3 = dr["des3"].ToString();
                    }
                    else
                    {
                        frdr.des3 = null;
                    }
                    if (dytable.ContainsKey("des4"))
                    {
                        frdr.des4 = dr["des4"].ToString();
                    }
                    else
                    {
                        frdr.des4 = null;
                    }
                    if (dytable.ContainsKey("des5"))
                    {
                        frdr.des5 = dr["des5"].ToString();
                    }
                    else
                    {
                        frdr.des5 = null;
                    }
                    if (dytable.ContainsKey("searchword"))
                    {
                        frdr.searchword = dr["searchword"].ToString();
                    }
                    else
                    {
                        frdr.searchword = null;
                    }
                    if (dytable.ContainsKey("seid"))
                    {
                        frdr.seid = dr["seid"].ToString();
                    }
                    else
                    {
                        frdr.seid = string.Empty;
                    }
                    if (dytable.ContainsKey("src1"))
                    {
                        frdr.src1 = dr["src1"].ToString();
                        // Plan info is a '$'-separated string whose first four parts fill region
                        // target, schedule time, price ratio and budget offline time; e.g.
                        // "a$b$1.5$c" gives priceratio 1.5. Fewer than four parts, or a
                        // non-numeric third part, throws and aborts the whole read.
                        if (planDic.planDic.ContainsKey(frdr.src1))
                        {
                            var plan = planDic.GetPlanInfo(frdr.src1);
                            frdr.regiontarget = plan.Split('$')[0];
                            frdr.scheduletime = plan.Split('$')[1];
                            frdr.priceratio = double.Parse(plan.Split('$')[2]);
                            frdr.budgetofflinetime = plan.Split('$')[3];
                        }
                    }
                    else
                    {
                        frdr.src1 = null;
                    }
                    if (dytable.ContainsKey("src2"))
                    {
                        frdr.src2 = dr["src2"].ToString();
                    }
                    else
                    {
                        frdr.src2 = null;
                    }
                    if (dytable.ContainsKey("src3"))
                    {
                        frdr.src3 = dr["src3"].ToString();
                    }
                    else
                    {
                        frdr.src3 = null;
                    }

                    // uname becomes "--" when the id does not parse, is 0 or -1, is not in the
                    // dictionary, or the user dictionary is empty. When the uid column is missing,
                    // uid is -1 and uname is not set here.
                    if (dytable.ContainsKey("uid"))
                    {
                        int.TryParse(dr["uid"].ToString(), out frdr.uid);
                        if (frdr.uid != 0 && frdr.uid != -1 && uDic.uDic.Count != 0)
                        {
                            if (uDic.uDic.ContainsKey(frdr.uid))
                            {
                                frdr.uname = uDic.GetUName(frdr.uid);
                            }
                            else
                            {
                                frdr.uname = "--";
                            }
                        }
                        else
                        {
                            frdr.uname = "--";
                        }

                    }
                    else
                    {
                        frdr.uid = -1;
                    }

                    // At every level except IDEA the device column is read without checking
                    // dytable, so those queries must select it unless option.device is 2, which
                    // forces device to 2 for every row. At IDEA level device is not set here.
                    if (option.reportStatLevel != ReportOption.STAT_LEVEL.IDEA)
                    {
                        if (option.device == 2)
                        {
                            frdr.device = 2;
                        }
                        else
                        {
                            int.TryParse(dr["device"].ToString(), out frdr.device);
                        }
                    }
                    if (dytable.ContainsKey("matchtype"))
                    {
                        int.TryParse(dr["matchtype"].ToString(), out frdr.matchType);
                    }
                    if (dytable.ContainsKey("avgbid"))
                    {
                        double.TryParse((Convert.ToDouble(dr["avgbid"].ToString())).ToString("F2"), out frdr.bid);
                    }
                    if (dytable.ContainsKey("avgqs"))
                    {
                        double.TryParse((Convert.ToDouble(dr["avgqs"].ToString())).ToString("F2"), out frdr.qs);
                    }
                    if (dytable.ContainsKey("avgmqs"))
                    {
                        double.TryParse((Convert.ToDouble(dr["avgmqs"].ToString())).ToString("F2"), out frdr.mqs);

                    }
                    // Missing pause, status and srcid columns become -1. revSrcId is later merged
                    // by keeping the larger value, so -1 loses to any non-negative id.
                    if (dytable.ContainsKey("pause"))
                    {
                        int.TryParse(dr["pause"].ToString(), out frdr.pause);
                    }
                    else
                    {
                        frdr.pause = -1;
                    }

                    if (dytable.ContainsKey("status"))
                    {
                        int.TryParse(dr["status"].ToString(), out frdr.status);
                    }
                    else
                    {
                        frdr.status = -1;
                    }

                    if (dytable.ContainsKey("srcid"))
                    {
                        int.TryParse(dr["srcid"].ToString(), out frdr.revSrcId);
                    }
                    else
                    {
                        frdr.revSrcId = -1;
                    }

                    // Missing URL columns become empty strings, not null.
                    if (dytable.ContainsKey("kwurl"))
                    {
                        frdr.kwurl = dr["kwurl"].ToString();
                    }
                    else
                    {
                        frdr.kwurl = "";
                    }
                    if (dytable.ContainsKey("kwtrackingurl"))
                    {
                        frdr.kwtrackingurl = dr["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        frdr.kwtrackingurl = "";
                    }
                    if (dytable.ContainsKey("murl"))
                    {
                        frdr.murl = dr["murl"].ToString();
                    }
                    else
                    {
                        frdr.murl = "";
                    }
                    if (dytable.ContainsKey("mtrackingurl"))
                    {
                        frdr.mtrackingurl = dr["mtrackingurl"].ToString();
                    }
                    else
                    {
                        frdr.mtrackingurl = "";
                    }
                    if (dytable.ContainsKey("ideaurl"))
                    {
                        frdr.ideaurl = dr["ideaurl"].ToString();
                    }
                    else
                    {
                        frdr.ideaurl = "";
                    }

                    if (dytable.ContainsKey("mideaurl"))
                    {
                        frdr.mideaurl = dr["mideaurl"].ToString();
                    }
                    else
                    {
                        frdr.mideaurl = "";
                    }
                    if (dytable.ContainsKey("mideatrackingurl"))
                    {
                        frdr.mideatrackingurl = dr["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        frdr.mideatrackingurl = "";
                    }
                    if (dytable.ContainsKey("ideatrackingurl"))
                    {
                        frdr.ideatrackingurl = dr["ideatrackingurl"].ToString();
                    }
                    else
                    {
                        frdr.ideatrackingurl = "";
                    }

                #region feed
                    // Missing feed text columns become null and a missing cpm becomes -1. Like the
                    // averages above, a present but empty cpm throws.
                    if (dytable.ContainsKey("feedname"))
                    {
                        frdr.feedname = dr["feedname"].ToString();
                    }
                    else
                    {
                        frdr.feedname = null;
                    }


                    if (dytable.ContainsKey("title"))
                    {
                        frdr.title = dr["title"].ToString();
                    }
                    else
                    {
                        frdr.title = null;
                    }

                    if (dytable.ContainsKey("content"))
                    {
                        frdr.content = dr["content"].ToString();
                    }
                    else
                    {
                        frdr.content = null;
                    }
                    if (dytable.ContainsKey("pictures1"))
                    {
                        frdr.pictures1 = dr["pictures1"].ToString();
                    }
                    else
                    {
                        frdr.pictures1 = null;
                    }

                    if (dytable.ContainsKey("pictures2"))
                    {
                        frdr.pictures2 = dr["pictures2"].ToString();
                    }
                    else
                    {
                        frdr.pictures2 = null;
                    }

                    if (dytable.ContainsKey("pictures3"))
                    {
                        frdr.pictures3 = dr["pictures3"].ToString();
                    }
                    else
                    {
                        frdr.pictures3 = null;
                    }

                    if (dytable.ContainsKey("feedurl"))
                    {
                        frdr.feedurl = dr["feedurl"].ToString();
                    }
                    else
                    {
                        frdr.feedurl = null;
                    }

                    if (dytable.ContainsKey("cpm"))
                    {
                        double.TryParse((Convert.ToDouble(dr["cpm"].ToString())).ToString("F2"), out frdr.cpm);
                    }
                    else
                    {
                        frdr.cpm = -1;
                    }

                #endregion


                    // Plan and unit ids and the other ad attributes below fall back to empty
                    // strings.
                    if (dytable.ContainsKey("planseid"))
                    {
                        frdr.planseid = dr["planseid"].ToString();
                    }
                    else
                    {
                        frdr.planseid = "";
                    }

                    if (dytable.ContainsKey("unitseid"))
                    {
                        frdr.unitseid = dr["unitseid"].ToString();
                    }
                    else
                    {
                        frdr.unitseid = "";
                    }

                    if (dytable.ContainsKey("biztype"))
                    {
                        frdr.biztype = dr["biztype"].ToString();
                    }
                    else
                    {
                        frdr.biztype = "";
                    }

                    if (dytable.ContainsKey("adspec"))
                    {
                        frdr.adspec = dr["adspec"].ToString();
                    }
                    else
                    {
                        frdr.adspec = "";
                    }

                    if (dytable.ContainsKey("billingtype"))
                    {
                        frdr.billingtype = dr["billingtype"].ToString();
                    }
                    else
                    {
                        frdr.billingtype = "";
                    }

                    if (dytable.ContainsKey("auditstatus"))
                    {
                        frdr.auditstatus = dr["auditstatus"].ToString();
                    }
                    else
                    {
                        frdr.auditstatus = "";
                    }

                    if (dytable.ContainsKey("materialstyle"))
                    {
                        frdr.materialstyle = dr["materialstyle"].ToString();
                    }
                    else
                    {
                        frdr.materialstyle = "";
                    }

                    if (dytable.ContainsKey("apppackage"))
                    {
                        frdr.apppackage = dr["apppackage"].ToString();
                    }
                    else
                    {
                        frdr.apppackage = "";
                    }

                    if (dytable.ContainsKey("sts"))
                    {
                        frdr.sts = dr["sts"].ToString();
                    }
                    else
                    {
                        frdr.sts = "";
                    }

                    if (dytable.ContainsKey("sbf"))
                    {
                        frdr.sbf = dr["sbf"].ToString();
                    }
                    else
                    {
                        frdr.sbf = "";
                    }

                    // The empty catch ignores a price that does not parse, so price keeps the
                    // value the new record started with; only a missing column sets 0.
                    if (dytable.ContainsKey("price"))
                    {
                        try
                        {
                            frdr.price = float.Parse(dr["price"].ToString());
                        }
                        catch { }
                    }
                    else
                    {
                        frdr.price = 0f;
                    }

                    // GetKey, given the option, the new record and true, returns the grouping key.
                    // Rows that produce the same key are merged into one entry below.
                    string key = fdc.GetKey(option, frdr, true);                    

                    // Whether Dic is empty or just lacks the key, the new record is added as it
                    // is. An existing entry keeps its own fields and takes only the sums and
                    // maxima below, so the new row's names, URLs and other fields are dropped.
                    if (Dic.Count > 0)
                    {
                        if (Dic.ContainsKey(key))
                        {
                            Dic[key].orev = Dic[key].orev + frdr.orev;
                            // ROI is recomputed from the summed orev and the entry's cost, which
                            // this method never changes. A cost of 0 gives ROI 0; orev 30 over
                            // cost 12 gives 2.5.
                            Dic[key].roi = fdc.FloatFormat(Dic[key].cost == 0 ? 0 : Dic[key].orev / Dic[key].cost, "F2");

                            Dic[key].revSrcId = Dic[key].revSrcId > frdr.revSrcId ? Dic[key].revSrcId : frdr.revSrcId;

                            // uv and arrive are not read from the row, so these sums add whatever
                            // the new record holds for them.
                            Dic[key].uv = frdr.uv + Dic[key].uv;
                            Dic[key].arrive = frdr.arrive + Dic[key].arrive;
                            Dic[key].updateTime = frdr.updateTime > Dic[key].updateTime ? frdr.updateTime : Dic[key].updateTime;



                            // srevList points to the existing rev array when there is one, so the
                            // sums are written into that array in place. A new array is used only
                            // when the entry had no rev.
                            double[] srevList = new double[revNum];

                            if (Dic[key].rev != null)
                            {
                                srevList = Dic[key].rev;
                            }

                            // Each index is summed on its own. If the existing array is shorter
                            // than revNum, the out-of-range index is logged and skipped and the
                            // other sums still complete. E.g. existing [1.5, 2] plus row [0.5, 1]
                            // gives [2, 3].
                            for (int i = 0; i < revNum; i++)
                            {
                                try
                                {
                                    srevList[i] = (Dic[key].rev != null) ? (Dic[key].rev[i] + frdr.rev[i]) : frdr.rev[i];
                                   
                                }
                                catch (Exception ex)
                                {
                                    Global.log.Error("NewReportManager---FeedRevFormatManager--rev:--读取处理收益数据抛出异常 sql=" + sql, ex);
                                }

                            }
                            Dic[key].rev = srevList;
                        }
                        else
                        {
                            Dic.Add(key, frdr);
                        }
                    }
                    else
                    {
                        Dic.Add(key, frdr);
                    }
                }
                Global.log.Info("NewReportManager---FeedRevFormatManager---当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取收益数据结束");

            }
            catch (Exception ex)
            {
                // A failure in any row ends the read. Rows merged before it stay in Dic because
                // Dic is changed in place.
                Global.log.Error("NewReportManager---FeedRevFormatManager---读取处理收益数据抛出异常 sql=" + sql, ex);
                throw;

            }
            finally
            {
                // The reader is closed before the connection it uses.
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }

            }
            // count covers every row read, whether merged or added, and is logged only when no
            // exception occurred.
            Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + ",End sql , fetched data count=" + count);
            result = Dic;
            return result;
        }
    }
}
