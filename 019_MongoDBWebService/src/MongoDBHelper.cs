/*
 * Reads keyword statistics from the "keyword" collection of the "adword" MongoDB database and
 * returns them as entity lists or as gzip-compressed, binary-serialized bytes. The constructors
 * fill the static servers array, which every instance shares. Each query method picks one server
 * from that array at random and tries to connect before querying. QueryKeywords first gets a match
 * count for each word, cached in "keywordcount", and orders the words by that count. It then runs
 * either an all-words search or one search per word, and GetZipQueryKeywords wraps it with logging
 * and compression. GetKeywordSUMInfoByName instead adds up all documents for each exact keyword
 * into a KeywordCost.
 */
using log4net;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoDBWebService.entity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace MongoDBWebService
{
    /// <summary>
    /// mongoDB访问辅助类
    /// </summary>
    class MongoDBHelper
    {
        /// <summary>
        /// 日志对象
        /// </summary>
        public static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Read from the ServerAddress app setting. The default pool below holds only this one
        /// entry, so servers has length 1.
        /// </summary>
        public static string serverAddress = ConfigurationManager.AppSettings["ServerAddress"];
        #region 连接池
        /// <summary>
        /// 连接池
        /// </summary>
        public static string[] DEFAULT_CONN_POOL = new string[] { serverAddress
                                           };


        /// <summary>
        /// Static, so every MongoDBHelper instance uses the same slots, and the most recently run
        /// constructor decides which servers all of them use.
        /// </summary>
        private static MongoServer[] servers = new MongoServer[DEFAULT_CONN_POOL.Length];

        /// <summary>
        /// 连接其他配置
        /// </summary>
        public static string TIMEOUT_SETTING = "/?connecttimeoutms=120000&sockettimeoutms=300000&waitqueuetimeoutms=300000";
       


        /// <summary>
        /// 随机从服务器池中得到个连接
        /// </summary>
        /// <returns></returns>
        private static MongoServer GetConnFromPool()
        {
            Random rand = new Random();
            int ran = rand.Next();
            // With the default one-entry pool, any number modulo 1 is 0, so slot 0 is returned.
            return servers[Math.Abs(ran) % DEFAULT_CONN_POOL.Length];
        }
        #endregion

        //用默认连接池进行初始化
        public MongoDBHelper() : this(DEFAULT_CONN_POOL) { }
        private string connStr = null;
        /// <summary>
        /// 用池中第一个来初始化
        /// </summary>
        public MongoDBHelper(string[] connPool)
        {
            // connStr keeps only the first address, for the error log. The loop runs to
            // DEFAULT_CONN_POOL's length, so connPool needs at least that many entries.
            connStr = connPool[0];
            for (int i = 0; i < DEFAULT_CONN_POOL.Length; i++)
            {
                try
                {
                    // Each address gets TIMEOUT_SETTING appended: connect timeout 120000 ms (2
                    // minutes), socket and wait-queue timeouts 300000 ms (5 minutes). A failure is
                    // logged and leaves that slot unchanged.
                    servers[i] = MongoServer.Create(connPool[i] + TIMEOUT_SETTING);
                }
                catch (Exception ex)
                {
                    log.Error("Error connecting " + connStr, ex);
                }
            }
        }

        // 初始化
        public MongoDBHelper(string _connStr)
        {
            connStr = _connStr;
            try
            {
                // This address is used as given, without TIMEOUT_SETTING, and replaces only slot 0
                // of the shared array.
                servers[0] = MongoServer.Create(connStr);
            }
            catch (Exception ex)
            {
                log.Error("Error connecting " + connStr, ex);
            }

        }



        /// <summary>
        /// Query keywords
        /// </summary>
        /// <param name="keywords">keywords,what you want to query</param>
        /// <param name="mode">1=all,2=any</param>
        /// <param name="limit">limit keyword:no more then 5000</param>
        /// <returns></returns>
        public List<BaiduSearchKeyword> QueryKeywords(string[] keywords, int mode, int limit, int orderby,out string info)
        {
            List<BaiduSearchKeyword> ret = new List<BaiduSearchKeyword>();
            MongoServer _conn = GetConnFromPool();
            // A failed Connect is only logged; the method goes on to the database calls below with
            // the server in whatever state it is.
            if (_conn.State != MongoServerState.ConnectedToSubset || _conn.State != MongoServerState.Connected)
            {
                
                try
                {
                    log.Info("start to connect to server..");
                    _conn.Connect();
                    
                }
                catch (Exception e)
                {
                    log.Info("failed to connect to server."+e);
                }
            }
            
            
       
            // "keyword" holds the searchable keyword documents; "keywordcount" caches how many
            // keyword documents contain each word.
            MongoDatabase db = _conn.GetDatabase("adword");
            MongoCollection<BsonDocument> keymcol = db.GetCollection("keyword");
            MongoCollection<BsonDocument> keywordcountmcol = db.GetCollection("keywordcount");
           
            SortByBuilder sortby;
            // orderby 1 to 4 sorts descending by pv, epv, click or imp respectively; any other
            // value falls back to pv.
            switch (orderby)
            {
                case 1:
                    sortby = SortBy.Descending("pv");//according pv
                    break;

                case 2:
                    sortby = SortBy.Descending("epv");//according epv 
                    break;
                case 3:
                    sortby = SortBy.Descending("click");//according click
                    break;
                case 4:
                    sortby = SortBy.Descending("imp");//according imp
                    break;
                default:
                    sortby = SortBy.Descending("pv");
                    break;

            }
            
            
            // One slot per input word. Exactly one count entry is added per word, so
            // diffkey.CopyTo fills it exactly. A null keywords array throws here, outside any try.
            string[] sortedWords = new string[keywords.Length];
            ArrayList diffkey = new ArrayList();
            List<KeywordCount> diffwords = new List<KeywordCount>();
           
           
            string wordInfo = "";

            foreach (string word in keywords)
            {

                DateTime lookupStart = DateTime.Now;
                KeywordCount result = GetKeywordCount(keywordcountmcol, word);
                TimeSpan lookupTime = DateTime.Now - lookupStart;
                // No cached count: count the keyword documents whose words field contains this
                // word and store the result so later calls find it. That entry is tagged F with
                // the count's duration; a cached hit is tagged S with the lookup's duration.
                if (result == null)
                {
                    
                    // init the count of the word  in server.
                    string[] words = { word };                    

                    BsonArray ba = BsonArray.Create(words);
                  
                    QueryDocument filter = new QueryDocument();
                    filter.Add("words", word);
                    DateTime countStart = DateTime.Now;
                    int count = (int)keymcol.Count(filter);
                    TimeSpan countTime = DateTime.Now - countStart;


                    result = new KeywordCount();
                    result.keyword = word;
                    result.count = count;
                    result.type = "F";
                    result.usetime = countTime.TotalMilliseconds.ToString();

                    AddKeywordCount(result, keywordcountmcol);


                }
                else
                {

                    result.type = "S";
                    result.usetime = lookupTime.TotalMilliseconds.ToString();
                }
                diffwords.Add(result);
            }



            // Comp orders by count ascending, so the word matching the fewest documents comes
            // first; counts 10 and 3 end up as 3, 10.
            diffwords.Sort(new Comp());


            foreach (var wordCount in diffwords)  //循环输出返回结果集
            {

                // Appends entries such as /shoe(42,F,3.5ms), which reach the caller through info.
                wordInfo += "/"+wordCount.keyword + "(" + wordCount.count + "," + wordCount.type + "," + wordCount.usetime + "ms)";
                diffkey.Add(wordCount.keyword);

            }

            diffkey.CopyTo(sortedWords);

            try
            {
                // Mode 1 sends one query requiring the words array to contain all the sorted
                // words, returning at most limit documents sorted by the chosen field.
                if (mode == 1)
                {

                    BsonArray wordArray = BsonArray.Create(sortedWords);

                    QueryConditionList qlList = new QueryConditionList("words");
                    qlList.All(wordArray);

                    MongoCursor<BsonDocument> cres = keymcol.Find(qlList);
                    cres.SetLimit(limit);
                    cres.SetSortOrder(sortby);


                    log.Info("start to get keywords ..");

                    foreach (BsonDocument kw in cres)
                    {
                        ret.Add(ChangeBsonToKeyword(kw));
                    }

                    log.Info("success to get keywords，total:" + ret.Count);

                }
                else if (mode == 2)
                {

                    // Mode 2 sends one query per input word, in the original order, each capped at
                    // limit. Up to limit times the word count documents may come back.
                    foreach (string word in keywords)
                    {
                        QueryConditionList qlList = new QueryConditionList("words");
                        qlList.In(word);

                        MongoCursor<BsonDocument> cres = keymcol.Find(qlList);
                        cres.SetLimit(limit);
                        cres.SetSortOrder(sortby);


                        foreach (BsonDocument kw in cres)
                        {
                            // A keyword that an earlier word's query already gave is not added again.
                            if (!ret.Exists(k => k.query == kw.GetValue("keyword").ToString()))
                            {
                                ret.Add(ChangeBsonToKeyword(kw));
                            }
                        }

                    }
                }
                else
                {
                    // Any other mode returns an empty list with only this log entry.
                    log.Error("failed to get keywords ..");
                }


                

            }
            catch (Exception ex)
            {
                // A failing query or document conversion is logged, and the documents gathered so
                // far are returned.
                log.Error("failed to get keywords ..", ex);
            }
            // The per-word loop finished before the try, so info is set even when the search
            // fails.
            info = wordInfo;
            return ret;
        }

        /// <summary>
        /// Returns the first keywordcount document whose keyword equals key, converted; null when
        /// none is found or the document has no fields.
        /// </summary>
        public KeywordCount GetKeywordCount(MongoCollection<BsonDocument> collection, string key)
        {
            QueryDocument filter = new QueryDocument();
            filter.Add("keyword", key);
            BsonDocument result = collection.FindOne(filter);

            KeywordCount rcount = null;
            if (result != null)
            {
                if (result.Count() > 0)
                {
                    rcount = new KeywordCount();
                    rcount = ChangeBsonToKeywordcount(result);
                }


            }

            return rcount;
        }

        /// <summary>
        /// Runs QueryKeywords and logs the input words as /a/b, the per-word info, the result count
        /// and the total time. It then returns the compressed result list.
        /// </summary>
        public byte[] GetZipQueryKeywords(string[] keywords, int mode, int limit, int orderby)
        {
            string query = "";
            string info ="";
            DateTime start = DateTime.Now;
            List<BaiduSearchKeyword> result = QueryKeywords(keywords, mode, limit, orderby,out info);
            foreach (string word in keywords)
            {
                query += ("/" + word);
           }

            TimeSpan elapsed = DateTime.Now - start;
            log.Info("input=" + query+".output="+info+".total=" + result.Count + ". usingtime=" + elapsed.TotalMilliseconds + "ms. ");
            return getZipData(result);
        }

        
        /// <summary>
        /// 把一个实体对象（目前使用BaiduSearchKeyword）转成zip后的流
        /// </summary>
        /// <param name="obj">被转换的对象</param>
        /// <returns>压缩后的流</returns>
        public byte[] getZipData(object obj)
        {

            // BinaryFormatter writes the whole object graph, so each type in it must be
            // [Serializable]. BaiduSearchKeyword is, and its static log field is not written.
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            formatter.Serialize(ms, obj);
            byte[] buff = ms.ToArray();

            int length = buff.Length;


                MemoryStream compressed = new MemoryStream();
               
                // leaveOpen is true, so compressed survives zip.Close(). Close must come before ToArray
                // to flush the gzip footer. ToArray still works on a closed MemoryStream.
                GZipStream zip = new GZipStream(compressed, CompressionMode.Compress, true);

                zip.Write(buff, 0, length);
                zip.Close();
                ms.Close();
                compressed.Close();
                return compressed.ToArray();
        }


        /// <summary>
        /// 把mongodb中的keyword文档转成实体对象
        /// </summary>
        /// <param name="b">keyword文档</param>
        /// <returns>BaiduSearchKeyword类型的实体对象</returns>
         public BaiduSearchKeyword ChangeBsonToKeyword(BsonDocument b)
        {
            // Values are read as text and parsed, so a missing field or a non-numeric value
            // throws, and the calling methods catch it. words, rawQuery and hour keep their
            // defaults, and dateline is the creation time.
            BaiduSearchKeyword Rkeyword = new BaiduSearchKeyword();            
            Rkeyword.query = b.GetValue("keyword").ToString();
            Rkeyword.pv = int.Parse(b.GetValue("pv").ToString()); 
            Rkeyword.imp = int.Parse(b.GetValue("imp").ToString());
            Rkeyword.charge = double.Parse(b.GetValue("charge").ToString());
            Rkeyword.click = int.Parse(b.GetValue("click").ToString()); 
            Rkeyword.epv = int.Parse(b.GetValue("epv").ToString());
            Rkeyword.pv = int.Parse(b.GetValue("pv").ToString());
            Rkeyword.charge = double.Parse(b.GetValue("charge").ToString());
           



            return Rkeyword;
        }


         public KeywordCount ChangeBsonToKeywordcount(BsonDocument b)
         {
             // Reads only keyword and count; QueryKeywords sets type and usetime afterwards.
             KeywordCount Rkeyword = new KeywordCount();
             Rkeyword.keyword = b.GetValue("keyword").ToString();
             Rkeyword.count = int.Parse(b.GetValue("count").ToString());


             return Rkeyword;
         }
         /// <summary>
         /// Inserts the document built by kc.ToBson() and catches any insert exception;
         /// QueryKeywords ignores the returned value.
         /// </summary>
         public bool AddKeywordCount(KeywordCount kc, MongoCollection collection)
         {
             bool ret = false;


             try
             {

                 BsonDocument count = kc.ToBson();
                 SafeModeResult res = collection.Insert(count);
             }
             catch (Exception ex)
             {
                 ret = false;
             }

             return ret;
         }


         #region 获取指定kw的cost信息
         /// <summary>
         /// 获取指定kw的cost信息
         /// </summary>
         /// <param name="words">关键词列表</param>
         /// <returns></returns>
         public List<KeywordCost> GetKeywordSUMInfoByName(string[] words)
         {
             // For each word, reads the documents whose keyword equals it exactly, in pages of up
             // to 1000, and adds imp, click, charge, pv and epv into one KeywordCost.
             List<KeywordCost> kwlist = new List<KeywordCost>();

             MongoServer _conn = GetConnFromPool();
             if (_conn.State != MongoServerState.ConnectedToSubset || _conn.State != MongoServerState.Connected)
             {

                 try
                 {
                     log.Info("start to connect to server..");
                     _conn.Connect();

                 }
                 catch (Exception e)
                 {
                     log.Info("failed to connect to server." + e);
                 }
             }



             MongoDatabase db = null;
             MongoCollection<BsonDocument> keymcol = null;
             try
             {
                 db = _conn.GetDatabase("adword");
                 keymcol = db.GetCollection("keyword");
                 log.Info("Database=adword,collection=keyword");

                 foreach (string one in words)
                 {
                     KeywordCost kc = new KeywordCost();
                     int skip = 0;

                     while (true)
                     {
                         // Each pass skips what was already read, and Size counts with skip and
                         // limit applied. For example, 2300 matches give pages of 1000, 1000 and
                         // 300; the next empty page ends the loop and logs 2300.
                         MongoCursor<BsonDocument> _cursor = keymcol.Find(Query.EQ("keyword", one)).SetSkip(skip).SetLimit(1000);
                         int pageSize = _cursor.Size();

                         if (pageSize==0)
                         {
                             log.Info("keyword="+one+",总共取出"+skip+"条数据");
                             break;
                         }
                         skip += pageSize;

                         BsonDocument[] _array =_cursor.ToArray();

                         foreach (var b in _array)
                         {

                             BaiduSearchKeyword rst = this.ChangeBsonToKeyword(b);

                             kc.Imp = kc.Imp + rst.imp;
                             kc.Click = kc.Click + rst.click;
                             kc.Cost = kc.Cost + rst.charge;
                             kc.Pv = kc.Pv + rst.pv;
                             kc.Epv = kc.Epv + rst.epv;

                         }
                     }


                     kc.KeywordName = one;
                     kc.Cpc = kc.Click == 0 ? 0 : kc.Cost / kc.Click;
                     // The double cast avoids integer division, which would make every ratio below
                     // one come out as 0.
                     kc.Ctr = kc.Imp == 0 ? 0 : (double)kc.Click / kc.Imp;

                     kwlist.Add(kc);
                 
                 
                 }
             }
             catch (Exception e)
             {
                 // Any failure stops the remaining words; the list built so far is returned and
                 // only the stack trace is logged.
                 log.Info("GetSUMCostByKeywordName查询数据库失败" + e.StackTrace);
             }


             return kwlist;
             
         }
         #endregion
      }
     #region sort again according to collection method of key.count
     internal class Comp : Comparer<KeywordCount>
     {
         public override int Compare(KeywordCount x, KeywordCount y)
         {
             // Negative when x has fewer matches, so the list sorts by count ascending.
             return (x.count - y.count);
         }


     }
     #endregion
     #region BaiduSearchKeyword
        /// <summary>
        /// 百度搜索词汇操作类
        /// </summary>
        [Serializable]
        public class BaiduSearchKeyword
        {
            /// <summary>
            /// 日志对象
            /// </summary>
            public static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            /// <summary>
            /// 搜索来源id
            /// </summary>
            public int SRCID = 11;

            /// <summary>
            /// 原始搜索串
            /// </summary>
            public string rawQuery = null;

            /// <summary>
            /// 入库时间
            /// </summary>
            public DateTime dateline = DateTime.Now;

            /// <summary>
            /// 经过标准化处理后的搜索词
            /// </summary>
            public string query = null;

            /// <summary>
            /// 经分词后的搜索词集合
            /// </summary>
            public string[] words = null;

            /// <summary>
            /// 搜索指数
            /// </summary>
            public int pv = 0;

            /// <summary>
            /// 预估搜索指数
            /// </summary>
            public int epv = 0;

            /// <summary>
            /// 展现量
            /// </summary>
            public int imp = 0;

            /// <summary>
            /// 点击量
            /// </summary>
            public int click = 0;

            /// <summary>
            /// 花费
            /// </summary>
            public double charge = 0;

            /// <summary>
            /// 查询时间所在的小时数
            /// </summary>
            public int hour = 0;

            public BaiduSearchKeyword() { }

            public BaiduSearchKeyword(BsonDocument doc) {
            }

            /// <summary>
            /// 自实体类生成欲存入数据库格式的bson文档
            /// </summary>
            /// <returns>生成的BsonDocument类型文档</returns>
            public BsonDocument ToBson()
            {
                // updatetime is taken at each call, while dateline keeps its field value, which
                // defaults to the object's creation time.
                BsonDocument target = new BsonDocument();
                target.Add("src", SRCID);
                target.Add("keyword", query);
                target.Add("words", BsonValue.Create(words));
                target.Add("updatetime", BsonValue.Create(DateTime.Now));
                target.Add("dateline", BsonValue.Create(this.dateline));
                target.Add("pv", pv);
                target.Add("epv", epv);
                target.Add("imp", imp);
                target.Add("click", click);
                target.Add("charge", charge);

                return target;
            }

            /// <summary>
            /// 自实体类生成欲存入数据库格式之更新文档bson文档
            /// </summary>
            /// <returns>生成的BsonDocument类型文档</returns>
            public BsonDocument ToUpdateBson()
            {
                // Carries only updatetime and the statistics, leaving out keyword, words, src and
                // dateline.
                BsonDocument target = new BsonDocument();
                target.Add("updatetime", BsonValue.Create(DateTime.Now));
                target.Add("pv", pv);
                target.Add("epv", epv);
                target.Add("imp", imp);
                target.Add("click", click);
                target.Add("charge", charge);

                return target;
            }

            /// <summary>
            /// 计算new加old
            /// </summary>
            /// <param name="obj">新的文档</param>
            /// <returns>相加结果</returns>
            public BaiduSearchKeyword AddOn(BsonDocument obj)
            {
                BaiduSearchKeyword ret = new BaiduSearchKeyword();
                // Returns null when obj is missing or its keyword differs from query. Otherwise it
                // copies the identity fields and adds each statistic, so pv 5 here plus pv 7 in
                // obj gives 12.
                if (obj == null) { return null; }
                if (obj["keyword"] != this.query) { return null; }
                ret.rawQuery = rawQuery;
                ret.query = query;
                ret.hour = hour;
                ret.words = words;
                ret.dateline = dateline;
                try
                {
                    // AsInt32 and AsDouble throw when a field has another BSON type. The warning
                    // is logged, and ret is returned with the sums made before the failure; the
                    // rest stay 0.
                    ret.pv = this.pv + obj["pv"].AsInt32;
                    ret.epv = this.epv + obj["epv"].AsInt32;
                    ret.imp = this.imp + obj["imp"].AsInt32;
                    ret.click = this.click + obj["click"].AsInt32;
                    ret.charge = this.charge + obj["charge"].AsDouble;
                }
                catch (Exception ex)
                {
                    log.Warn("Error addon obj=" + obj, ex);
                }

                return ret;
            }
        }
        #endregion
     
  }
