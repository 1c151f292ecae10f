/*
 * Fetches, downloads, uploads and adds rule schemas through the agRuleService SOAP proxy, and
 * turns the service's entity types into NorraTor.Entity types. Each public method first calls
 * GetInstance, which builds a fresh proxy from the AGRuleServiceAddr app setting and, as a side
 * effect, refills the shared header field from the signed-in account. The same method then passes
 * that header to the service. Every public method catches exceptions, logs them and returns a
 * sentinel instead of throwing: null for reference results and -1 for numeric ones. Compressed
 * replies are unpacked with CLFunction.UnzipResult before use.
 */
using NorraTor.Common;
using NorraTor.DDL.agRuleService;
using NorraTor.Entity;
using NorraTor.Function;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Configuration;
using AGSchema = NorraTor.Entity.AGSchema;
using AGRule = NorraTor.Entity.AGRule;

namespace NorraTor.DDL
{
    /// <summary>
    /// Its only state is the auth header, which is rebuilt from the current account on each call,
    /// so a change of sign-in is picked up by the next request.
    /// </summary>
    class AGRuleServiceDataSource
    {
        /// <summary>
        /// Returns null when the call fails or when the service answers null (sign-in refused or
        /// no data). A successful reply with no schemas yields an empty list, so callers can tell
        /// "none" apart from "failed".
        /// </summary>
        public List<AGSchema> GetAllAGSchema()
        {
            try
            {
                AGRuleService ars = GetInstance();
                // GetInstance runs before header is read, so the header passed here is the one it
                // just built. If GetInstance returned null (empty address or a config error), this
                // call throws and the catch below turns it into a null result.
                byte[] aws = ars.GetAllAGSchema(header);
                CLLog.Debug("[AGRuleServiceDataSource.GetAllAGSchema] - Result=" + (aws == null ? "null" : aws.Length + " bytes"));
                if (aws != null)
                {
                    // UnzipResult yields an object, and the cast expects the service's own
                    // AGSchema list. A reply of any other type raises InvalidCastException, which
                    // is logged and becomes a null result.
                    List<AGTaskWebService.entity.AGSchema> agSchemaServiceList = (List<AGTaskWebService.entity.AGSchema>)CLFunction.UnzipResult(aws);
                    return transAGSchemaData(agSchemaServiceList);
                }
            }
            catch (Exception exc)
            {
                CLLog.Error("执行GetAllAGSchema()时发生错误！", exc);
            }
            return null;
        }

