/*
 * Turns the rows of a caller-supplied cost query into keyword report entries and merges them into
 * a caller-supplied dictionary. CostFormat opens a connection for the cid and reads each row into
 * a KWReportDataRes with counts, cost and derived ratios. It resolves account, media and channel
 * names from accountDic and the media and channel caches, then keys the entry with
 * FormatDataCreator.GetKWReportKey. A row whose key is already present adds its cost, clicks and
 * impressions to the stored entry, and that entry's ratios are recomputed from the totals. The
 * returned dictionary is the same Dic object the caller passed in, changed in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CustomerReportWebServiceV4.entity;
using MySQLPackage;
using MySql.Data.MySqlClient;
using System.Data;
using System.Data.Common;

namespace CustomerReportWebServiceV4.operation
{
    public class KWCostFormatManager
    {
        /// <summary>
        /// Shared formatter for rounding the ratios and for building the merge key.
        /// </summary>
        FormatDataCreator fdc = new FormatDataCreator();

        /// <summary>
        /// The sql must return the columns datetime, accid, click, impression, cost, matchtype,
        /// des1, des2, des3 and src3, since each is read by name on every row. revNum sets the
        /// length of each new entry's rev array.
        /// </summary>
        public Dictionary<string, KWReportDataRes> CostFormat(string sql, int cid, GetCostAndRevByKeywordRequest option, Dictionary<string, KWReportDataRes> Dic, int revNum, AccountDic accountDic)
        {

            // This is replaced by Dic before returning, so the new dictionary itself is never
            // handed back.
            Dictionary<string, KWReportDataRes> aktReport = new Dictionary<string, KWReportDataRes>();
            MySqlDataReader readerCost = null;
            MySqlConnection conn = null;
            // Counts the rows read; it is used only in the closing log line.
            int count = 0;
            try
            {
                Global.log.Info("当前线程名称："+Thread.CurrentThread.ManagedThreadId.ToString()+"；开始获取消费报表数据,sql=" + sql);
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                readerCost = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);
                if (readerCost.HasRows)
                {
                    while (readerCost.Read())
                    {
                        count++;
                        KWReportDataRes item = new KWReportDataRes();
                        item.cid = cid;
                        item.startDate = option.startDate;
                        item.endDate = option.endDate;
                        // SUM and DAY map to their names, and any other time level passes an empty
                        // string to GetPvStartAndEnd.
                        string timeLevel = string.Empty;
                        if (option.reportTimeLevel == GetCostAndRevByKeywordRequest.KW_TIME_LEVEL.SUM)
                        {
                            timeLevel = "SUM";
                        }
                        else if (option.reportTimeLevel == GetCostAndRevByKeywordRequest.KW_TIME_LEVEL.DAY)
                        {
                            timeLevel = "DAY";
                        }
                        CommonMethod cm = new CommonMethod();
                        // A null datetime leaves startDiff and endDiff at their defaults.
                        // Otherwise the helper is called twice with the same input, and elements 0
                        // and 1 of its result are taken.
                        if (readerCost["datetime"] != DBNull.Value)
                        {
                            item.startDiff = cm.GetPvStartAndEnd(DateTime.Parse(readerCost["datetime"].ToString()), option.startDate, option.endDate, timeLevel).ToArray()[0];
                            item.endDiff = cm.GetPvStartAndEnd(DateTime.Parse(readerCost["datetime"].ToString()), option.startDate, option.endDate, timeLevel).ToArray()[1];
                        }
                        // Every entry starts with revNum zeros.
                        item.rev = new double[revNum];
                        for (int i = 0; i < revNum; i++)
                        {
                            item.rev[i] = 0d;
                        }
                        // A null accid becomes -1, which skips both the account name lookup and
                        // the media and channel lookups below. Accid 0 still gets media and
                        // channel lookups but no account name.
                        item.accid = (readerCost["accid"] == DBNull.Value) ? -1 : Int32.Parse(readerCost["accid"].ToString());
                        if (item.accid != 0 && item.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            item.accname = accountDic.GetAccountName(item.accid);
                        }
                        FennoRix.Entity.Media md = null;
                        FennoRix.Entity.Channel chnl = null;
                        if (item.accid != -1)
                        {
                            item.medialid = accountDic.GetMediaId(item.accid);
                            item.channelid = accountDic.GetChannelId(item.accid);
                            md = CustomerReportWebServiceV4.Cache.MediaCache.GetInstance().Get(item.medialid.ToString());
                            chnl = CustomerReportWebServiceV4.Cache.ChannelCache.GetInstance().Get(item.channelid.ToString());
                        }
                        // A missing cache entry, or accid -1, falls back to a fixed placeholder
                        // name.
                        item.medianame = md != null ? md.MediaName : "未知媒体";
                        item.channelname = chnl != null ? chnl.ChannelName : "未知渠道";
                        item.click = (readerCost["click"] == DBNull.Value) ? 0 : Int32.Parse(readerCost["click"].ToString());
                        item.imp = (readerCost["impression"] == DBNull.Value) ? 0 : Int32.Parse(readerCost["impression"].ToString());
                        // Cost is rounded to two decimals by formatting with F2 and parsing the
                        // text back, e.g. 3.456 becomes 3.46.
                        item.cost = (readerCost["cost"] == DBNull.Value) ? 0.00 : Convert.ToDouble((Convert.ToDouble(readerCost["cost"].ToString())).ToString("F2"));
                        // Zero clicks or impressions give a ratio of 0 instead of a division by
                        // zero. For example, cost 3.46 over 4 clicks is 0.865 before FloatFormat
                        // applies F2, and 4 clicks over 200 impressions gives a ctr of 0.02.
                        item.cpc = fdc.FloatFormat((item.click == 0) ? 0 : (item.cost / item.click), "F2");
                        item.ctr = fdc.FloatFormat((item.imp == 0) ? 0 : (((double)item.click) / (double)item.imp), "F4");
                        Global.log.Info("item.ctr=" + item.ctr);
                        item.roi = fdc.FloatFormat((item.cost == 0) ? 0 : (item.orev / item.cost), "F4");
                        item.matchType = (readerCost["matchtype"] == DBNull.Value) ? -1 : Int32.Parse(readerCost["matchtype"].ToString());
                        item.des1 = (readerCost["des1"] == DBNull.Value) ? string.Empty : readerCost["des1"].ToString();
                        item.des2 = (readerCost["des2"] == DBNull.Value) ? string.Empty : readerCost["des2"].ToString();
                        item.des3 = (readerCost["des3"] == DBNull.Value) ? string.Empty : readerCost["des3"].ToString();
                        item.src3 = (readerCost["src3"] == DBNull.Value) ? string.Empty : readerCost["src3"].ToString();
                        // The key decides which rows merge, and all rows that share a key collapse
                        // into one entry.
                        string key = fdc.GetKWReportKey(option, item, true);
                        if (Dic.Count > 0)
                        {
                            // On a repeated key only cost, click and imp accumulate. The stored
                            // entry keeps the first row's names, dates and des fields, and the new
                            // item is dropped.
                            if (Dic.ContainsKey(key))
                            {
                                Dic[key].cost = Dic[key].cost + item.cost;
                                Dic[key].click = Dic[key].click + item.click;
                                Dic[key].imp = Dic[key].imp + item.imp;
                                // Ratios come from the summed totals, not from averaging. For
                                // example, 2 clicks for 1.00 plus 2 clicks for 3.00 gives a cpc of
                                // 4.00/4 = 1.00.
                                Dic[key].cpc = fdc.FloatFormat((Dic[key].click == 0) ? 0 : (Dic[key].cost / Dic[key].click), "F2");
                                Dic[key].ctr = fdc.FloatFormat((Dic[key].imp == 0) ? 0 : ((double)Dic[key].click / (double)Dic[key].imp), "F4");
                                Dic[key].roi = fdc.FloatFormat((Dic[key].cost == 0) ? 0 : (Dic[key].orev / Dic[key].cost), "F2");
                            }
                            else
                            {
                                Dic.Add(key, item);
                            }
                        }
                        else
                        {
                            Dic.Add(key, item);
                        }
                        Global.log.Info("Dic Count=" + Dic.Count);

                    }
                }
            }
            catch (Exception e)
            {

                // Failures are logged and rethrown to the caller; rows merged before the error
                // stay in Dic.
                Global.log.Error("NewReportManager---KWCostFormatManager---读取处理消费数据抛出异常 sql=" + sql, e);
                throw;
            }
            finally
            {
                // The reader is closed before its connection, and both closes run whether reading
                // finished or threw.
                if (readerCost != null)
                {
                    readerCost.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }

            aktReport = Dic;
            Global.log.Info("NewReportManager---KWCostFormatManager---当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "读取处理消费数据结束，获得结果count=" + count);
            return aktReport;

        }

    }
}
