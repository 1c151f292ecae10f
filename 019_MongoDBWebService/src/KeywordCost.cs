/*
 * Holds one keyword's summed page views, estimated page views, impressions, clicks and cost. It
 * also holds the cost per click and click-through ratio derived from those sums.
 * GetKeywordSUMInfoByName fills one of these for each requested keyword by adding up every
 * matching document.
 */
namespace MongoDBWebService
{
    public class KeywordCost
    {
        private string keywordName = null;

        public string KeywordName
        {
            get { return keywordName; }
            set { keywordName = value; }
        }

        private int pv = 0;

        public int Pv
        {
            get { return pv; }
            set { pv = value; }
        }

        private int epv = 0;

        public int Epv
        {
            get { return epv; }
            set { epv = value; }
        }

        private int imp = 0;

        public int Imp
        {
            get { return imp; }
            set { imp = value; }
        }

        
        private int click = 0;

        public int Click
        {
            get { return click; }
            set { click = value; }
        }

        private double cost = 0;

        public double Cost
        {
            get { return cost; }
            set { cost = value; }
        }

        /// <summary>
        /// Set once all documents are summed: Cost / Click, or 0 when Click is 0. For example, cost
        /// 50.0 over 20 clicks gives 2.5.
        /// </summary>
        private double cpc = 0;

        public double Cpc
        {
            get { return cpc; }
            set { cpc = value; }
        }

        /// <summary>
        /// Set as Click / Imp, or 0 when Imp is 0. For example, 20 clicks over 400 impressions
        /// gives 0.05.
        /// </summary>
        private double ctr = 0;

        public double Ctr
        {
            get { return ctr; }
            set { ctr = value; }
        }
        
    }
}