        /// <summary>
        /// Deep-copies the service's schemas into entity objects: the schema fields, then each
        /// rule, then each rule's conditions. A null input gives an empty list, and a null rule or
        /// condition list gives an empty list on the copy, so consumers can iterate AllRules and
        /// AllConditions without null checks. For example, one schema with two rules of three
        /// conditions each yields one AGSchema holding two AGRule objects with three AGConditon
        /// objects apiece. Any exception during copying is logged, and null is returned in place of
        /// the partly built list.
        /// </summary>
        private List<AGSchema> transAGSchemaData(List<AGTaskWebService.entity.AGSchema> agSchemaServiceList)
        {
            try
            {
                List<AGSchema> agSchemaEntityList = new List<AGSchema>();
                if (agSchemaServiceList != null)
                {
                    for (int i = 0; i < agSchemaServiceList.Count; i++)
                    {
                        AGSchema asm = new AGSchema();
                        asm.CID = agSchemaServiceList[i].CID;
                        asm.CreateTime = agSchemaServiceList[i].CreateTime;
                        asm.ID = agSchemaServiceList[i].ID;
                        asm.Modified = agSchemaServiceList[i].Modified;
                        asm.Name = agSchemaServiceList[i].Name;
                        asm.RuleCount = agSchemaServiceList[i].RuleCount;
                        asm.SchemaKey = agSchemaServiceList[i].SchemaKey;
                        asm.Scope = agSchemaServiceList[i].Scope;
                        asm.ScopeCount = agSchemaServiceList[i].ScopeCount;
                        asm.Status = agSchemaServiceList[i].Status;
                        asm.UpdateTime = agSchemaServiceList[i].UpdateTime;
                        asm.Version = agSchemaServiceList[i].Version;

                        asm.AllRules = new List<AGRule>();

                        if (agSchemaServiceList[i].AllRules != null)
                        {
                            int ruleCount = agSchemaServiceList[i].AllRules.Count;
                            for (int j = 0; j < ruleCount; j++)
                            {
                                AGTaskWebService.entity.AGRule agRuleItem = agSchemaServiceList[i].AllRules[j];
                                AGRule newAgRule = new AGRule();
                                newAgRule.BidType = agRuleItem.BidType;
                                newAgRule.BidValue = agRuleItem.BidValue;
                                newAgRule.ConditionType = agRuleItem.ConditionType;
                                newAgRule.ID = agRuleItem.ID;
                                newAgRule.Name = agRuleItem.Name;
                                newAgRule.OprType = agRuleItem.OprType;
                                newAgRule.RuleKey = agRuleItem.RuleKey;
                                newAgRule.SchemaKey = agRuleItem.SchemaKey;
                                newAgRule.Scope = agRuleItem.Scope;

                                // Created before the null check, so a rule that arrives with no
                                // conditions still carries an empty, non-null list.
                                newAgRule.AllConditions = new List<AGConditon>();
                                List<AGTaskWebService.entity.AGCondition> agConditionList = agRuleItem.AllConditions;
                                if (agConditionList != null)
                                {
                                    int conditionCount = agConditionList.Count;
                                    for (int k = 0; k < conditionCount; k++)
                                    {
                                        AGTaskWebService.entity.AGCondition webAgCondition = agConditionList[k];
                                        AGConditon newAgCondition = new AGConditon();
                                        newAgCondition.ID = webAgCondition.ID;
                                        newAgCondition.LogicSymbol = webAgCondition.LogicSymbol;
                                        newAgCondition.RuleKey = webAgCondition.RuleKey;
                                        newAgCondition.SchemaKey = webAgCondition.SchemaKey;
                                        newAgCondition.Target = webAgCondition.Target;
                                        newAgCondition.TargetValue = webAgCondition.TargetValue;
                                        newAgCondition.TimeLevel = webAgCondition.TimeLevel;

                                        newAgRule.AllConditions.Add(newAgCondition);
                                    }
                                }

                                asm.AllRules.Add(newAgRule);
                            }
                        }

                        agSchemaEntityList.Add(asm);
                    }
                }
                return agSchemaEntityList;
            }
            catch (Exception exc)
            {
                CLLog.Error("执行transAGSchemaData()时发生错误！", exc);
            }
            return null;

        }

        /// <summary>
        /// Passes the service's version number straight through; -1 is returned only when the call
        /// throws.
        /// </summary>
        public float GetServiceVer(String schemaKey)
        {
            try
            {
                AGRuleService ags = GetInstance();
                return ags.GetServiceVer(header, schemaKey);
            }
            catch (Exception exc)
            {
                CLLog.Error("执行GetServiceVer()时发生错误！", exc);
            }
            return -1;
        }

        /// <summary>
        /// Returns the service's name for the schema key, or null when the call throws; a null
        /// answer from the service also comes back as null.
        /// </summary>
        public string GetName(String schemaKey)
        {
            try
            {
                AGRuleService ags = GetInstance();
                return ags.GetName(header, schemaKey);
            }
            catch (Exception exc)
            {
                CLLog.Error("执行GetName()时发生错误！", exc);
            }
            return null;
        }

