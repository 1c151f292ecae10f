/*
 * Runs a caller-supplied SQL query on a connection for the given cid and turns each result row
 * into a GdtReportDataRes. Optional columns are read only when the result set contains them;
 * otherwise they get fixed defaults. Account, media, channel and group names are resolved through
 * dictionaries built per call and through the media and channel caches. GetKey and GetKWReportKey
 * build underscore-joined grouping keys from finished records at a chosen statistics level,
 * optionally with the row's start date. The Dic and KWDicMap fields are instance state that the
 * shown methods only initialise or replace.
 */
using FennoRix.Entity;
using FennoRix.Util;
using CustomerReportWebServiceV4.Cache;
using CustomerReportWebServiceV4.entity;
using log4net;
using MySql.Data.MySqlClient;
using MySQLPackage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;

namespace CustomerReportWebServiceV4.operation
{
    #region 效果数据格式转换器
    
    public class GdtFormatDataCreator
    {
        #region 属性

        /// <summary>
        /// Keyed by strings of the kind GetKey produces. The second constructor replaces this
        /// instance with the caller's dictionary.
        /// </summary>
        public Dictionary<string, GdtReportDataRes> Dic = new Dictionary<string, GdtReportDataRes>();//把已经转换好的加入字典便于后续查询

        /// <summary>
        /// 添加关键词原始效果数据的集合
        /// </summary>
        public Dictionary<string, KWReportDataRes> KWDicMap = new Dictionary<string, KWReportDataRes>();

        #endregion

        public GdtFormatDataCreator()
        {
            
        }

        /// <summary>
        /// Stores the caller's dictionary reference rather than a copy, so entries added through
        /// either this instance or the caller are visible to both.
        /// </summary>
        public GdtFormatDataCreator(Dictionary<string, GdtReportDataRes> _dic)
        {
            Dic = _dic;
        }

        

        /// <summary>
        /// 同步执行获取转化后效果数据
        /// </summary>
        /// <returns></returns>
        public List<GdtReportDataRes> fetchResult(string sql, int cid, ReportOption option)
        {
            // Produces one record per row in reader order and returns an empty list when the query
            // yields no rows. Any read or conversion failure aborts the whole call, and no partial
            // list is returned.
            List<GdtReportDataRes> result = new List<GdtReportDataRes>();
            #region 账户字典
            AccountDic accDic = new AccountDic();
            // The cid-specific account dictionary is the one used below for account names and for
            // media and channel ids.
            accDic = new AccountDic(cid);
            #endregion
            #region 账户类型对应的推广组字典
            UDic uDic = new UDic();
            // The cid-specific group dictionary supplies group names for the uid column further
            // down.
            uDic = new UDic(cid);
            #endregion
            Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "； 获取RevConfig");
            RevConfig revConfig = RevConfig.getRevConfig(cid);
            // revCount fixes how many revenue columns each row must carry; for example, 3 means
            // sumrev1, sumrev2 and sumrev3 must all be present and numeric.
            int revCount = revConfig.getRevCount();

