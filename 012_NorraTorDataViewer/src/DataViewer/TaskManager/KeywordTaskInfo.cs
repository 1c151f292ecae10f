/*
 * Plain data holder for one keyword record with its media and account context, an operation name
 * and a time. Each value sits in a private field behind a get/set property that does no checking.
 * Nothing in the shown code reads or writes these records.
 */
using System;

namespace NorraTor.DataViewer.DataViewer.TaskManager
{
    class KeywordTaskInfo
    {
        
        private string media = null;

        public string Media
        {
            get { return media; }
            set { media = value; }
        }
        private string accname = null;

        public string Accname
        {
            get { return accname; }
            set { accname = value; }
        }
        private string plan = null;

        public string Plan
        {
            get { return plan; }
            set { plan = value; }
        }
        private string unit = null;

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        private string keyword = null;

        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }

        private string opname = null;

        public string Opname
        {
            get { return opname; }
            set { opname = value; }
        }

        /// <summary>
        /// Holds default(DateTime), that is DateTime.MinValue, until set.
        /// </summary>
        private DateTime time;

        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }
    }
}
