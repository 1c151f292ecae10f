/*
 * Reads cost rows for one cid from MySQL with the given SQL and merges them into the caller's
 * report dictionary. Each row becomes a GdtReportDataRes. A column that is absent from the result
 * set gets a default value, and names come from the passed account, uid and plan dictionaries and
 * from the media and channel caches. Rows are keyed by fdc.GetKey. A new key stores the row, and a
 * repeated key adds its counts to the stored entry and recomputes the ratios. The reader and
 * connection are closed in finally, and read errors are logged and rethrown.
 */
using FennoRix.Entity;
using CustomerReportWebServiceV4.Cache;
using CustomerReportWebServiceV4.entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// 消费报表，根据SQL获取数据，生成不同报表数据
    /// </summary>
    public class GdtCostFormatManager
    {
        /// <summary>
        /// Shared by every call on this instance: it builds the merge key for each row and rounds
        /// the recomputed ratios.
        /// </summary>
        FormatDataCreator fdc = new FormatDataCreator();

        /// <summary>
        /// 构造函数
        /// </summary>
        public GdtCostFormatManager()
        {

        }
        /// <summary>
        /// 获取所有消费数据
        /// </summary>
        /// <param name="sql">sql</param>
        /// <param name="cid">cid</param>
        /// <param name="option">报表选项</param>
        public Dictionary<string, GdtReportDataRes> CostFormat(string sql, int cid, ReportOption option, Dictionary<string, GdtReportDataRes> Dic, int revNum, AccountDic accountDic, UDic uDic, PlanDic planDic)
        {
            DateTime start = DateTime.Now;
            Dictionary<string, GdtReportDataRes> dicCost = new Dictionary<string, GdtReportDataRes>();
            // Holds the result set's column names, used as a set. Lookups go through the default
            // string comparer, so names must match exactly, for example "totalCPC".
            Dictionary<string, bool> columnList = new Dictionary<string, bool>();
            MySql.Data.MySqlClient.MySqlDataReader dr = null;
            //连接消费数据库
            MySql.Data.MySqlClient.MySqlConnection connCost = null;
            int num = 0; List<GdtReportDataRes> test = new List<GdtReportDataRes>();
            try
            {
                Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取消费报表数据");
                // The connection is opened for the cid's own database, so the SQL runs against
                // that customer's data.
                connCost = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(cid);
                dr = MySQLPackage.MySqlHelperBase.ExcuteReader(connCost, CommandType.Text, sql);
                while (dr.Read())
                {
                    num++;
                    #region
                    // The column set is filled only on the first row because every row of one
                    // result set has the same columns. If the result set is empty, the body never
                    // runs and Dic comes back unchanged.
                    if (columnList.Count == 0)
                        for (int i = 0; i < dr.FieldCount; i++)
                        {
                            columnList[dr.GetName(i)] = true;
                        }
                    GdtReportDataRes tmp = new GdtReportDataRes();
                    tmp.startDate = option.startDate;
                    tmp.endDate = option.endDate;
                    CommonMethod cm = new CommonMethod();
                    // Element 0 of GetStartAndEnd becomes startDiff and element 1 becomes endDiff,
                    // both from the row's datetime. The datetime column is required; reading it
                    // when it is absent throws into the outer catch.
                    tmp.startDiff = cm.GetStartAndEnd(Convert.ToDateTime(dr["datetime"]), option).ToArray()[0];
                    tmp.endDiff = cm.GetStartAndEnd(Convert.ToDateTime(dr["datetime"]), option).ToArray()[1];
                    tmp.cid = cid;
                    // One zeroed slot is created per revenue index. A revNum of 0 gives an empty
                    // array.
                    tmp.rev = new double[revNum];
                    for (int i = 0; i < revNum; i++)
                    {
                        tmp.rev[i] = 0;
                    }
                    // If createtime is present but empty, the field keeps the value the new object
                    // started with. Only a missing column sets DateTime.MinValue.
                    if (columnList.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(dr["createtime"].ToString()))
                        {
                            tmp.createTime = Convert.ToDateTime(dr["createtime"].ToString());
                        }
                    }
                    else
                    {
                        tmp.createTime = DateTime.MinValue;
                    }
                    if (columnList.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(dr["updatetime"].ToString()))
                        {
                            tmp.updateTime = Convert.ToDateTime(dr["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        tmp.updateTime = DateTime.MinValue;
                    }

                    if (columnList.ContainsKey("accid"))
                    {
                        // A value that fails to parse leaves accid at 0. An accid of 0 or -1, or
                        // an empty account dictionary, skips the name lookup.
                        int.TryParse(dr["accid"].ToString(), out tmp.accid);
                        if (tmp.accid != 0 && tmp.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            tmp.accname = accountDic.GetAccountName(tmp.accid);
                        }

                    }
                    else
                    {
                        tmp.accid = -1;
                        tmp.accname = "--";
                    }
                    Media xzmType = null;
                    Channel xzmChannel = null;
                    // Only -1, meaning the column is missing, skips the media and channel lookup;
                    // an accid of 0 is still looked up. A cache miss falls back to the
                    // unknown-media and unknown-channel names below.
                    if (tmp.accid != -1)
                    {
                        tmp.medialid = accountDic.GetMediaId(tmp.accid);
                        tmp.channelid = accountDic.GetChannelId(tmp.accid);
                        xzmType = MediaCache.GetInstance().Get(tmp.medialid.ToString());
                        xzmChannel = ChannelCache.GetInstance().Get(tmp.channelid.ToString());
                    }
                    tmp.medianame = xzmType == null ? "未知媒体" : xzmType.MediaName;
                    tmp.channelname = xzmChannel == null ? "未知渠道" : xzmChannel.ChannelName;

                    // sumclick and sumimpression are required columns. Text that cannot be parsed
                    // as an integer becomes 0.
                    int.TryParse(dr["sumclick"].ToString(), out tmp.click);
                    int.TryParse(dr["sumimpression"].ToString(), out tmp.imp);
                    // When option.device is 2, every row is marked device 2 and the device column
                    // is never read. Any other option value needs that column.
                    if (option.device == 2)
                    {
                        tmp.device = 2;
                    }
                    else
                    {
                        int.TryParse(dr["device"].ToString(), out tmp.device);
                    }
                    double.TryParse((Convert.ToDouble(dr["sumcost"].ToString()).ToString("F2")), out tmp.cost);
                    // A cpc of -1 marks a result set without totalCPC. It stays -1 unless a later
                    // row with the same key triggers the merge recomputation.
                    if (columnList.ContainsKey("totalCPC"))
                    {
                        double.TryParse((Convert.ToDouble(dr["totalCPC"].ToString()).ToString("F2")), out tmp.cpc);
                    }
                    else
                    {
                        tmp.cpc = -1;
                    }

                    // avgposition is required and gets the same two-decimal rounding as cost.
                    double.TryParse((Convert.ToDouble(dr["avgposition"].ToString()).ToString("F2")), out tmp.position);
                    // uname becomes "--" when uid is 0 or -1, when the uid dictionary is empty, or
                    // when the uid is not in it. When the column is missing, uid is -1 and uname
                    // is not assigned here.
                    if (columnList.ContainsKey("uid"))
                    {
                        int.TryParse(dr["uid"].ToString(), out tmp.uid);
                        if (tmp.uid != 0 && tmp.uid != -1 && uDic.uDic.Count != 0)
                        {
                            if (uDic.uDic.ContainsKey(tmp.uid))
                            {
                                tmp.uname = uDic.GetUName(tmp.uid);
                            }
                            else
                            {
                                tmp.uname = "--";
                            }

                        }
                        else
                        {
                            tmp.uname = "--";
                        }
                    }
                    else
                    {
                        tmp.uid = -1;

                    }
                    // A missing uidcount column counts as 0, so summing on merge still works.
                    if (columnList.ContainsKey("uidcount"))
                    {
                        int.TryParse(dr["uidcount"].ToString(), out tmp.uidCount);
                    }
                    else
                    {
                        tmp.uidCount = 0;
                    }
                    if (columnList.ContainsKey("matchtype"))
                    {
                        int.TryParse(dr["matchtype"].ToString(), out tmp.matchType);
                    }
                    else
                    {
                        tmp.matchType = -1;
                    }

                    // A missing des column gives null, while a missing URL column further down
                    // gives "" and a missing seid gives string.Empty.
                    if (columnList.ContainsKey("des1"))
                    {
                        tmp.des1 = dr["des1"].ToString();
                    }
                    else
                    {
                        tmp.des1 = null;
                    }
                    if (columnList.ContainsKey("des2"))
                    {
                        tmp.des2 = dr["des2"].ToString();
                    }
                    else
                    {
                        tmp.des2 = null;
                    }
                    if (columnList.ContainsKey("des3"))
                    {
                        tmp.des3 = dr["des3"].ToString();
                    }
                    else
                    {
                        tmp.des3 = null;
                    }
                    if (columnList.ContainsKey("des4"))
                    {
                        tmp.des4 = dr["des4"].ToString();
                    }
                    else
                    {
                        tmp.des4 = null;
                    }
                    if (columnList.ContainsKey("des5"))
                    {
                        tmp.des5 = dr["des5"].ToString();
                    }
                    else
                    {
                        tmp.des5 = null;
                    }
                    if (columnList.ContainsKey("src1"))
                    {
                        tmp.src1 = dr["src1"].ToString();
                        // Plan info is found by src1 and split on '$' into region target, schedule
                        // time, price ratio and budget offline time, so "a$b$1.5$c" yields a, b,
                        // 1.5 and c. Fewer than four parts or a non-numeric third part throws. The
                        // error is logged and the row is kept with whatever fields were already
                        // set.
                        if (planDic.planDic.ContainsKey(tmp.src1))
                        {
                            string planInfo = planDic.GetPlanInfo(tmp.src1);
                            try
                            {
                                tmp.regiontarget = planInfo.Split('$')[0];
                                tmp.scheduletime = planInfo.Split('$')[1];
                                tmp.priceratio = double.Parse(planInfo.Split('$')[2]);
                                tmp.budgetofflinetime = planInfo.Split('$')[3];
                            }
                            catch (Exception ex)
                            {
                                Global.log.Error("NewReportManager---GdtCostFormatManager---double.Parse异常 planInfo=" + planInfo, ex);
                            }
                        }
                    }
                    else
                    {
                        tmp.src1 = null;
                    }
                    if (columnList.ContainsKey("src2"))
                    {
                        tmp.src2 = dr["src2"].ToString();
                    }
                    else
                    {
                        tmp.src2 = null;
                    }
                    if (columnList.ContainsKey("src3"))
                    {
                        tmp.src3 = dr["src3"].ToString();
                    }
                    else
                    {
                        tmp.src3 = null;
                    }
                    if (columnList.ContainsKey("ukey"))
                    {
                        tmp.ukey = dr["ukey"].ToString();
                    }
                    else
                    {
                        tmp.ukey = null;
                    }
                    if (columnList.ContainsKey("seid"))
                    {
                        tmp.seid = dr["seid"].ToString();
                    }
                    else
                    {
                        tmp.seid = string.Empty;
                    }
                    // avgbid, avgqs and avgmqs have no else branch, so when they are missing the
                    // fields keep the new object's starting values.
                    if (columnList.ContainsKey("avgbid"))
                    {

                        double.TryParse((Convert.ToDouble(dr["avgbid"].ToString()).ToString("F2")), out tmp.bid);
                    }
                    if (columnList.ContainsKey("avgqs"))
                    {

                        double.TryParse((Convert.ToDouble(dr["avgqs"].ToString()).ToString("F2")), out tmp.qs);
                    }
                    if (columnList.ContainsKey("avgmqs"))
                    {

                        double.TryParse((Convert.ToDouble(dr["avgmqs"].ToString()).ToString("F2")), out tmp.mqs);
                    }
                    // A missing pause or status column is marked with -1.
                    if (columnList.ContainsKey("pause"))
                    {
                        int.TryParse(dr["pause"].ToString(), out tmp.pause);
                    }
                    else
                    {
                        tmp.pause = -1;
                    }
                    if (columnList.ContainsKey("status"))
                    {
                        int.TryParse(dr["status"].ToString(), out tmp.status);
                    }
                    else
                    {
                        tmp.status = -1;
                    }

                    if (columnList.ContainsKey("kwurl"))
                    {
                        tmp.kwurl = dr["kwurl"].ToString();
                    }
                    else
                    {
                        tmp.kwurl = "";
                    }
                    if (columnList.ContainsKey("murl"))
                    {
                        tmp.murl = dr["murl"].ToString();
                    }
                    else
                    {
                        tmp.murl = "";
                    }
                    if (columnList.ContainsKey("kwtrackingurl"))
                    {
                        tmp.kwtrackingurl = dr["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        tmp.kwtrackingurl = "";
                    }
                    if (columnList.ContainsKey("mtrackingurl"))
                    {
                        tmp.mtrackingurl = dr["mtrackingurl"].ToString();
                    }
                    else
                    {
                        tmp.mtrackingurl = "";
                    }
                    if (columnList.ContainsKey("ideaurl"))
                    {
                        tmp.ideaurl = dr["ideaurl"].ToString();
                    }
                    else
                    {
                        tmp.ideaurl = "";
                    }
                    if (columnList.ContainsKey("ideatrackingurl"))
                    {
                        tmp.ideatrackingurl = dr["ideatrackingurl"].ToString();
                    }
                    else
                    {
                        tmp.ideatrackingurl = "";
                    }
                    if (columnList.ContainsKey("mideaurl"))
                    {
                        tmp.mideaurl = dr["mideaurl"].ToString();
                    }
                    else
                    {
                        tmp.mideaurl = "";
                    }
                    if (columnList.ContainsKey("mideatrackingurl"))
                    {
                        tmp.mideatrackingurl = dr["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        tmp.mideatrackingurl = "";
                    }
                    // A cpm of -1 marks a result set without a cpm column. A merge on the same key
                    // replaces it with a value computed from cost and imp.
                    if (columnList.ContainsKey("cpm"))
                    {
                        double.TryParse((Convert.ToDouble(dr["cpm"].ToString()).ToString("F2")), out tmp.cpm);
                    }
                    else
                    {
                        tmp.cpm = -1;
                    }
                    // sumconversion and sumdownload are required. Their values are summed on
                    // merge.
                    int.TryParse(dr["sumconversion"].ToString(), out tmp.conversion);
                    int.TryParse(dr["sumdownload"].ToString(), out tmp.download);
                    if (columnList.ContainsKey("ad1seid"))
                    {
                        tmp.ad1seid = dr["ad1seid"].ToString();
                    }
                    else
                    {
                        tmp.ad1seid = "";
                    }

                    if (columnList.ContainsKey("ad2seid"))
                    {
                        tmp.ad2seid = dr["ad2seid"].ToString();
                    }
                    else
                    {
                        tmp.ad2seid = "";
                    }

                    if (columnList.ContainsKey("ad3seid"))
                    {
                        tmp.ad3seid = dr["ad3seid"].ToString();
                    }
                    else
                    {
                        tmp.ad3seid = "";
                    }
                    #endregion
                    //初始化key值
                    string key = fdc.GetKey(option, tmp, true);
                    // Rows with the same key are combined into one entry. A key not yet present,
                    // including the first row when Dic is empty, is stored as is; the row object
                    // itself becomes the dictionary entry.
                    if (Dic.Count > 0)
                    {
                        if (Dic.ContainsKey(key))
                        {
                            // Only uidCount, cost, click, imp, conversion and download are summed.
                            // Fields such as position, bid and the names keep the first row's
                            // values for that key.
                            Dic[key].uidCount = Dic[key].uidCount + tmp.uidCount;
                            Dic[key].cost = Dic[key].cost + tmp.cost;
                            Dic[key].click = Dic[key].click + tmp.click;
                            Dic[key].imp = Dic[key].imp + tmp.imp;
                            // The ratios are recomputed from the summed totals rather than
                            // averaged. For example, click 10 with cost 20 merged with click 30
                            // with cost 40 gives 60 / 40 = 1.50. With imp summing to 1000, ctr is
                            // 40 / 1000 = 0.0400. A zero denominator gives 0.
                            Dic[key].cpc = fdc.FloatFormat((Dic[key].click == 0 ? 0 : (Dic[key].cost / Dic[key].click)), "F2");
                            Dic[key].ctr = fdc.FloatFormat((Dic[key].imp == 0 ? 0 : ((double)Dic[key].click / (double)Dic[key].imp)), "F4");
                            // roi uses the stored entry's orev, which this method never changes,
                            // divided by the summed cost.
                            Dic[key].roi = fdc.FloatFormat((Dic[key].cost == 0 ? 0 : (Dic[key].orev / Dic[key].cost)), "F2");
                            // updateTime keeps the later of the stored value and the row's value.
                            Dic[key].updateTime = tmp.updateTime > Dic[key].updateTime ? tmp.updateTime : Dic[key].updateTime;
                            // This multiplies cost by 1000 and divides by imp. For example, cost 10 with 100
                            // impressions gives 10000 / 100, which is 100.00.
                            Dic[key].cpm = fdc.FloatFormat((Dic[key].imp == 0 ? 0 : (Dic[key].cost * 1000d / Dic[key].imp)), "F2");
                            Dic[key].conversion = Dic[key].conversion + tmp.conversion;
                            Dic[key].download = Dic[key].download + tmp.download;
                        }
                        else
                        {
                            Dic.Add(key, tmp);
                        }
                    }
                    else
                    {
                        Dic.Add(key, tmp);
                    }


                }
                Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取消费数据结束");
                dr.Close();
            }
            catch (Exception ex)
            {
                Global.log.Error("NewReportManager---GdtCostFormatManager---读取处理消费数据抛出异常 sql=" + sql, ex);
                // The bare throw passes the original exception and stack to the caller after it is
                // logged; finally still runs.
                throw;
            }
            finally
            {

                // Runs on both the success and the failure path, closing the reader before the
                // connection it reads from.
                if (dr != null)
                    dr.Close();
                if (connCost != null)
                    connCost.Close();
            }
            // The returned dictionary is the caller's Dic instance itself, updated in place. num
            // counts rows read, not distinct keys.
            dicCost = Dic;
            Global.log.Info("NewReportManager---GdtCostFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "读取处理消费数据结束，获得结果count=" + num);
            return dicCost;
        }
    }
}
