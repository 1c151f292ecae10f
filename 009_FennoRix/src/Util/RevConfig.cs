/*
 * Holds one cid's revenue configuration, loaded from rows of the AGUsers.RevConfig table, and
 * writes changes back to that table. getRevConfig queries the cid's rows with isdel = 0, and
 * initFromDataReader sorts each row by its type column into in-memory collections: event
 * parameters (type 1), computation items (type 2), the default revenue formula (3), ROI/CPA flags
 * (4) and the fromMap events (5). The instance methods that insert, update or delete rows open one
 * connection per call. Some of them depend on state left by an earlier call: evtMap for new eids,
 * cnameMapParam for parameter numbering and orev for the default revenue row. Static helpers read
 * the Registry table and the type-6 default revenue rows without any instance state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;

using MySql.Data.MySqlClient;
using MySQLPackage;

namespace FennoRix.Util
{
    /// <summary>
    /// Each instance is both the in-memory model of one cid's configuration and the way rows are
    /// written. The database write methods below do not touch evtMap, detailMap or revList. After a
    /// write, the loaded collections still show the rows as they were read until the configuration
    /// is loaded again through getRevConfig.
    /// </summary>
    [Serializable]
    public class RevConfig //Revenue report model
    {
        /// <summary>
        /// Read only by getRevDef, which puts it into its WHERE clause; every other query takes the
        /// cid as a method argument instead.
        /// </summary>
        private int cid = 0;

        /// <summary>
        /// A验证
        /// </summary>
        private bool accVaild = true;
        /// <summary>
        /// Starts true and is switched to false by initFromDataReader as soon as one type-5 row is
        /// read; nothing in this class sets it back to true, so one such row marks the whole
        /// configuration.
        /// </summary>
        public bool AccVaild
        {
            get { return accVaild; }
            set { accVaild = value; }
        }

        /// <summary>
        /// 事件容器 存放事件
        /// </summary>
        private Dictionary<int, string> evtMap = new Dictionary<int, string>();
        /// <summary>
        /// 存放用户使用的事件(用户从AGA页面选择的事件)
        /// </summary>
        private Dictionary<int, string> fromMap = new Dictionary<int, string>(); 

        /// <summary>
        /// map中的第一个key是eid,第二个key是index,因为要保证顺序，所以用list装
        /// </summary>
        private Dictionary<int, List<RevDetailDef>> detailMap = new Dictionary<int, List<RevDetailDef>>();


        /// <summary>
        /// 默认revenue
        /// </summary>
        private string orev = "";

        /// <summary>
        /// 是否使用roi公式
        /// </summary>
        private bool usingROI = false;

        //是否使用cpa公式添加
        private bool usingCPA = false;

        /// <summary>
        /// 计算型参数列表
        /// </summary>
        private List<RevDef> revList = new List<RevDef>();

        /// <summary>
        /// 事件名映射事件id
        /// </summary>
        private Dictionary<String, int> evtNameMapEid = new Dictionary<string,int>();
        /// <summary>
        /// 参数名映射参数
        /// </summary>
        private Dictionary<String, String> cnameMapParam = new Dictionary<string, string>();


        public RevConfig()
        {
        }

        /// <summary>
        /// Hands out the field itself rather than a copy, so a caller that adds or removes entries
        /// changes this object's event map and the count reported by getEvtCount.
        /// </summary>
        public Dictionary<int, string> getEvtMap()
        {
            return evtMap;
        }

        public string getOrev()
        {
            return orev;
        }

        public void setOrev(string orev)
        {
            this.orev = orev;
        }

        public bool getUsingROI()
        {
            return usingROI;
        }

        public bool getUsingCPA()
        {
            return usingCPA;
        }

        /// <summary>
        /// 添加事件（根据事件id）
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="evtName"></param>
        /// <returns></returns>
        public int addEvt(int eid, string evtName)
        {
            // Keeps the first name seen for an eid. A repeated eid leaves the map unchanged and
            // returns -1; otherwise the return is the map size after the insert, e.g. 3 after
            // adding a third event.
            if (!evtMap.ContainsKey(eid))
            {
                evtMap.Add(eid, evtName);
                return evtMap.Count;
            }
            else
            {
                return -1;               
            }
        }

        /// <summary>
        /// 添加用户使用的事件
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="evtName"></param>
        /// <returns></returns>
        public int addFrom(int eid, string evtName) 
        {
            // Same contract as addEvt but for fromMap, which initFromDataReader fills only from
            // type-5 rows; a duplicate eid returns -1 and keeps the earlier name.
            if (!fromMap.ContainsKey(eid))
            {
                fromMap.Add(eid, evtName);
                return fromMap.Count;
            }
            else
            {
                return -1;
            }
        }

        public int getEvtCount()
        {
            return evtMap.Count;
        }

        /// <summary>
        /// 将每个事件的参数个数加入到List中
        /// </summary>
        /// <returns></returns>
        public List<int> getEvtCountList()
        {
            // Holds one entry per eid in detailMap, giving how many detail rows that event has, in
            // the dictionary's enumeration order. With events 101 (two details) and 102 (one), it
            // yields [2, 1] if the map enumerates 101 first. An empty map gives an empty list.
            List<int> ret = new List<int>();
            for (int i=0;i<detailMap.Count;i++)
            {
                // Values.ToArray() rebuilds the array on every pass, and the map is not changed
                // inside the loop, so position i refers to the same enumeration order each time.
                ret.Add(detailMap.Values.ToArray()[i].Count);
            }
            return ret;
        }

        public int getRevCount()
        {
            return revList.Count;
        }

        public string getEvtNameByEid(int eid)
        {
            // Uses the indexer, so an eid that was never added throws KeyNotFoundException instead
            // of returning null; check getEvtMap().ContainsKey first when the eid may be unknown.
            return evtMap[eid];
        }

        public string getFromByEid(int eid) 
        {
            // Looks up fromMap, which holds only events from type-5 rows; any other eid throws
            // KeyNotFoundException.
            return fromMap[eid];
        }

        public void addRevDetail(int eid, RevDetailDef revDetail)
        {
            // Appends to the eid's list when it exists, otherwise starts a one-element list, so
            // details of an event keep the order in which they were added; no duplicate check is
            // made on paramIndex.
            if (detailMap.ContainsKey(eid))
            {
                detailMap[eid].Add(revDetail);
            }
            else
            {
                List<RevDetailDef> revDetailList = new List<RevDetailDef>();
                revDetailList.Add(revDetail);
                detailMap.Add(eid, revDetailList);
            }
        }

        //根据eid获取特定事件的参数
        public List<RevDetailDef> getRevDetailListByEid(int eid)
        {
            // Returns the stored list itself, so additions by the caller appear in later lookups;
            // an eid with no details throws KeyNotFoundException.
            return detailMap[eid];
        }

        public List<RevDetailDef> getRevDetailList()
        {
            List<RevDetailDef> retList = new List<RevDetailDef>();
            for (int i = 0; i < detailMap.Count; i++)
            {
                // Flattens every eid's list into one new list, event by event in dictionary
                // enumeration order and, within an event, in insertion order. The new list can be
                // changed without touching detailMap, though the RevDetailDef objects in it are
                // the same ones.
                retList.AddRange(detailMap.Values.ToList()[i]);
            }

            return retList;
        }

        public RevDetailDef getRevDetailByIndex(int eid, int index)
        {
            //获取的是key为index的参数，非索引++
            List<RevDetailDef> details = new List<RevDetailDef>();
            // The indexer throws KeyNotFoundException for an unknown eid before any search starts;
            // the empty list created on the line above is replaced straight away.
            details = detailMap[eid];
            for (int i = 0; i < details.Count; i++ )
            {

                // Matches on the paramIndex value read from the param column, not on list
                // position. For details with paramIndex 1, 3 and 5, index 3 returns the second
                // entry and index 2 falls through to null.
                if (index == details[i].paramIndex)
                {
                    return details[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 添加计算单元
        /// </summary>
        /// <param name="rev"></param>
        public void addRev(RevDef rev)
        {
            // No check for an existing revIndex is made, so two rows with the same param are both
            // kept and getRevByIndex will return the earlier one.
            revList.Add(rev);
        }

        public List<RevDef> getRevList()
        {
            return revList;
        }

        //按参数索引查计算单元
        public RevDef getRevByIndex(int index)
        {
            // Linear scan by revIndex returning the first match in load order, or null when no
            // computation item carries that index.
            for (int i = 0; i < revList.Count; i++)
            {
                if (index == revList[i].revIndex)
                {
                    return revList[i];
                }
            }
            return null;
        }


        //加载元素
        public void initFromDataReader(MySqlDataReader rd)
        {
            // Returns early when the reader has no rows; getRevConfig has already checked HasRows,
            // so this guard matters only for callers that pass in their own reader.
            if (!rd.HasRows)
            {
                rd.Close();
                return;
            }
            while (rd.Read())
            {
                // Each row is parsed inside its own try. A row with a missing column, a NULL where
                // a cast is expected or a non-numeric param is logged and skipped, while the rest
                // of the rows still load.
                try
                {
                    // The type column decides what the row becomes: 1 an event parameter, 2 a
                    // computation item, 3 the default revenue formula, 4 a ROI or CPA flag, and 5
                    // a fromMap entry that also clears AccVaild. Any other value matches no case
                    // and the row is ignored.
                    int type = (int)rd["type"];
                    RevDetailDef detail;
                    RevDef rev;
                    switch (type)
                    {
                        case 1: //事件参数
                            detail = new RevDetailDef();
                            // The param column is stored as text and parsed with int.Parse, so "3"
                            // gives paramIndex 3, while an empty or non-numeric value throws and
                            // the row is skipped by the catch below.
                            detail.paramIndex = int.Parse((String)rd["param"]);//事件参数的索引
                            detail.name = (String)rd["cname"];
                            detail.valtype = (String)rd["valtype"];
                            detail.eid = Convert.ToInt32(rd["eid"]);//事件的eid
                            detail.evtName = (String)rd["evtname"];

                            // pname is optional: a NULL column leaves detail.pname at its default
                            // instead of failing the string cast.
                            if (System.DBNull.Value != rd["pname"])
                            {
                                detail.pname = (String)rd["pname"];
                            }

                            // The detail is stored before the event is registered. addEvt ignores
                            // an eid it already has, so each eid's name comes from the first
                            // type-1 row seen for it, and later rows only add details.
                            addRevDetail((int)rd["eid"], detail);
                            addEvt((int)rd["eid"], (string)rd["evtname"]);
                            break;

                        case 2://计算项
                            rev = new RevDef();

                            // Type-2 rows use cal for the formula text and param for revIndex,
                            // parsed the same way as type-1 params; rows with the same param are
                            // all appended to revList.
                            rev.cal = (String)rd["cal"];
                            rev.eid = (int)rd["eid"];
                            rev.revIndex = int.Parse((string)rd["param"]);
                            rev.name = (String)rd["cname"];
                            rev.valtype = (String)rd["valtype"];
                            rev.evtName = (string)rd["evtname"];

                            addRev(rev);
                            break;

                        case 3: //默认revenue
                            // Only cal is read; if several type-3 rows arrive, the last one read
                            // sets orev.
                            setOrev((string)rd["cal"]);
                            break;

                        case 4: //是否使用ROI
                            // The flags are only ever switched on: a type-4 row whose param is
                            // exactly "usingROI" sets usingROI, and any other param, including one
                            // in different case, sets usingCPA.
                            if ((string)rd["param"] == "usingROI")
                                usingROI = true;
                            else
                                usingCPA = true;
                            break;
                        case 5: //是否使用了没有AGA验证的事件
                            // addFrom keeps the first evtname per eid, and AccVaild is cleared
                            // even when the eid was already in fromMap.
                            addFrom((int)rd["eid"], (string)rd["evtname"]);
                            this.AccVaild = false; //没有验证
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged at Info level and the loop moves on to the next row,
                    // so a bad row never makes this method throw; only the log shows that it was
                    // skipped.
                    Utility.log.Info("initFromDataReader", ex);
                }
            }
        }

        /// <summary>
        /// 根据cid查询所有相关事件信息
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public static RevConfig getRevConfig(int cid)
        {
            MySqlConnection cn = null;
            MySqlDataReader rd = null;
            RevConfig rc = new RevConfig();
            try
            {
                // A new connection is opened for each call and is closed in the finally block,
                // together with the reader, whether the load succeeds or throws.
                cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
                string sql = string.Format("select * from AGUsers.RevConfig where cid={0} and isdel = 0", cid);
                rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql);
                // A cid with no rows where isdel = 0 gives null rather than an empty RevConfig, so
                // callers must check for null before using the result.
                if (!rd.HasRows)
                {
                    rd.Close();
                    return null;
                }
                // Deleted rows are already excluded by the query, so only live rows reach the type
                // switch.
                rc.initFromDataReader(rd);
            }
            catch (Exception e)
            {
                // Connection and query failures are logged and rethrown to the caller, while
                // per-row parse errors have already been absorbed inside initFromDataReader.
                Utility.log.Info("getRevConfig", e);
                throw e;
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (cn != null)
                {
                    cn.Close();
                }
            }
            return rc;
        }

        public List<RevItem> getRevItemConfig(int cid)
        {
            List<RevItem> revItemList = new List<RevItem>();
             try
            {
                // The lookbehind matches a single digit directly after "evt_p" anywhere in the
                // formula. "valuesum(evt_p3)" matches and "valuesum(evt_px)" does not; a valuesum
                // formula that fails it is left out of the result.
                Regex regex = new Regex(@"(?<=evt_p)[0-9]");
                String parm = string.Empty;
                if ((revList != null) && (revList.Count > 0))
                {
                    foreach (RevDef revDef in revList)
                    {
                        // The valuesum test lowercases the formula, so "ValueSum(evt_p2)"
                        // qualifies, but the regex and IndexOf below are case-sensitive and need
                        // the exact text "evt_p".
                        if (revDef.cal.ToLower().Contains("valuesum"))
                        {

                            if (regex.IsMatch(revDef.cal))
                            {
                                int indexOf = revDef.cal.IndexOf("evt_p");
                                if (indexOf != -1)
                                {
                                    // Takes the run of digits after the first "evt_p". For
                                    // "valuesum(evt_p3)", indexOf + 5 points at "3", so parm is
                                    // "3". A two-digit index such as evt_p12 yields "12".
                                    parm = Regex.Match(revDef.cal.Substring(indexOf + 5), @"^[0-9]*").Value;
                                    // Queries with the cid argument, not the cid field, for the
                                    // type-1 row of the same eid whose param equals the extracted
                                    // digits; that row supplies evtName and parmName.
                                    RevItem revItem = getRevItemEvtAndParmtr(cid, revDef.eid, parm);
                                    // When no type-1 row matches, the computation item is left out
                                    // of the list, so the result can hold fewer items than
                                    // revList.
                                    if (revItem != null)
                                    {
                                        revItem.revItemName = revDef.name;
                                        revItem.cal = revDef.cal;
                                        revItem.parm = parm;
                                        revItem.revItemParm = revDef.revIndex.ToString();
                                        revItemList.Add(revItem);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Formulas without valuesum are copied straight from the loaded
                            // RevDef. parm and parmName keep their defaults because no event
                            // parameter is looked up for them.
                            RevItem revItem = new RevItem();
                            revItem.eid = revDef.eid;
                            revItem.revItemName = revDef.name;
                            revItem.revItemParm = revDef.revIndex.ToString();
                            revItem.evtName = revDef.evtName;
                            revItem.cal = revDef.cal;
                            revItemList.Add(revItem);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including a database failure in the lookup or a null cal, turns
                // the whole result into null rather than a partial list, so callers have to handle
                // null as well as an empty list.
                revItemList = null;
            }
            return revItemList;
        }

        /// <summary>
        /// 获取所有事件的eventName
        /// </summary>
        public void getALLEventName()
        {
            // The query has no cid filter, so names and eids from every cid's rows are collected.
            // evtNameMapEid is not cleared first, so repeated calls add to what is already there.
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            MySqlDataReader rd = null;
            string sql = "select distinct eid,evtname from AGUsers.RevConfig group by eid";
            try
            {
                rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql);
                while (rd.Read())
                {
                    int eid = Convert.ToInt32(rd["eid"]);
                    //获取evtName
                    string evtName = (string)rd["evtname"];
                    //加入字典
                    if (!evtNameMapEid.ContainsKey(evtName))
                    {
                        // Keyed by event name: when two eids share a name, the first row read
                        // decides which eid the name maps to.
                        evtNameMapEid.Add(evtName, eid);
                    }
                }
            }
            catch (Exception ex)
            {
                String message = "方法 getALLEventName 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                rd.Close();
                cn.Close();
            }
        }

        //得到最大参数
        private int getMaxParamValue()
        {
            // Walks cnameMapParam, which getAllParmterByEid must have filled for the wanted eid.
            // Params "1", "3" and "x" give 3, because values that are not integers are skipped;
            // -100 comes back when none parse.
            int maxParam = -100;

            foreach (string cname in cnameMapParam.Keys)
            {
                String param = cnameMapParam[cname];
                int value = -100;
                int parm = -100;
                if (Int32.TryParse(param, out value))
                {
                    parm = value;
                    if (maxParam < parm)
                    {
                        maxParam = parm;
                    }
                }
            }
            return maxParam;
        }

        //得到最大的Eid
        private int getMaxEid()
        {
            // Returns the largest eid loaded in evtMap, or -100 when the map is empty; AddEvent
            // relies on this to pick new eids.
            int maxEid = -100;
            foreach (int eid in evtMap.Keys)
            {
                if (maxEid < eid)
                {
                    maxEid = eid;
                }
            }
            return maxEid;
        }

        //重新添加新增的事件
        public void UpdateEvent(int cid, List<RevDef> updateRevDefList)
        {
            for (int i = 0; i < updateRevDefList.Count; i++)
            {
                // updateEvent returns the affected-row count, and 0 means no type-1 row matched
                // cid, eid and param. Only then is the definition inserted, so each item is either
                // updated or added.
                int result = updateEvent(cid, updateRevDefList[i]);
                if (result == 0)
                {
                    addEvent(cid, updateRevDefList[i]);
                }
            }

        }

        /// <summary>
        /// 添加（新增或者修改事件）
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="revDefList"></param>
        public void AddEvent(int cid, List<RevDef> revDefList)
        {
            Utility.log.Info("agcomms");
            if (revDefList != null)
            {
                int maxEid = 0;
                int i = 0;
                bool isContinue = true;
                foreach (RevDef revDef in revDefList)
                {
                    // A definition whose eid is 222222 gets a newly assigned eid instead. The new
                    // value is computed once per call, so every such definition in the same list
                    // shares one eid.
                    if (revDef.eid == 222222)
                    {
                        if (isContinue)
                        {
                            // Based on evtMap, so the object must have been loaded with this cid's
                            // configuration first, or the maximum will not reflect the existing
                            // events.
                            maxEid = getMaxEid();
                            isContinue = false;
                            // The new eid is never below 200. With loaded eids 101, 102 and 150,
                            // max + 1 is 151, so maxEid becomes 199 and the new eid is 200. With a
                            // loaded maximum of 250 the new eid is 251. An empty evtMap gives
                            // -100, which also ends at 200.
                            if ((maxEid + 1) < 200)
                            {
                                maxEid = 199;
                            }
                        }
                        // The caller's RevDef objects are changed in place, so the caller can read
                        // the assigned eid after the call.
                        revDef.eid = maxEid + 1;
                    }
                    Utility.log.Info("AddEvent revIndex:" + revDef.revIndex);
                    addEvent(cid, revDef);
                }

            }

        }

        //根据eid查找
        public bool checkEventParmExist(RevDef revDef)
        {
            // Only the eid is checked against evtMap; revIndex and name play no part, so any
            // parameter of a known event counts as existing.
            bool isExist = false;
            if (evtMap.ContainsKey(revDef.eid))
            {
                isExist = true;
            }
            return isExist;
        }

        /// <summary>
        /// 添加（新增或者修改）事件
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="revDefList"></param>
        public void AddEventByUpdate(int cid, List<RevDef> revDefList)
        {
            if (revDefList != null)
            {
                // Enumerates a copy because the loop removes items from revDefList, and removing
                // from the list being enumerated would throw InvalidOperationException; the
                // caller's own list loses the removed items.
                foreach (RevDef revDef in revDefList.ToList())
                {
                    // Reloads cnameMapParam for this definition's eid on every pass, so each name
                    // is compared only with the parameter names already stored for its own event.
                    getAllParmterByEid(cid, revDef.eid);
                    // A definition whose name is already a cname of its event is dropped, so an
                    // existing name is not inserted a second time.
                    if (cnameMapParam.ContainsKey(revDef.name))
                    {
                        //点击添加的时候有重复的
                        revDefList.Remove(revDef);
                    }
                }

                if (revDefList.Count > 0)
                {
                    int i = 0;
                    // cnameMapParam now holds the parameters of the eid queried last in the loop
                    // above. That is the eid of the last definition of the original list, even if
                    // that definition was removed.
                    int maxParam = getMaxParamValue();
                    foreach (RevDef revDef in revDefList)
                    {
                        i = i + 1;
                        // New params continue from the highest stored one. With existing params 1
                        // to 3 and two new definitions, they get revIndex 4 and 5 in list order,
                        // and each is inserted as soon as it is numbered.
                        revDef.revIndex = maxParam + i;
                        addEvent(cid, revDef);
                    }
                }

            }

        }

        private void getAllParmterByEid(int cid, int eid)
        {
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            MySqlDataReader rd = null;
            string sql = string.Format("select * from AGUsers.RevConfig where cid={0} and eid={1} and type=1 ", cid, eid);
            try
            {
                // Cleared before the query so the map holds only this eid's type-1 rows; if the
                // query throws, the map is left empty.
                cnameMapParam.Clear();
                rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql);
                while (rd.Read())
                {
                    //k 维参数，v 系统参数 
                    string param = (String)rd["param"];
                    string cname = (String)rd["cname"];
                    //加入字典
                    if (!cnameMapParam.ContainsKey(cname))
                    {
                        // Maps the display name to its stored param text; when two rows share a
                        // cname, the first one read is kept.
                        cnameMapParam.Add(cname, param);
                    }
                }
            }
            catch (Exception ex)
            {
                String message = "方法 getAllParmterByEid 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                rd.Close();
                cn.Close();
            }
        }

        /// <summary>
        ///add
        /// </summary>
        public void addEvent(int cid, RevDef revDef)
        {
            Utility.log.Info("addEvent start1..........");
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            Utility.log.Info("addEvent start2..........");

            string PName = string.Empty;
            // Fixed pnames apply only to these eid and revIndex pairs; e.g. eid 102 with revIndex
            // 2 gets "_atsnum". All other pairs start empty.
            if (revDef.eid == 101)
            {
                if (revDef.revIndex == 1)
                {
                    PName = "_atsusr";
                }
            }
            else if (revDef.eid == 102)
            {
                if (revDef.revIndex == 1)
                {
                    PName = "_atssum";
                }
                else if (revDef.revIndex == 2)
                {
                    PName = "_atsnum";
                }
            }
            else if (revDef.eid == 104)
            {
                if (revDef.revIndex == 1)
                {
                    PName = "_atsbas";
                }
            }

            // A pname already set on the definition overrides the fixed one.
            if (!string.IsNullOrEmpty(revDef.pname))
            {
                PName = revDef.pname;
            }
            Utility.log.Info("addEvent start 33332222 CreatePname.......");

            // A new name is generated only when neither source supplied one, which costs one query
            // for existing pnames plus however many random draws are needed.
            if (string.IsNullOrEmpty(PName))
            {
                PName = CreatePname(cid);
            }

            Utility.log.Info("addEvent start 3333 .......");

            // The row is written with valtype "string" and the definition's own type. revIndex
            // goes into the quoted param column, so it is stored as text, the form that int.Parse
            // reads back in initFromDataReader.
            string sql = string.Format("INSERT INTO AGUsers.RevConfig (cid,eid,evtname,type,param,cname,valtype,pname)" +
                "values({0},{1},{2},{3},'{4}',{5},'{6}',{7})",
                cid, revDef.eid, Utility.SqlFormat(revDef.evtName), revDef.type, revDef.revIndex, Utility.SqlFormat(revDef.name), "string", Utility.SqlFormat(PName));

            Utility.log.Info("addEvent start 3333 sql ......." + sql);
            try
            {
                Utility.log.Info("addEvent start3 revIndex.........." + revDef.revIndex);

                // The affected-row count is only logged. Failures are logged with the SQL text and
                // rethrown, and the connection is closed in either case.
                int result = MySqlHelperBase.ExecuteNonQuery(cn, CommandType.Text, sql);
                Utility.log.Info("addEvent start4  count.........." + result);
                Utility.log.Info("addEvent start5  name.........." + revDef.name);

            }
            catch (Exception ex)
            {
                String message = "方法 addEvent 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                cn.Close();
            }
        }

        //没有新添加的PName
        public string CreatePname(int cid)
        {
            // Collects the type-1 pnames this cid already uses and adds the four fixed names, so a
            // generated name can never equal one of them.
            List<string> allPname = getAllPname(cid);
            Utility.log.Info("getAllPname  ending.......");
            bool isContinue = false;
            string pname = string.Empty;
            allPname.Add("_atsusr");
            allPname.Add("_atssum");
            allPname.Add("_atsnum");
            allPname.Add("_atsbas");
            // Draws a candidate and retries while it equals any taken name, using ordinal string
            // comparison; the loop ends on the first unused name.
            do
            {
                Utility.log.Info("createPname  start.......");

                pname = createPname();
                isContinue = false;
                for (int i = 0; i < allPname.Count; i++)
                {
                    if (allPname[i] == pname)
                    {
                        Utility.log.Info("isContinue = true.allPname[i]=" + allPname[i]);

                        isContinue = true;
                        break;
                    }
                }
            }
            while (isContinue);
            Utility.log.Info("createPname  ending.......");

            return pname;
        }

        public string createPname()
        {
            string pname = string.Empty;
            // Builds names of the form "_ats" followed by three lowercase letters, e.g. "_atsqkm";
            // the result stays empty only if no letters came back.
            string res = GenerateRandomCharacter(3);
            if (!string.IsNullOrEmpty(res))
            {
                pname = "_ats" + res;
            }
            return pname;
        }
        //生成随机字符串
        public string GenerateRandomCharacter(int Length)
        {
            string[] letters = {"a", "b", "c", "d", "e", "f", "g", "h", "i", "j",
                              "k", "l", "m", "n", "o", "p", "q", "r", "s", "t",
                               "u", "v", "w", "x", "y", "z"};

            int lastIndex = letters.Length - 1;
            String result = string.Empty;
            // Each call seeds a new Random from a fresh Guid's hash, so calls made in quick
            // succession do not start from the same time-based seed.
            Random random = new Random(Guid.NewGuid().GetHashCode());
            for (int i = 0; i < Length; i++)
            {
                int index = random.Next(0, lastIndex);
                result += letters[index];
            }
            return result;
        }

        //是不有重复的pname 
        public List<string> getAllPname(int cid)
        {
            Utility.log.Info("getAllPname.......");
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            MySqlDataReader rd = null;
            // Only type-1 rows of this cid are checked, and DISTINCT returns each used name once.
            string sql = string.Format("select distinct pname from AGUsers.RevConfig where cid={0} and type=1 ", cid);
            List<string> AllPname = new List<string>();
            try
            {
                rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql);
                while (rd.Read())
                {
                    // NULL pnames are skipped, so rows without a name add nothing to the list.
                    if (rd["pname"] != System.DBNull.Value)
                    {
                        string pname = (String)rd["pname"];
                        AllPname.Add(pname);
                    }
                }
            }
            catch (Exception ex)
            {
                String message = "方法 getAllPname 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                rd.Close();
                cn.Close();
            }
            return AllPname;
        }

        /// <summary>
        /// 批量删除事件根据cid,eid,type,param
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="deleteRevDefList"></param>
        public void DeleteEvent(int cid, List<RevDef> deleteRevDefList)
        {
            // A null or empty list does nothing. Otherwise each definition is deleted through its
            // own connection, and an exception stops the loop with the earlier deletions already
            // done.
            if ((deleteRevDefList != null) && (deleteRevDefList.Count > 0))
            {
                foreach (RevDef revDef in deleteRevDefList)
                {
                    deleteEvent(cid, revDef);
                }
            }
        }


        /// <summary>
        /// 删除单个事件
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="revDef"></param>
        public void deleteEvent(int cid, RevDef revDef)
        {

            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            MySqlDataReader rd = null;
            // Removes every row matching cid, eid, type and param outright rather than setting
            // isdel, so the rows are gone from all later reads.
            string sql = string.Format("delete from AGUsers.RevConfig where cid={0} and eid={1} and type=" + revDef.type + " and param='{2}'", cid, revDef.eid, revDef.revIndex);
            try
            {
                int i = MySqlHelperBase.ExecuteNonQuery(cn, CommandType.Text, sql);
            }
            catch (Exception ex)
            {
                String message = "方法 deleteEvent 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                cn.Close();
            }
        }


        //根据param更新信息
        public int updateEvent(int cid, RevDef updateRevDef)
        {
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            // Touches only type-1 rows: the event name and cname are rewritten on the row whose
            // param equals revIndex, while eid and param stay as they are.
            string sql = string.Format("UPDATE AGUsers.RevConfig set evtname={0},cname={1} where cid={2} and eid={3} and type=1 and param='{4}'"
                  , Utility.SqlFormat(updateRevDef.evtName), Utility.SqlFormat(updateRevDef.name), cid, updateRevDef.eid, updateRevDef.revIndex);
            int result = -1;
            try
            {
                result = MySqlHelperBase.ExecuteNonQuery(cn, CommandType.Text, sql);
            }
            catch (Exception ex)
            {
                String message = "方法 updateEvent 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                cn.Close();
            }
            // The affected-row count from ExecuteNonQuery; UpdateEvent treats 0 as not found and
            // inserts instead.
            return result;
        }





        //保存每个元素对应的PName
        public int UpdataEventPname(int cid, RevDetailDef updateRevDef)
        {
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            // The placeholders are numbered out of argument order: {3} is paramIndex for param and
            // {4} is the type. A RevDetailDef's pname is therefore written onto the row with its
            // own cid, eid, type and param.
            string sql = string.Format("UPDATE AGUsers.RevConfig set pname={0} where cid={1} and eid={2} and type={4} and param='{3}'"
                  , Utility.SqlFormat(updateRevDef.pname),  cid, updateRevDef.eid, updateRevDef.paramIndex, updateRevDef.type);
            int result = -1;
            try
            {
                result = MySqlHelperBase.ExecuteNonQuery(cn, CommandType.Text, sql);
            }
            catch (Exception ex)
            {
                String message = "方法 UpdataEventPname 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                cn.Close();
            }
            return result;
        }


        //根据evt和cname查询
        private void getRevDef(RevDef initRevDef)
        {
            // A null definition returns before any connection is opened.
            if(initRevDef==null)return;
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            // The lookup is by event name and cname rather than by eid, and it uses the cid field
            // rather than a parameter.
            string sql = string.Format("select * from AGUsers.RevConfig where cid={0} and evtname={1} and type=1 and cname={2}", cid,Utility.SqlFormat(initRevDef.evtName), Utility.SqlFormat(initRevDef.name));
            MySqlDataReader rd = null;
            try
            {
                rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql);
                // Only the first matching row is used; when none matches, eid and revIndex on the
                // definition keep their previous values.
                if (rd.Read())
                {
                    initRevDef.eid = Convert.ToInt32(rd["eid"]);
                    initRevDef.revIndex = Convert.ToInt32(rd["param"]);
                }
            }
            catch (Exception ex)
            {
                String message = "方法 getRevDef 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                rd.Close();
                cn.Close();
            }
        }

        //根据eid和paraml查询eventName和cname
        private RevItem getRevItemEvtAndParmtr(int cid,int eid,string param)
        {
            RevItem revItem = null;
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            // param is bound as a parameter, so the digit string from getRevItemConfig is compared
            // as a value against the text column.
            string sql = string.Format("select * from AGUsers.RevConfig where cid={0} and eid={1} and type=1 and param=@param", cid, eid);
            MySqlDataReader rd = null;
            try
            {
                rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql, new MySqlParameter[] { new MySqlParameter("@param", param) });
                // Only the first matching row is read. No match leaves revItem null, which
                // getRevItemConfig uses to leave the item out.
                if (rd.Read())
                {
                    revItem = new RevItem();
                    revItem.eid = Convert.ToInt32(rd["eid"]);
                    revItem.evtName = (string)rd["evtname"];
                    revItem.parmName = (string)rd["cname"];
                }
            }
            catch (Exception ex)
            {
                String message = "方法 getRevItemEvtAndParmtr 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                rd.Close();
                cn.Close();
            }
            return revItem;
        }


        public void AddRevItem(int cid, RevItem revItem)
        {
            // getMaxRevItem does not return an empty string when it succeeds, so a new item always
            // gets the next number. With stored type-2 params up to 7 it receives "8", and with
            // none it receives "1". A null revItem is ignored.
            string revItemParm = getMaxRevItem(cid);
            if (!string.IsNullOrEmpty(revItemParm))
            {
                if (revItem != null)
                {
                    revItem.revItemParm = (Convert.ToInt32(revItemParm) + 1).ToString();
                    addRevItem(cid, revItem);
                }
            }
        }


        /// <summary>
        /// 增加一个计算项
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="addRevItem"></param>
        public void addRevItem(int cid, RevItem addRevItem)
        {
            string valType = string.Empty;
            // valtype is "int" only when cal is exactly "count", case included; every other
            // formula is stored as "double".
            if (addRevItem.cal == "count")
            {
                valType = "int";
            }
            else
            {
                valType = "double";
            }
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            // type is fixed at 2, so every row written here is a computation item; param is bound
            // through @param from revItemParm.
            string sql = string.Format("INSERT INTO AGUsers.RevConfig (cid,eid,evtname,type,param,cname,valtype,cal)" +
                "values({0},{1},{2},{3},@param,{4},'{5}',{6})"
                , cid, addRevItem.eid, Utility.SqlFormat(addRevItem.evtName), 2, Utility.SqlFormat(addRevItem.revItemName), valType, Utility.SqlFormat(addRevItem.cal));
            try
            {
                int result = MySqlHelperBase.ExecuteNonQuery(cn, CommandType.Text, sql, new MySqlParameter[] { new MySqlParameter("@param", addRevItem.revItemParm) });
            }
            catch (Exception ex)
            {
                String message = "方法 AddRevItem 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// 修改计算公式单元
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="revItem"></param>
        public void UpdateRevItem(int cid, RevItem revItem, RevItem initRevItem)
        {
            if (revItem != null)
            {
                string valType = string.Empty;
                // Same valtype rule as addRevItem: "int" only for the exact formula "count".
                if (revItem.cal == "count")
                {
                    valType = "int";
                }
                else
                {
                    valType = "double";
                }
                MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
                // The row is found by the old eid and old formula together with the param.
                // revItem.revItemParm must therefore equal the stored param, while the update may
                // move the item to a new eid and formula.
                string sql = string.Format("UPDATE AGUsers.RevConfig set eid={0}, evtname={1},cname={2},valtype='{3}',cal=@cal where cid={4} and eid={5} and type=2 and param=@param and cal=@initCal"
                    , revItem.eid, Utility.SqlFormat(revItem.evtName), Utility.SqlFormat(revItem.revItemName), valType, cid, initRevItem.eid);
                try
                {
                    // The new formula, the old formula and the param are bound as parameters; the
                    // affected-row count is written to the log with the SQL and is not returned.
                    int result = MySqlHelperBase.ExecuteNonQuery(cn, CommandType.Text, sql, new MySqlParameter[] {
                        new MySqlParameter("@cal", revItem.cal),
                        new MySqlParameter("@param", revItem.revItemParm),
                        new MySqlParameter("@initCal", initRevItem.cal) });
                    Utility.log.Error(sql + "-----" + result);
                }
                catch (Exception ex)
                {
                    String message = "方法 UpdateRevItem 异常：" + sql;
                    Utility.log.Error(message, ex);
                    throw ex;
                }
                finally
                {
                    cn.Close();
                }
            }
        }

        private string getMaxRevItem(int cid)
        {
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            // Casts param to a signed integer before MAX, so "10" beats "9" as a number rather
            // than as text; deleted rows are left out.
            string sql = string.Format("select MAX(cast(param as SIGNED)) from AGUsers.RevConfig " +
                            " where cid={0} and type=2 and isdel = 0", cid);
            MySqlDataReader rd = null;
            string param = string.Empty;
            try
            {
                rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql);
                if (rd.Read()) 
                {
                    // MAX over no rows yields NULL, whose string form is empty, so the empty case
                    // is turned into "0".
                    param = rd[0].ToString();
                    if (string.IsNullOrEmpty(param))
                    {
                        param = "0";
                    }
                }
                else
                {
                    // Also "0" if no row came back at all, so callers can always add 1 to the
                    // parsed value.
                    param = "0";
                }
            }
            catch (Exception ex)
            {
                String message = "方法 getMaxRevItem 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                rd.Close();
                cn.Close();
                }

            return param;
        }


        /// <summary>
        /// 根据参数和cid获取所有参数名称
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="parmData"></param>
        /// <returns></returns>
        public List<string> GetParmNameByParm(int cid, List<string> parmData)
        {
            List<string> ParmNameList = new List<string>();
            if ((parmData != null) && (parmData.Count > 0))
            {
                // Runs one query per param. Names that come back empty are skipped, so the output
                // can be shorter than the input and its positions need not line up with parmData.
                // Null or empty input gives an empty list.
                for (int i = 0; i < parmData.Count; i++)
                {
                    string parmName = getParmNameByParm(cid, parmData[i]);
                    if (!string.IsNullOrEmpty(parmName))
                    {
                        ParmNameList.Add(parmName);
                    }
                }
            }
            return ParmNameList;
        }



        public string getParmNameByParm(int cid, string oneParm)
        {
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            // Looks the param up among live type-2 rows only and returns the first cname found.
            string sql = string.Format("select cname from AGUsers.RevConfig " +
                            " where cid={0} and type=2 and param=@param and isdel = 0", cid);
            MySqlDataReader rd = null;
            string parmName = string.Empty;
            try
            {
                rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql, new MySqlParameter[] { new MySqlParameter("@param", oneParm) });
                if (rd.Read())
                {
                    // Stays empty when no row matches, which is the signal GetParmNameByParm uses
                    // to skip that param.
                    parmName = rd[0].ToString();
                }
            }
            catch (Exception ex)
            {
                String message = "方法 getParmNameByParm 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                rd.Close();
                cn.Close();
            }
            return parmName;
        }

        //添加或者更新默认的orev
        public void UpdataDefaultOrev(int cid)
        {
            // Uses the orev field, so setOrev must be called before this. An existing live type-3
            // row is updated, and if there is none a new row is inserted.
            int count = isHavingDefaultOrev(cid);
            if (count > 0)
            {
                updateOrev(cid);
            }
            else if (count == 0)
            {
                // A count of -1, meaning the count query returned no row, leads to neither branch.
                addDefaultOrev(cid);
            }
        }

        public int isHavingDefaultOrev(int cid)
        {
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            // count(*) always returns one row, so the initial -1 survives only if Read finds
            // nothing.
            string sql = string.Format("select count(*) from AGUsers.RevConfig " +
                            " where cid={0} and type=3  and isdel = 0", cid);
            MySqlDataReader rd = null;
            int count = -1;
            try
            {
                rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql);
                if (rd.Read())
                {
                    count = Convert.ToInt32(rd[0].ToString());
                }
            }
            catch (Exception ex)
            {
                String message = "方法 isHavingDefaultOrev 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                rd.Close();
                cn.Close();
            }
            return count;
        }

        public void addDefaultOrev(int cid)
        {
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            // Inserts the default revenue row with eid 0, evtname '0', type 3 and param "orev";
            // the formula itself comes from the orev field through @cal.
            string sql = string.Format("INSERT INTO AGUsers.RevConfig (cid,eid,evtname,type,param,cal) " +
                "values ({0},{1},'{2}',{3},'{4}',@cal)"
                , cid, 0, "0", 3, "orev");
            try
            {
                int result = MySqlHelperBase.ExecuteNonQuery(cn, CommandType.Text, sql, new MySqlParameter[] { new MySqlParameter("@cal", orev) });
            }
            catch (Exception ex)
            {
                String message = "方法 addDefaultOrev 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                cn.Close();
            }
        }

        public  void updateOrev(int cid)
        {
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            // Updates every type-3 row of the cid to the current orev value, whether or not isdel
            // marks it deleted.
            string sql = string.Format("UPDATE AGUsers.RevConfig set cal=@cal where cid={0} and type=3 "
                    , cid);
            try
            {
                int result = MySqlHelperBase.ExecuteNonQuery(cn, CommandType.Text, sql, new MySqlParameter[] { new MySqlParameter("@cal", orev) });
            }
            catch (Exception ex)
            {
                String message = "方法 updateOrev 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// 从数据库读取registry数据
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public static Settings getConfigEntries(int cid)
        {
            MySqlConnection cn = null;
            MySqlDataReader rd = null;
            Settings setting = new Settings();
            try
            {
                cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
                // Reads the cid's rows of the Registry table rather than RevConfig, and lets
                // Settings.FillTagValFromDataReader consume the reader.
                string sql = string.Format("select * from AGUsers.Registry where cid={0}", cid);
                rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql);
                setting.FillTagValFromDataReader(rd);
                rd.Close();
            }
            catch (Exception ex)
            {
                String message = "方法 getConfigEntries 异常";
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                rd.Close();
                cn.Close();
            }

            return setting;
        }

        /// <summary>
        /// 
        ///获取CLICK_MODE
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public static string getCLICK_MODE(int cid) 
        {
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            // Reads the value stored under tag AG_CLICK_MODE and parm AGTRACKING for the cid.
            string sql = string.Format("select val from AGUsers.Registry where cid={0} and tag='AG_CLICK_MODE' and parm='AGTRACKING'", cid);
            MySqlDataReader rd = null;
            string val = string.Empty;
            try
            {
                rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql);
                // Only the first row is used. A missing row and a NULL value both produce an empty
                // string, so the two cases look the same to the caller.
                if (rd.Read())
                {
                    if (rd["val"] != System.DBNull.Value)
                    {
                        val = (string)rd["val"];
                    }
                    else
                    {
                        val = string.Empty;
                    }
                }
                else
                {
                    val = string.Empty;
                }
            }
            catch (Exception ex)
            {
                String message = "方法 getCLICK_MODE 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                rd.Close();
                cn.Close();
            }

            return val;
        }


        /// <summary>
        /// 获取某个cid的所有事件
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public static Dictionary<int, string> GetEventListByCid(int cid) 
        {
            Dictionary<int, string> evtDictionary = new Dictionary<int,string>();
            MySqlDataReader rd = null;
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            // Skips eid 0 and events with empty names, which excludes the default revenue rows
            // written with eid 0; GROUP BY eid gives one row per event.
            string sql = "SELECT eid, evtname FROM AGUsers.RevConfig WHERE cid = " + cid + " AND  eid != 0 AND evtname != '' and isdel = 0 GROUP BY eid;";
            try
            {
                rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql);
                while (rd.Read())
                {
                    int eid = Convert.ToInt32(rd["eid"]);
                    //获取evtName
                    string evtName = (string)rd["evtname"];
                    //加入字典
                    if (!evtDictionary.ContainsKey(eid))
                    {
                        // Keyed by eid; the ContainsKey check keeps the first name if the same eid
                        // comes back more than once.
                        evtDictionary.Add(eid, evtName);
                    }
                }
            }
            catch (Exception ex)
            {
                String message = "方法 GetEventListByCid 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                rd.Close();
                cn.Close();
            }
            return evtDictionary;
        }

        /// <summary>
        /// 获取某个事件的所有参数
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="eid"></param>
        /// <returns></returns>
        public static IList<string> GetAllEventParamsByCid(int cid, int eid) 
        {
            IList<string> paramList = new List<string>();
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            MySqlDataReader rd = null;
            // Returns the param text of every live type-2 row of the event, duplicates included,
            // in the order the server returns them.
            string sql = "SELECT param FROM AGUsers.RevConfig WHERE cid = " + cid + " AND eid = " + eid + " AND TYPE = 2  and isdel = 0;";
            try
            {
                rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql);
                while (rd.Read())
                {
                    // The cast requires a non-NULL string in param; a NULL there throws, and the
                    // exception is rethrown after logging.
                    paramList.Add((string)rd["param"]);
                }
            }
            catch (Exception ex)
            {
                String message = "方法 GetAllEventParamsByCid 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                rd.Close();
                cn.Close();
            }
            return paramList;
        }

        //默认revenue备选事件 新方法 20120109
        public static string GetDefaultRevParam(int cid) 
        {
          string paramString = "";
          MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
          MySqlDataReader rd = null;
          // Type-6 rows hold the default revenue parameter text in cal; only the first live row is
          // read.
          string sql = "SELECT cal FROM AGUsers.RevConfig WHERE cid = " + cid + " AND  TYPE = 6 and isdel = 0;";
          try
          {
              rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql);
              if (rd.Read())
              {
                  // A NULL cal is returned as an empty string, as is a cid with no type-6 row.
                  paramString = rd["cal"] == System.DBNull.Value ? "" : (string)rd["cal"];
              }
          }
          catch (Exception ex)
          {
              String message = "方法 GetDefaultRevParam 异常：" + sql;
              Utility.log.Error(message, ex);
              throw ex;
          }
          finally
          {
              rd.Close();
              cn.Close();
          }
          return paramString;      
        }

        //新增记录
        public static int AddDefaultRevConfig(int cid, string revParams) 
        {
          int result = 0;
          MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
          // Writes a new type-6 row with eid 0, param 'defaultrev' and the text bound through
          // @cal. No check for an existing row is made; UpdateDefaultRevConfig is the method that
          // changes an existing one.
          string sql = "insert into AGUsers.RevConfig(cid, eid, evtname, type, param, cname, valtype, cal, pname, isdel, weight) \r\n values(" + cid + ", 0, 0, 6, 'defaultrev', '', '', @cal, null, 0, null)";
          try
          {
              result = MySqlHelperBase.ExecuteNonQuery(cn, CommandType.Text, sql, new MySqlParameter[] { new MySqlParameter("@cal", revParams) });
          }
          catch (Exception ex)
          {
              String message = "方法 AddDefaultRevConfig 异常：" + sql;
              Utility.log.Error(message, ex);
              throw ex;
          }
          finally
          {
              cn.Close();
          }
          return result;      
        }


        //更新记录
        public static int UpdateDefaultRevConfig(int cid, string revParams) 
        {
            int result = 0;
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            // Rewrites cal on every type-6 row of the cid, deleted or not, and returns how many
            // rows were affected; 0 means the cid has no such row.
            string sql = "update AGUsers.RevConfig set cal = @cal where cid = " + cid + " and type = 6 ;";
            try
            {
                result = MySqlHelperBase.ExecuteNonQuery(cn, CommandType.Text, sql, new MySqlParameter[] { new MySqlParameter("@cal", revParams) });
            }
            catch (Exception ex)
            {
                String message = "方法 UpdateDefaultRevConfig 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                cn.Close();
            }
            return result;           
        }

        //获取当前用户默认事件设置-----
        public static Dictionary<int, string> GetUserDefaultRevEventConfig(int cid, string param)
        {
            Dictionary<int, string> resultDictionary = new Dictionary<int, string>();
            MySqlDataReader rd = null;
            MySqlConnection cn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.READ_FROM_SLAVE, "aguser");
            // Finds computation items whose param equals the given value and maps each eid to its
            // cname; the local variable named evtName holds the cname.
            string sql = "SELECT eid,cname FROM AGUsers.RevConfig WHERE cid = " + cid + " AND TYPE = 2 AND param = @param and isdel = 0;";
            try
            {
                rd = MySqlHelperBase.ExcuteReader(cn, CommandType.Text, sql, new MySqlParameter[] { new MySqlParameter("@param", param) });
                while (rd.Read())
                {
                    int eid = Convert.ToInt32(rd["eid"]);
                    //获取evtName
                    string evtName = (string)rd["cname"];
                    //加入字典
                    if (!resultDictionary.ContainsKey(eid))
                    {
                        // When several live type-2 rows of one event share the param, the first
                        // row for that eid is kept.
                        resultDictionary.Add(eid, evtName);
                    }
                }
            }
            catch (Exception ex)
            {
                String message = "方法 GetUserDefaultRevEventConfig 异常：" + sql;
                Utility.log.Error(message, ex);
                throw ex;
            }
            finally
            {
                rd.Close();
                cn.Close();
            }
            return resultDictionary;
        }
    }
}
