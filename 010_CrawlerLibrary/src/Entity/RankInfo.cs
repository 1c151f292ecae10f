using System.Collections.Generic;

namespace CrawlerLibrary.Entity
{
    /// <summary>
    /// One entry of a results page. semType tells the kind of entry (0 organic; others paid or
    /// brand kinds by position), semPos/seoPos number the paid and organic entries, rankPosition is
    /// the entry's character offset in the page, used to order entries.
    /// </summary>
    public class RankInfo
    {
        public string url;
        public string webName;
        public string Title;
        public string Idea;
        public int semType = 0;
        public int semPos;
        public int seoPos;
        public int semNum;
        public int isLeft;
        public int position;
        public long rankPosition;
        public List<string> RedWords;
        public Dictionary<string, List<int>> RedWordsWithPos;
    }
}
