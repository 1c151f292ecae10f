/*
 * Plain data holder tying a keyword record to a page, a monitor type and a save flag, each stored
 * in a private field behind a get/set property with no validation.
 */
using NorraTor.Entity;
namespace GarraVia.Entity
{
    class RequestEntityV1
    {
        private KeywordRecord keywordRecord;

        public KeywordRecord KeywordRecord
        {
            get { return keywordRecord; }
            set { keywordRecord = value; }
        }

        private int page;

        public int Page
        {
            get { return page; }
            set { page = value; }
        }
        private MonitorType  mtype;

        public MonitorType  Mtype
        {
            get { return mtype; }
            set { mtype = value; }
        }

        private bool isSaveDp;

        public bool IsSaveDp
        {
            get { return isSaveDp; }
            set { isSaveDp = value; }
        }


    }

}
