/*
 * Describes one asynchronous report job and converts it to and from a single pipe-separated
 * "key=value" string. JoinParam writes that string from the properties, and InitParam reads the
 * param property back into them. The two are not exact mirrors: startTime, endTime and errMsg are
 * written but never read back, and columns is neither written nor read. The constructor supplies
 * the defaults that every field keeps until it is set or parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CustomerReportWebServiceV4.entity
{
    public class AsyncReportJobInfo
    {
        //任务类型 -1表示需要后面 再代码里面给与默认值
        int _type;

        string _jobId;
        int _cid;
        int _device;
        List<int> _accidList;
        string _name;
        string _fileName;
        string _filePath;
        int _status;
        string _url;
        string _param;
        string _errMsg;
        int _revDataMode;
        int _timeout;
        DateTime _startTime;
        DateTime _endTime;
        /// <summary>
        /// The two report levels are stored as ReportOption enums but exposed below only as ints.
        /// </summary>
        ReportOption.STAT_LEVEL _reportStatLevel;
        ReportOption.TIME_LEVEL _reportTimeLevel;
        DateTime _reportStartDate;
        DateTime _reportEndDate;
        int _haveRouteData;
        /// <summary>
        /// This list is carried by neither JoinParam nor InitParam, so it is lost on a round trip
        /// through param.
        /// </summary>
        public List<string> columns;//扩展字段

        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string jobId {
            get { return _jobId; }
            set { _jobId = value; }
        }

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string fileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string filePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        public int status
        {
            get { return _status; }
            set { _status = value; }
        }


        public int timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        public DateTime startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        public DateTime endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        public string url
        {
            get { return _url; }
            set { _url = value; }
        }

        public string errMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }

        public string param
        {
            get { return _param; }
            set { _param = value; }
        }


        public int device
        {
            get { return _device; }
            set { _device = value; }
        }

        public int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }

        /// <summary>
        /// The setter accepts null, but JoinParam and the accid branch of InitParam both
        /// dereference this list, so it must stay non-null.
        /// </summary>
        public List<int> accidList
        {
            get { return _accidList; }
            set { _accidList = value; }
        }

        public int revDataMode
        {
            get { return _revDataMode; }
            set { _revDataMode = value; }
        }

        /// <summary>
        /// The setter casts any int to TIME_LEVEL without a range check, so undefined values are
        /// stored as they are.
        /// </summary>
        public int reportTimeLevel
        {
            get { return (int)_reportTimeLevel; }
            set { _reportTimeLevel = (ReportOption.TIME_LEVEL)value; }
        }

        /// <summary>
        /// The setter casts any int to STAT_LEVEL without a range check.
        /// </summary>
        public int reportStatLevel
        {
            get { return (int)_reportStatLevel; }
            set { _reportStatLevel = (ReportOption.STAT_LEVEL)value; }
        }

        public int haveRouteData
        {
            get { return _haveRouteData; }
            set { _haveRouteData = value; }
        }

        public DateTime startDate
        {
            get { return _reportStartDate; }
            set { _reportStartDate = value; }
        }

        public DateTime endDate
        {
            get { return _reportEndDate; }
            set { _reportEndDate = value; }
        }

        //组装日志
        string msg(string info) {
            // Produces text such as "<yyyy/MM/dd HH:mm:ss> Job id= 7 Job name=daily <info>" from
            // the current time, job id and name.
            return string.Format("{0} Job id= {1} Job name={2} {3}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), _jobId, _name, info);
        }

        /// <summary>
        /// Builds the param string. For example, cid 5 with accidList [3,3,7] gives
        /// "jobId=...|cid=5|accid=3,7|reportStatLevel=...", and an empty list gives an empty
        /// "accid=" segment.
        /// </summary>
        public string JoinParam() {
            string accContent = string.Empty;
            List<string> AccContentArray = new List<string>();
           
            // Duplicate ids are dropped, and the first occurrence keeps its place in the order.
            foreach (int acc in accidList)
            {
                if (!AccContentArray.Contains(acc.ToString())) {
                    AccContentArray.Add(acc.ToString().Trim());
                }             
            }
            accContent = string.Join(",", AccContentArray.ToArray());
            // The placeholder numbers are not in order, so the jobId segment comes first and type
            // comes last. Report dates use yyyy-MM-dd, while startTime and endTime use the default
            // culture-dependent DateTime text.
            string jobParam = string.Format("jobId={12}|cid={0}|accid={1}|reportStatLevel={2}|reportTimeLevel={3}|startDate={4}|endDate={5}|device={6}|revDataMode={7}|haveRouteData={8}|status={9}|filePath={10}|fileName={11}|startTime={13}|endTime={14}|errMsg={15}|type={16}",
               this.cid, accContent, this.reportStatLevel, (int)this.reportTimeLevel, this.startDate.ToString("yyyy-MM-dd"), this.endDate.ToString("yyyy-MM-dd"),this.device,this.revDataMode,this.haveRouteData,this.status,this.filePath,this.fileName,this.jobId, this.startTime,this.endTime,this.errMsg,this.type);
            return jobParam;
        }
        
        /// <summary>
        /// 属性从param变量中初始化
        /// </summary>
        public int InitParam()
        {
            // This counts the segments that were parsed. reportStatLevel and reportTimeLevel are
            // set but not counted, so a full JoinParam string whose values hold no key names
            // returns 12.
            int count = 0;
           
            try
            {
                // A null or empty param returns 0 and leaves every property unchanged.
                if (!string.IsNullOrEmpty(this.param))
                {
                    string[] paramArr = this.param.Split('|');

                    for (int i = 0; i < paramArr.Length; i++)
                    {
                        // Keys are found by substring test, and the first branch that matches
                        // wins. A segment that contains "accid" is kept out of this branch so that
                        // it reaches the accid branch. The keys startTime, endTime and errMsg have
                        // no branch here.
                        if (paramArr[i].Contains("cid") && (!paramArr[i].Contains("accid")))
                        {
                            string value = paramArr[i];
                            value = value.Replace("cid=", "");
                            // For example, "cid=12" becomes "12" after both replacements. An empty
                            // value such as "cid=" makes Convert.ToInt32 throw, and control jumps
                            // to the catch block.
                            value = value.Replace("=", "");
                            this.cid = Convert.ToInt32(value.Trim());
                            count = count + 1;
                        }
                        else if (paramArr[i].Contains("accid="))
                        {
                            string value = paramArr[i];
                            value = value.Replace("accid=", "");
                            // An empty "accid=" segment gives no items. Ids are appended to the
                            // existing list, so parsing twice duplicates them.
                            string[] accidArr = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            if (accidArr.Length != 0)
                            {
                                foreach (string item in accidArr)
                                {
                                    this.accidList.Add(Convert.ToInt32(item.Trim()));
                                }
                            }

                            // The segment counts even when it holds no ids.
                            count = count + 1;
                        }
                        else if (paramArr[i].Contains("type"))
                        {
                            string value = paramArr[i];
                            value = value.Replace("type", "");
                            value = value.Replace("=", "");
                            this.type = Convert.ToInt32(value.Trim());
                            count = count + 1;
                        }
                        else if (paramArr[i].Contains("jobId"))
                        {
                            string value = paramArr[i];
                            value = value.Replace("jobId", "");
                            value = value.Replace("=", "");
                            this.jobId = value.Trim();
                            count = count + 1;
                        }
                        else if (paramArr[i].Contains("reportStatLevel"))
                        {
                            string value = paramArr[i];
                            value = value.Replace("reportStatLevel", "");
                            value = value.Replace("=", "");
                            // Out-of-range numbers are cast into the enum as they are, like the
                            // property setter does.
                            this.reportStatLevel = Convert.ToInt32(value.Trim());
                        }
                        else if (paramArr[i].Contains("reportTimeLevel"))
                        {
                            string value = paramArr[i];
                            value = value.Replace("reportTimeLevel", "");
                            value = value.Replace("=", "");
                            this.reportTimeLevel = Convert.ToInt32(value.Trim());
                        }
                        else if (paramArr[i].Contains("startDate"))
                        {
                            string value = paramArr[i];
                            value = value.Replace("startDate", "");
                            value = value.Replace("=", "");
                            // Convert.ToDateTime parses with the current culture, which accepts
                            // the yyyy-MM-dd form that JoinParam writes.
                            this.startDate = Convert.ToDateTime(value.Trim());
                            count = count + 1;
                        }
                        else if (paramArr[i].Contains("endDate"))
                        {
                            string value = paramArr[i];
                            value = value.Replace("endDate", "");
                            value = value.Replace("=", "");
                            this.endDate = Convert.ToDateTime(value.Trim());
                            count = count + 1;
                        }
                        else if (paramArr[i].Contains("haveRouteData"))
                        {
                            string value = paramArr[i];
                            value = value.Replace("haveRouteData", "");
                            value = value.Replace("=", "");
                            this.haveRouteData = Convert.ToInt32(value.Trim());
                            count = count + 1;
                        }
                        else if (paramArr[i].Contains("device"))
                        {
                            string value = paramArr[i];
                            value = value.Replace("device", "");
                            value = value.Replace("=", "");
                            this.device = Convert.ToInt32(value.Trim());
                            count = count + 1;
                        }
                        else if (paramArr[i].Contains("revDataMode"))
                        {
                            string value = paramArr[i];
                            value = value.Replace("revDataMode", "");
                            value = value.Replace("=", "");
                            this.revDataMode = Convert.ToInt32(value.Trim());
                            count = count + 1;
                        }
                        else if (paramArr[i].Contains("status"))
                        {
                            string value = paramArr[i];
                            value = value.Replace("status", "");
                            value = value.Replace("=", "");
                            this.status = Convert.ToInt32(value.Trim());
                            count = count + 1;
                        }
                        else if (paramArr[i].Contains("filePath"))
                        {
                            string value = paramArr[i];
                            value = value.Replace("filePath", "");
                            value = value.Replace("=", "");
                            this.filePath = value.Trim();
                            count = count + 1;
                        }
                        else if (paramArr[i].Contains("fileName"))
                        {
                            string value = paramArr[i];
                            value = value.Replace("fileName", "");
                            value = value.Replace("=", "");
                            this.fileName = value.Trim();
                            count = count + 1;
                        }
                        else { }

                    }
                }
            }
            catch (Exception ex)
            {
                // The first failing segment ends the loop. Properties parsed before it stay set,
                // count reflects only those, and the error goes only to the console.
                Console.WriteLine("init param error!"+ex.ToString());
            }
            return count;
        }

        public AsyncReportJobInfo()
        {
            // A type of -1 marks a job whose type is left for other code to fill in.
            this._type = -1;
            this._device = 2;
            this._accidList = new List<int>();
            this._revDataMode = 1;
            this._startTime = DateTime.Now;
            this._endTime = DateTime.Now;
            this._reportStatLevel = ReportOption.STAT_LEVEL.AD3;
            this._reportTimeLevel = ReportOption.TIME_LEVEL.DAY;
            // Date-only minimum and maximum make the default report range as wide as possible.
            this._reportStartDate = DateTime.MinValue.Date;
            this._reportEndDate = DateTime.MaxValue.Date;
            this._haveRouteData = 0;
            this.columns = new List<string>();
            
        }
    }
}
