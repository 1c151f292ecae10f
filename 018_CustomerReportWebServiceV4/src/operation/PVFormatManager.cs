/*
 * Runs one report SQL query against the database chosen by cid and turns each row into a
 * NewReportDataRes. Fields are filled from whichever columns the result set actually has, with
 * fixed defaults for absent ones. Account, media, channel and user names are looked up through the
 * passed AccountDic and UDic and through the media and channel caches. Each row is keyed by
 * FormatDataCreator.GetKey and merged into the caller's Dic, which is changed in place and also
 * returned, so rows from this query add their uv and arrive counts to entries already there. The
 * reader and connection are closed whether the read succeeds or throws, and any exception is
 * logged with the SQL text and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.Cache;
using CustomerReportWebServiceV4.entity;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.operation
{
    public class PVFormatManager
    {
        /// <summary>
        /// Shared by every PVFormat call on this instance; it is used only to build the merge key
        /// for each row.
        /// </summary>
        FormatDataCreator fdc = new FormatDataCreator();

        /// <summary>
        /// revNum sets the length of each row's rev array, which is all zeros, so entries created
        /// here carry no revenue values; a negative revNum makes the array allocation throw. Dic
        /// must not be null, because it is read and written for every row and becomes the return
        /// value.
        /// </summary>
        public Dictionary<string, NewReportDataRes> PVFormat(string sql, int cid, ReportOption option, Dictionary<string, NewReportDataRes> Dic, int revNum, AccountDic accountDic, UDic uDic)
        {
            Dictionary<string, NewReportDataRes> data = new Dictionary<string, NewReportDataRes>();

            Dictionary<string, bool> columnsMap = new Dictionary<string, bool>();

            // The reader and connection are declared outside the try so the finally block can
            // close them however the try ends.
            MySql.Data.MySqlClient.MySqlDataReader reader = null;

            MySql.Data.MySqlClient.MySqlConnection ReportConn = null;

            // Counts the rows read. It is logged only after the finally block, so it appears in
            // the log only when no exception escaped.
            int count = 0;

            try
            {
                Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取PV数据,");
                //报表数据库
                ReportConn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(cid);

                // No parameter list is passed, so the SQL text runs exactly as given and must
                // already contain all of its values.
                reader = MySQLPackage.MySqlHelperBase.ExcuteReader(ReportConn, System.Data.CommandType.Text, sql, null);
                while (reader.Read())
                {
                    count++;

                    // Column names are captured once, from the first row, and every later
                    // ContainsKey check relies on them. With no rows the loop body never runs and
                    // the map stays empty.
                    if (columnsMap.Count == 0)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            columnsMap[reader.GetName(i)] = true;
                        }
                    }

                    NewReportDataRes drtemp = new NewReportDataRes();
                    drtemp.startDate = option.startDate;
                    drtemp.endDate = option.endDate;
                    CommonMethod commethod = new CommonMethod();
                    // GetStartAndEnd is called twice with the same row datetime and option:
                    // element 0 gives startDiff and element 1 gives endDiff. Every row needs a
                    // datetime column that Convert.ToDateTime accepts; a DB null there throws.
                    drtemp.startDiff = commethod.GetStartAndEnd(Convert.ToDateTime(reader["datetime"]), option).ToArray()[0];
                    drtemp.endDiff = commethod.GetStartAndEnd(Convert.ToDateTime(reader["datetime"]), option).ToArray()[1];
                    drtemp.cid = cid;
                    //大数据指标只有pv，不需要别的指标
                    drtemp.rev = new double[revNum];
                    for (int i = 0; i < revNum; i++)
                        drtemp.rev[i] = 0.0;

                    // When the column exists but holds a DB null, ToString yields an empty string
                    // and createTime is left unassigned. Only an absent column sets
                    // DateTime.MinValue; updatetime below follows the same rule.
                    if (columnsMap.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(reader["createtime"].ToString()))
                        {
                            drtemp.createTime = Convert.ToDateTime(reader["createtime"].ToString());
                        }
                    }
                    else
                    {
                        drtemp.createTime = DateTime.MinValue;
                    }
                    if (columnsMap.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(reader["updatetime"].ToString()))
                        {
                            drtemp.updateTime = Convert.ToDateTime(reader["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        drtemp.updateTime = DateTime.MinValue;
                    }

                    // A non-numeric accid becomes 0 through TryParse. An accid of 0 or -1, or an
                    // empty account dictionary, skips the name lookup and leaves accname
                    // unassigned.
                    if (columnsMap.ContainsKey("accid"))
                    {
                        int.TryParse(reader["accid"].ToString(), out drtemp.accid);
                        if (drtemp.accid != 0 && drtemp.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            drtemp.accname = accountDic.GetAccountName(drtemp.accid);
                        }
                    }
                    else
                    {
                        // -1 marks a result set without an accid column, and it also suppresses
                        // the media and channel lookups below.
                        drtemp.accid = -1;
                        drtemp.accname = "--";
                    }

                    FennoRix.Entity.Media media = null;
                    FennoRix.Entity.Channel channel = null;
                    // Media and channel ids come from the account dictionary, and their names come
                    // from the caches. A cache miss, or an accid of -1, falls back to the fixed
                    // unknown labels.
                    if (drtemp.accid != -1)
                    {
                        drtemp.medialid = accountDic.GetMediaId(drtemp.accid);
                        drtemp.channelid = accountDic.GetChannelId(drtemp.accid);
                        media = MediaCache.GetInstance().Get(drtemp.medialid.ToString());
                        channel = ChannelCache.GetInstance().Get(drtemp.channelid.ToString());
                    }
                    drtemp.medianame = media != null ? media.MediaName : "未知媒体";
                    drtemp.channelname = channel != null ? channel.ChannelName : "未知渠道";
                    // Absent descriptor and source columns map to null, while absent URL columns
                    // further down map to an empty string. Code that reads these fields must
                    // expect both kinds of empty value.
                    if (columnsMap.ContainsKey("des1"))
                    {
                        drtemp.des1 = reader["des1"].ToString();
                    }
                    else
                    {
                        drtemp.des1 = null;
                    }
                    if (columnsMap.ContainsKey("des2"))
                    {
                        drtemp.des2 = reader["des2"].ToString();
                    }
                    else
                    {
                        drtemp.des2 = null;
                    }
                    if (columnsMap.ContainsKey("des3"))
                    {
                        drtemp.des3 = reader["des3"].ToString();
                    }
                    else
                    {
                        drtemp.des3 = null;
                    }
                    if (columnsMap.ContainsKey("des4"))
                    {
                        drtemp.des4 = reader["des4"].ToString();
                    }
                    else
                    {
                        drtemp.des4 = null;
                    }
                    if (columnsMap.ContainsKey("des5"))
                    {
                        drtemp.des5 = reader["des5"].ToString();
                    }
                    else
                    {
                        drtemp.des5 = null;
                    }
                    if (columnsMap.ContainsKey("src1"))
                    {
                        drtemp.src1 = reader["src1"].ToString();
                    }
                    else
                    {
                        drtemp.src1 = null;
                    }
                    if (columnsMap.ContainsKey("src2"))
                    {
                        drtemp.src2 = reader["src2"].ToString();
                    }
                    else
                    {
                        drtemp.src2 = null;
                    }
                    if (columnsMap.ContainsKey("src3"))
                    {
                        drtemp.src3 = reader["src3"].ToString();
                    }
                    else
                    {
                        drtemp.src3 = null;
                    }

                    // uname gets the "--" placeholder when uid is 0, -1, unparsable, or missing
                    // from uDic. When the uid column is absent, uid becomes -1 and uname is left
                    // unassigned.
                    if (columnsMap.ContainsKey("uid"))
                    {
                        int.TryParse(reader["uid"].ToString(), out drtemp.uid);
                        if (drtemp.uid != 0 && drtemp.uid != -1 && uDic.uDic.Count != 0)
                        {
                            if (uDic.uDic.ContainsKey(drtemp.uid))
                            {
                                drtemp.uname = uDic.GetUName(drtemp.uid);
                            }
                            else
                            {
                                drtemp.uname = "--";
                            }
                        }
                        else
                        {
                            drtemp.uname = "--";
                        }
                    }
                    else
                    {
                        drtemp.uid = -1;
                    }

                    if (option.reportStatLevel != ReportOption.STAT_LEVEL.IDEA)//取固定值2（大数据计算的值） 或按照原先字段计算，因为先入库创意再进pv
                    {
                        // At IDEA level, device is never assigned here and keeps its default of 0.
                        // At other levels, a device option of 2 pins every row to 2 before the key
                        // is built, so rows that differ only in device can share a key. Any other
                        // option reads the device column, which this path needs to be present.
                        if (option.device == 2)
                        {
                            drtemp.device = 2;//移动的话固定为2解决可能存在0和1的数据
                        }
                        else
                        {
                            int.TryParse(reader["device"].ToString(), out drtemp.device);
                        }
                    }
                    // When sumarrive or sumuv is absent, arrive or uv stays at its default of 0,
                    // so such rows add nothing to a merged entry's totals.
                    if (columnsMap.ContainsKey("sumarrive"))
                    {
                        int.TryParse(reader["sumarrive"].ToString(), out drtemp.arrive);
                    }

                    if (columnsMap.ContainsKey("sumuv"))
                    {
                        int.TryParse(reader["sumuv"].ToString(), out drtemp.uv);
                    }

                    if (columnsMap.ContainsKey("matchtype"))
                    {//------------------因为肯定参加了排序，所以这边按照怎么取得数据返回的--------------------//
                        int.TryParse(reader["matchtype"].ToString(), out drtemp.matchType);
                    }
                    else
                    {
                        drtemp.matchType = -1;
                    }

                    // A DB null or an unparsable value gives 0. The value is then rounded to two
                    // decimals by formatting it with F2 and parsing it back: for example, 3.14159
                    // becomes "3.14" and then 3.14. Both steps use the current culture, so the
                    // round trip agrees.
                    if (columnsMap.ContainsKey("avgbid"))
                    {
                        double bidd = 0;
                        if (!(DBNull.Value == reader["avgbid"]))
                        {
                            double.TryParse(reader["avgbid"].ToString(), out bidd);
                        }
                        double.TryParse(bidd.ToString("F2"), out drtemp.bid);
                    }
                    // Uses the same null handling and two-decimal rounding as avgbid.
                    if (columnsMap.ContainsKey("avgqs"))
                    {
                        double qss = 0;
                        if (!(DBNull.Value == reader["avgqs"]))
                        {
                            double.TryParse(reader["avgqs"].ToString(), out qss);
                        }
                        double.TryParse(qss.ToString("F2"), out drtemp.qs);
                    }
                    if (columnsMap.ContainsKey("avgmqs"))
                    {
                        double mqss = 0;
                        if (!(DBNull.Value == reader["avgmqs"]))
                        {
                            double.TryParse(reader["avgmqs"].ToString(), out mqss);
                        }
                        //进行浮点数裁剪  大妻数据入库如果为-1.0000就不入库，程序暂时没做对应处理，默认为0
                        double.TryParse(mqss.ToString("F2"), out drtemp.mqs);
                    }
                    // -1 marks an absent pause or status column, which keeps it distinct from a
                    // parsed 0.
                    if (columnsMap.ContainsKey("pause"))
                    {
                        int.TryParse(reader["pause"].ToString(), out drtemp.pause);
                    }
                    else
                    {
                        drtemp.pause = -1;
                    }

                    if (columnsMap.ContainsKey("status"))
                    {
                        int.TryParse(reader["status"].ToString(), out drtemp.status);
                    }
                    else
                    {
                        drtemp.status = -1;
                    }

                    if (columnsMap.ContainsKey("kwurl"))
                    {
                        drtemp.kwurl = reader["kwurl"].ToString();
                    }
                    else
                    {
                        drtemp.kwurl = "";
                    }
                    if (columnsMap.ContainsKey("kwtrackingurl"))
                    {
                        drtemp.kwtrackingurl = reader["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        drtemp.kwtrackingurl = "";
                    }
                    if (columnsMap.ContainsKey("ideaurl"))
                    {
                        drtemp.ideaurl = reader["ideaurl"].ToString();
                    }
                    else
                    {
                        drtemp.ideaurl = "";
                    }
                    if (columnsMap.ContainsKey("mideaurl"))
                    {
                        drtemp.mideaurl = reader["mideaurl"].ToString();
                    }
                    else
                    {
                        drtemp.mideaurl = "";
                    }
                    if (columnsMap.ContainsKey("mideatrackingurl"))
                    {
                        drtemp.mideatrackingurl = reader["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        drtemp.mideatrackingurl = "";
                    }
                    // Rows with equal keys merge. The first row's object stays in Dic, and each
                    // later row only adds its uv and arrive and raises updateTime to the later of
                    // the two values; all other fields of later rows are dropped. Example: a first
                    // row with uv 5 and arrive 3, then a second with uv 2 and arrive 1, leaves uv
                    // 7 and arrive 4.
                    string key = fdc.GetKey(option, drtemp, true);
                    if (Dic.Count > 0)
                    {
                        if (Dic.ContainsKey(key))
                        {
                            Dic[key].uv = drtemp.uv + Dic[key].uv;
                            Dic[key].arrive = drtemp.arrive + Dic[key].arrive;
                            Dic[key].updateTime = drtemp.updateTime > Dic[key].updateTime ? drtemp.updateTime : Dic[key].updateTime;
                        }
                        else
                        {
                            Dic.Add(key, drtemp);
                        }
                    }
                    else
                    {
                        Dic.Add(key, drtemp);
                    }
                }
                // data is the same dictionary object as Dic, so the caller's dictionary already
                // holds the merged rows whether or not the return value is used.
                data = Dic;

                Global.log.Info("NewReportManager------PVFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取PV数据结束");
            }
            catch (Exception e)
            {
                Global.log.Error("NewReportManager---PVFormatManager---读取处理收益数据抛出异常 sql=" + sql, e);
                // Rethrowing after logging keeps the original failure visible to callers, and the
                // finally block still runs first.
                throw;
            }
            finally
            {
                // The reader is closed before its connection. The null checks cover a failure that
                // happens before either object was created.
                if (reader != null)
                {
                    reader.Close();
                }
                if (ReportConn != null)
                {
                    ReportConn.Close();
                }
            }

            // Reached only when no exception escaped, so count is the full number of rows read.
            Global.log.Info("NewReportManager---PVFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + ",获取数据结束总数为 count=" + count);
            return data;
        }
    }
}