        /// <summary>
        /// Downloads a compressed schema file and returns the unzipped bytes. Returns null on
        /// failure, on a null answer, or when the unzipped object is not a byte array, because
        /// the "as" cast yields null in that case.
        /// </summary>
        public byte[] DownLoadfileData(string schemaKey)
        {
            try
            {
                AGRuleService ags = GetInstance();
                // The account's user name is trimmed before sending, so surrounding whitespace in
                // the stored name does not reach the service.
                byte[] aws = ags.DownLoadfileDataZip(header, UserInfoHelper.GetInstance().Account.UserName.Trim(), schemaKey);
                if (aws != null)
                {
                    return CLFunction.UnzipResult(aws) as byte[];
                }
            }
            catch (Exception exc)
            {
                CLLog.Error("执行DownLoadfileData()时发生错误！", exc);
            }
            return null;
        }

        /// <summary>
        /// Returns the service's own result code unchanged, or -1 when the call throws.
        /// </summary>
        public int UpLoadfileData(byte[] data, string fileName)
        {
            try
            {
                AGRuleService ags = GetInstance();
                return ags.UpLoadfileData(header, data, fileName);
            }
            catch (Exception exc)
            {
                CLLog.Error("执行UpLoadfileData()时发生错误！", exc);
            }
            return -1;
        }

        /// <summary>
        /// Sends only the schema's scalar fields: SchemaKey, CID, Name, both timestamps, the two
        /// counts, Version and Status. ID, Scope, Modified and AllRules are not copied into the
        /// request. A null schema skips the service call and returns -1, the same value as a
        /// failure.
        /// </summary>
        public int AddAGSchema(AGSchema agSchema)
        {
            try
            {
                AGRuleService ags = GetInstance();
                if (agSchema != null)
                {
                    agRuleService.AGSchema agSchemaWs = new agRuleService.AGSchema();
                    agSchemaWs.SchemaKey = agSchema.SchemaKey;
                    agSchemaWs.CID = agSchema.CID;
                    agSchemaWs.Name = agSchema.Name;
                    agSchemaWs.CreateTime = agSchema.CreateTime;
                    agSchemaWs.UpdateTime = agSchema.UpdateTime;
                    agSchemaWs.ScopeCount = agSchema.ScopeCount;
                    agSchemaWs.RuleCount = agSchema.RuleCount;
                    agSchemaWs.Version = agSchema.Version;
                    agSchemaWs.Status = agSchema.Status;

                    return ags.AddAGSchema(header, agSchemaWs);
                }
            }
            catch (Exception exc)
            {
                CLLog.Error("执行AddAGSchema()时发生错误！", exc);
            }
            return -1;
        }


        /// <summary>
        /// Filled only by GetInstance. It stays null until the first call, and an empty
        /// AGRuleServiceAddr setting leaves the previous header in place.
        /// </summary>
        private AuthHeader header;

        /// <summary>
        /// Builds a new proxy per call rather than caching one, so a changed address setting or
        /// account is used on the next request. Returns null when the setting is empty (logged at
        /// Info) or when reading the setting or the account throws (logged at Error). A missing
        /// AGRuleServiceAddr key makes the indexer return null, so ToString throws and control
        /// lands in the catch.
        /// </summary>
        private AGRuleService GetInstance()
        {
            AGRuleService agRs = null;
            try
            {
                string serverAddr = ConfigurationSettings.AppSettings["AGRuleServiceAddr"].ToString();
                if (!String.IsNullOrEmpty(serverAddr))
                {

                    agRs = new AGRuleService();
                    agRs.Url = serverAddr;
                    // 016's methods take the signed-in user's AuthHeader (user, password) as their
                    // first parameter; the service signs it in and takes the customer from it.
                    header = new AuthHeader();
                    header.userid = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    header.password = UserInfoHelper.GetInstance().Account.AuthHeader.PassWord;
                    header.version = UserInfoHelper.GetInstance().Account.AuthHeader.Version;
                    header.systemid = UserInfoHelper.GetInstance().Account.AuthHeader.SystemID;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.agRuleService.AGRuleService URL is null.");
                }

            }
            catch (Exception exc)
            {
                CLLog.Error(exc.Message,exc);
            }
            return agRs;
        }


    }
}
