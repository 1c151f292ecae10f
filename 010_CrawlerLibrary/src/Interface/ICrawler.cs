using CrawlerLibrary.Entity;

namespace CrawlerLibrary.Interface
{
    /// <summary>
    /// One search engine's crawler: fetches a results page and parses it into ranks.
    /// </summary>
    public interface ICrawler
    {
        string Crawl(Keyword kw);

        string Crawl(Keyword kw, int pageNumber);

        string CrawlWithCookie(Keyword kw, int pageNumber);

        KeywordResult Parse(string html);
    }
}
