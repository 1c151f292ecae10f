/*
 * Carries one record's values to RecordController, which writes each property into the RecordInfo
 * column of the matching name when inserting.
 */
using System;
using NorraTor.DDL;

namespace NorraTor.DataController
{
    /// <summary>
    /// Plain mutable holder with no validation: every property only reads and writes its backing
    /// field, unset numbers stay 0 and unset strings stay null.
    /// </summary>
    public class RecordInfo
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime _StartTime;
        /// <summary>
        /// Inserted with the "s" format, so fractional seconds and DateTimeKind are not stored;
        /// EndTime is handled the same way.
        /// </summary>
        public DateTime StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime _EndTime;
        public DateTime EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        /// <summary>
        /// 账户ID
        /// </summary>
        private int _accid;
        /// <summary>
        /// Written unquoted into the INSERT as an integer, like MediaId and the four Cnt fields.
        /// </summary>
        public int accid
        {
            get { return _accid; }
            set { _accid = value; }
        }
        /// <summary>
        /// 媒体ID
        /// </summary>
        private int _MediaId;
        public int MediaId
        {
            get { return _MediaId; }
            set { _MediaId = value; }
        }
        /// <summary>
        /// 备用字段1
        /// </summary>
        private string _Des1;
        /// <summary>
        /// Des1 to Des4 and FileName are quote-escaped before insertion, and a null one is stored
        /// as an empty string.
        /// </summary>
        public string Des1
        {
            get { return _Des1; }
            set { _Des1 = value; }
        }
        /// <summary>
        /// 备用字段2
        /// </summary>
        private string _Des2;
        public string Des2
        {
            get { return _Des2; }
            set { _Des2 = value; }
        }
        /// <summary>
        /// 备用字段3
        /// </summary>
        private string _Des3;
        /// <summary>
        /// RecordController.GetRecords matches on this value when reading rows back.
        /// </summary>
        public string Des3
        {
            get { return _Des3; }
            set { _Des3 = value; }
        }
        
        /// <summary>
        /// 备用字段4
        /// </summary>
        private string _Des4;
        public string Des4
        {
            get { return _Des4; }
            set { _Des4 = value; }
        }
        /// <summary>
        /// 备用数值字段1
        /// </summary>
        private int _Cnt1;
        /// <summary>
        /// A Cnt field that is never set is inserted as 0.
        /// </summary>
        public int Cnt1
        {
            get { return _Cnt1; }
            set { _Cnt1 = value; }
        }
        /// <summary>
        /// 备用数值字段2
        /// </summary>
        private int _Cnt2;
        public int Cnt2
        {
            get { return _Cnt2; }
            set { _Cnt2 = value; }
        }
        /// <summary>
        /// 备用数值字段3
        /// </summary>
        private int _Cnt3;
        public int Cnt3
        {
            get { return _Cnt3; }
            set { _Cnt3 = value; }
        }
        /// <summary>
        /// 备用数值字段4
        /// </summary>
        private int _Cnt4;
        public int Cnt4
        {
            get { return _Cnt4; }
            set { _Cnt4 = value; }
        }
        /// <summary>
        /// 文件统一路径
        /// </summary>
        private string _FileName;
        /// <summary>
        /// Passed through EscapeSql and stored in the fileName column.
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
    }
}
