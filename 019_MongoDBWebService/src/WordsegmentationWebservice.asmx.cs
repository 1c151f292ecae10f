/*
 * Exposes keyword segmentation and keyword-statistics lookups as ASMX web methods, each passing
 * its work to one KeywordManager instance. Two credential styles exist side by side. The older
 * methods take an AuthHeader argument and leave validation to KeywordManager. The V3 methods and
 * GetKeywordSUMInfoByName instead read credentials from the myHeader SOAP header and check them
 * here through HeaderCheck before delegating. Every failed check returns null rather than raising
 * an error, so a null result may mean rejected credentials. HelloWorld needs no credentials.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using MongoDBWebService.entity;
using MongoDBWebService.operations;
using MongoDBWebService.UserCenter;


namespace MongoDBWebService
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WordsegmentationWebservice : BaseWebService
    {
        /// <summary>
        /// Every web method delegates to this one manager; this class keeps no other state of its
        /// own.
        /// </summary>
        private KeywordManager km = new KeywordManager();
        [WebMethod]
        public Segmention[] GetTokenizedWordByMode(AuthHeader ah, string keyword, int mode, Boolean singleword, string[] wordtype)
        {
            return km.GetTokenizedWords(ah, keyword, mode, singleword, wordtype);
        }
        [WebMethod]
        public List<Segmention[]> GetTokenizedWordsByMode(AuthHeader ah, string[] keyword, int mode, Boolean singleword, string[] wordtype)
        {
            return km.GetTokenizedWords(ah, keyword, mode, singleword, wordtype);
        }
        [WebMethod]
        public List<BaiduSearchKeyword> GetKeywordsByModeOrderLimit(AuthHeader ah, string[] words, int mode, int limit, int orderby)
        {
            return km.GetKeywordsByOrderLimit(ah, words, mode, limit, orderby);
        }
        [WebMethod]
        public byte[] GetZipKeywordsByModeOrderLimit(AuthHeader ah, string[] words, int mode, int limit, int orderby)
        {
            return km.GetZipKeywordsByOrderLimit(ah, words, mode, limit, orderby);
        }
        [WebMethod]
        public string HelloWorld()
        {
            return "Hello, Welcome to MongoDBWebService.WordsegmentationWebservice!";
        }

        /// <summary>
        /// The Solr variants take a single keyword string rather than an array; KeywordManager
        /// returns null for a blank keyword, a limit of zero or less, or any orderby other than 2.
        /// </summary>
        [WebMethod]
        public List<BaiduSearchKeyword> GetSolrKeywordsByModeOrderLimit(AuthHeader ah, string keyword, int mode, int limit, int orderby)
        {
            return km.GetSolrKeywordsByOrderLimit(ah, keyword, mode, limit, orderby);
        }
        //return a zip bytes
        [WebMethod]
        public byte[] GetSolrZipKeywordsByModeOrderLimit(AuthHeader ah, string keyword, int mode, int limit, int orderby)
        {
            // Zips the same list that GetSolrKeywordsByModeOrderLimit would return; when that list
            // is null (failed login, rejected arguments, no hits or a parse error), this returns
            // null instead of an archive.
            return km.GetSolrZipKeywordsByOrderLimit(ah, keyword, mode, limit, orderby);
        }
        [WebMethod]
        public string GetSolrKeywordsByOrderLimitStr(AuthHeader ah, string keyword, int mode, int limit, int orderby)
        {
            // Returns Solr's raw JSON text unparsed, including documents that the parsed variants
            // would drop.
            return km.GetSolrKeywordsByOrderLimitStr(ah, keyword, mode, limit, orderby);
        }


        /// <summary>
        /// The SoapHeader attribute names the myHeader property inherited from BaseWebService, and
        /// ASP.NET fills it from the request before the method body runs, so renaming that property
        /// breaks this binding.
        /// </summary>
        [WebMethod]
        [SoapHeader("myHeader")]
        public List<KeywordCost> GetKeywordSUMInfoByName(string[] words)
        {
            List<KeywordCost> result = null;
            // Only -1 from ValidateWithUserCenter counts as a failure; any other value lets the
            // lookup run, and on failure result stays null.
            int validate = HeaderCheck.GetInstance().ValidateWithUserCenter(myHeader);
            if (-1 != validate)
            {
                result = km.GetKeywordSUMInfoByName(words);
            }
            return result;
        }

        [WebMethod]
        [SoapHeader("myHeader")]
        public Segmention[] GetTokenizedWordByModeV3(string keyword, int mode, bool singleword, string[] wordtype)
        {
            // This guard is the only credential check on the V3 path, because the KeywordManager
            // overloads called below do not validate; the V3 methods after this one repeat the
            // same guard.
            if (-1 == HeaderCheck.GetInstance().ValidateWithUserCenter(myHeader)) return null;
            return km.GetTokenizedWords( keyword, mode, singleword, wordtype);
        }
        [WebMethod]
        [SoapHeader("myHeader")]
        public List<Segmention[]> GetTokenizedWordsByModeV3(string[] keyword, int mode, bool singleword, string[] wordtype)
        {
            if (-1 == HeaderCheck.GetInstance().ValidateWithUserCenter(myHeader)) return null;
            return km.GetTokenizedWords( keyword, mode, singleword, wordtype);
        }
        [WebMethod]
        [SoapHeader("myHeader")]
        public List<BaiduSearchKeyword> GetKeywordsByModeOrderLimitV3(string[] words, int mode, int limit, int orderby)
        {
            if (-1 == HeaderCheck.GetInstance().ValidateWithUserCenter(myHeader)) return null;
            return km.GetKeywordsByOrderLimit( words, mode, limit, orderby);
        }
        [WebMethod]
        [SoapHeader("myHeader")]
        public byte[] GetZipKeywordsByModeOrderLimitV3(string[] words, int mode, int limit, int orderby)
        {
            if (-1 == HeaderCheck.GetInstance().ValidateWithUserCenter(myHeader)) return null;
            return km.GetZipKeywordsByOrderLimit( words, mode, limit, orderby);
        }
        [WebMethod]
        [SoapHeader("myHeader")]
        public List<BaiduSearchKeyword> GetSolrKeywordsByModeOrderLimitV3(string keyword, int mode, int limit, int orderby)
        {
            if (-1 == HeaderCheck.GetInstance().ValidateWithUserCenter(myHeader)) return null;
            return km.GetSolrKeywordsByOrderLimit( keyword, mode, limit, orderby);
        }
        [WebMethod]
        [SoapHeader("myHeader")]
        public byte[] GetSolrZipKeywordsByModeOrderLimitV3(string keyword, int mode, int limit, int orderby)
        {
            if (-1 == HeaderCheck.GetInstance().ValidateWithUserCenter(myHeader)) return null;
            return km.GetSolrZipKeywordsByOrderLimit( keyword, mode, limit, orderby);
        }
        [WebMethod]
        [SoapHeader("myHeader")]
        public string GetSolrKeywordsByOrderLimitStrV3(string keyword, int mode, int limit, int orderby)
        {
            if (-1 == HeaderCheck.GetInstance().ValidateWithUserCenter(myHeader)) return null;
             return km.GetSolrKeywordsByOrderLimitStr(keyword, mode, limit, orderby);
        }
    }
}
