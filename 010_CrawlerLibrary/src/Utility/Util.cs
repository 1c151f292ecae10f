/*
 * Merges two rank lists, dropping entries from the second whose url already appears in the first,
 * ignoring case.
 */
using System;
using System.Collections.Generic;
using CrawlerLibrary.Entity;

namespace CrawlerLibrary.Utility
{
    class Util
    {
        public static List<RankInfo> CombineRankList(List<RankInfo> list1, List<RankInfo> list2)
        {
            // If either side is null or empty, the other list is returned as is, so two nulls
            // yield null.
            if (list1 == null || list1.Count == 0)
                return list2;
            if (list2 == null || list2.Count == 0)
                return list1;

            //去重
            foreach (RankInfo item1 in list1)
            foreach (RankInfo item2 in list2)
                if (string.Equals(item1.url, item2.url, StringComparison.OrdinalIgnoreCase))
                {
                    // Removing inside the inner foreach only works because break leaves that loop
                    // at once, so each item1 removes at most one match. For example, [a,b] merged
                    // with [A,c] gives [a,b,c].
                    list2.Remove(item2);
                    break;
                }

            if (list2.Count >= 0)
                list1.AddRange(list2);
            // list1 itself is extended and returned, and list2 is changed as well.
            return list1;
        }
    }
}
