using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using NorraTor.Common;
using NorraTor.Entity;

namespace NorraTor.RENTETIX.Operate
{
    /// <summary>
    /// History of the batch operations (BaseOperate.operateHistory; the batch pages of 012 and
    /// their FrmRowsData). A run's rows go to its data file under DataPath\BatchData, named by
    /// Common.Function.GetBatchFileName, which the page opens and hands in: a "B" line for the run,
    /// then an "S" line per source row and an "R" line per result row, each row as one line of XML
    /// with its type. WriterHistory adds the run's summary to BatchData\history.tsv;
    /// ReadHistoryData reads the summaries back, ReadData the runs of one data file.
    /// </summary>
    public class OperateHistory
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        public List<BatchData> BatchCollection { get; private set; }

        /// <summary>The last batch read.</summary>
        public BatchData Batch { get; private set; }

        public void SaveSourceData(DateTime time, string accName, string grain, bool isMultiAccount, bool isTracking, string operType, List<OperateInfo> dataList, bool isIdStyle, StreamWriter writer)
        {
            writer.WriteLine(string.Join("\t", "B", time.ToString(TimeFormat), UserId(), accName, grain, operType,
                isMultiAccount.ToString(), isTracking.ToString(), isIdStyle.ToString()));
            SaveRows(writer, "S", dataList);
        }

        public void SaveResultData(StreamWriter writer, List<OperateInfo> dataList, string grain)
        {
            SaveRows(writer, "R", dataList);
        }

        public void WriterHistory(DateTime time, int mediaId, string accName, string grain, string operType, string fileName, int allCount, int succeedCount, bool isMultiAccount, bool isTracking, bool isIdStyle)
        {
            Directory.CreateDirectory(BatchDir());
            File.AppendAllText(HistoryFile(), string.Join("\t", time.ToString(TimeFormat), UserId(), mediaId.ToString(), accName, grain, operType, fileName,
                allCount.ToString(), succeedCount.ToString(), isMultiAccount.ToString(), isTracking.ToString(), isIdStyle.ToString()) + Environment.NewLine, Encoding.UTF8);
        }

        /// <summary>
        /// The current user's runs of the grain: all of them, or those of the same account mode
        /// and, in single-account mode, of the media and account.
        /// </summary>
        public void ReadHistoryData(string grain, bool isMultiAccount, int mediaId, string accName, bool isAllSelect)
        {
            BatchCollection = new List<BatchData>();
            if (!File.Exists(HistoryFile())) return;
            foreach (string line in File.ReadAllLines(HistoryFile(), Encoding.UTF8))
            {
                string[] f = line.Split('\t');
                if (f.Length < 12) continue;
                BatchData b = new BatchData
                {
                    DateTime = DateTime.ParseExact(f[0], TimeFormat, CultureInfo.InvariantCulture),
                    UserID = f[1],
                    MediaID = int.Parse(f[2]),
                    UserAccount = f[3],
                    GrainType = f[4],
                    FileName = f[6],
                    AllCount = f[7],
                    SucceedCount = f[8],
                    IsMultiAccount = bool.Parse(f[9]),
                    IsTracking = bool.Parse(f[10]),
                    IsIDStyle = bool.Parse(f[11])
                };
                if (!string.Equals(b.UserID.Trim(), UserId(), StringComparison.OrdinalIgnoreCase)) continue;
                if (!string.Equals(b.GrainType.Trim(), (grain ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase)) continue;
                if (!isAllSelect && (b.IsMultiAccount != isMultiAccount || (!isMultiAccount && (b.MediaID != mediaId || b.UserAccount != accName)))) continue;
                BatchCollection.Add(b);
                Batch = b;
            }
        }

        /// <summary>
        /// The runs of the data file whose name ends with the given time (yyyyMMddHHmmss). A run's
        /// rows are its source rows, each replaced by its result row where the run got that far.
        /// </summary>
        public void ReadData(string name)
        {
            BatchCollection = new List<BatchData>();
            string file = Path.Combine(BatchDir(), NorraTor.Common.Function.GetBatchFileName(name));
            if (!File.Exists(file)) return;
            BatchData b = null;
            List<OperateInfo> results = null;
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string[] f = line.Split(new[] { '\t' }, 3);
                if (f[0] == "B" && line.Split('\t').Length >= 9)
                {
                    if (b != null) Merge(b, results);
                    string[] h = line.Split('\t');
                    b = new BatchData
                    {
                        DateTime = DateTime.ParseExact(h[1], TimeFormat, CultureInfo.InvariantCulture),
                        UserID = h[2],
                        UserAccount = h[3],
                        GrainType = h[4],
                        IsMultiAccount = bool.Parse(h[6]),
                        IsTracking = bool.Parse(h[7]),
                        IsIDStyle = bool.Parse(h[8]),
                        FileName = Path.GetFileName(file)
                    };
                    results = new List<OperateInfo>();
                    BatchCollection.Add(b);
                    Batch = b;
                }
                else if (b != null && f.Length == 3 && (f[0] == "S" || f[0] == "R"))
                {
                    OperateInfo info = ReadRow(f[1], f[2]);
                    if (info == null) continue;
                    if (f[0] == "S") b.OperInfoList.Add(info);
                    else results.Add(info);
                }
            }
            if (b != null) Merge(b, results);
        }

