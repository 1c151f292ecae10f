/*
 * Reads rows of web analytics, traffic and cost data for one cid from MySQL and turns them into
 * NewReportDataRes records keyed for a report. GARevFormatManager.RevFormat runs the given SQL
 * over a connection from ConnectionFactory. It maps each column it finds onto a record, using a
 * fixed fallback when a column is absent. It fills in account, user, media, channel and plan
 * details through AccountDic, UDic, PlanDic and the media and channel caches.
 * FormatDataCreator.GetKey decides which rows collapse into one record, and the caller's
 * dictionary carries results across calls, so repeated calls with the same dictionary add up
 * totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;

using FennoRix.Entity;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.Cache;

using MySQLPackage;

using System.Threading;

namespace CustomerReportWebServiceV4.operation{
    //GA数据格式化类
       public class GARevFormatManager
       {
           /// <summary>
           /// One FormatDataCreator per manager, used only to build merge keys in RevFormat;
           /// whatever GetKey returns decides which rows count as the same report record.
           /// </summary>
           private FormatDataCreator fdc = new FormatDataCreator();

           public GARevFormatManager()
           {
           }

           /// <summary>
           /// Parses each row of the query into a report record and merges it into Dic by report
           /// key. Dic is filled in place and is itself the return value, so records already in it
           /// from earlier calls get this query's rows added to them. If any row throws, the error
           /// is logged and rethrown.
           /// </summary>
           public Dictionary<string, NewReportDataRes> RevFormat(String sql, int cid, ReportOption option, Dictionary<string, NewReportDataRes> Dic, int revNum, AccountDic accountDic, UDic uDic, PlanDic planDic)
           {
               DateTime startTime = DateTime.Now;
               Dictionary<string, NewReportDataRes> res = new Dictionary<string, NewReportDataRes>();
               // Holds the column names of the result set, taken from the first row only because
               // every row of one reader has the same columns. Each optional column below is read
               // only if its name is in here, so a query can leave columns out without failing.
               Dictionary<string, bool> keysDic = new Dictionary<string, bool>();
               MySqlDataReader rd = null;
               MySql.Data.MySqlClient.MySqlConnection mySqlConnection = null;
               // Counts rows read for the closing log line; rows merged into an existing key still
               // count.
               int i = 0;
               List<NewReportDataRes> resList = new List<NewReportDataRes>();
               try
               {
                   Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId + "；开始获取消费报表数据");
                   // The connection is chosen by cid, so the SQL must target tables reachable
                   // through that customer's connection; it is closed in the finally block on
                   // every path.
                   mySqlConnection = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                   // The SQL runs as plain text with no parameters, and the reader holds the
                   // connection until both are closed in finally.
                   rd = MySqlHelperBase.ExcuteReader(mySqlConnection, CommandType.Text, sql, null);
                   // If the query returns no rows, the loop body never runs and Dic comes back
                   // unchanged.
                   while (rd.Read())
                   {
                       //确定key值集合
                       if (keysDic.Count == 0)
                       {
                           // Runs on the first row only, since keysDic is no longer empty
                           // afterwards.
                           for (int j = 0; j < rd.FieldCount; j++)
                           {
                               keysDic[rd.GetName(j)] = true;
                           }
                       }
                       i++;

                       //开始格式化数据
                       NewReportDataRes jsonstr = new NewReportDataRes();
                       // The requested range is copied onto every record, while startDiff and
                       // endDiff below are worked out from each row's own date.
                       jsonstr.startDate = option.startDate;
                       jsonstr.endDate = option.endDate;
                       CommonMethod cm = new CommonMethod();
                       // "datetime" is read without a keysDic check, so every query must return
                       // that column with a value Convert.ToDateTime accepts; otherwise the row
                       // throws and the whole call fails through the outer catch. The first
                       // element of GetStartAndEnd's result becomes startDiff and the second
                       // becomes endDiff.
                       jsonstr.startDiff = cm.GetStartAndEnd(Convert.ToDateTime(rd["datetime"]), option).ToArray()[0];
                       jsonstr.endDiff = cm.GetStartAndEnd(Convert.ToDateTime(rd["datetime"]), option).ToArray()[1];
                       jsonstr.cid = cid;
                       // rev gets revNum slots, each set to 0; nothing in this method writes other
                       // values into it.
                       jsonstr.rev = new double[revNum];
                       for (var m = 0; m < revNum; m++)
                       {
                           jsonstr.rev[m] = 0;
                       }
                       // An absent createtime column gives DateTime.MinValue. A present but NULL
                       // value prints as an empty string and leaves createTime as NewReportDataRes
                       // set it.
                       if (keysDic.ContainsKey("createtime"))
                       {
                           if (!String.IsNullOrEmpty(rd["createtime"].ToString()))
                           {
                               jsonstr.createTime = Convert.ToDateTime(rd["createtime"].ToString());
                           }
                       }
                       else
                       {
                           jsonstr.createTime = DateTime.MinValue;
                       }
                       // Follows the same rule as createtime. updateTime matters later, because a
                       // merged record keeps the later of the two update times.
                       if (keysDic.ContainsKey("updatetime"))
                       {
                           if (!String.IsNullOrEmpty(rd["updatetime"].ToString()))
                           {
                               jsonstr.updateTime = Convert.ToDateTime(rd["updatetime"].ToString());
                           }
                       }
                       else
                       {
                           jsonstr.updateTime = DateTime.MinValue;
                       }

                       // A failed parse leaves accid at 0. The name lookup is skipped for 0, for
                       // -1 or for an empty account map, which leaves accname unset; only an
                       // absent column gives accid -1 and the "--" placeholder.
                       if (keysDic.ContainsKey("accid"))
                       {
                           Int32.TryParse(rd["accid"].ToString(), out jsonstr.accid);
                           if (jsonstr.accid != 0 && jsonstr.accid != -1 && accountDic.accountDic.Count != 0)
                           {
                               jsonstr.accname = accountDic.GetAccountName(jsonstr.accid);
                           }
                       }
                       else
                       {
                           jsonstr.accid = -1;
                           jsonstr.accname = "--";
                       }
                       // 统一缓存语句
                       Media media = null;
                       Channel channel = null;
                       // Media and channel are looked up through the account for any accid other
                       // than -1, including 0 from a failed parse. A cache miss, or no lookup at
                       // all, falls back to the fixed placeholder names on the next two lines.
                       if (jsonstr.accid != -1)
                       {
                           jsonstr.medialid = accountDic.GetMediaId(jsonstr.accid);
                           jsonstr.channelid = accountDic.GetChannelId(jsonstr.accid);

                           // Both caches are keyed by the id's string form.
                           media = MediaCache.GetInstance().Get(jsonstr.medialid.ToString());
                           channel = ChannelCache.GetInstance().Get(jsonstr.channelid.ToString());
                       }
                       jsonstr.medianame = media != null ? media.MediaName : "未知媒体";
                       jsonstr.channelname = channel != null ? channel.ChannelName : "未知渠道";

                       // Click and impression counts stay at their defaults when their columns are
                       // absent or do not parse. They are not summed on merge, so a merged record
                       // keeps the first row's values.
                       if (keysDic.ContainsKey("sumclick"))
                       {
                           Int32.TryParse(rd["sumclick"].ToString(), out jsonstr.click);
                       }
                       if (keysDic.ContainsKey("sumimpression"))
                       {
                           Int32.TryParse(rd["sumimpression"].ToString(), out jsonstr.imp);
                       }

                       // When the option asks for device 2, the column is not read. For any other
                       // value "device" is read with no keysDic check, so the query must return
                       // it.
                       if (option.device == 2)  //同步逻辑
                       {
                           jsonstr.device = 2;
                       }
                       else
                       {
                           Int32.TryParse(rd["device"].ToString(), out jsonstr.device);
                       }

                       if (keysDic.ContainsKey("sumcost"))
                       {
                           Double.TryParse(String.IsNullOrEmpty(rd["sumcost"].ToString()) ? "" : Convert.ToDouble(rd["sumcost"].ToString()).ToString("F2"), out jsonstr.cost);
                       }
                       // Rounded the same way as sumcost. An absent column sets cpc to -1 instead
                       // of 0, so a missing CPC reads as -1 and a zero CPC reads as 0.
                       if (keysDic.ContainsKey("totalCPC"))
                       {
                           Double.TryParse(String.IsNullOrEmpty(rd["totalCPC"].ToString()) ? "" : Convert.ToDouble(rd["totalCPC"].ToString()).ToString("F2"), out jsonstr.cpc);
                       }
                       else
                       {
                           jsonstr.cpc = -1;
                       }
                       // Rounded like sumcost and left at its default when absent.
                       if (keysDic.ContainsKey("avgposition"))
                       {
                           Double.TryParse(String.IsNullOrEmpty(rd["avgposition"].ToString()) ? "" : Convert.ToDouble(rd["avgposition"].ToString()).ToString("F2"), out jsonstr.position);
                       }
                       // uname becomes "--" when uid parses to 0 or -1, when the user map is
                       // empty, or when the uid is not in the map. An absent column sets uid to -1
                       // and leaves uname unassigned.
                       if (keysDic.ContainsKey("uid"))
                       {
                           Int32.TryParse(rd["uid"].ToString(), out jsonstr.uid);
                           if (jsonstr.uid != 0 && jsonstr.uid != -1 && uDic.uDic.Count != 0)
                           {
                               if (uDic.uDic.ContainsKey(jsonstr.uid))
                               {
                                   jsonstr.uname = uDic.GetUName(jsonstr.uid);
                               }
                               else
                               {
                                   jsonstr.uname = "--";
                               }
                           }
                           else
                           {
                               jsonstr.uname = "--";
                           }

                       }
                       else
                       {
                           jsonstr.uid = -1;
                       }

                       // uidCount falls back to 0 and matchType to -1 when their columns are
                       // absent.
                       if (keysDic.ContainsKey("uidcount"))
                       {
                           Int32.TryParse(rd["uidcount"].ToString(), out jsonstr.uidCount);
                       }
                       else
                       {
                           jsonstr.uidCount = 0;
                       }

                       if (keysDic.ContainsKey("matchtype"))
                       {
                           Int32.TryParse(rd["matchtype"].ToString(), out jsonstr.matchType);
                       }
                       else
                       {
                           jsonstr.matchType = -1;
                       }

                       // The des and src text fields become null when their columns are absent.
                       // When a column is present, a database NULL becomes an empty string through
                       // ToString, so null and "" mean different things here.
                       if (keysDic.ContainsKey("des1"))
                       {
                           jsonstr.des1 = rd["des1"].ToString();
                       }
                       else
                       {
                           jsonstr.des1 = null;
                       }
                       if (keysDic.ContainsKey("des2"))
                       {
                           jsonstr.des2 = rd["des2"].ToString();
                       }
                       else
                       {
                           jsonstr.des2 = null;
                       }
                       if (keysDic.ContainsKey("des3"))
                       {
                           jsonstr.des3 = rd["des3"].ToString();
                       }
                       else
                       {
                           jsonstr.des3 = null;
                       }
                       if (keysDic.ContainsKey("des4"))
                       {
                           jsonstr.des4 = rd["des4"].ToString();
                       }
                       else
                       {
                           jsonstr.des4 = null;
                       }
                       if (keysDic.ContainsKey("des5"))
                       {
                           jsonstr.des5 = rd["des5"].ToString();
                       }
                       else
                       {
                           jsonstr.des5 = null;
                       }
                       if (keysDic.ContainsKey("src1"))
                       {
                           jsonstr.src1 = rd["src1"].ToString();
                           //6.11 add
                           if (planDic.planDic.ContainsKey(jsonstr.src1))
                           {
                               // Plan info is a '$'-separated string whose first four parts become
                               // region target, schedule time, price ratio and budget offline
                               // time, in that order. If it has fewer parts or the third is not a
                               // number, the exception is logged and the row goes on with only the
                               // fields set before the failure; "a$b$x$c" sets region target and
                               // schedule time, then stops when parsing "x".
                               String planInfo = planDic.GetPlanInfo(jsonstr.src1);
                               try
                               {
                                   jsonstr.regiontarget = planInfo.Split('$')[0];
                                   jsonstr.scheduletime = planInfo.Split('$')[1];
                                   jsonstr.priceratio = double.Parse(planInfo.Split('$')[2]);
                                   jsonstr.budgetofflinetime = planInfo.Split('$')[3];
                               }
                               catch (Exception ex)
                               {
                                   Global.log.Error("NewReportManager---GARevFormatManager---" +
                                                "double.Parse异常 planInfo=" + planInfo, ex);
                               }

                           }
                       }
                       else
                       {
                           jsonstr.src1 = null;
                       }
                       if (keysDic.ContainsKey("src2"))
                       {
                           jsonstr.src2 = rd["src2"].ToString();
                       }
                       else
                       {
                           jsonstr.src2 = null;
                       }
                       if (keysDic.ContainsKey("src3"))
                       {
                           jsonstr.src3 = rd["src3"].ToString();
                       }
                       else
                       {
                           jsonstr.src3 = null;
                       }
                       if (keysDic.ContainsKey("ukey"))
                       {
                           jsonstr.ukey = rd["ukey"].ToString();
                       }
                       else
                       {
                           jsonstr.ukey = null;
                       }
                       // Unlike the other text columns, an absent seid becomes an empty string
                       // instead of null.
                       if (keysDic.ContainsKey("seid"))
                       {
                           jsonstr.seid = rd["seid"].ToString();
                       }
                       else
                       {
                           jsonstr.seid = string.Empty;
                       }
                       // bid, qs and mqs follow the same rounding as cost, with empty values
                       // giving 0.
                       if (keysDic.ContainsKey("avgbid"))
                       {
                           Double.TryParse(String.IsNullOrEmpty(rd["avgbid"].ToString()) ? "" : Convert.ToDouble(rd["avgbid"].ToString()).ToString("F2"), out jsonstr.bid);
                       }
                       if (keysDic.ContainsKey("avgqs"))
                       {
                           Double.TryParse(String.IsNullOrEmpty(rd["avgqs"].ToString()) ? "" : Convert.ToDouble(rd["avgqs"].ToString()).ToString("F2"), out jsonstr.qs);
                       }
                       if (keysDic.ContainsKey("avgmqs"))
                       {
                           Double.TryParse(String.IsNullOrEmpty(rd["avgmqs"].ToString()) ? "" : Convert.ToDouble(rd["avgmqs"].ToString()).ToString("F2"), out jsonstr.mqs);
                       }

                       // pause and status are -1 when their columns are absent, and 0 when present
                       // but not parseable.
                       if (keysDic.ContainsKey("pause"))
                       {
                           Int32.TryParse(rd["pause"].ToString(), out jsonstr.pause);
                       }
                       else
                       {
                           jsonstr.pause = -1;
                       }

                       if (keysDic.ContainsKey("status"))
                       {
                           Int32.TryParse(rd["status"].ToString(), out jsonstr.status);
                       }
                       else
                       {
                           jsonstr.status = -1;
                       }

                       // The URL fields become an empty string when their columns are absent.
                       if (keysDic.ContainsKey("kwurl"))
                       {
                           jsonstr.kwurl = rd["kwurl"].ToString();

                       }
                       else
                       {
                           jsonstr.kwurl = "";
                       }
                       if (keysDic.ContainsKey("murl"))
                       {
                           jsonstr.murl = rd["murl"].ToString();

                       }
                       else
                       {
                           jsonstr.murl = "";
                       }
                       if (keysDic.ContainsKey("kwtrackingurl"))
                       {
                           jsonstr.kwtrackingurl = rd["kwtrackingurl"].ToString();

                       }
                       else
                       {
                           jsonstr.kwtrackingurl = "";
                       }
                       if (keysDic.ContainsKey("mtrackingurl"))
                       {
                           jsonstr.mtrackingurl = rd["mtrackingurl"].ToString();

                       }
                       else
                       {
                           jsonstr.mtrackingurl = "";
                       }
                       if (keysDic.ContainsKey("ideaurl"))
                       {
                           jsonstr.ideaurl = rd["ideaurl"].ToString();

                       }
                       else
                       {
                           jsonstr.ideaurl = "";
                       }
                       if (keysDic.ContainsKey("ideatrackingurl"))
                       {
                           jsonstr.ideatrackingurl = rd["ideatrackingurl"].ToString();

                       }
                       else
                       {
                           jsonstr.ideatrackingurl = "";
                       }
                       if (keysDic.ContainsKey("mideaurl"))
                       {
                           jsonstr.mideaurl = rd["mideaurl"].ToString();

                       }
                       else
                       {
                           jsonstr.mideaurl = "";
                       }
                       if (keysDic.ContainsKey("mideatrackingurl"))
                       {
                           jsonstr.mideatrackingurl = rd["mideatrackingurl"].ToString();

                       }
                       else
                       {
                           jsonstr.mideatrackingurl = "";
                       }

                       // These analytics counters are parsed without rounding and are the only
                       // values summed when rows merge. An absent or unparseable column leaves the
                       // field at its default.
                       if (keysDic.ContainsKey("sessions"))
                       {
                           Int32.TryParse(rd["sessions"].ToString(), out jsonstr.sessions);
                       }
                       if (keysDic.ContainsKey("pageviews"))
                       {
                           Int32.TryParse(rd["pageviews"].ToString(), out jsonstr.pageviews);
                       }
                       if (keysDic.ContainsKey("users"))
                       {
                           Int32.TryParse(rd["users"].ToString(), out jsonstr.users);
                       }
                       if (keysDic.ContainsKey("newUsers"))
                       {
                           Int32.TryParse(rd["newUsers"].ToString(), out jsonstr.newUsers);
                       }
                       if (keysDic.ContainsKey("bounces"))
                       {
                           Int32.TryParse(rd["bounces"].ToString(), out jsonstr.bounces);
                       }
                       if (keysDic.ContainsKey("durations"))
                       {
                           Double.TryParse(rd["durations"].ToString(), out jsonstr.durations);
                       }
                       if (keysDic.ContainsKey("goalCompletions"))
                       {
                           Int32.TryParse(rd["goalCompletions"].ToString(), out jsonstr.goalCompletions);
                       }
                       if (keysDic.ContainsKey("transactions"))
                       {
                           Int32.TryParse(rd["transactions"].ToString(), out jsonstr.transactions);
                       }
                       if (keysDic.ContainsKey("clicks"))
                       {
                           Int32.TryParse(rd["clicks"].ToString(), out jsonstr.clicks);
                       }
                       if (keysDic.ContainsKey("costs"))
                       {
                           Double.TryParse(rd["costs"].ToString(), out jsonstr.costs);
                       }
                       if (keysDic.ContainsKey("revenues"))
                       {
                           Double.TryParse(rd["revenues"].ToString(), out jsonstr.revenues);
                       }

                       //传入是否只返回visits字段，用于10层数据返回
                       String key = fdc.GetKey(option, jsonstr, true);
                       // Both branches add the record when its key is new; the count check only
                       // skips the lookup while Dic is still empty.
                       if (Dic.Count > 0)
                       {
                           // A row whose key is already present collapses into the stored record,
                           // whether that record came from this call or an earlier one. Only the
                           // counters below are added; cost, names, device and every other field
                           // keep the first record's values. Stored sessions of 5 and incoming
                           // sessions of 7 give 12.
                           if (Dic.ContainsKey(key))
                           {
                               Dic[key].sessions = Dic[key].sessions + jsonstr.sessions;
                               Dic[key].pageviews = Dic[key].pageviews + jsonstr.pageviews;
                               Dic[key].users = Dic[key].users + jsonstr.users;
                               Dic[key].newUsers = Dic[key].newUsers + jsonstr.newUsers;
                               Dic[key].bounces = Dic[key].bounces + jsonstr.bounces;
                               Dic[key].durations = Dic[key].durations + jsonstr.durations;
                               Dic[key].goalCompletions = Dic[key].goalCompletions + jsonstr.goalCompletions;
                               Dic[key].transactions = Dic[key].transactions + jsonstr.transactions;
                               Dic[key].clicks = Dic[key].clicks + jsonstr.clicks;
                               Dic[key].costs = Dic[key].costs + jsonstr.costs;
                               Dic[key].revenues = Dic[key].revenues + jsonstr.revenues;
                               // Keeps whichever update time is later, so a DateTime.MinValue from
                               // an absent column never replaces a real time.
                               Dic[key].updateTime = jsonstr.updateTime > Dic[key].updateTime ? jsonstr.updateTime : Dic[key].updateTime;
                           }
                           else
                           {
                               // The record is stored as it is, so later rows with this key update
                               // this same object.
                               Dic.Add(key, jsonstr);
                           }
                       }
                       else
                       {
                           Dic.Add(key, jsonstr);
                       }
                   }
                   Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId + "；执行SQL获取消费数据结束");
                   rd.Close();
               }
               catch (Exception ex)
               {
                   // Rows handled before the failure stay merged in Dic, because it is changed in
                   // place; the caller gets the exception with a partly filled dictionary.
                   Global.log.Error("NewReportManager---GARevFormatManager---读取处理消费数据抛出异常 sql=" + sql, ex);
                   throw;
               }
               finally
               {
                   // Runs on both paths. On success the reader was already closed above, and this
                   // close covers the case where an exception skipped that one.
                   if (rd != null)
                       rd.Close();

                   if (mySqlConnection != null)
                       mySqlConnection.Close();
               }
               // res is the same dictionary object the caller passed in, not a copy.
               res = Dic;
               // i counts rows read, not distinct keys, so it can be larger than the number of
               // records added to Dic.
               Global.log.Info("NewReportManager---GARevFormatManager---" + "当前线程名称：" + Thread.CurrentThread.ManagedThreadId + "读取处理消费数据结束，获得结果count=" + i);

               return res;
           }
       }
}
