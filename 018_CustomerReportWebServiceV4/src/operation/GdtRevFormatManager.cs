/*
 * Runs one revenue query for a cid and folds each returned row into the caller's dictionary of
 * GdtReportDataRes, keyed by FormatDataCreator.GetKey. For every row, a new record is filled from
 * the required columns datetime, sumrev1..sumrevN and sumorev. Optional columns are filled only
 * when present, and ids are resolved to names through the account, user and plan dictionaries and
 * the media and channel caches. Bid, quality and cpm values are parsed tolerantly, so bad text
 * leaves them at 0 instead of aborting. A matching key merges revenue into the existing entry and
 * a new key is added, and the same dictionary instance is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;
using CustomerReportWebServiceV4.entity;
using System.Threading;
using FennoRix.Entity;
using CustomerReportWebServiceV4.Cache;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    public class GdtRevFormatManager
    {
        /// <summary>
        /// Shared by every RevFormat call on this instance; it supplies the merge key and the ROI
        /// formatting.
        /// </summary>
        FormatDataCreator fdc = new FormatDataCreator();
        #region 构造器
        public GdtRevFormatManager()
        {
        }
        #endregion

        #region  收益数据格式化

        /// <summary>
        /// 收益数据格式化
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <param name="cid">cid</param>
        /// <param name="option">查询条件数据</param>
        /// <param name="Dic">传入字典</param>
        /// <param name="revNum">收入源数量</param>
        /// <param name="accountDic">账户-媒体字典</param>>
        /// <param name="uDic">用户-媒体字典</param>>
        /// <param name="planDic">计划-投放余量封顶、投放区域、分表状态、预算是否下线时间字典</param>>
        /// <returns>Dictionary<string, GdtReportDataRes></returns>返回result字典
        public Dictionary<string, GdtReportDataRes> RevFormat(string sql, int cid, ReportOption option, 
            Dictionary<string, GdtReportDataRes> Dic, int revNum, AccountDic accountDic,UDic uDic,PlanDic planDic)
        {
            // Replaced by Dic before returning, so the caller gets back its own dictionary object,
            // now mutated.
            Dictionary<string, GdtReportDataRes> result = new Dictionary<string, GdtReportDataRes>();
            // Built from the reader's column names on the first row and reused for every later row
            // to test for optional columns. Lookups are case-sensitive, so aliases in sql must
            // match these names exactly.
            Dictionary<string, bool> dictColumns = new Dictionary<string, bool>();
            MySqlDataReader dataReader = null;
            MySqlConnection connection = null;
            // Counts rows read, not distinct keys; it is logged only after a successful read.
            int num = 0;
            try
            {
                Global.log.Info("NewReportManager---GdtRevFormatManager---" + "当前线程名称：" + Thread.CurrentThread.ManagedThreadId + "；开始获取收益数据");
                // The connection is chosen by cid and is closed in finally, along with the reader,
                // on both success and failure.
                connection = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                dataReader = MySqlHelperBase.ExcuteReader(connection, CommandType.Text, sql);
                while(dataReader.Read())
                {
                    num++;
                    // If the query returns no rows, this never runs and Dic comes back unchanged.
                    if (dictColumns.Count == 0)
                    {
                        for (int i = 0; i < dataReader.FieldCount; i++)
                        {
                            dictColumns[dataReader.GetName(i)] = true;
                        }
                    }
                    GdtReportDataRes ac = new GdtReportDataRes();
                    ac.startDate = option.startDate;
                    ac.endDate = option.endDate;
                    CommonMethod cm = new CommonMethod();
                    // datetime has no column check and must be in the result. GetStartAndEnd is
                    // evaluated once for each offset, taking element 0 as startDiff and element 1
                    // as endDiff.
                    ac.startDiff = cm.GetStartAndEnd(Convert.ToDateTime(dataReader["datetime"]), option).ToArray()[0];
                    ac.endDiff = cm.GetStartAndEnd(Convert.ToDateTime(dataReader["datetime"]), option).ToArray()[1];
                    ac.cid = cid;
                    //收入源数量
                    ac.rev = new double[revNum];
                    for (int i = 0; i < revNum; i++)
                    {
                        ac.rev[i] = 0;
                    }
                    double[] rev = new double[revNum];
                    for (int i = 1; i <= revNum; i++)
                    {
                        string sumRevStr = "sumrev" + i;
                        rev[i - 1] = Convert.ToDouble(Convert.ToDouble(dataReader[sumRevStr].ToString()).ToString("F2"));
                    }
                    ac.rev = rev;
                    ac.orev = Convert.ToDouble(Convert.ToDouble(dataReader["sumorev"].ToString()).ToString("F2"));
                    // A rounded sumorev of exactly -1 is counted as 0; any other value, negative
                    // or not, is kept.
                    if (ac.orev == -1)
                    {
                        ac.orev = 0;
                    }
                    // A present but NULL or empty createtime leaves createTime as the new record
                    // holds it. Only a missing column sets MinValue, and the same holds for
                    // updatetime.
                    if (dictColumns.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(dataReader["createtime"].ToString()))
                        {
                            ac.createTime = Convert.ToDateTime(dataReader["createtime"].ToString());
                        }
                    }
                    else { ac.createTime = DateTime.MinValue; }
                    if (dictColumns.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(dataReader["updatetime"].ToString()))
                        {
                            ac.updateTime = Convert.ToDateTime(dataReader["updatetime"].ToString());
                        }
                    }
                    else { ac.updateTime = DateTime.MinValue; }
                    if (dictColumns.ContainsKey("accid"))
                    {
                        // An unparsable accid becomes 0. The name is fetched only for ids other
                        // than 0 and -1 when the account dictionary is non-empty. A missing column
                        // sets accid to -1 and accname to "--".
                        int.TryParse(dataReader["accid"].ToString(), out ac.accid);
                        //账户字典数量不为0时需进行账户名字转换
                        if (ac.accid != 0 && ac.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            ac.accname = accountDic.GetAccountName(ac.accid);
                        }
                    }
                    else { ac.accid = -1; ac.accname = "--"; }
                    Media mediaInfo = null;
                    Channel channelInfo = null;
                    // Every accid except -1, including a parsed 0, is resolved to media and
                    // channel ids, which are then looked up in the caches by their string form.
                    if (ac.accid != -1)
                    {
                        ac.medialid = accountDic.GetMediaId(ac.accid);
                        ac.channelid = accountDic.GetChannelId(ac.accid);
                        //账户关联媒体表找到媒体与账户对应的媒体
                        mediaInfo = MediaCache.GetInstance().Get(ac.medialid.ToString());
                        //账户关联媒体表找到媒体与渠道对应的渠道
                        channelInfo = ChannelCache.GetInstance().Get(ac.channelid.ToString());
                    }
                    // When the cache returned nothing or no lookup ran, the fixed unknown-media or
                    // unknown-channel label is shown.
                    ac.medianame = mediaInfo == null ? "未知媒体" : mediaInfo.MediaName;
                    ac.channelname = channelInfo == null ? "未知渠道" : channelInfo.ChannelName;
                    // des1 to des5 and searchword are null when their column is missing, and an
                    // empty string when the column is present but NULL.
                    if (dictColumns.ContainsKey("des1"))
                    {
                        ac.des1 = dataReader["des1"].ToString();
                    }
                    else { ac.des1 = null; }
                    if (dictColumns.ContainsKey("des2"))
                    {
                        ac.des2 = dataReader["des2"].ToString();
                    }
                    else { ac.des2 = null; }
                    if (dictColumns.ContainsKey("des3"))
                    {
                        ac.des3 = dataReader["des3"].ToString();
                    }
                    else { ac.des3 = null; }
                    if (dictColumns.ContainsKey("des4"))
                    {
                        ac.des4 = dataReader["des4"].ToString();
                    }
                    else { ac.des4 = null; }
                    if (dictColumns.ContainsKey("des5"))
                    {
                        ac.des5 = dataReader["des5"].ToString();
                    }
                    else { ac.des5 = null; }
                    if (dictColumns.ContainsKey("searchword"))
                    {
                        ac.searchword = dataReader["searchword"].ToString();
                    }
                    else { ac.searchword = null; }
                    if (dictColumns.ContainsKey("seid"))
                    {
                        ac.seid = dataReader["seid"].ToString();
                    }
                    else { ac.seid = string.Empty; }//当按日期查询时，由于收益并不依托于单一键词，因此该报表不会出现“关键词”
                    if (dictColumns.ContainsKey("src1"))
                    {
                        ac.src1 = dataReader["src1"].ToString();
                        //计划字典包含该计划时需进行计划 余量封顶 & 投放区域&分表状态&预算是否下线时间字段转换
                        if (planDic.planDic.ContainsKey(ac.src1))
                        {
                            // The '$'-separated plan string is read by position as region target,
                            // schedule time, price ratio and budget offline time. Fewer than four
                            // parts, or a third part that double.Parse rejects, throws and ends
                            // the call through the outer catch.
                            string planInfo = planDic.GetPlanInfo(ac.src1);
                            ac.regiontarget = planInfo.Split('$')[0];
                            ac.scheduletime = planInfo.Split('$')[1];
                            ac.priceratio = double.Parse(planInfo.Split('$')[2]);
                            ac.budgetofflinetime = planInfo.Split('$')[3];
                        }
                    }
                    else
                    {
                        ac.src1 = null;
                    }
                    if (dictColumns.ContainsKey("src2"))
                    {
                        ac.src2 = dataReader["src2"].ToString();
                    }
                    else { ac.src2 = null; }
                    if (dictColumns.ContainsKey("src3"))
                    {
                        ac.src3 = dataReader["src3"].ToString();
                    }
                    else { ac.src3 = null; }
                    if (dictColumns.ContainsKey("uid"))
                    {
                        // uname falls back to "--" for uid 0 or -1, for text that does not parse
                        // (which gives 0), for ids missing from the user dictionary, and when that
                        // dictionary is empty. A missing column sets uid to -1 and leaves uname
                        // alone.
                        int.TryParse(dataReader["uid"].ToString(), out ac.uid);
                        //用户字典数量不为0时需进行用户名字转换
                        if (ac.uid != 0 && ac.uid != -1 && uDic.uDic.Count != 0)
                        {
                            if (uDic.uDic.ContainsKey(ac.uid))
                            {
                                ac.uname = uDic.GetUName(ac.uid);
                            }
                            else
                            {
                                ac.uname = "--";
                            }
                        }
                        else
                        {
                            ac.uname = "--";
                        }
                    }
                    else
                    {
                        ac.uid = -1;
                    }
                    if (option.reportStatLevel != ReportOption.STAT_LEVEL.IDEA)//当投放端选择查看广点通时
                    {
                        // This branch runs at every stat level except IDEA; at IDEA, device stays
                        // unset. A requested device of 2 is copied without touching the column;
                        // otherwise the result must contain device, and unparsable text gives 0.
                        if (option.device == 2)
                            ac.device = 2;
                        else
                            int.TryParse(dataReader["device"].ToString(), out ac.device);
                    }
                    if (dictColumns.ContainsKey("matchtype"))
                    {
                        int.TryParse(dataReader["matchtype"].ToString(), out ac.matchType);
                    }
                    // TryParse runs on the raw text first, so a NULL or non-numeric avgbid leaves
                    // bid at 0 and skips rounding instead of throwing. A parsed value is rounded
                    // to two decimals, so 7.456 becomes 7.46. avgqs and avgmqs below follow the
                    // same pattern.
                    if (dictColumns.ContainsKey("avgbid"))
                    {
                        if (double.TryParse(dataReader["avgbid"].ToString(), out ac.bid)) ac.bid = Convert.ToDouble(ac.bid.ToString("F2"));
                    }
                    if (dictColumns.ContainsKey("avgqs"))
                    {
                        if (double.TryParse(dataReader["avgqs"].ToString(), out ac.qs)) ac.qs = Convert.ToDouble(ac.qs.ToString("F2"));
                    }
                    if (dictColumns.ContainsKey("avgmqs"))
                    {
                        if (double.TryParse(dataReader["avgmqs"].ToString(), out ac.mqs)) ac.mqs = Convert.ToDouble(ac.mqs.ToString("F2"));
                    }
                    // A missing pause, status or srcid column gives -1, while present text that
                    // does not parse gives 0.
                    if (dictColumns.ContainsKey("pause"))
                    {
                        int.TryParse(dataReader["pause"].ToString(), out ac.pause);
                    }
                    else { ac.pause = -1; }
                    if (dictColumns.ContainsKey("status"))
                    {
                        int.TryParse(dataReader["status"].ToString(), out ac.status);
                    }
                    else { ac.status = -1; }
                    if (dictColumns.ContainsKey("srcid"))
                    {
                        int.TryParse(dataReader["srcid"].ToString(), out ac.revSrcId);
                    }//广点通除自定义收入源外没有手动添加的收入源
                    else { ac.revSrcId = -1; }
                    // URL and tracking URL fields default to an empty string when their column is
                    // missing, where the des fields default to null.
                    if (dictColumns.ContainsKey("kwurl"))
                    {
                        ac.kwurl = dataReader["kwurl"].ToString();
                    }
                    else { ac.kwurl = ""; }
                    if (dictColumns.ContainsKey("kwtrackingurl"))
                    {
                        ac.kwtrackingurl = dataReader["kwtrackingurl"].ToString();
                    }
                    else { ac.kwtrackingurl = ""; }
                    if (dictColumns.ContainsKey("murl"))
                    {
                        ac.murl = dataReader["murl"].ToString();
                    }
                    else { ac.murl = ""; }
                    if (dictColumns.ContainsKey("mtrackingurl"))
                    {
                        ac.mtrackingurl = dataReader["mtrackingurl"].ToString();
                    }
                    else { ac.mtrackingurl = ""; }
                    if (dictColumns.ContainsKey("ideaurl"))
                    {
                        ac.ideaurl = dataReader["ideaurl"].ToString();
                    }
                    else { ac.ideaurl = ""; }
                    if (dictColumns.ContainsKey("mideaurl"))
                    {
                        ac.mideaurl = dataReader["mideaurl"].ToString();
                    }
                    else { ac.mideaurl = ""; }
                    if (dictColumns.ContainsKey("mideatrackingurl"))
                    {
                        ac.mideatrackingurl = dataReader["mideatrackingurl"].ToString();
                    }
                    else { ac.mideatrackingurl = ""; }
                    if (dictColumns.ContainsKey("ideatrackingurl"))
                    {
                        ac.ideatrackingurl = dataReader["ideatrackingurl"].ToString();
                    }
                    else { ac.ideatrackingurl = ""; }
                    if (dictColumns.ContainsKey("cpm"))
                    {
                        // A parsable cpm is rounded to two decimals and unparsable text leaves 0;
                        // only a missing column gives -1.
                        if (double.TryParse(dataReader["cpm"].ToString(), out ac.cpm)) ac.cpm = Convert.ToDouble(ac.cpm.ToString("F2"));
                    }
                    else { ac.cpm = -1D; }
                    // ad1seid, ad2seid and ad3seid each default to an empty string when their
                    // column is missing.
                    if (dictColumns.ContainsKey("ad1seid"))
                    {
                        ac.ad1seid = dataReader["ad1seid"].ToString();
                    }
                    else { ac.ad1seid = ""; }
                    if (dictColumns.ContainsKey("ad2seid"))
                    {
                        ac.ad2seid = dataReader["ad2seid"].ToString();
                    }
                    else { ac.ad2seid = ""; }
                    if (dictColumns.ContainsKey("ad3seid"))
                    {
                        ac.ad3seid = dataReader["ad3seid"].ToString();
                    }
                    else { ac.ad3seid = ""; }
                    // The key is built from the option and the filled record, so the fields GetKey
                    // reads must be set before this line. Rows sharing a key merge, whether the
                    // earlier row came from Dic or from this same query.
                    string reskey = fdc.GetKey(option, ac, true);
                    //若传入字典数量大于0
                    if (Dic.Count > 0)
                    {
                        //若传入字典包含此key值
                        if (Dic.ContainsKey(reskey))
                        {
                            // orev is added first, then roi is recomputed from the merged orev
                            // over the existing entry's cost, or 0 when cost is 0. For example,
                            // orev 30 plus 90 over cost 60 gives 2, which FloatFormat formats with
                            // F2.
                            Dic[reskey].orev += ac.orev;
                            Dic[reskey].roi = fdc.FloatFormat(Dic[reskey].cost == 0 ? 0 : (Dic[reskey].orev / Dic[reskey].cost), "F2");
                            // revSrcId keeps the larger value, so -1 never overrides a real source
                            // id. uv and arrive are summed, and updateTime keeps the later of the
                            // two times.
                            Dic[reskey].revSrcId = Dic[reskey].revSrcId > ac.revSrcId ? Dic[reskey].revSrcId : ac.revSrcId;
                            Dic[reskey].uv = ac.uv + Dic[reskey].uv;
                            Dic[reskey].arrive = ac.arrive + Dic[reskey].arrive;
                            Dic[reskey].updateTime = ac.updateTime > Dic[reskey].updateTime ? ac.updateTime : Dic[reskey].updateTime;

                            // An existing rev array is reused and summed in place; without one, a
                            // new zeroed array of length revNum takes the row values. For example,
                            // [2, 0] plus [1, 4] gives [3, 4]. An index beyond a shorter existing
                            // array is logged and skipped, and the row continues.
                            double[] tmpArr = new double[revNum];
                            if (Dic[reskey].rev != null)
                            {
                                tmpArr = Dic[reskey].rev;
                            }
                            for (int i = 0; i < revNum; i++)
                            {
                                try
                                {
                                    tmpArr[i] = Dic[reskey].rev != null ? Dic[reskey].rev[i] + ac.rev[i] : ac.rev[i];
                                }
                                catch (Exception e)
                                {
                                    Global.log.Error("NewReportManager---GdtRevFormatManager--rev:--读取处理收益数据抛出异常" + " sql=" + sql, e);
                                }
                            }
                            Dic[reskey].rev = tmpArr;
                        }
                        else
                        {
                            // For an unseen key, the row's record is stored as-is, with only the
                            // fields this method set.
                            Dic.Add(reskey, ac);
                        }
                    }
                    else
                    {
                        // When Dic starts empty, only the first row lands here; after that, Dic is
                        // non-empty and matching keys merge above.
                        Dic.Add(reskey, ac);
                    }
                }
                Global.log.Info("NewReportManager---GdtRevFormatManager---" + "当前线程名称：" + Thread.CurrentThread.ManagedThreadId + "；执行SQL获取收益数据结束");
            }
            catch (Exception e)
            {
                // Failures are logged with the SQL and rethrown. Rows merged before the failure
                // stay in Dic.
                Global.log.Error("NewReportManager---GdtRevFormatManager---" + "读取处理收益数据抛出异常" + " sql=" + sql, e);
                throw;
            }
            finally
            {
                // The reader is closed first, then its connection.
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                // If opening the connection failed, connection is still null here and is not
                // closed.
                if (connection != null)
                {
                    connection.Close();
                }
            }
            // Logged only on success; num is the number of rows read, which can exceed the number
            // of keys added.
            Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId + ",End sql , fetched data count=" + num);
            result = Dic;
            return result;
        }

        #endregion

    }
}