            // Holds the result set's column names, filled once from the first row because every
            // row shares the same schema. Lookups use the default case-sensitive comparer, so
            // "CTR" and "ctr" are different columns.
            Dictionary<string, bool> columnDic = new Dictionary<string, bool>();
            MySqlDataReader rdr = null;
            MySqlConnection connection = null;
            // Used only for the final log line.
            int irec = 0;//抓到的记录数
            try
            {
                string ukeyTemp = string.Empty;
                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取搜索词及其他数据");
                connection = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                rdr = MySqlHelperBase.ExcuteReader(connection, CommandType.Text, sql, null);
                while (rdr.Read())
                {
                    irec += 1;
                    // An empty map means no row has been read yet. For a query with zero rows the
                    // map simply stays empty.
                    if (columnDic.Count == 0)
                    {
                        for (int i = 0; i < rdr.FieldCount; i++)
                        {
                            columnDic[rdr.GetName(i)] = true;
                        }
                    }
                    GdtReportDataRes gdtRDR = new GdtReportDataRes();
                    gdtRDR.startDate = option.startDate;//开始日期
                    gdtRDR.endDate = option.endDate;//结束日期
                    CommonMethod commonMethod = new CommonMethod();
                    // The datetime column is required. GetStartAndEnd is evaluated for the row's
                    // datetime and the report option, and its first element becomes startDiff.
                    // GetKey and GetKWReportKey later format startDiff as yyyyMMdd.
                    gdtRDR.startDiff = commonMethod.GetStartAndEnd(Convert.ToDateTime(rdr["datetime"]), option).ToArray()[0];//当前开始日期
                    gdtRDR.endDiff = commonMethod.GetStartAndEnd(Convert.ToDateTime(rdr["datetime"]), option).ToArray()[1];//当前结束日期
                    gdtRDR.cid = cid;
                    // This zero-filled array is replaced by dd further down, so rev always ends up
                    // with exactly revCount rounded values.
                    gdtRDR.rev = new double[revCount];
                    for (int i = 0; i < revCount; i++)
                    {
                        gdtRDR.rev[i] = 0;
                    }
                    // When createtime exists but is null or empty, createTime keeps whatever value
                    // the new record already had. Only a missing column forces MinValue.
                    if (columnDic.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(rdr["createtime"].ToString()))
                        {
                            gdtRDR.createTime = Convert.ToDateTime(rdr["createtime"].ToString());
                        }
                    }
                    else
                    {
                        gdtRDR.createTime = DateTime.MinValue;
                    }

                    double[] dd = new double[revCount];
                    for (int j = 1; j <= revCount; j++)
                    {
                        string sumRev = "sumrev" + j;
                        dd[j - 1] = Convert.ToDouble(Convert.ToDouble(rdr[sumRev].ToString()).ToString("F2"));
                    }
                    gdtRDR.rev = dd;
                    if (columnDic.ContainsKey("sumorev"))
                    {
                        if (!string.IsNullOrEmpty(rdr["sumorev"].ToString()))
                        {
                            gdtRDR.orev = Convert.ToDouble(Convert.ToDouble(rdr["sumorev"].ToString()).ToString("F2"));
                        }
                    }
                    // The row's own cid overrides the argument. A non-numeric or null value makes
                    // TryParse write 0, so cid becomes 0 rather than the argument.
                    int.TryParse((rdr["cid"]).ToString(), out gdtRDR.cid);
                    if (columnDic.ContainsKey("accid"))
                    {
                        int.TryParse((rdr["accid"]).ToString(), out gdtRDR.accid);
                        // accid 0 (also what a failed parse gives) and -1 both skip the name
                        // lookup, and an empty account dictionary skips it too, leaving accname
                        // unset.
                        if (gdtRDR.accid != 0 && gdtRDR.accid != -1)
                        {
                            if (accDic.accountDic.Count != 0)
                            {
                                gdtRDR.accname = accDic.GetAccountName(gdtRDR.accid);
                            }
                        }
                    }
                    else
                    {
                        // Without an accid column, the record is marked as having no account.
                        // Because accid is -1, the media and channel lookups below are also
                        // skipped.
                        gdtRDR.accid = -1;
                        gdtRDR.accname = "--";
                    }

                    Media media = null; Channel channel = null;
                    // Lookups run for every accid except -1, including 0. A cache miss leaves
                    // media or channel null, and the fallback labels below are used.
                    if (gdtRDR.accid != -1)
                    {
                        gdtRDR.medialid = accDic.GetMediaId(gdtRDR.accid);//根据accid 获取 medialid
                        gdtRDR.channelid = accDic.GetChannelId(gdtRDR.accid);//根据accid 获取 channelid
                        media = MediaCache.GetInstance().Get(gdtRDR.medialid.ToString());
                        channel = ChannelCache.GetInstance().Get(gdtRDR.channelid.ToString());
                    }
                    gdtRDR.medianame = media != null ? media.MediaName : "未知媒体";//媒体名称
                    gdtRDR.channelname = channel != null ? channel.ChannelName : "未知渠道";//渠道名称
                    if (columnDic.ContainsKey("ukey"))
                    {
                        gdtRDR.ukey = rdr["ukey"].ToString();
                    }
                    else
                    {
                        gdtRDR.ukey = null;
                    }

                    int.TryParse(rdr["sumclick"].ToString(), out gdtRDR.click);
                    int.TryParse(rdr["sumimpression"].ToString(), out gdtRDR.imp);
                    double.TryParse(Convert.ToDouble(rdr["sumcost"].ToString()).ToString("F2"), out gdtRDR.cost);

                    // Both presence and non-emptiness are checked, so a null CTR leaves ctr at its
                    // default instead of throwing. The same rule applies to totalCPC and ROI.
                    if (columnDic.ContainsKey("CTR") && !string.IsNullOrEmpty(rdr["CTR"].ToString()))
                    {
                        double.TryParse(Convert.ToDouble(rdr["CTR"].ToString()).ToString("F2"), out gdtRDR.ctr);
                    }


                    if (columnDic.ContainsKey("totalCPC") && !string.IsNullOrEmpty(rdr["totalCPC"].ToString()))
                    {
                        double.TryParse(Convert.ToDouble(rdr["totalCPC"].ToString()).ToString("F2"), out gdtRDR.cpc);
                    }


                    if (columnDic.ContainsKey("ROI") && !string.IsNullOrEmpty(rdr["ROI"].ToString()))
                    {
                        double.TryParse(Convert.ToDouble(rdr["ROI"].ToString()).ToString("F2"), out gdtRDR.roi);
                    }


                    // TryParse accepts an empty value here and yields 0, so only presence needs
                    // checking.
                    if (columnDic.ContainsKey("sumarrive"))
                    {
                        int.TryParse((rdr["sumarrive"].ToString()), out gdtRDR.arrive);
                    }


                    if (columnDic.ContainsKey("sumuv"))
                    {
                        int.TryParse((rdr["sumuv"].ToString()), out gdtRDR.uv);
                    }



                    // Present text columns yield a string, which is "" for a database null, while
                    // absent ones yield null. Both become empty inside the keys, so GetKey cannot
                    // tell them apart.
                    if (columnDic.ContainsKey("des1"))
                    {
                        gdtRDR.des1 = rdr["des1"].ToString();
                    }
                    else
                    {
                        gdtRDR.des1 = null;
                    }

                    if (columnDic.ContainsKey("des2"))
                    {
                        gdtRDR.des2 = rdr["des2"].ToString();
                    }
                    else
                    {
                        gdtRDR.des2 = null;
                    }

                    if (columnDic.ContainsKey("des3"))
                    {
                        gdtRDR.des3 = rdr["des3"].ToString();
                    }
                    else
                    {
                        gdtRDR.des3 = null;
                    }

                    if (columnDic.ContainsKey("des4"))
                    {
                        gdtRDR.des4 = rdr["des4"].ToString();
                    }
                    else
                    {
                        gdtRDR.des4 = null;
                    }

                    if (columnDic.ContainsKey("des5"))
                    {
                        gdtRDR.des5 = rdr["des5"].ToString();
                    }
                    else
                    {
                        gdtRDR.des5 = null;
                    }

                    if (columnDic.ContainsKey("searchword"))
                    {
                        gdtRDR.searchword = rdr["searchword"].ToString();
                    }
                    else
                    {
                        gdtRDR.searchword = null;
                    }

                    if (columnDic.ContainsKey("src1"))
                    {
                        gdtRDR.src1 = rdr["src1"].ToString();
                    }
                    else
                    {
                        gdtRDR.src1 = null;
                    }

                    if (columnDic.ContainsKey("src2"))
                    {
                        gdtRDR.src2 = rdr["src2"].ToString();
                    }
                    else
                    {
                        gdtRDR.src2 = null;
                    }

                    if (columnDic.ContainsKey("src3"))
                    {
                        gdtRDR.src3 = rdr["src3"].ToString();
                    }
                    else
                    {
                        gdtRDR.src3 = null;
                    }



                    if (columnDic.ContainsKey("uid"))
                    {
                        int.TryParse(rdr["uid"].ToString(), out gdtRDR.uid);
                        // uname is assigned only for a uid other than 0 and -1 and when the group
                        // dictionary is non-empty. Ids missing from the dictionary get the unknown
                        // label, and every other case leaves uname unset.
                        if (gdtRDR.uid != 0 && gdtRDR.uid != -1)
                        {
                            if (uDic.uDic.Count != 0)
                            {
                                if (uDic.uDic.ContainsKey(gdtRDR.uid))
                                {
                                    gdtRDR.uname = uDic.GetUName(gdtRDR.uid);
                                }
                                else
                                {
                                    gdtRDR.uname = "未知";
                                }
                            }
                        }
                    }
                    else
                    {
                        gdtRDR.uid = -1;
                    }



                    // -1 marks the match type as unavailable, as with tag, status and revSrcId
                    // below.
                    if (columnDic.ContainsKey("matchtype"))
                    {
                        int.TryParse(rdr["matchtype"].ToString(), out gdtRDR.matchType);
                    }
                    else
                    {
                        gdtRDR.matchType = -1;
                    }

                    if (columnDic.ContainsKey("seid"))
                    {
                        gdtRDR.seid = rdr["seid"].ToString();
                    }
                    else
                    {
                        gdtRDR.seid = null;
                    }
                    if (columnDic.ContainsKey("tag"))
                    {
                        int.TryParse(rdr["tag"].ToString(), out gdtRDR.tag);
                    }
                    else
                    {
                        gdtRDR.tag = -1;
                    }

                    // Unlike CTR, only the column's presence is checked here, so avgqs,
                    // avgposition and avgbid must hold numeric values whenever they are selected.
                    if (columnDic.ContainsKey("avgqs"))
                    {
                        double.TryParse(Convert.ToDouble(rdr["avgqs"].ToString()).ToString("F2"), out gdtRDR.qs);
                    }

                    if (columnDic.ContainsKey("avgposition"))
                    {
                        double.TryParse(Convert.ToDouble(rdr["avgposition"].ToString()).ToString("F2"), out gdtRDR.position);
                    }

                    if (columnDic.ContainsKey("avgbid"))
                    {
                        double.TryParse(Convert.ToDouble(rdr["avgbid"].ToString()).ToString("F2"), out gdtRDR.bid);
                    }
                    

                    // pause has no fallback branch and keeps its default when the column is
                    // absent.
                    if (columnDic.ContainsKey("pause"))
                    {
                        int.TryParse(rdr["pause"].ToString(), out gdtRDR.pause);
                    }

                    if (columnDic.ContainsKey("status"))
                    {
                        int.TryParse(rdr["status"].ToString(), out gdtRDR.status);
                    }
                    else
                    {
                        gdtRDR.status = -1;
                    }

                    if (columnDic.ContainsKey("srcid"))
                    {
                        // The srcid column feeds revSrcId, not a field of the same name.
                        int.TryParse(rdr["srcid"].ToString(), out gdtRDR.revSrcId);
                    }
                    else
                    {
                        gdtRDR.revSrcId = -1;
                    }


                    if (columnDic.ContainsKey("kwurl"))
                    {
                        // A database null is not a C# null, so the ?? does not apply to it; its
                        // ToString already gives "". Absent URL columns also become "", unlike the
                        // des and src fields, which become null.
                        gdtRDR.kwurl = (rdr["kwurl"] ?? "").ToString();
                    }
                    else
                    {
                        gdtRDR.kwurl = "";
                    }

                    if (columnDic.ContainsKey("kwtrackingurl"))
                    {
                        gdtRDR.kwtrackingurl = (rdr["kwtrackingurl"] ?? "").ToString();
                    }
                    else
                    {
                        gdtRDR.kwtrackingurl = "";
                    }
                    //创意url
                    if (columnDic.ContainsKey("ideaurl"))
                    {
                        gdtRDR.ideaurl = (rdr["ideaurl"] ?? "").ToString();
                    }
                    else
                    {
                        gdtRDR.ideaurl = "";
                    }
                    //创意MidUrl
                    if (columnDic.ContainsKey("mideaurl"))
                    {
                        gdtRDR.mideaurl = (rdr["mideaurl"] ?? "").ToString();
                    }
                    else
                    {
                        gdtRDR.mideaurl = "";
                    }

                    //创意 MobileDestinationUrl
                    if (columnDic.ContainsKey("mtrackingurl"))
                    {
                        gdtRDR.mtrackingurl = (rdr["mtrackingurl"] ?? "").ToString();
                    }
                    else
                    {
                        gdtRDR.mtrackingurl = "";
                    }

                    result.Add(gdtRDR);
                }
                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取搜索词及其他数据结束");
                // The reader is closed here on success. The finally block closes it, and the
                // connection, on both the success and the failure path.
                rdr.Close();
            }
            catch (Exception e)
            {
                Global.log.Info("NewReportManager---GdtFormatDataCreator-- 度数据抛出异常!sql=" + sql + e);
                // Unwraps one level of nesting. Callers always receive a plain Exception carrying
                // that message, with the stack-trace text as the inner exception's message, so the
                // original exception type is not preserved.
                Exception inner = e.InnerException ?? e;
                throw new Exception(inner.Message, new Exception(inner.StackTrace));
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
                if (connection != null)
                    connection.Close();
            }
            // irec equals result.Count, because every row read is added exactly once.
            Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + ",End sql , fetched data count=" + irec);
            return result;
        }

        /// <summary>
        /// Rounds by formatting and parsing back; for example, p = 2.71828 with n = "F2" gives
        /// "2.72" and then 2.72. TryParse always writes its output, so a format whose text does not
        /// parse back yields 0, not the initial -1.
        /// </summary>
        public double FloatFormat(double p,string n)
        {
            double f = -1;
            double.TryParse(Convert.ToDouble(p).ToString(n), out f);
            return f;
        }

        /// <summary>
        /// 获取主键
        /// </summary>
        /// <param name="option"></param>
        /// <param name="rdr"></param>
        /// <param name="havetime"></param>
        /// <returns></returns>
        public string GetKey(ReportOption option, GdtReportDataRes rdr, bool havetime)
        {
            // This fallback key joins cid, accid, src1 to src3, uid and ukey, and it applies only
            // to levels not handled below. Null text fields contribute nothing between the
            // separators.
            string dickey = rdr.cid + "_" + rdr.accid + "_" + rdr.src1 + "_" + rdr.src2 + "_" + rdr.src3 + "_" + rdr.uid + "_" + rdr.ukey;
            // With havetime false the date part is empty, so keys end in a trailing separator; for
            // example, MEDIA with cid 5 and medialid 2 gives "5_2_".
            string havetimestr = havetime ? rdr.startDiff.ToString("yyyyMMdd") : string.Empty;
            if (option.reportStatLevel == ReportOption.STAT_LEVEL.MEDIA)
            {
                dickey = string.Format("{0}_{1}_{2}", rdr.cid, rdr.medialid, havetimestr);
            }
            else if ((option.reportStatLevel == ReportOption.STAT_LEVEL.CHANNEL))
            {
                dickey = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.medialid, rdr.channelid, havetimestr);
            }
            else if ((option.reportStatLevel == ReportOption.STAT_LEVEL.ACCID))
            {
                dickey = string.Format("{0}_{1}_{2}", rdr.cid, rdr.accid, havetimestr);
            }
            else if ((option.reportStatLevel == ReportOption.STAT_LEVEL.UID))
            {
                dickey = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, rdr.uid, havetimestr);
                // When the conversion-setting level is not UID, the key drops accid and uses src1
                // to src3 plus uid. Rows from different accounts that share those values therefore
                // collapse into one key.
                if (option.reportOptSetStatLevel != ReportOption.STAT_LEVEL.UID)
                {//如果用户对转化设置的维度不是按推广组维度查看数据
                    //而用户的账户类型是../##/##,按账户、adid统计的话，对于不同的账户类型/./.就无法加载了;所以只能按推广组加载效果，后续再去匹配账户类型
                    dickey = string.Format("{0}_{1}_{2}_{3}_{4}_{5}", rdr.cid, rdr.src1, rdr.src2, rdr.src3, rdr.uid, havetimestr);
                }
            }
            else if ((option.reportStatLevel == ReportOption.STAT_LEVEL.UIDKEYWORD) || (option.reportStatLevel == ReportOption.STAT_LEVEL.UIDIDEA))
            {
                // UIDKEYWORD and UIDIDEA use the same key as UID, but without the
                // reportOptSetStatLevel override.
                dickey = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, rdr.uid, havetimestr);
            }
            else if ((option.reportStatLevel == ReportOption.STAT_LEVEL.AD1))
            {
                dickey = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, rdr.src1, havetimestr);
            }
            else if ((option.reportStatLevel == ReportOption.STAT_LEVEL.AD2))
            {
                dickey = string.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid, rdr.src1, rdr.src2, havetimestr);
            }
            else if ((option.reportStatLevel == ReportOption.STAT_LEVEL.AD3) || (option.reportStatLevel == ReportOption.STAT_LEVEL.IDEA))
            {
                // AD3 and IDEA share one key, so two IDEA rows under the same src3 path map to the
                // same entry.
                dickey = string.Format("{0}_{1}_{2}_{3}_{4}_{5}", rdr.cid, rdr.accid, rdr.src1, rdr.src2, rdr.src3, havetimestr);
            }
            else if ((option.reportStatLevel == ReportOption.STAT_LEVEL.SEARCHWORD))
            {
                // The search word takes the src1 position and src3 is appended after it. Two
                // different search words under the same account and src3 still give distinct keys.
                dickey = string.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid, rdr.searchword, rdr.src3, havetimestr);
            }
            return dickey;
        }

        /// <summary>
        /// 获取主键
        /// </summary>
        /// <param name="option"></param>
        /// <param name="rdr"></param>
        /// <param name="havetime"></param>
        /// <returns></returns>
        public string GetKWReportKey(GetCostAndRevByKeywordRequest option, KWReportDataRes rdr, bool havetime)
        {
            // For levels other than the three handled below, the key is the bare cid with no date
            // part and no separator.
            string dickey = rdr.cid.ToString();
            string havetimestr = havetime ? rdr.startDiff.ToString("yyyyMMdd") : string.Empty;
            if (option.reportStatLevel == GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.MEDIA)
            {
                // MEDIA, AD3 and SRC3 keys embed startDiff as yyyyMMdd only when havetime is true.
                dickey = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.medialid, rdr.matchType, havetimestr);
            }
            else if ((option.reportStatLevel == GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.AD3))
            {
                // Unlike MEDIA, this key adds the account and src3 ahead of matchType.
                dickey = string.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid, rdr.src3, rdr.matchType, havetimestr);
            }
            else if ((option.reportStatLevel == GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.SRC3))
            {
                // The same as AD3 but without matchType, so rows that differ only in match type
                // merge into one key.
                dickey = string.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, rdr.src3, havetimestr);
            }
            return dickey;
        }

    }
    #endregion
}
