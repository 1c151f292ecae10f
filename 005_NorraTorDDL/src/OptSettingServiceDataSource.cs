/*
 * Reads and edits optimisation groups on a SOAP service for the current user. Each public method
 * creates a new proxy through GetInstance, which fills the SOAP header from the logged-in user's
 * auth header, and passes that user's CID with the call. An answer is accepted only with status
 * 1000: queries then return the payload or a converted copy, and edits return the service's
 * integer or integer array; any other status gives null or -1. Private Trans* helpers convert
 * between the service's types and the program's AG types, shifting the three description fields by
 * two places. Exceptions are logged and answered with the same null or -1.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using NorraTor.Common;
using NorraTor.DDL.optService;
using NorraTor.Entity;
using NorraTor.Function;

namespace NorraTor.DDL
{
    /// <summary>
    /// Optimisation groups ("Opt") through 018's OptService.asmx (appSetting OptServiceAddr): the
    /// groups, their overridden attributes and their keywords and creatives. A failed call or an
    /// error status answers null or -1.
    /// </summary>
    class OptSettingServiceDataSource
    {
        /// <summary>
        /// Returns every group of the current CID through TransOpt; a null payload stays null even
        /// with status 1000.
        /// </summary>
        public AGOptimizing[] GetAllOpt()
        {
            try
            {
                OptimizingGroupListResponse response = GetInstance().GetAllOpt(Cid);
                return response.status == 1000 ? TransOpt(response.value) : null;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAllOpt()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// uid is passed through unchanged; the answer is converted the same way as in GetAllOpt.
        /// </summary>
        public AGOptimizing[] GetOptAttribData(int uid)
        {
            try
            {
                OptimizingGroupListResponse response = GetInstance().GetOptAttrib(uid, Cid);
                return response.status == 1000 ? TransOpt(response.value) : null;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetOptAttribData()时发生错误！", ex);
            }
            return null;
        }

        public int AddOpt(string optname)
        {
            try
            {
                IntResponse response = GetInstance().AddOpt(optname, Cid);
                // On status 1000 the caller gets the service's own value; -1 stands for both an
                // error status and an exception.
                return response.status == 1000 ? response.value : -1;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddOpt()时发生错误！", ex);
            }
            return -1;
        }

        public int DelOpt(int uid)
        {
            try
            {
                IntResponse response = GetInstance().DelOpt(uid, Cid);
                return response.status == 1000 ? response.value : -1;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行DelOpt()时发生错误！", ex);
            }
            return -1;
        }

        public int AddOptAttrib(int uid, AGOptAttrib agAttrib)
        {
            try
            {
                // Only ParamName and ParamValue of agAttrib reach the service, through
                // TransAttrib; a null agAttrib throws there and the method answers -1.
                IntResponse response = GetInstance().AddOptAttrib(uid, TransAttrib(agAttrib), Cid);
                return response.status == 1000 ? response.value : -1;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddOptAttrib()时发生错误！", ex);
            }
            return -1;
        }

        public int DelOptAttrib(int uid, AGOptAttrib agAttrib)
        {
            try
            {
                // Removal builds the attribute the same way as AddOptAttrib, from name and value
                // only.
                IntResponse response = GetInstance().DelOptAttrib(uid, TransAttrib(agAttrib), Cid);
                return response.status == 1000 ? response.value : -1;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行DelOptAttrib()时发生错误！", ex);
            }
            return -1;
        }

        public string[] GetUkeyKw(string[] ukeys)
        {
            try
            {
                // ukeys go through as they are; the array returned is the service's value on
                // status 1000, and nothing here checks that it lines up with ukeys.
                StringListResponse response = GetInstance().GetKeywordSrc3_Uid(ukeys, Cid);
                return response.status == 1000 ? response.value : null;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetUkeyKw()时发生错误！", ex);
            }
            return null;
        }

        public string[] GetUkeyIdea(string[] ukeys)
        {
            try
            {
                // Works like GetUkeyKw, but for creatives through GetIdeaSrc3_Uid.
                StringListResponse response = GetInstance().GetIdeaSrc3_Uid(ukeys, Cid);
                return response.status == 1000 ? response.value : null;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetUkeyIdea()时发生错误！", ex);
            }
            return null;
        }

        public int[] AddOptKw(int uid, List<AGDescription> agDescriptionList)
        {
            try
            {
                // Each description becomes a Keyword through TransKeyword; a null list throws in
                // Select and the method answers null.
                IntListResponse response = GetInstance().AddOptKw(uid, agDescriptionList.Select(TransKeyword).ToArray(), Cid);
                return response.status == 1000 ? response.value : null;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddOptKw()时发生错误！", ex);
            }
            return null;
        }

        public int[] DelOptKw(int uid, List<AGDescription> agDescriptionList)
        {
            try
            {
                // Deletion converts the list the same way, so the service receives only the fields
                // that TransKeyword copies.
                IntListResponse response = GetInstance().DelOptKw(uid, agDescriptionList.Select(TransKeyword).ToArray(), Cid);
                return response.status == 1000 ? response.value : null;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行DelOptKw()时发生错误！", ex);
            }
            return null;
        }

        public int[] AddOptIdea(int uid, List<AGDescription> agDescriptionList)
        {
            try
            {
                // Creatives go through TransIdea, which copies the same fields as TransKeyword.
                IntListResponse response = GetInstance().AddOptIdea(uid, agDescriptionList.Select(TransIdea).ToArray(), Cid);
                return response.status == 1000 ? response.value : null;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddOptIdea()时发生错误！", ex);
            }
            return null;
        }

        public int[] DelOptIdea(int uid, List<AGDescription> agDescriptionList)
        {
            try
            {
                // Cid goes first here, as in GetKeywordByUid and GetIdeaByUid, while AddOptIdea
                // passes it last.
                IntListResponse response = GetInstance().DelOptIdea(Cid, uid, agDescriptionList.Select(TransIdea).ToArray());
                return response.status == 1000 ? response.value : null;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行DelOptIdea()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>The group's keywords: the service answers them zipped (BinaryFormatter).</summary>
        public List<AGDescription> GetOptKwData(int uid)
        {
            try
            {
                ByteResponse response = GetInstance().GetKeywordByUid(Cid, uid);
                if (response.status != 1000 || response.value == null)
                    return null;
                // The payload is unzipped to an object and cast to a list of
                // FennoRix.Entity.Keyword; a payload of another type, or one that unzips to null,
                // throws, and the catch answers null.
                List<FennoRix.Entity.Keyword> keywords = (List<FennoRix.Entity.Keyword>)CLFunction.UnzipResult(response.value);
                // Maps back with the reverse of TransKeyword's shift: the service's Des1, Des2 and
                // Des3 fill Des3, Des4 and Des5, Src3 becomes Ukey, and MatchType (cast to int)
                // and Price are kept.
                return keywords.Select(k => new AGDescription
                {
                    Accid = k.Accid,
                    Cid = k.Cid,
                    Uid = k.Uid,
                    Des3 = k.Des1,
                    Des4 = k.Des2,
                    Des5 = k.Des3,
                    MatchType = (int)k.MatchType,
                    Price = k.Price,
                    Seid = k.SeId,
                    Ukey = k.Src3
                }).ToList();
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetOptKwData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>The group's creatives: the service answers them zipped (BinaryFormatter).</summary>
        public List<AGDescription> GetOptIdeaData(int uid)
        {
            try
            {
                ByteResponse response = GetInstance().GetIdeaByUid(Cid, uid);
                if (response.status != 1000 || response.value == null)
                    return null;
                // The same cast as in GetOptKwData, but to FennoRix.Entity.Idea; a null result
                // throws and the method answers null.
                List<FennoRix.Entity.Idea> ideas = (List<FennoRix.Entity.Idea>)CLFunction.UnzipResult(response.value);
                // Creatives carry no MatchType or Price, so those AGDescription fields keep their
                // defaults.
                return ideas.Select(i => new AGDescription
                {
                    Accid = i.Accid,
                    Cid = i.Cid,
                    Uid = i.Uid,
                    Des3 = i.Des1,
                    Des4 = i.Des2,
                    Des5 = i.Des3,
                    Seid = i.SeId,
                    Ukey = i.Src3
                }).ToList();
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetOptIdeaData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// 018's OptService has no web method that renames a group, so the rename cannot be sent;
        /// it answers false.
        /// </summary>
        public bool UpdateUname(int uid, string uname)
        {
            CLLog.Info("UpdateUname: OptService has no method to rename group " + uid + ".");
            return false;
        }

        /// <summary>
        /// Read on every access from the current user's account.
        /// </summary>
        private static int Cid
        {
            get { return UserInfoHelper.GetInstance().Account.UserCID; }
        }

        private static AGOptimizing[] TransOpt(OptimizingGroup[] groups)
        {
            if (groups == null)
                return null;
            // Array.ConvertAll gives one AGOptimizing per group, in the same order.
            return Array.ConvertAll(groups, g => new AGOptimizing
            {
                Cid = g.cid,
                Uid = g.uid,
                LV = g.lv,
                ParamName = g.paramname,
                ParamValue = g.paramvalue,
                Type = g.type,
                ST = g.st,
                DelFlag = g.delflag
            });
        }

        private static OptAttrib TransAttrib(AGOptAttrib agAttrib)
        {
            OptAttrib attrib = new OptAttrib();
            attrib.paramname = agAttrib.ParamName;
            attrib.paramvalue = agAttrib.ParamValue;
            return attrib;
        }

        private static Keyword TransKeyword(AGDescription d)
        {
            // Only Accid, Cid, the three descriptions, SeId and Src3 are copied; Uid, MatchType
            // and Price are not sent. For example, Des3 "a", Des4 "b", Des5 "c" and Ukey "k"
            // become a Keyword with Des1 "a", Des2 "b", Des3 "c" and Src3 "k".
            Keyword keyword = new Keyword();
            keyword.Accid = d.Accid;
            keyword.Cid = d.Cid;
            keyword.Des1 = d.Des3;
            keyword.Des2 = d.Des4;
            keyword.Des3 = d.Des5;
            keyword.SeId = d.Seid;
            keyword.Src3 = d.Ukey;
            return keyword;
        }

        private static Idea TransIdea(AGDescription d)
        {
            // Uses the same field mapping as TransKeyword, but into the service's Idea type.
            Idea idea = new Idea();
            idea.Accid = d.Accid;
            idea.Cid = d.Cid;
            idea.Des1 = d.Des3;
            idea.Des2 = d.Des4;
            idea.Des3 = d.Des5;
            idea.SeId = d.Seid;
            idea.Src3 = d.Ukey;
            return idea;
        }

        private static OptService GetInstance()
        {
            // No Timeout is set, so this proxy keeps the SoapHttpClientProtocol default of 100
            // seconds, unlike the five minutes of the report proxy.
            OptService service = new OptService();
            service.Url = ConfigurationManager.AppSettings["OptServiceAddr"];
            MySoapHeader header = new MySoapHeader();
            header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
            header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
            service.MySoapHeaderValue = header;
            return service;
        }
    }
}
