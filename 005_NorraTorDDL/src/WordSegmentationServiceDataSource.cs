/*
 * Runs word segmentation and keyword lookups on a remote SOAP service and converts the proxy's
 * types into the project's entity types. Every public method builds a new proxy with GetInstance,
 * which sets the address from appSettings and a five-minute timeout. It passes an AuthHeader that
 * GetAuthHeader fills from the signed-in account's user ID and password, then converts the reply.
 * A null reply becomes null, and any exception is logged and also yields null. An empty reply
 * gives an empty result rather than null.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using WS = NorraTor.DDL.WordSegmentationService;

namespace NorraTor.DDL
{
    /// <summary>
    /// Word segmentation and keyword lookup through 019's WordsegmentationWebservice.asmx
    /// (appSetting WordSegmentationServiceAddr), the methods that take the signed-in user's
    /// AuthHeader (user, password). Null means the call failed or the service refused the user.
    /// </summary>
    class WordSegmentationServiceDataSource
    {
        public List<BaiduSearchKeyword> GetKeywordsByModeOrderLimit(string[] words, int mode, int limit, int orderby)
        {
            try
            {
                WS.BaiduSearchKeyword[] result = GetInstance().GetKeywordsByModeOrderLimit(GetAuthHeader(), words, mode, limit, orderby);
                if (result == null)
                    return null;
                // Each proxy BaiduSearchKeyword is copied field by field into the entity, in the
                // service's order, for example SRCID into SrcId. The Words array is assigned as
                // the same reference.
                List<BaiduSearchKeyword> list = new List<BaiduSearchKeyword>();
                foreach (WS.BaiduSearchKeyword item in result)
                {
                    BaiduSearchKeyword kw = new BaiduSearchKeyword();
                    kw.SrcId = item.SRCID;
                    kw.RawQuery = item.rawQuery;
                    kw.Dateline = item.dateline;
                    kw.Query = item.query;
                    kw.Words = item.words;
                    kw.Pv = item.pv;
                    kw.Epv = item.epv;
                    kw.Imp = item.imp;
                    kw.Click = item.click;
                    kw.Charge = item.charge;
                    kw.Hour = item.hour;
                    list.Add(kw);
                }
                return list;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetKeywordsByModeOrderLimit()时发生错误！", ex);
            }
            return null;
        }

        public AGSegmention[] GetTokenizedWordByMode(string keyword, int mode, bool singelword, string[] wordtype)
        {
            try
            {
                // TransSegmention turns a null reply into null, so a refusal by the service and a
                // caught failure look the same to the caller.
                return TransSegmention(GetInstance().GetTokenizedWordByMode(GetAuthHeader(), keyword, mode, singelword, wordtype));
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetTokenizedWordByMode()时发生错误！", ex);
            }
            return null;
        }

        public AGSegmention[][] GetTokenizedWordsByMode(string[] keyword, int mode, bool singelword, string[] wordtype)
        {
            try
            {
                WS.Segmention[][] result = GetInstance().GetTokenizedWordsByMode(GetAuthHeader(), keyword, mode, singelword, wordtype);
                // Each inner array is converted on its own, so a null inner array stays null at
                // its index and the outer length is kept. For example, three replies with the
                // middle one null give [converted, null, converted].
                return result == null ? null : Array.ConvertAll(result, TransSegmention);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetTokenizedWordsByMode()时发生错误！", ex);
            }
            return null;
        }

        private static AGSegmention[] TransSegmention(WS.Segmention[] segs)
        {
            if (segs == null)
                return null;
            // WordType holds the enum member's name, for example POS_D_N becomes "POS_D_N". A
            // value outside the enum would come through as its number in text.
            return Array.ConvertAll(segs, s => new AGSegmention { Keyword = s.keyword, WordType = s.wordtype.ToString() });
        }

        private static WS.AuthHeader GetAuthHeader()
        {
            WS.AuthHeader ah = new WS.AuthHeader();
            ah.userName = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            ah.password = UserInfoHelper.GetInstance().Account.AuthHeader.PassWord;
            return ah;
        }

        private static WS.WordsegmentationWebservice GetInstance()
        {
            WS.WordsegmentationWebservice service = new WS.WordsegmentationWebservice();
            service.Url = ConfigurationManager.AppSettings["WordSegmentationServiceAddr"];
            // Timeout is in milliseconds: 5 * 60 * 1000 = 300000, five minutes, which also applies
            // to large batch segmentations.
            service.Timeout = 5 * 60 * 1000;
            return service;
        }
    }
}
