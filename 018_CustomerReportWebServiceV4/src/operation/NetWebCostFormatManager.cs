/*
 * Reads one customer's cost-report rows from that customer's MySQL connection and folds them into
 * the caller's dictionary of report rows. CostFormat runs the given SQL and turns each row into a
 * NetReportDataRes. Columns that a query may leave out are detected from the first row's names and
 * filled with sentinel values when absent. Account, media, channel and plan names come from the
 * passed lookup dictionaries and the media and channel caches. NetFormatDataCreator builds each
 * row's key and formats ratios. Rows that share a key are summed into one entry, and the same
 * dictionary comes back to the caller.
 */
using FennoRix.Entity;
using FennoRix.Util;
using CustomerReportWebServiceV4.Cache;
using CustomerReportWebServiceV4.entity;
using MySQLPackage;
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using System.Threading;
namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// 构造请求消费操作类
    /// </summary>
    public class NetWebCostFormatManager
    {

        /// <summary>
        /// Shared by every CostFormat call on this instance; it builds the grouping key for each
        /// row and rounds the recomputed ratios on merged entries.
        /// </summary>
        NetFormatDataCreator fdc = new NetFormatDataCreator();
        public NetWebCostFormatManager()
        { 
        }


        /// <summary>
        /// Mutates and returns the passed Dic. revNum sets the length of each row's rev array,
        /// isADXReport switches cost precision between 5 and 2 decimals, and isLuKw is only
        /// forwarded to key building. The sql result must include datetime, sumclick,
        /// sumimpression, sumcost and avgposition, because these are read without a presence check.
        /// </summary>
        public Dictionary<string, NetReportDataRes> CostFormat(
            string sql, 
            int cid, 
            NetReportOption option,
            Dictionary<string, NetReportDataRes> Dic, 
            int revNum, 
            AccountDic accountDic, 
            PlanWebDic planWebDic, 
            bool isADXReport, bool isLuKw)
        {
            Dictionary<string, NetReportDataRes> returnDic = new Dictionary<string, NetReportDataRes>(); 
            // Holds the column names of the result set, filled once from the first row. Lookups
            // use the default case-sensitive comparer, so names must match exactly, including the
            // mixed-case totalCPC.
            Dictionary<string, bool> dbFields = new Dictionary<string, bool>();
            
            MySqlDataReader reader = null;
            MySqlConnection conn = null;
            // Counts raw rows read, not distinct keys, and is only used in the final log line.
            int ct = 0;
            List<NetReportDataRes> items = new List<NetReportDataRes>();
            try
            {
                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取消费报表数据,isADXReport=" + isADXReport);

                // Each call opens its own connection for the given cid, and the finally block
                // closes it.
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);
                while (reader.Read())
                {
                    ct++;
                    // Column names are the same for every row, so they are gathered only on the
                    // first pass. An empty result never enters the loop and leaves Dic untouched.
                    if (dbFields.Count == 0)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            dbFields[reader.GetName(i)] = true;
                        }
                    }

                    NetReportDataRes item = new NetReportDataRes();
                    item.startDate = option.startDate;
                    item.endDate = option.endDate;
                    var Tool = new CommonMethod();
                    // startDiff and endDiff are elements 0 and 1 of what GetStartAndEnd returns
                    // for this row's datetime and the report option. A result without a datetime
                    // column makes the reader indexer throw, and that failure reaches the catch
                    // block.
                    item.startDiff = Tool.GetStartAndEnd(Convert.ToDateTime(reader["datetime"]), option).ToArray()[0];
                    item.endDiff = Tool.GetStartAndEnd(Convert.ToDateTime(reader["datetime"]), option).ToArray()[1];

                    item.cid = cid;
                    // One revenue slot per revNum, each starting at zero; nothing in this method
                    // fills them.
                    item.rev = new double[revNum];
                    for (int i = 0; i < revNum; i++)
                    {
                        item.rev[i] = 0;
                    }

                    // createTime
                    if (dbFields.ContainsKey("createtime"))
                    {
                        // A present but NULL createtime reads as an empty string and leaves
                        // createTime as the new item set it. Only a missing column forces
                        // DateTime.MinValue.
                        if (!string.IsNullOrEmpty(reader["createtime"].ToString()))
                        {
                            item.createTime = Convert.ToDateTime(reader["createtime"].ToString());
                        }
                    }
                    else
                    {
                        item.createTime = DateTime.MinValue;
                    }

                    // updateTime
                    if (dbFields.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(reader["updatetime"].ToString()))
                        {
                            item.updateTime = Convert.ToDateTime(reader["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        item.updateTime = DateTime.MinValue;
                    }

                    // accid
                    if (dbFields.ContainsKey("accid"))
                    {
                        // A value that does not parse leaves accid at 0. The name lookup is
                        // skipped for 0, for -1 and when the account dictionary is empty, so
                        // accname then keeps its initial value.
                        Int32.TryParse(reader["accid"].ToString(), out item.accid);
                        if (item.accid != 0 && item.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            item.accname = accountDic.GetAccountName(item.accid);
                        }
                    }
                    else
                    {
                        // -1 means the query has no account column. The check below relies on it
                        // to skip the media and channel lookups.
                        item.accid = -1;
                        item.accname = "--";
                    }
                    //从account关系获取媒体id和渠道ID
                    Media tempMedia = null;
                    FennoRix.Entity.Channel tempChannel = null;
                    // accid 0, from an unparsable value, still goes through the lookups. The cache
                    // keys are the ids as strings.
                    if (item.accid != -1)
                    {
                         item.medialid = accountDic.GetMediaId(item.accid);
                        item.channelid = accountDic.GetChannelId(item.accid);
                         tempMedia = MediaCache.GetInstance().Get(item.medialid.ToString());
                         tempChannel = ChannelCache.GetInstance().Get(item.channelid.ToString());
                    }
                    // When there is no account column or no cache entry, the placeholder names are
                    // used.
                    item.medianame = tempMedia == null ? "未知媒体" : tempMedia.MediaName;

                    item.channelname = tempChannel == null ? "未知渠道" : tempChannel.ChannelName;

                    // click
                    Int32.TryParse(reader["sumclick"].ToString(), out item.click);

                    // imp
                    Int32.TryParse(reader["sumimpression"].ToString(), out item.imp);

                    // cost
                    Double.TryParse(reader["sumcost"].ToString(), out item.cost);
                    // For ADX, a positive cost below 0.00001 is raised to 0.00001 so it survives
                    // five-decimal rounding; for example 0.000003 becomes 0.00001. Other costs are
                    // re-read and rounded to five places, so 1.234567 becomes 1.23457.
                    if (isADXReport)
                    {
                        if (item.cost > 0 && item.cost < 0.00001)
                        {
                            item.cost = 0.00001;
                        }
                        else
                        {
                            var cost = reader["sumcost"].ToString();
                            try
                            {
                                // If GetDouble fails, for example on a NULL sumcost, the exception
                                // is only logged. cost then keeps the value from the earlier
                                // TryParse, and the raw text captured above goes into the log.
                                Double.TryParse(reader.GetDouble("sumcost").ToString("F5"), out item.cost);
                            }
                            catch (Exception ex)
                            {
                                Global.log.Info("CostFormat item.cost=" + item.cost + ",cost=" + cost, ex);
                            }
                        }
                    }
                    else
                    {
                        Double.TryParse(Convert.ToDouble(reader["sumcost"].ToString()).ToString("F2"), out item.cost);
                    }
                    // cpc
                    if (dbFields.ContainsKey("totalCPC"))
                    {
                        Double.TryParse(Convert.ToDouble(reader["totalCPC"].ToString()).ToString("F2"), out item.cpc);
                    }
                    else
                    {
                        // -1 marks that there is no per-row CPC column. A merge below overwrites
                        // it with cost divided by clicks.
                        item.cpc = -1;
                    }

                    // position
                    Double.TryParse(Convert.ToDouble(reader["avgposition"].ToString()).ToString("F2"), out item.position);

                    // matchType
                    if (dbFields.ContainsKey("matchtype"))
                    {
                        Int32.TryParse(reader["matchtype"].ToString(), out item.matchType);
                    }
                    else
                    {
                        item.matchType = -1;
                    }

                    if (dbFields.ContainsKey("des1"))
                    {
                        item.des1 = reader["des1"].ToString();
                    }
                    else
                    {
                        //ADX展位报表  没有计划名 可以根据计划ID
                        if (string.IsNullOrEmpty(item.des1) && dbFields.ContainsKey("src1"))
                        {
                            var id = reader["src1"].ToString();
                            item.des1 = planWebDic.GetPlanName(id);
                        }
                        else
                            item.des1 = null;
                    }

                    // des2 to des5, src1 to src3 and ukey all follow this pattern: text when the
                    // column exists (a DBNull gives an empty string) and null when it does not.
                    if (dbFields.ContainsKey("des2"))
                    {
                        item.des2 = reader["des2"].ToString();
                    }
                    else
                    {
                        item.des2 = null;
                    }

                    if (dbFields.ContainsKey("des3"))
                    {
                        item.des3 = reader["des3"].ToString();
                    }
                    else
                    {
                        item.des3 = null;
                    }

                    if (dbFields.ContainsKey("des4"))
                    {
                        item.des4 = reader["des4"].ToString();
                    }
                    else
                    {
                        item.des4 = null;
                    }

                    if (dbFields.ContainsKey("des5"))
                    {
                        item.des5 = reader["des5"].ToString();
                    }
                    else
                    {
                        item.des5 = null;
                    }

                    if (dbFields.ContainsKey("src1"))
                    {
                        item.src1 = reader["src1"].ToString();
                    }
                    else
                    {
                        item.src1 = null;
                    }

                    if (dbFields.ContainsKey("src2"))
                    {
                        item.src2 = reader["src2"].ToString();
                    }
                    else
                    {
                        item.src2 = null;
                    }

                    if (dbFields.ContainsKey("src3"))
                    {
                        item.src3 = reader["src3"].ToString();
                    }
                    else
                    {
                        item.src3 = null;
                    }

                    if (dbFields.ContainsKey("ukey"))
                    {
                        item.ukey = reader["ukey"].ToString();
                    }
                    else
                    {
                        item.ukey = null;
                    }

                    // seid
                    if (dbFields.ContainsKey("seid"))
                    {
                        item.seid = reader["seid"].ToString();
                    }
                    else
                    {
                        // seid falls back to an empty string rather than null.
                        item.seid = string.Empty;
                    }

                    // adtype
                    if (dbFields.ContainsKey("adtype"))
                    {
                        // AdType, Width, Height, pause and status use -1 when the column is
                        // absent. A present but unparsable value leaves 0 from TryParse, so the
                        // two cases stay distinguishable.
                        Int32.TryParse(reader["adtype"].ToString(), out item.AdType);
                    }
                    else
                    {
                        item.AdType = -1;
                    }
                    // width
                    if (dbFields.ContainsKey("width"))
                    {
                        Int32.TryParse(reader["width"].ToString(), out item.Width);
                    }
                    else
                    {
                        item.Width = -1;
                    }

                    // height
                    if (dbFields.ContainsKey("height"))
                    {
                        Int32.TryParse(reader["height"].ToString(), out item.Height);
                    }
                    else
                    {
                        item.Height = -1;
                    }

                    // ImageUrl
                    if (dbFields.ContainsKey("imageurl"))
                    {
                        item.ImageUrl = reader["imageurl"].ToString();
                    }
                    else
                    {
                        item.ImageUrl = null;
                    }

                    // pause
                    if (dbFields.ContainsKey("pause"))
                    {
                        Int32.TryParse(reader["pause"].ToString(), out item.pause);
                    }
                    else
                    {
                        item.pause = -1;
                    }

                    // status
                    if (dbFields.ContainsKey("status"))
                    {
                        Int32.TryParse(reader["status"].ToString(), out item.status);
                    }
                    else
                    {
                        item.status = -1;
                    }

                    // IdeaTrackUrl

                    if (dbFields.ContainsKey("trackingurl"))
                    {
                        item.IdeaTrackUrl = reader["trackingurl"].ToString();
                    }
                    else
                    {
                        item.IdeaTrackUrl = "";
                    }
                    if (dbFields.ContainsKey("ideaurl"))
                    {
                        item.ideaurl = reader["ideaurl"].ToString();
                    }
                    else
                    {
                        item.ideaurl = "";
                    }
                    // trackingurl takes priority for IdeaTrackUrl, and mtrackingurl is used only
                    // when trackingurl is absent. With neither column, the value stays an empty
                    // string.
                    if (dbFields.ContainsKey("mtrackingurl") && !dbFields.ContainsKey("trackingurl"))
                    {
                        item.IdeaTrackUrl = reader["mtrackingurl"].ToString();
                    }
                    else if (!dbFields.ContainsKey("trackingurl"))
                    {
                        item.IdeaTrackUrl = "";
                    }
                    if (dbFields.ContainsKey("mideaurl"))
                    {
                        item.mideaurl = reader["mideaurl"].ToString();
                    }
                    else
                    {
                        item.mideaurl = "";
                    }

                    if (dbFields.ContainsKey("website"))
                    {
                        item.WebSite = reader["website"].ToString();
                    }
                    else
                    {
                        item.WebSite = "";
                    }

                    if (dbFields.ContainsKey("kw"))
                    {
                        item.luKw = reader["kw"].ToString();
                    }
                    else
                    {
                        item.luKw = "";
                    }

                    // All rows that map to the same key collapse into one report line, so the
                    // fields GetWebKey reads decide how the data is grouped.
                    string row_key = fdc.GetWebKey(option, item, true, isADXReport, isLuKw);
                    if (Dic.Count > 0)
                    {
                        if (Dic.ContainsKey(row_key))
                        {
                            // The merge sums cost, click and imp, then recomputes the ratios from
                            // the totals. For example, stored cost 10, click 4, imp 100 plus a row
                            // with cost 6, click 4, imp 100 gives cpc 16/8 = 2 and ctr 8/200 =
                            // 0.04. roi uses the orev already on the stored entry. The incoming
                            // row's text fields are dropped, and only the later updateTime is
                            // kept.
                            Dic[row_key].cost += item.cost;
                            Dic[row_key].click += item.click;
                            Dic[row_key].imp += item.imp;
                            Dic[row_key].cpc = fdc.FloatFormat((Dic[row_key].click == 0 ? 0 : Dic[row_key].cost / Dic[row_key].click));
                            Dic[row_key].ctr = fdc.FloatFormat((Dic[row_key].imp == 0 ? 0 : (double)Dic[row_key].click / Dic[row_key].imp));
                            Dic[row_key].roi = fdc.FloatFormat((Dic[row_key].cost == 0 ? 0 : Dic[row_key].orev / Dic[row_key].cost));
                            Dic[row_key].updateTime = item.updateTime > Dic[row_key].updateTime ? item.updateTime : Dic[row_key].updateTime;
                        }
                        else
                        {
                            // The item itself is stored, not a copy, so later merges change this
                            // same object. Its cpc, from totalCPC or -1, stays as read until a
                            // second row with the same key arrives.
                            Dic.Add(row_key, item);
                        }
                    }
                    else
                    {
                        Dic.Add(row_key, item);
                    }
                }
                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取消费数据结束");
            }
            catch (Exception ex)
            {
                Global.log.Error("NewReportManager---NetCostFormatManager---读取处理消费数据抛出异常 sql=" + sql, ex);
                // The rethrow keeps the original stack trace. Rows processed before the failure
                // are already in Dic, because it is filled in place.
                throw;
            }
            finally
            {
                // The reader is closed before its connection. Both null checks cover a failure
                // before either was created.
                if (reader != null)
                {
                    reader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            // Returns the same dictionary instance the caller passed in, now holding this query's
            // rows merged with any existing entries.
            returnDic = Dic;
            Global.log.Info("NewReportManager---NetCostFormatManager---当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "读取处理消费数据结束，获得结果count=" + ct);
            return returnDic;
        }

    }
}
