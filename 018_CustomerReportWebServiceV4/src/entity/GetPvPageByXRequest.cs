/*
 * Page PV query with a sort choice, fuzzy page list, keyword type, domain and level; cid and top
 * start at -1.
 */
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvPageByXRequest
    {
        /// <summary>
        /// Has no initializer, so it takes the enum's zero member, ENTRYVISIT.
        /// </summary>
        public OrderWord orderWord;
        public int cid = -1;
        public int top = -1;
        public int device = 2;
        public DateTime startDate = DateTime.MinValue;
        public DateTime endDate = DateTime.MinValue;
        public List<string> fuzzyPages = new List<string>();
        public bool isSum = false;
        /// <summary>
        /// type starts at ALL, while isSum starts false and level at 1.
        /// </summary>
        public KP_TYPE type = KP_TYPE.ALL;
        public string domain = string.Empty;
        public int level = 1;

        public enum OrderWord
        {
            ENTRYVISIT,
            PV,
            DURATION
        }

        /// <summary>
        /// kp分类，包括All（称为重点）和Focus（称为关注词）
        /// </summary>
        public enum KP_TYPE
        {
            ALL,
            FOCUS
        }
    }
}
