/*
 * Maps each search engine type to a new crawler instance, one per call. An unrecognised type
 * yields null rather than throwing, so callers must check the result before using it.
 */
namespace CrawlerLibrary.Common
{
  using CrawlerLibrary.Entity;
  using CrawlerLibrary.Interface;

  public class CrawlerFactory
  {
    public static ICrawler CreateCralwer(SE_TYPE seType)
    {
      ICrawler Iface;
      switch (seType)
      {
        case SE_TYPE.BAIDU:
          Iface = new BaiduPreviewCrawler();
          break;

        case SE_TYPE.GOOGLE:
          Iface = new GoogleCrawler();
          break;

        case SE_TYPE.SOGOU:
          Iface = new SogouCrawler();
          break;

        case SE_TYPE.BAIDUMOBILE:
          Iface = new BaiduMobileCrawler();
          break;

        case SE_TYPE.SOGOUMOBILE:
          Iface = new SogouMobileCrawler();
          break;

        case SE_TYPE.QIHOO:
          Iface = new QihooCrawler();
          break;

        case SE_TYPE.SELENIUM:
          Iface = new SeleniumCrawler();
          break;

        case SE_TYPE.BAIDUCLOUD:
          Iface = new BaiduCloudCrawler();
          break;

        case SE_TYPE.BAIDUCLOUDMOBILE:
          Iface = new BaiduCloudMobileCrawler();
          break;
        case SE_TYPE.QIHOOMOBILE:
          Iface = new QihooMobileCrawler();
          break;
        // Any value without a case, including a new enum member that has no case added here, falls
        // through to null.
        default:
          Iface = null;
          break;
      }
      return Iface;
    }
  }
}
