/*
 * Plain data holders for campaign settings: negative-word lists split into phrase and exact
 * arrays, wrappers for a single id or a list of campaign ids, and a full campaign record. None of
 * these types contains logic. Budget, dates, region, device and rates are kept as strings, so any
 * conversion happens in the code that fills or reads them.
 */
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using System;
using System.Collections.Generic;

namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// Keeps phrase-match and exact-match words in separate arrays. The type is internal, so only
    /// this assembly can use it.
    /// </summary>
    internal class negativeWords
    {
        public String[] phrase;
        public String[] exact;
    }

    /// <summary>
    /// The id here is a string, whereas QihooPlan.id and the entries of QihooPlanIDList are long.
    /// </summary>
    public class QihooPlanID
    {
        public String id { get; set; }
    }

    public class QihooPlanIDList
    {
        public List<long> campaignIdList { get; set; }
    }

    public class QihooPlan
    {
        public long id { get; set; }
        public String name { get; set;}
        public String budget { get; set;}
        public String status { get; set;}
        public String startDate { get; set;}
        public String endDate { get; set;}
        public String region { get; set;}
        public String searchIntention { get; set;}   
        public String device { get; set;}
        /// <summary>
        /// Negative words are split into a general list and an exact list, mirroring the phrase and
        /// exact arrays in negativeWords.
        /// </summary>
        public List<String> negtiveWords { get; set;}
        public List<String> exactNegtiveWords { get; set;}
        public String extendAdType { get; set;}
        public String mobilePriceRate { get; set;}
        private int hasServiceRatio;
        public int HasServiceRatio
        {
            get { return hasServiceRatio; }
            set { hasServiceRatio = value; }
        }

        /// <summary>
        /// A list of lists of doubles, stored and returned exactly as it was set.
        /// </summary>
        private List<List<double>> planServiceRatio;
        public List<List<double>> PlanServiceRatio
        {
            get { return planServiceRatio; }
            set { planServiceRatio = value; }
        }
        private int mobilehq_switch;
        public int Mobilehq_switch
        {
            get { return mobilehq_switch; }
            set { mobilehq_switch = value; }
        }

        private double mobilehq_premium;
        public double Mobilehq_premium
        {
            get { return mobilehq_premium; }
            set { mobilehq_premium = value; }
        }
    }
}
