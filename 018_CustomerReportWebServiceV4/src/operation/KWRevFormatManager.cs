/*
 * Reads revenue rows from a query shaped like KWReportSQLConstructor.RevSqlBuild and merges them
 * into the caller's keyword-report dictionary. RevFormat opens a connection for the cid and turns
 * each row into a KWReportDataRes. Each item carries revenue sums rounded to two decimals,
 * account, media and channel names, and time offsets, and is keyed through
 * FormatDataCreator.GetKWReportKey. A row whose key is already present adds its revenue onto that
 * entry, while a new key is inserted only when a media id other than -1 was resolved. The same
 * dictionary instance is changed in place and returned.
 */
using System;
using System.Collections.Generic;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.Cache;
using System.Data;
using MySql.Data.MySqlClient;
using MySQLPackage;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.operation
{
    public class KWRevFormatManager
    {
        private FormatDataCreator fdc = new FormatDataCreator();
        /// <summary>
        /// sql must return the columns sumrev1..sumrev{revNum}, sumorev, accid, datetime, des1,
        /// des2, des3, src3 and matchtype. The reader's indexer throws for a missing name, which
        /// ends the call through the catch.
        /// </summary>
        public Dictionary<string, KWReportDataRes> RevFormat(string sql, int cid, GetCostAndRevByKeywordRequest option,
            Dictionary<string, KWReportDataRes> Dic, int revNum, AccountDic accountDic)
        {
            Dictionary<string, KWReportDataRes> fnRes = new Dictionary<string, KWReportDataRes>();
            MySqlDataReader mySqlReader = null;
            MySqlConnection conn = null;
            int loopCnt = 0;
            try
            {
                Global.log.Info("NewReportManager---KWRevFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取收益数据");
               
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                // The reader and the connection are closed in the finally block, reader first,
                // whether or not reading succeeds.
                mySqlReader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);

                // With no rows, Dic comes back unchanged.
                if (mySqlReader.HasRows)
                {
                    while (mySqlReader.Read())
                    {
                        loopCnt++;

                        KWReportDataRes item = new KWReportDataRes();
                        #region 时间
                        item.startDate = option.startDate;
                        item.endDate = option.endDate;
                        item.cid = cid;

                        item.rev = new double[revNum];
                        for (int i = 0; i < revNum; i++)
                        {
                            item.rev[i] = 0.0d;
                        }

                        #endregion
                        #region (获得数据)
                        double[] srevStr = new double[revNum];
                        for (int i = 1; i <= revNum; i++)
                        {
                            string sumrevName = "sumrev" + i.ToString();
                            // Each sum is rounded by formatting with F2 and parsing back, e.g.
                            // 3.14159 becomes 3.14. A NULL sum becomes 0.
                            srevStr[i - 1] = mySqlReader[sumrevName] == DBNull.Value ? 0.0d : Convert.ToDouble(Convert.ToDouble(mySqlReader[sumrevName].ToString()).ToString("F2"));

                        }

                        item.rev = srevStr;
                        item.orev = mySqlReader["sumorev"] == DBNull.Value ? 0.0d : Convert.ToDouble(Convert.ToDouble(mySqlReader["sumorev"].ToString()).ToString("F2"));
                        #endregion

                        // A NULL accid becomes -1, which skips both the account-name lookup and
                        // the media and channel lookups below. A non-NULL value goes through
                        // int.Parse.
                        item.accid = mySqlReader["accid"] == DBNull.Value ? -1 : int.Parse(mySqlReader["accid"].ToString());

                        // An accid of 0, or an empty account dictionary, leaves accname unset.
                        if (item.accid != 0 && item.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            item.accname = accountDic.GetAccountName(item.accid);
                        }

                        Media media = null;
                        Channel channel = null;
                        if (item.accid != -1)
                        {
                            item.medialid = accountDic.GetMediaId(item.accid);
                            item.channelid = accountDic.GetChannelId(item.accid);
                            media = MediaCache.GetInstance().Get(item.medialid.ToString());
                            channel = ChannelCache.GetInstance().Get(item.channelid.ToString());
                        }

                        string timeFlag = string.Empty;
                        // Any time level other than SUM or DAY passes an empty flag to
                        // GetPvStartAndEnd.
                        if (option.reportTimeLevel == GetCostAndRevByKeywordRequest.KW_TIME_LEVEL.SUM)
                        {
                            timeFlag = "SUM";
                        }
                        else if (option.reportTimeLevel == GetCostAndRevByKeywordRequest.KW_TIME_LEVEL.DAY)
                        {
                            timeFlag = "DAY";
                        }

                        CommonMethod cmmethod = new CommonMethod();
                        if (mySqlReader["datetime"] != DBNull.Value)
                        {
                            // GetPvStartAndEnd runs once per offset with the same arguments:
                            // element 0 gives startDiff and element 1 gives endDiff. A NULL
                            // datetime leaves both unset.
                            item.startDiff = cmmethod.GetPvStartAndEnd(DateTime.Parse(mySqlReader["datetime"].ToString()), option.startDate, option.endDate, timeFlag).ToArray()[0];
                            item.endDiff = cmmethod.GetPvStartAndEnd(DateTime.Parse(mySqlReader["datetime"].ToString()), option.startDate, option.endDate, timeFlag).ToArray()[1];
                        }

                        // A media or channel that was not found, which includes every row with
                        // accid -1, falls back to a fixed placeholder name.
                        item.medianame = media != null ? media.MediaName : "未知媒体";
                        item.channelname = channel != null ? channel.ChannelName : "未知渠道";

                        item.des1 = (mySqlReader["des1"] == DBNull.Value) ? String.Empty : mySqlReader["des1"].ToString();
                        item.des2 = (mySqlReader["des2"] == DBNull.Value) ? String.Empty : mySqlReader["des2"].ToString();
                        item.des3 = (mySqlReader["des3"] == DBNull.Value) ? String.Empty : mySqlReader["des3"].ToString();
                        item.src3 = (mySqlReader["src3"] == DBNull.Value) ? String.Empty : mySqlReader["src3"].ToString();
                        item.matchType = (mySqlReader["matchtype"] == DBNull.Value) ? -1 : int.Parse(mySqlReader["matchtype"].ToString());

                        // Rows that produce the same key are merged into one entry. This holds
                        // within this result and also against entries from earlier calls on the
                        // same Dic.
                        string key = fdc.GetKWReportKey(option, item, true);
                        // The Count check only skips the lookup on an empty Dic; both paths apply
                        // the same add rule.
                        if (Dic.Count > 0)
                        {
                            if (Dic.ContainsKey(key))
                            {
                                // Merging adds orev and recomputes roi from the entry's existing
                                // cost, so roi stays 0 until cost has been put into that entry.
                                // Cost itself is never changed here.
                                Dic[key].orev = Dic[key].orev + item.orev;
                                Dic[key].roi = fdc.FloatFormat(Dic[key].cost == 0 ? 0 : Dic[key].orev / Dic[key].cost, "F2");
                                double[] revStr = new double[revNum];
                                // revStr ends up as the entry's own array, so the per-index
                                // additions update it in place.
                                revStr = Dic[key].rev;
                                for (int i = 0; i < revNum; i++)
                                {
                                    revStr[i] = Dic[key].rev != null ? (Dic[key].rev[i] + item.rev[i]) : item.rev[i];
                                }
                                Dic[key].rev = revStr;
                            }
                            else
                            {
                                // Only new keys require a media id other than -1; existing keys
                                // are merged whatever their media id.
                                if (item.medialid != -1) Dic.Add(key, item);
                            }
                        }
                        else {
                            if (item.medialid != -1) Dic.Add(key, item);
                        }
                    }
                }
                Global.log.Info("NewReportManager---RevFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取收益数据结束");
            }
            catch (Exception ex)
            {
                // The failing SQL is logged and the exception rethrown. Rows merged before the
                // failure stay in the caller's Dic.
                Global.log.Error("NewReportManager---KWRevFormatManager---读取处理收益数据抛出异常 sql=" + sql, ex);
                throw;
            }
            finally
            {
                if (mySqlReader != null) mySqlReader.Close();
                if (conn != null) conn.Close();
            }
            // loopCnt counts every row read, including rows dropped by the media-id rule.
            Global.log.Info("当前线程名称："+System.Threading.Thread.CurrentThread.ManagedThreadId.ToString()+",End sql , fetched data count=" + loopCnt);
           
            // fnRes becomes Dic itself, so the return value is the caller's own dictionary.
            fnRes = Dic;
            return fnRes;
        }
    }
}