        private static void Merge(BatchData b, List<OperateInfo> results)
        {
            HashSet<int> replaced = new HashSet<int>();
            foreach (OperateInfo result in results)
            {
                int i = 0;
                while (i < b.OperInfoList.Count && (replaced.Contains(i) || b.OperInfoList[i].LineNum != result.LineNum)) i++;
                if (i < b.OperInfoList.Count) b.OperInfoList[i] = result;
                else b.OperInfoList.Add(result);
                replaced.Add(i);
            }
        }

        private static void SaveRows(StreamWriter writer, string kind, List<OperateInfo> dataList)
        {
            if (dataList != null)
            {
                foreach (OperateInfo info in dataList)
                {
                    if (info == null) continue;
                    Type type = info.GetType();
                    writer.WriteLine(kind + "\t" + type.FullName + ", " + type.Assembly.GetName().Name + "\t" + ToXml(info, type));
                }
            }
            writer.Flush();
        }

        private static string ToXml(OperateInfo info, Type type)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = false };
            using (XmlWriter w = XmlWriter.Create(sb, settings))
            {
                new XmlSerializer(type).Serialize(w, info);
            }
            // Line breaks in the values stay on the row's line as character references.
            return sb.ToString().Replace("\r", "&#xD;").Replace("\n", "&#xA;");
        }

        private static OperateInfo ReadRow(string typeName, string xml)
        {
            Type type = Type.GetType(typeName);
            if (type == null) return null;
            using (StringReader r = new StringReader(xml))
            {
                return new XmlSerializer(type).Deserialize(r) as OperateInfo;
            }
        }

        private static string BatchDir()
        {
            return Path.Combine(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath, "BatchData");
        }

        private static string HistoryFile()
        {
            return Path.Combine(BatchDir(), "history.tsv");
        }

        private static string UserId()
        {
            return (UserInfoHelper.GetInstance().Account.AuthHeader.UserID ?? string.Empty).Trim();
        }
    }

    /// <summary>One run of a batch page: its summary (history) or its rows (data file).</summary>
    public class BatchData
    {
        public DateTime DateTime { get; set; }
        public string UserID { get; set; }
        public int MediaID { get; set; }
        public string UserAccount { get; set; }
        public string GrainType { get; set; }
        public string FileName { get; set; }
        public string AllCount { get; set; }
        public string SucceedCount { get; set; }
        public bool IsMultiAccount { get; set; }
        public bool IsTracking { get; set; }
        public bool IsIDStyle { get; set; }
        public List<OperateInfo> OperInfoList { get; set; } = new List<OperateInfo>();
    }
}
