/*
 * Creates, updates, deletes and queries the five template-creative kinds through a remote API.
 * Each operation resolves the template id by name through CreativeTemplateUtil, builds the body
 * with the JsonMapping builders and sends it with the shared header. It then reads the header
 * status and the body's creatives to fill an OperResult with a code, the accepted inputs and
 * per-item failures. Status handling differs: adds accept 0 and 1, deletes and three updates
 * branch on 0, 1 and 2, and the golden and image-link updates treat 0 and 1 alike. Exceptions are
 * logged and the result is returned as it stood.
 */
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Interface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;


namespace SEAPICommons.API.shenma
{
    public partial class ShenmaAdvancedCreativeService : ShenmaBaseService, IAdvancedCreativeService
    {
        #region AdvancedApp强样式
        /// <summary>
        /// Creates Android app creatives in one request and reports which inputs received ids. The
        /// input objects are changed in place: each accepted item gets its AdvancedAppId from the
        /// response, and those same objects are returned in Obj. Building the body may call AppUtil
        /// several times per item, so a batch with app names makes many list requests before the
        /// create request goes out.
        /// </summary>
        public OperResult AddAdvancedAndroidApp(SEAdvancedAndroidAppType[] advancedApps)
        {
            OperResult result = new OperResult();
            try
            {
                log.Debug("AdvancedCreative-- AddAdvancedApp-- Start--");
                // The template id is resolved by its name on every call, with a fresh
                // CreativeTemplateUtil. When the lookup gives -1, the body builder returns null
                // and the request is still posted with that null body.
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int id = ctUtil.GetCreativeTemplateId("Android-App强样式");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = this.GetAddCreatives(advancedApps, id)
                };
                string respxml = http.Post(addTemplateCreativeUrl);
                // The raw reply is written to the console as well as to the debug log.
                Console.WriteLine(respxml);
                string debugStr = "[" + "shenma.AddAdvancedApp" + " - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- AddAdvancedApp -- End--");
                // The reply must parse as a JSON object with header and body keys. Text that is
                // not an object, or a missing key, throws; the catch logs it and returns the
                // result as it stood.
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                // The status is compared as text. 0 and 1 both lead to per-item handling, and any
                // other value fails the whole batch in the else branch.
                if (jsonHeader["status"].ToString() == "0" || jsonHeader["status"].ToString() == "1")
                {
                    List<SEAdvancedAndroidAppType> successAdvancedAndroidAppTypes = new List<SEAdvancedAndroidAppType>();
                    OperFailureCollection advancedAppFailures = new OperFailureCollection();
                    JObject creativeIdObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    // body.creatives is read as an array of objects, each carrying a creativeId,
                    // one entry per input in request order.
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(creativeIdObj["creatives"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        JToken failToken;
                        string failMessage = string.Empty;
                        // All header failures are collapsed into one message by GetFailures, and
                        // every failed item in this batch shares it. The failure code returned
                        // alongside is not kept.
                        if (jsonHeader.TryGetValue("failures", out failToken))
                        {
                            JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                            string failCode;
                            failMessage = GetFailures(ja, out failCode);
                        }


                        // Entries pair with inputs by position: entry i updates advancedApps[i].
                        // For example, three inputs and ids 101, 0 and 103 give items 0 and 2 the
                        // ids 101 and 103, make item 1 a failure, and end in PARTIAL_FAIL. An id
                        // that does not parse becomes 0 and also counts as a failure.
                        for (int i = 0; i < Count; i++)
                        {
                            long adAppid;
                            long.TryParse(aArray[i]["creativeId"].ToString(), out adAppid);
                            if (adAppid > 0)
                            {
                                advancedApps[i].AdvancedAppId = adAppid;
                                successAdvancedAndroidAppTypes.Add(advancedApps[i]);
                            }
                            else
                            {
                                advancedAppFailures.Add(new OperFailure() { FailureMessage = failMessage, FailureObj = advancedApps[i] });
                            }
                        }
                    }

                    SEAdvancedAndroidAppType[] successCssTypes = successAdvancedAndroidAppTypes.ToArray();
                    // The code is chosen by counting. Every input accepted gives SUCESS, none
                    // accepted gives FAIL with only failures, and otherwise PARTIAL_FAIL carries
                    // both lists. An empty creatives array therefore gives FAIL with an empty
                    // failure collection.
                    if (successAdvancedAndroidAppTypes.Count == advancedApps.Length)
                    {
                        result.Code = AGSTATUS.SUCESS;
                        result.Obj = successCssTypes;
                    }
                    else
                    {
                        if (successAdvancedAndroidAppTypes.Count == 0)
                        {
                            result.Code = AGSTATUS.FAIL;
                            result.FailureCollection = advancedAppFailures;
                        }
                        else
                        {
                            result.Code = AGSTATUS.PARTIAL_FAIL;
                            result.FailureCollection = advancedAppFailures;
                            result.Obj = successCssTypes;
                        }
                    }
                }
                else
                {
                    // On any other status, the header's failures array is mapped onto the inputs
                    // by GetFailures. A header without a failures key throws here and ends in the
                    // catch.
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    result.FailureCollection = GetFailures(ja, advancedApps); ;
                    result.Code = AGSTATUS.FAIL;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. The caller gets the result as it stood, which may
                // still hold the code of a freshly constructed OperResult.
                log.Error("AddAdvancedApp() errors.", ex);
            }
            return result;
        }

        /// <summary>
        /// Deletes Android app creatives by id. Here status "1" means partial failure, "2" means
        /// total failure, "0" means full success and any other value counts as total failure,
        /// which differs from the codes Add uses.
        /// </summary>
        public OperResult DeleteAdvancedAndroidApp(SEAdvancedAndroidAppType[] advancedApps)
        {
            OperResult result = new OperResult();
            // Collects the ids the server reports back in a status 1 or 2 reply, so the partial
            // result can leave them out of Obj.
            List<long> failIdList = new List<long>();
            try
            {
                log.Debug("AdvancedCreative-- DeleteAdvancedApp-- Start--");
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int id = ctUtil.GetCreativeTemplateId("Android-App强样式");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetDeleteCreatives(advancedApps, id)
                };
                // The request goes out as an HTTP DELETE built like the posts, with the shared
                // header and the creativeIds body.
                string respxml = http.Delete(deleteTemplateCreativeUrl);
                string debugStr = "[" + "shenma.DeleteAdvancedApp" + "] - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- DeleteAdvancedApp-- End--");
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                // Status 1 and 2 are read together first, because both carry failed ids in the
                // body. The code itself is decided afterwards.
                if (jsonHeader["status"].ToString() == "1" || jsonHeader["status"].ToString() == "2")
                {
                    OperFailureCollection advancedAppFailures = new OperFailureCollection();
                    JObject creativeIdObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    // Here the body key is creativeId and holds plain ids, not objects. Each entry
                    // is therefore parsed from its own text rather than through a creativeId
                    // field.
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(creativeIdObj["creativeId"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        JToken failToken;
                        string failMessage = string.Empty;
                        // The shared failure message is read only when the header has a failures
                        // key; otherwise each failure object carries an empty message.
                        if (jsonHeader.TryGetValue("failures", out failToken))
                        {
                            JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                            string failCode;
                            failMessage = GetFailures(ja, out failCode);
                        }
                        for (int i = 0; i < Count; i++)
                        {
                            long adAppid;
                            long.TryParse(aArray[i].ToString(), out adAppid);
                            // Each positive reported id enters the fail list and is matched to the
                            // first input with that AdvancedAppId. An id that matches no input
                            // still enters the list but adds no failure object. A zero or
                            // unparsable id is ignored.
                            if (adAppid > 0)
                            {
                                failIdList.Add(adAppid);
                                foreach (SEAdvancedAndroidAppType app in advancedApps)
                                {
                                    if (app.AdvancedAppId == adAppid)
                                    {
                                        OperFailure failObj = new OperFailure() { FailureMessage = failMessage, FailureObj = app };
                                        advancedAppFailures.Add(failObj);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // For example, inputs 11, 12 and 13 with status 1 and creativeId [12] give a
                    // failure for 12, and Obj holds 11 and 13.
                    if (jsonHeader["status"].ToString() == "1")
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.FailureCollection = advancedAppFailures;
                        result.Obj = advancedApps.Where(cssType => !failIdList.Contains(cssType.AdvancedAppId)).ToArray();
                    }
                    else if (jsonHeader["status"].ToString() == "2")
                    {
                        // With status 2, the per-id failures built above are replaced by the
                        // header failures mapped onto all inputs. This line reads failures without
                        // a presence check.
                        result.Code = AGSTATUS.FAIL;
                        JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                        result.FailureCollection = GetFailures(ja, advancedApps); ;
                    }
                }
                else if (jsonHeader["status"].ToString() == "0")
                {
                    // Status 0 returns every input as deleted without reading the body.
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = advancedApps;
                }
                else
                {
                    // Any status other than 0, 1 or 2 also fails the whole batch, using the header
                    // failures.
                    result.Code = AGSTATUS.FAIL;
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    result.FailureCollection = GetFailures(ja, advancedApps);
                }
            }
            catch (Exception ex)
            {
                log.Error("deleteAdvancedApp()  errors.", ex);
            }
            return result;
        }

        /// <summary>
        /// Updates Android app creatives. Status 0 is full success, 1 partial success, and 2 and
        /// any other value total failure. With status 1 or 2, the ids in the returned creatives
        /// array are the inputs treated as failed; inputs not listed count as updated.
        /// </summary>
        public OperResult UpdateAdvancedAndroidApp(SEAdvancedAndroidAppType[] advancedApps)
        {
            OperResult result = new OperResult();
            // Ids are kept as text here, so the later filter compares AdvancedAppId.ToString()
            // with the creativeId text, for example 42 against "42".
            List<string> failIdList = new List<string>();
            try
            {
                log.Debug("AdvancedCreative--UpdateAdvancedApp--Start--");
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                // As in the add, the body is built before the request, so the app-list lookups for
                // named items run first.
                int id = ctUtil.GetCreativeTemplateId("Android-App强样式");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetUpdateCreatives(advancedApps, id)
                };
                string respxml = http.Post(updateTemplateCreativeUrl);
                string debugStr = "[" + "shenma.UpdateAdvancedApp" + " - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- UpdateAdvancedApp -- End--");
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                int status;
                // A status that does not parse leaves 0, so such a reply takes the full-success
                // branch.
                int.TryParse(jsonHeader["status"].ToString(), out status);
                // The raw status cast is stored first and overwritten in every branch below. It
                // survives only if an exception interrupts a branch.
                result.Code = (AGSTATUS)status;
                if (status == 1 || status == 2)
                {
                    OperFailureCollection advancedAppFailures = new OperFailureCollection();
                    JObject creativesObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    JToken creativesToken;
                    // Unlike the iOS and CSS updates, this update tolerates a body without a
                    // creatives key; it simply produces no per-item failures.
                    if (creativesObj.TryGetValue("creatives", out creativesToken))
                    {
                        JArray aArray = (JArray)JsonConvert.DeserializeObject(creativesToken.ToString());
                        int Count = aArray.Count;
                        if (Count != 0)
                        {
                            JToken failToken;
                            string failCode = string.Empty, failMessage = string.Empty;
                            if (jsonHeader.TryGetValue("failures", out failToken))
                            {

                                JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                                failMessage = GetFailures(ja, out failCode);
                            }
                            for (int i = 0; i < Count; i++)
                            {
                                // Every returned id enters the fail list, even when
                                // TransAdvancedApp finds no input for it, while only matched
                                // inputs get a failure object.
                                failIdList.Add(aArray[i]["creativeId"].ToString());
                                SEAdvancedAndroidAppType advancedApp = TransAdvancedApp(aArray[i], advancedApps);
                                if (advancedApp != null)
                                {
                                    OperFailure failObj = new OperFailure()
                                    {
                                        FailureObj = advancedApp,
                                        FailureMessage = failMessage
                                    };
                                    advancedAppFailures.Add(failObj);
                                }
                            }
                        }
                    }

                    if (status == 1)
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.FailureCollection = advancedAppFailures;
                        // The partial result keeps the inputs whose id text is absent from the
                        // fail list. With inputs 7 and 8 and creativeId 8 returned, Obj holds only
                        // 7.
                        result.Obj = advancedApps.Where(cssType => !failIdList.Contains(cssType.AdvancedAppId.ToString())).ToArray();
                    }
                    else if (status == 2)
                    {
                        result.Code = AGSTATUS.FAIL;
                        JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                        // With status 2, the header failures are mapped onto all inputs instead of
                        // using the per-item list built above.
                        result.FailureCollection = GetFailures(ja, advancedApps);
                    }
                }
                else if (status == 0)
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = advancedApps;
                }
                else
                {
                    result.Code = AGSTATUS.FAIL;
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    result.FailureCollection = GetFailures(ja, advancedApps);
                }
            }
            catch (Exception ex)
            {
                log.Error("UpdateAdvancedApp() error.", ex);
            }
            return result;
        }

        /// <summary>
        /// Creates iOS app creatives with the same flow as the Android add: template lookup by
        /// name, one post, pairing of returned ids with inputs by position, and a code chosen by
        /// counting accepted items. While the body is built, each item with the iOS app id flag
        /// triggers two app lookups.
        /// </summary>
        public OperResult AddAdvancedIosApp(SEAdvancedIosAppType[] advancedApps)
        {
            OperResult result = new OperResult();
            try
            {
                log.Debug("AdvancedCreative-- AddAdvancedApp-- Start--");
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int id = ctUtil.GetCreativeTemplateId("IOS-App强样式");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetAddCreatives(advancedApps, id)
                };
                string respxml = http.Post(addTemplateCreativeUrl);
                // The raw reply is printed to the console before it is logged.
                Console.WriteLine(respxml);
                string debugStr = "[" + "shenma.AddAdvancedApp" + " - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- AddAdvancedApp -- End--");
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                // Only status 0 and 1 reach the per-item pairing; other statuses skip straight to
                // total failure.
                if (jsonHeader["status"].ToString() == "0" || jsonHeader["status"].ToString() == "1")
                {
                    List<SEAdvancedIosAppType> successAdvancedIosAppTypes = new List<SEAdvancedIosAppType>();
                    OperFailureCollection advancedAppFailures = new OperFailureCollection();
                    JObject creativeIdObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(creativeIdObj["creatives"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        JToken failToken;
                        string failMessage = string.Empty;
                        if (jsonHeader.TryGetValue("failures", out failToken))
                        {
                            JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                            string failCode;
                            failMessage = GetFailures(ja, out failCode);
                        }


                        for (int i = 0; i < Count; i++)
                        {
                            long adAppid;
                            long.TryParse(aArray[i]["creativeId"].ToString(), out adAppid);
                            if (adAppid > 0)
                            {
                                // The returned id is written into the caller's object. After a
                                // partial failure, the accepted items carry their new ids while
                                // the failed ones keep whatever id they had.
                                advancedApps[i].AdvancedAppId = adAppid;
                                successAdvancedIosAppTypes.Add(advancedApps[i]);
                            }
                            else
                            {
                                advancedAppFailures.Add(new OperFailure() { FailureMessage = failMessage, FailureObj = advancedApps[i] });
                            }
                        }
                    }

                    SEAdvancedIosAppType[] successCssTypes = successAdvancedIosAppTypes.ToArray();
                    // Comparing with advancedApps.Length requires a non-null array; a null array
                    // throws by this point and ends in the catch.
                    if (successAdvancedIosAppTypes.Count == advancedApps.Length)
                    {
                        result.Code = AGSTATUS.SUCESS;
                        result.Obj = successCssTypes;
                    }
                    else
                    {
                        if (successAdvancedIosAppTypes.Count == 0)
                        {
                            result.Code = AGSTATUS.FAIL;
                            result.FailureCollection = advancedAppFailures;
                        }
                        else
                        {
                            result.Code = AGSTATUS.PARTIAL_FAIL;
                            result.FailureCollection = advancedAppFailures;
                            result.Obj = successCssTypes;
                        }
                    }
                }
                else
                {
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    // Other statuses fail the whole batch, with the header failures mapped onto
                    // the inputs by GetFailures.
                    result.FailureCollection = GetFailures(ja, advancedApps); ;
                    result.Code = AGSTATUS.FAIL;
                }
            }
            catch (Exception ex)
            {
                log.Error("AddAdvancedApp() errors.", ex);
            }
            return result;
        }

        /// <summary>
        /// Deletes iOS app creatives by AdvancedAppId. Status 0 is full success, 1 partial with the
        /// failed ids listed in body.creativeId, and 2 and any other value total failure.
        /// </summary>
        public OperResult DeleteAdvancedIosApp(SEAdvancedIosAppType[] advancedApps)
        {
            OperResult result = new OperResult();
            List<long> failIdList = new List<long>();
            try
            {
                log.Debug("AdvancedCreative-- DeleteAdvancedApp-- Start--");
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int id = ctUtil.GetCreativeTemplateId("IOS-App强样式");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetDeleteCreatives(advancedApps, id)
                };
                string respxml = http.Delete(deleteTemplateCreativeUrl);
                string debugStr = "[" + "shenma.DeleteAdvancedApp" + "] - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- DeleteAdvancedApp-- End--");
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                if (jsonHeader["status"].ToString() == "1" || jsonHeader["status"].ToString() == "2")
                {
                    OperFailureCollection advancedAppFailures = new OperFailureCollection();
                    JObject creativeIdObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    // The failed ids come back as a flat array under creativeId, not as creative
                    // objects.
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(creativeIdObj["creativeId"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        JToken failToken;
                        string failMessage = string.Empty;
                        if (jsonHeader.TryGetValue("failures", out failToken))
                        {
                            JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                            string failCode;
                            failMessage = GetFailures(ja, out failCode);
                        }
                        for (int i = 0; i < Count; i++)
                        {
                            long adAppid;
                            // Entries are plain numbers, so the whole token text is parsed. A
                            // non-numeric entry becomes 0 and is skipped.
                            long.TryParse(aArray[i].ToString(), out adAppid);
                            if (adAppid > 0)
                            {
                                failIdList.Add(adAppid);
                                foreach (SEAdvancedIosAppType app in advancedApps)
                                {
                                    if (app.AdvancedAppId == adAppid)
                                    {
                                        OperFailure failObj = new OperFailure() { FailureMessage = failMessage, FailureObj = app };
                                        advancedAppFailures.Add(failObj);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (jsonHeader["status"].ToString() == "1")
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.FailureCollection = advancedAppFailures;
                        // Obj holds the inputs whose AdvancedAppId is not in the fail list. Here
                        // the comparison is between longs, unlike the text comparison in the
                        // updates.
                        result.Obj = advancedApps.Where(cssType => !failIdList.Contains(cssType.AdvancedAppId)).ToArray();
                    }
                    else if (jsonHeader["status"].ToString() == "2")
                    {
                        result.Code = AGSTATUS.FAIL;
                        JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                        // Status 2 discards the per-id failures and maps the header failures onto
                        // every input.
                        result.FailureCollection = GetFailures(ja, advancedApps); ;
                    }
                }
                else if (jsonHeader["status"].ToString() == "0")
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = advancedApps;
                }
                else
                {
                    result.Code = AGSTATUS.FAIL;
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    result.FailureCollection = GetFailures(ja, advancedApps);
                }
            }
            catch (Exception ex)
            {
                log.Error("deleteAdvancedApp()  errors.", ex);
            }
            return result;
        }

        /// <summary>
        /// Updates iOS app creatives with the same branches as the Android update, except that the
        /// body must contain a creatives key when the status is 1 or 2.
        /// </summary>
        public OperResult UpdateAdvancedIosApp(SEAdvancedIosAppType[] advancedApps)
        {
            OperResult result = new OperResult();
            List<string> failIdList = new List<string>();
            try
            {
                log.Debug("AdvancedCreative--UpdateAdvancedApp--Start--");
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int id = ctUtil.GetCreativeTemplateId("IOS-App强样式");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetUpdateCreatives(advancedApps, id)
                };
                string respxml = http.Post(updateTemplateCreativeUrl);
                string debugStr = "[" + "shenma.UpdateAdvancedApp" + " - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- UpdateAdvancedApp -- End--");
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                int status;
                int.TryParse(jsonHeader["status"].ToString(), out status);
                // The cast status is what the caller sees if parsing the body below throws.
                result.Code = (AGSTATUS)status;
                if (status == 1 || status == 2)
                {
                    OperFailureCollection advancedAppFailures = new OperFailureCollection();
                    JObject creativesObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    // A missing creatives key throws here, and the result keeps the raw status
                    // cast set above.
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(creativesObj["creatives"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        JToken failToken;
                        string failCode = string.Empty, failMessage = string.Empty;
                        if (jsonHeader.TryGetValue("failures", out failToken))
                        {

                            JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                            failMessage = GetFailures(ja, out failCode);
                        }
                        for (int i = 0; i < Count; i++)
                        {
                            failIdList.Add(aArray[i]["creativeId"].ToString());
                            // TransAdvancedApp returns the first input whose AdvancedAppId equals
                            // the returned creativeId. If two inputs share an id, only the first
                            // gets a failure object, while the filter below drops both.
                            SEAdvancedIosAppType advancedApp = TransAdvancedApp(aArray[i], advancedApps);
                            if (advancedApp != null)
                            {
                                OperFailure failObj = new OperFailure()
                                {
                                    FailureObj = advancedApp,
                                    FailureMessage = failMessage
                                };
                                advancedAppFailures.Add(failObj);
                            }
                        }
                    }

                    if (status == 1)
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.FailureCollection = advancedAppFailures;
                        // Inputs are compared as id text, as in the Android update.
                        result.Obj = advancedApps.Where(cssType => !failIdList.Contains(cssType.AdvancedAppId.ToString())).ToArray();
                    }
                    else if (status == 2)
                    {
                        result.Code = AGSTATUS.FAIL;
                        JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                        result.FailureCollection = GetFailures(ja, advancedApps);
                    }
                }
                else if (status == 0)
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = advancedApps;
                }
                else
                {
                    result.Code = AGSTATUS.FAIL;
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    result.FailureCollection = GetFailures(ja, advancedApps);
                }
            }
            catch (Exception ex)
            {
                log.Error("UpdateAdvancedApp() error.", ex);
            }
            return result;
        }
        #endregion

        #region AdvancedCss 图文混排
        /// <summary>
        /// Creates CSS creatives. Images are uploaded while the body is built, before the create
        /// request is sent, so the body carries hosted URLs in place of file paths while the input
        /// objects keep their paths. A create that then fails still leaves those uploads done.
        /// </summary>
        public OperResult AddAdvancedCss(SEAdvancedCssType[] advancedCsss)
        {
            OperResult result = new OperResult();
            try
            {
                log.Debug("AdvancedCreative--AddAdvancedCss--Start--");
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                // The template id is looked up by name; the same id is passed to every upload made
                // while the body is built.
                int id = ctUtil.GetCreativeTemplateId("图文混排");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetAddCreatives(advancedCsss, id)
                };
                string respxml = http.Post(addTemplateCreativeUrl);
                string debugStr = "[" + "shenma.AddAdvancedCss" + " - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- AddAdvancedCss -- End--");
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                if (jsonHeader["status"].ToString() == "0" || jsonHeader["status"].ToString() == "1")
                {
                    List<SEAdvancedCssType> successAdvancedCssTypes = new List<SEAdvancedCssType>();
                    OperFailureCollection advancedCssFailures = new OperFailureCollection();
                    JObject creativeIdObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(creativeIdObj["creatives"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        JToken failToken;
                        string failMessage = string.Empty;
                        if (jsonHeader.TryGetValue("failures", out failToken))
                        {
                            JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                            string failCode;
                            failMessage = GetFailures(ja, out failCode);
                        }


                        for (int i = 0; i < Count; i++)
                        {
                            long cssid;
                            // As in the app adds, entry i is paired with input i, and a positive
                            // id marks acceptance.
                            long.TryParse(aArray[i]["creativeId"].ToString(), out cssid);
                            if (cssid > 0)
                            {
                                advancedCsss[i].AdvancedCssId = cssid;
                                successAdvancedCssTypes.Add(advancedCsss[i]);
                            }
                            else
                            {
                                OperFailure fa = new OperFailure() { FailureMessage = failMessage, FailureObj = advancedCsss[i] };
                                advancedCssFailures.Add(fa);
                            }
                        }
                    }

                    SEAdvancedCssType[] successCssTypes = successAdvancedCssTypes.ToArray();
                    // The same counting rule as the app adds applies: all accepted gives SUCESS,
                    // none gives FAIL, and a mix gives PARTIAL_FAIL with the accepted items in
                    // Obj.
                    if (successAdvancedCssTypes.Count == advancedCsss.Length)
                    {
                        result.Code = AGSTATUS.SUCESS;
                        result.Obj = successCssTypes;
                    }
                    else
                    {
                        if (successAdvancedCssTypes.Count == 0)
                        {
                            result.Code = AGSTATUS.FAIL;
                            result.FailureCollection = advancedCssFailures;
                        }
                        else
                        {
                            result.Code = AGSTATUS.PARTIAL_FAIL;
                            result.FailureCollection = advancedCssFailures;
                            result.Obj = successCssTypes;
                        }
                    }
                }
                else
                {
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    // Other statuses fail the batch, with the header failures mapped onto the
                    // inputs.
                    result.FailureCollection = GetFailures(ja, advancedCsss); ;
                    result.Code = AGSTATUS.FAIL;
                }
            }
            catch (Exception ex)
            {
                log.Error("AddAdvancedCss() errors.", ex);
            }
            return result;
        }

        /// <summary>
        /// Deletes CSS creatives by AdvancedCssId. No content is built and no images are uploaded,
        /// so only the ids and the template id are sent.
        /// </summary>
        public OperResult DeleteAdvancedCss(SEAdvancedCssType[] advancedCsss)
        {
            OperResult result = new OperResult();
            List<long> failIdList = new List<long>();
            try
            {
                log.Debug("AdvancedCreative-- DeleteAdvancedCss-- Start--");
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int id = ctUtil.GetCreativeTemplateId("图文混排");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetDeleteCreatives(advancedCsss, id)
                };
                string respxml = http.Delete(deleteTemplateCreativeUrl);
                string debugStr = "[" + "shenma.DeleteAdvancedCss" + "] - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- DeleteAdvancedCss-- End--");
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                if (jsonHeader["status"].ToString() == "1" || jsonHeader["status"].ToString() == "2")
                {
                    OperFailureCollection advancedCssFailures = new OperFailureCollection();
                    JObject creativeIdObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    // The failed ids arrive under body.creativeId as plain numbers.
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(creativeIdObj["creativeId"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        JToken failToken;
                        string failMessage = string.Empty;
                        if (jsonHeader.TryGetValue("failures", out failToken))
                        {
                            JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                            string failCode;
                            failMessage = GetFailures(ja, out failCode);
                        }
                        for (int i = 0; i < Count; i++)
                        {
                            long adCssid;
                            long.TryParse(aArray[i].ToString(), out adCssid);
                            if (adCssid > 0)
                            {
                                failIdList.Add(adCssid);
                                // The inner loop breaks on the first match, so only the first
                                // input carrying a reported id gets a failure object.
                                foreach (SEAdvancedCssType css in advancedCsss)
                                {
                                    if (css.AdvancedCssId == adCssid)
                                    {
                                        OperFailure fa = new OperFailure() { FailureObj = css, FailureMessage = failMessage };
                                        advancedCssFailures.Add(fa);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (jsonHeader["status"].ToString() == "1")
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.FailureCollection = advancedCssFailures;
                        // The partial result lists the inputs whose AdvancedCssId is not among the
                        // reported ids, compared as longs.
                        result.Obj = advancedCsss.Where(cssType => !failIdList.Contains(cssType.AdvancedCssId)).ToArray();
                    }
                    else if (jsonHeader["status"].ToString() == "2")
                    {
                        result.Code = AGSTATUS.FAIL;
                        JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                        // Status 2 replaces the per-id failures with the header failures mapped
                        // onto every input.
                        result.FailureCollection = GetFailures(ja, advancedCsss); ;
                    }
                }
                else if (jsonHeader["status"].ToString() == "0")
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = advancedCsss;
                }
                else
                {
                    result.Code = AGSTATUS.FAIL;
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    result.FailureCollection = GetFailures(ja, advancedCsss);
                }
            }
            catch (Exception ex)
            {
                log.Error("deleteAdvancedCss()  errors.", ex);
            }
            return result;
        }

        /// <summary>
        /// Updates CSS creatives. It shares the Android update's branches, requires a creatives key
        /// for status 1 or 2, and is the only update here that also copies the failure code into
        /// each per-item failure. Images flagged on the items are uploaded again while the body is
        /// built.
        /// </summary>
        public OperResult UpdateAdvancedCss(SEAdvancedCssType[] advancedCsss)
        {
            OperResult result = new OperResult();
            List<string> failIdList = new List<string>();
            try
            {
                log.Debug("AdvancedCreative--UpdateAdvancedCss--Start--");
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int id = ctUtil.GetCreativeTemplateId("图文混排");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetUpdateCreatives(advancedCsss, id)
                };
                string respxml = http.Post(updateTemplateCreativeUrl);
                string debugStr = "[" + "shenma.UpdateAdvancedCss" + " - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- UpdateAdvancedCss -- End--");
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                int status;
                int.TryParse(jsonHeader["status"].ToString(), out status);
                result.Code = (AGSTATUS)status;
                if (status == 1 || status == 2)
                {
                    OperFailureCollection advancedCssFailures = new OperFailureCollection();
                    JObject creativesObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(creativesObj["creatives"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        JToken failToken;
                        // failCode and failMessage start empty, so when the header has no failures
                        // key the per-item failures carry empty text.
                        string failCode = string.Empty, failMessage = string.Empty;
                        if (jsonHeader.TryGetValue("failures", out failToken))
                        {

                            JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                            failMessage = GetFailures(ja, out failCode);
                        }
                        for (int i = 0; i < Count; i++)
                        {
                            // Every returned creativeId enters the fail list as text, whether or
                            // not an input matches it.
                            failIdList.Add(aArray[i]["creativeId"].ToString());
                            SEAdvancedCssType advancedCss = TransAdvancedCss(aArray[i], advancedCsss);
                            if (advancedCss != null)
                            {
                                // The failure carries both the message and the code that
                                // GetFailures returned.
                                OperFailure failObj = new OperFailure()
                                {
                                    FailureObj = advancedCss,
                                    FailureCode = failCode,
                                    FailureMessage = failMessage
                                };
                                advancedCssFailures.Add(failObj);
                            }
                        }
                    }

                    if (status == 1)
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.FailureCollection = advancedCssFailures;
                        // Obj keeps the inputs whose AdvancedCssId text is absent from the list;
                        // inputs the reply does not mention count as updated.
                        result.Obj = advancedCsss.Where(cssType => !failIdList.Contains(cssType.AdvancedCssId.ToString())).ToArray();
                    }
                    else if (status == 2)
                    {
                        result.Code = AGSTATUS.FAIL;
                        JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                        result.FailureCollection = GetFailures(ja, advancedCsss);
                    }
                }
                else if (status == 0)
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = advancedCsss;
                }
                else
                {
                    result.Code = AGSTATUS.FAIL;
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    result.FailureCollection = GetFailures(ja, advancedCsss);
                }
            }
            catch (Exception ex)
            {
                log.Error("UpdateAdvancedCss() error.", ex);
            }
            return result;
        }
        #endregion

        #region AdvancedGolden 黄金地带
        /// <summary>
        /// Creates golden creatives with the shared add flow. The template id is looked up by name
        /// on each call, and image uploads run while the body is built.
        /// </summary>
        public OperResult AddAdvancedGolden(SEAdvancedGoldenType[] advancedGoldens)
        {
            OperResult result = new OperResult();
            try
            {
                log.Debug("AdvancedCreative-- AddAdvancedGolden-- Start--");
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int id = ctUtil.GetCreativeTemplateId("黄金地带");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetAddCreatives(advancedGoldens, id)
                };
                string respxml = http.Post(addTemplateCreativeUrl);
                string debugStr = "[" + "shenma.AddAdvancedGolden" + " - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- AddAdvancedGolden -- End--");
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                if (jsonHeader["status"].ToString() == "0" || jsonHeader["status"].ToString() == "1")
                {
                    List<SEAdvancedGoldenType> successAdvancedGoldenTypes = new List<SEAdvancedGoldenType>();
                    OperFailureCollection advancedGoldenFailures = new OperFailureCollection();
                    JObject creativeIdObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(creativeIdObj["creatives"].ToString());
                    // An empty creatives array skips the loop, so the counting below reports FAIL
                    // with no failure objects.
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        JToken failToken;
                        string failMessage = string.Empty;
                        if (jsonHeader.TryGetValue("failures", out failToken))
                        {
                            JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                            string failCode;
                            failMessage = GetFailures(ja, out failCode);
                        }


                        for (int i = 0; i < Count; i++)
                        {
                            long agid;
                            long.TryParse(aArray[i]["creativeId"].ToString(), out agid);
                            if (agid > 0)
                            {
                                // Accepted items receive their new id in AdvancedGoldenId, in
                                // place, on the caller's objects.
                                advancedGoldens[i].AdvancedGoldenId = agid;
                                successAdvancedGoldenTypes.Add(advancedGoldens[i]);
                            }
                            else
                            {
                                OperFailure fa = new OperFailure() { FailureMessage = failMessage, FailureObj = advancedGoldens[i] };
                                advancedGoldenFailures.Add(fa);
                            }
                        }
                    }

                    SEAdvancedGoldenType[] successGoldenTypes = successAdvancedGoldenTypes.ToArray();
                    // A full count match gives SUCESS with all inputs; zero accepted gives FAIL;
                    // otherwise PARTIAL_FAIL.
                    if (successAdvancedGoldenTypes.Count == advancedGoldens.Length)
                    {
                        result.Code = AGSTATUS.SUCESS;
                        result.Obj = successGoldenTypes;
                    }
                    else
                    {
                        if (successAdvancedGoldenTypes.Count == 0)
                        {
                            result.Code = AGSTATUS.FAIL;
                            result.FailureCollection = advancedGoldenFailures;
                        }
                        else
                        {
                            result.Code = AGSTATUS.PARTIAL_FAIL;
                            result.FailureCollection = advancedGoldenFailures;
                            result.Obj = successGoldenTypes;
                        }
                    }
                }
                else
                {
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    result.FailureCollection = GetFailures(ja, advancedGoldens); ;
                    result.Code = AGSTATUS.FAIL;
                }
            }
            catch (Exception ex)
            {
                log.Error("AddAdvancedGolden() errors.", ex);
            }
            return result;
        }

        /// <summary>
        /// Updates golden creatives with handling that differs from the app and CSS updates. Status
        /// 0 and 1 share a branch, the returned creatives list is read as the ids that went
        /// through, and any other status, 2 included, fails every input with one shared message.
        /// </summary>
        public OperResult UpdateAdvancedGolden(SEAdvancedGoldenType[] advancedGoldens)
        {
            OperResult result = new OperResult();
            List<string> failIdList = new List<string>();
            try
            {
                log.Debug("AdvancedCreative--UpdateAdvancedGolden--Start--");
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int id = ctUtil.GetCreativeTemplateId("黄金地带");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetUpdateCreatives(advancedGoldens, id)
                };
                string respxml = http.Post(updateTemplateCreativeUrl);
                string debugStr = "[" + "shenma.UpdateAdvancedGolden" + " - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- UpdateAdvancedGolden -- End--");
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                int status;
                int.TryParse(jsonHeader["status"].ToString(), out status);
                result.Code = (AGSTATUS)status;
                // Failures are read before branching, so the same message is available to both the
                // partial and the total-failure paths. With no failures key, the message stays
                // empty.
                JToken failToken;
                string failMessage = string.Empty;
                if (jsonHeader.TryGetValue("failures", out failToken))
                {
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    string failCode;
                    failMessage = GetFailures(ja, out failCode);
                }
                // A status that does not parse leaves 0 and is treated as success here too.
                if (status == 1 || status == 0)
                {
                    OperFailureCollection advancedGoldenFailure = new OperFailureCollection();
                    JObject creativesObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(creativesObj["creatives"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        for (int i = 0; i < Count; i++)
                        {
                            // Each entry is stored by its ToString text. An entry matches an input
                            // only when that text equals the id's decimal form, for example a bare
                            // 7 matches AdvancedGoldenId 7.
                            failIdList.Add(aArray[i].ToString());
                        }
                    }

                    List<SEAdvancedGoldenType> successAdvancedGoldenTypes = new List<SEAdvancedGoldenType>();
                    foreach (SEAdvancedGoldenType advancedGolden in advancedGoldens)
                    {
                        // Inputs whose id appears in the list go to the success list, and every
                        // other input becomes a failure with the shared message; here the list's
                        // ids are the ones counted as updated.
                        if (failIdList.Contains(advancedGolden.AdvancedGoldenId.ToString()))
                        {
                            successAdvancedGoldenTypes.Add(advancedGolden);
                        }
                        else
                        {
                            OperFailure failObj = new OperFailure()
                            {
                                FailureObj = advancedGolden,
                                FailureMessage = failMessage
                            };
                            advancedGoldenFailure.Add(failObj);
                        }
                    }

                    if (status == 1)
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.FailureCollection = advancedGoldenFailure;
                        result.Obj = successAdvancedGoldenTypes.ToArray();
                    }
                    else if (status == 0)
                    {
                        // With status 0, every input is returned whatever the list held, and the
                        // failure collection built above is not attached.
                        result.Code = AGSTATUS.SUCESS;
                        result.Obj = advancedGoldens;
                    }
                }
                else
                {
                    // Any other status fails every input with the shared message and a null Obj,
                    // without mapping individual header failures onto items.
                    OperFailureCollection advancedGoldenFailure = new OperFailureCollection();
                    foreach (SEAdvancedGoldenType advancedGolden in advancedGoldens)
                    {
                        OperFailure failObj = new OperFailure()
                        {
                            FailureObj = advancedGolden,
                            FailureMessage = failMessage
                        };
                        advancedGoldenFailure.Add(failObj);
                    }
                    result.Code = AGSTATUS.FAIL;
                    result.Obj = null;
                    result.FailureCollection = advancedGoldenFailure;
                }
            }
            catch (Exception ex)
            {
                log.Error("UpdateAdvancedGolden() error.", ex);
            }
            return result;
        }

        /// <summary>
        /// Deletes golden creatives by AdvancedGoldenId with the same status handling as the other
        /// deletes: 1 partial, 2 total failure, 0 success and anything else failure.
        /// </summary>
        public OperResult DeleteAdvancedGolden(SEAdvancedGoldenType[] advancedGoldens)
        {
            OperResult result = new OperResult();
            List<long> failIdList = new List<long>();
            try
            {
                log.Debug("AdvancedCreative-- DeleteAdvancedGolden-- Start--");
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int id = ctUtil.GetCreativeTemplateId("黄金地带");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetDeleteCreatives(advancedGoldens, id)
                };
                string respxml = http.Delete(deleteTemplateCreativeUrl);
                string debugStr = "[" + "shenma.DeleteAdvancedGolden" + "] - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- DeleteAdvancedGolden-- End--");
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                if (jsonHeader["status"].ToString() == "1" || jsonHeader["status"].ToString() == "2")
                {
                    OperFailureCollection advancedGoldenFailures = new OperFailureCollection();
                    JObject creativeIdObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    // Failed ids come back as a flat numeric array under creativeId.
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(creativeIdObj["creativeId"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        JToken failToken;
                        string failMessage = string.Empty;
                        if (jsonHeader.TryGetValue("failures", out failToken))
                        {
                            JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                            string failCode;
                            failMessage = GetFailures(ja, out failCode);
                        }
                        for (int i = 0; i < Count; i++)
                        {
                            long adGoldenid;
                            long.TryParse(aArray[i].ToString(), out adGoldenid);
                            if (adGoldenid > 0)
                            {
                                // Each positive id enters the fail list before the input search,
                                // so it is excluded from Obj even when no input matches.
                                failIdList.Add(adGoldenid);
                                foreach (SEAdvancedGoldenType goldenType in advancedGoldens)
                                {
                                    if (goldenType.AdvancedGoldenId == adGoldenid)
                                    {
                                        OperFailure failObj = new OperFailure() { FailureMessage = failMessage, FailureObj = goldenType };
                                        advancedGoldenFailures.Add(failObj);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (jsonHeader["status"].ToString() == "1")
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.FailureCollection = advancedGoldenFailures;
                        // The partial result filters the inputs by the fail list of longs. For
                        // example, failed [5] over inputs 4, 5 and 6 leaves 4 and 6.
                        result.Obj = advancedGoldens.Where(goldenType => !failIdList.Contains(goldenType.AdvancedGoldenId)).ToArray();
                    }
                    else if (jsonHeader["status"].ToString() == "2")
                    {
                        result.Code = AGSTATUS.FAIL;
                        JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                        // Status 2 maps the header failures onto every input and leaves Obj unset.
                        result.FailureCollection = GetFailures(ja, advancedGoldens); ;
                    }
                }
                else if (jsonHeader["status"].ToString() == "0")
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = advancedGoldens;
                }
                else
                {
                    result.Code = AGSTATUS.FAIL;
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    result.FailureCollection = GetFailures(ja, advancedGoldens);
                }
            }
            catch (Exception ex)
            {
                log.Error("deleteAdvancedGolden()  errors.", ex);
            }
            return result;
        }
        #endregion

        #region AdvancedImgLink 图文双子链
        /// <summary>
        /// Creates image-link creatives. Accepted items get AdvancedImgLinkId from the response
        /// entry in the same position, and images are uploaded while the body is built.
        /// </summary>
        public OperResult AddAdvancedImgLink(SEAdvancedImgLinkType[] advancedImgLinks)
        {
            OperResult result = new OperResult();
            try
            {
                log.Debug("AdvancedCreative-- AddAdvancedImgLink-- Start--");
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int id = ctUtil.GetCreativeTemplateId("图文双子链");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetAddCreatives(advancedImgLinks, id)
                };
                string respxml = http.Post(addTemplateCreativeUrl);
                string debugStr = "[" + "shenma.AddAdvancedImgLink" + " - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- AddAdvancedImgLink -- End--");
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                if (jsonHeader["status"].ToString() == "0" || jsonHeader["status"].ToString() == "1")
                {
                    List<SEAdvancedImgLinkType> successAdvancedImgLinkTypes = new List<SEAdvancedImgLinkType>();
                    OperFailureCollection advancedImgLinkFailures = new OperFailureCollection();
                    JObject creativeIdObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    // The created ids are read from body.creatives, one object per input in
                    // request order.
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(creativeIdObj["creatives"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        JToken failToken;
                        string failMessage = string.Empty;
                        if (jsonHeader.TryGetValue("failures", out failToken))
                        {
                            JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                            string failCode;
                            failMessage = GetFailures(ja, out failCode);
                        }


                        for (int i = 0; i < Count; i++)
                        {
                            long agid;
                            long.TryParse(aArray[i]["creativeId"].ToString(), out agid);
                            if (agid > 0)
                            {
                                advancedImgLinks[i].AdvancedImgLinkId = agid;
                                successAdvancedImgLinkTypes.Add(advancedImgLinks[i]);
                            }
                            else
                            {
                                OperFailure fa = new OperFailure() { FailureMessage = failMessage, FailureObj = advancedImgLinks[i] };
                                advancedImgLinkFailures.Add(fa);
                            }
                        }
                    }

                    SEAdvancedImgLinkType[] successImgLinkTypes = successAdvancedImgLinkTypes.ToArray();
                    // Counting decides the code: all accepted gives SUCESS, none gives FAIL, and
                    // otherwise PARTIAL_FAIL with both the accepted items and the failures.
                    if (successAdvancedImgLinkTypes.Count == advancedImgLinks.Length)
                    {
                        result.Code = AGSTATUS.SUCESS;
                        result.Obj = successImgLinkTypes;
                    }
                    else
                    {
                        if (successAdvancedImgLinkTypes.Count == 0)
                        {
                            result.Code = AGSTATUS.FAIL;
                            result.FailureCollection = advancedImgLinkFailures;
                        }
                        else
                        {
                            result.Code = AGSTATUS.PARTIAL_FAIL;
                            result.FailureCollection = advancedImgLinkFailures;
                            result.Obj = successImgLinkTypes;
                        }
                    }
                }
                else
                {
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    result.FailureCollection = GetFailures(ja, advancedImgLinks); ;
                    result.Code = AGSTATUS.FAIL;
                }
            }
            catch (Exception ex)
            {
                log.Error("AddAdvancedImgLink() errors.", ex);
            }
            return result;
        }

        /// <summary>
        /// Updates image-link creatives under the golden update's rules: status 0 and 1 share a
        /// branch, listed ids count as updated, and any other status fails every input with one
        /// message.
        /// </summary>
        public OperResult UpdateAdvancedImgLink(SEAdvancedImgLinkType[] advancedImgLinks)
        {
            OperResult result = new OperResult();
            List<string> failIdList = new List<string>();
            try
            {
                log.Debug("AdvancedCreative--UpdateAdvancedImgLink--Start--");
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int id = ctUtil.GetCreativeTemplateId("图文双子链");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetUpdateCreatives(advancedImgLinks, id)
                };
                string respxml = http.Post(updateTemplateCreativeUrl);
                string debugStr = "[" + "shenma.UpdateAdvancedImgLink" + " - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- UpdateAdvancedImgLink -- End--");
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                int status;
                int.TryParse(jsonHeader["status"].ToString(), out status);
                result.Code = (AGSTATUS)status;
                string failMessage = string.Empty;
                JToken failToken;
                // The shared message is prepared before branching, so the total-failure path below
                // can attach it to every input.
                if (jsonHeader.TryGetValue("failures", out failToken))
                {
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    string failCode;
                    failMessage = GetFailures(ja, out failCode);
                }
                if (status == 1 || status == 0)
                {
                    JObject creativesObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(creativesObj["creatives"].ToString());
                    int Count = aArray.Count;
                    // The failure collection is created only inside this branch and filled with
                    // the inputs whose ids are not listed.
                    OperFailureCollection advancedImgLinkFailures = new OperFailureCollection();
                    if (Count != 0)
                    {
                        for (int i = 0; i < Count; i++)
                        {
                            failIdList.Add(aArray[i].ToString());
                        }
                    }

                    List<SEAdvancedImgLinkType> successAdvancedImgLinkTypes = new List<SEAdvancedImgLinkType>();
                    foreach (SEAdvancedImgLinkType advancedImgLink in advancedImgLinks)
                    {
                        // For example, inputs 20 and 21 with status 1 and creatives [20] put 20 in
                        // Obj and make 21 a failure carrying the header message.
                        if (failIdList.Contains(advancedImgLink.AdvancedImgLinkId.ToString()))
                        {
                            successAdvancedImgLinkTypes.Add(advancedImgLink);
                        }
                        else
                        {
                            OperFailure failObj = new OperFailure()
                            {
                                FailureObj = advancedImgLink,
                                FailureMessage = failMessage
                            };
                            advancedImgLinkFailures.Add(failObj);
                        }
                    }

                    if (status == 1)
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.FailureCollection = advancedImgLinkFailures;
                        result.Obj = successAdvancedImgLinkTypes.ToArray();
                    }
                    else if (status == 0)
                    {
                        result.Code = AGSTATUS.SUCESS;
                        // With status 0, all inputs are returned and the collected failures are
                        // not attached.
                        result.Obj = advancedImgLinks;
                    }
                }
                else
                {
                    // Any status other than 0 or 1 fails every input, with a null Obj and the
                    // shared message.
                    OperFailureCollection advancedImgLinkFailures = new OperFailureCollection();
                    foreach (SEAdvancedImgLinkType advancedImgLink in advancedImgLinks)
                    {
                        OperFailure failObj = new OperFailure()
                        {
                            FailureObj = advancedImgLink,
                            FailureMessage = failMessage
                        };
                        advancedImgLinkFailures.Add(failObj);
                    }
                    result.Code = AGSTATUS.FAIL;
                    result.Obj = null;
                    result.FailureCollection = advancedImgLinkFailures;
                }
            }
            catch (Exception ex)
            {
                log.Error("UpdateAdvancedImgLink() error.", ex);
            }
            return result;
        }

        /// <summary>
        /// Deletes image-link creatives by AdvancedImgLinkId. Failed ids come back as plain numbers
        /// under body.creativeId, and status 1, 2, 0 and other values are handled as in the other
        /// deletes.
        /// </summary>
        public OperResult DeleteAdvancedImgLink(SEAdvancedImgLinkType[] advancedImgLinks)
        {
            OperResult result = new OperResult();
            List<long> failIdList = new List<long>();
            try
            {
                log.Debug("AdvancedCreative-- DeleteAdvancedImgLink-- Start--");
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int id = ctUtil.GetCreativeTemplateId("图文双子链");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetDeleteCreatives(advancedImgLinks, id)
                };
                string respxml = http.Delete(deleteTemplateCreativeUrl);
                string debugStr = "[" + "shenma.DeleteAdvancedImgLink" + "] - response=" + respxml;
                log.Debug(debugStr);
                log.Debug("AdvancedCreative-- DeleteAdvancedImgLink-- End--");
                JObject jsonrsp = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject jsonHeader = (JObject)JsonConvert.DeserializeObject(jsonrsp["header"].ToString());
                if (jsonHeader["status"].ToString() == "1" || jsonHeader["status"].ToString() == "2")
                {
                    OperFailureCollection advancedImgLinkFailures = new OperFailureCollection();
                    JObject creativeIdObj = (JObject)JsonConvert.DeserializeObject(jsonrsp["body"].ToString());
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(creativeIdObj["creativeId"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        JToken failToken;
                        string failMessage = string.Empty;
                        if (jsonHeader.TryGetValue("failures", out failToken))
                        {
                            JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                            string failCode;
                            failMessage = GetFailures(ja, out failCode);
                        }
                        for (int i = 0; i < Count; i++)
                        {
                            long adImgLinkId;
                            // A non-numeric entry parses to 0 and is ignored, so it neither enters
                            // the fail list nor creates a failure.
                            long.TryParse(aArray[i].ToString(), out adImgLinkId);
                            if (adImgLinkId > 0)
                            {
                                failIdList.Add(adImgLinkId);
                                foreach (SEAdvancedImgLinkType goldenType in advancedImgLinks)
                                {
                                    if (goldenType.AdvancedImgLinkId == adImgLinkId)
                                    {
                                        OperFailure failObj = new OperFailure() { FailureMessage = failMessage, FailureObj = goldenType };
                                        advancedImgLinkFailures.Add(failObj);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (jsonHeader["status"].ToString() == "1")
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.FailureCollection = advancedImgLinkFailures;
                        // The partial result keeps the inputs whose AdvancedImgLinkId is not among
                        // the reported ids.
                        result.Obj = advancedImgLinks.Where(goldenType => !failIdList.Contains(goldenType.AdvancedImgLinkId)).ToArray();
                    }
                    else if (jsonHeader["status"].ToString() == "2")
                    {
                        result.Code = AGSTATUS.FAIL;
                        JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                        // Status 2 maps the header failures onto every input.
                        result.FailureCollection = GetFailures(ja, advancedImgLinks); ;
                    }
                }
                else if (jsonHeader["status"].ToString() == "0")
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = advancedImgLinks;
                }
                else
                {
                    result.Code = AGSTATUS.FAIL;
                    JArray ja = (JArray)JsonConvert.DeserializeObject(jsonHeader["failures"].ToString());
                    result.FailureCollection = GetFailures(ja, advancedImgLinks);
                }
            }
            catch (Exception ex)
            {
                log.Error("deleteAdvancedImgLink()  errors.", ex);
            }
            return result;
        }
        #endregion

        #region 查询
        /// <summary>
        /// Fetches CSS creatives by id and reports failures through the ref result. That result is
        /// replaced only when the status is neither 0 nor 1. A successful call with no creatives,
        /// an empty reply or an exception returns null and leaves the result as it was.
        /// </summary>
        public SEAdvancedCssType[] GetAdvancedCssByAdvancedCssId(long[] ids, ref OperResult result)
        {
            log.Debug("AdvancedCreative--GetAdvancedCssByAdvancedCssId--Start--");
            try
            {
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int templateId = ctUtil.GetCreativeTemplateId("图文混排");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetCreatives(ids, templateId)
                };
                string respxml = http.Post(getTemplateCreativeUrl);
                log.Debug("AdvancedCreative--GetAdvancedCssByAdvancedCssId--End--");
                string debugStr = "[shenma.GetAdvancedCssByAdvancedCssId] - response=" + respxml;
                log.Debug(debugStr);
                if (!string.IsNullOrEmpty(respxml))
                {
                    JObject jsonObj = (JObject)JsonConvert.DeserializeObject(respxml);
                    JObject header = (JObject)JsonConvert.DeserializeObject(jsonObj["header"].ToString());
                    int status;
                    int.TryParse(header["status"].ToString(), out status);
                    // Status 1 is treated like 0. A partly failed query still returns whatever
                    // creatives came back, without recording the failures.
                    if (status == 0 || status == 1)
                    {
                        JObject body = (JObject)JsonConvert.DeserializeObject(jsonObj["body"].ToString());
                        JArray aArray = (JArray)JsonConvert.DeserializeObject(body["creatives"].ToString());
                        int Count = aArray.Count;
                        if (Count != 0)
                        {
                            List<SEAdvancedCssType> cssTypes = new List<SEAdvancedCssType>();
                            for (int i = 0; i < Count; i++)
                            {
                                SEAdvancedCssType cssType = TransAdvancedCss(aArray[i]);
                                // Entries whose creativeId does not parse are skipped. A missing
                                // content key throws inside TransAdvancedCss and ends in the
                                // catch, dropping the whole answer.
                                if (cssType == null) continue;
                                cssTypes.Add(cssType);
                            }
                            return cssTypes.ToArray();
                        }
                    }
                    else
                    {
                        result = new OperResult();
                        JArray ja = (JArray)JsonConvert.DeserializeObject(header["failures"].ToString());
                        // Here the failures are mapped onto the requested ids rather than onto
                        // creative objects.
                        result.FailureCollection = GetFailures(ja, ids);
                        result.Code = AGSTATUS.FAIL;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Same query without a result parameter and without a try block. Exceptions from the
        /// template lookup, the request or parsing reach the caller, and status values other than 0
        /// or 1 simply return null.
        /// </summary>
        public SEAdvancedCssType[] GetAdvancedCssByAdvancedCssId(long[] ids)
        {
            log.Debug("AdvancedCreative--GetAdvancedCssByAdvancedCssId--Start--");
            CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
            int templateId = ctUtil.GetCreativeTemplateId("图文混排");
            ShenmaHTTPBase http = new ShenmaHTTPBase()
            {
                Header = _header,
                Body = GetCreatives(ids, templateId)
            };
            string respxml = http.Post(getTemplateCreativeUrl);
            log.Debug("AdvancedCreative--GetAdvancedCssByAdvancedCssId--End--");
            string debugStr = "[shenma.GetAdvancedCssByAdvancedCssId] - response=" + respxml;
            log.Debug(debugStr);
            if (!string.IsNullOrEmpty(respxml))
            {
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject header = (JObject)JsonConvert.DeserializeObject(jsonObj["header"].ToString());
                int status;
                int.TryParse(header["status"].ToString(), out status);
                if (status == 0 || status == 1)
                {
                    JObject body = (JObject)JsonConvert.DeserializeObject(jsonObj["body"].ToString());
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(body["creatives"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        List<SEAdvancedCssType> cssTypes = new List<SEAdvancedCssType>();
                        for (int i = 0; i < Count; i++)
                        {
                            SEAdvancedCssType cssType = TransAdvancedCss(aArray[i]);
                            if (cssType == null) continue;
                            cssTypes.Add(cssType);
                        }
                        return cssTypes.ToArray();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Fetches golden creatives by id, with the template looked up by name. Any exception is
        /// logged and null returned, as is a reply with a failing status or no creatives.
        /// </summary>
        public SEAdvancedGoldenType[] GetAdvancedGoldenById(long[] ids)
        {
            log.Debug("AdvancedCreative--GetAdvancedGoldenById--Start--");
            try
            {
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int templateId = ctUtil.GetCreativeTemplateId("黄金地带");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetCreatives(ids, templateId)
                };
                string respxml = http.Post(getTemplateCreativeUrl);
                log.Debug("AdvancedCreative--GetAdvancedGoldenById--End--");
                string debugStr = "[shenma.GetAdvancedGoldenById] - response=" + respxml;
                log.Debug(debugStr);
                if (!string.IsNullOrEmpty(respxml))
                {
                    JObject jsonObj = (JObject)JsonConvert.DeserializeObject(respxml);
                    JObject header = (JObject)JsonConvert.DeserializeObject(jsonObj["header"].ToString());
                    int status;
                    int.TryParse(header["status"].ToString(), out status);
                    if (status == 0 || status == 1)
                    {
                        JObject body = (JObject)JsonConvert.DeserializeObject(jsonObj["body"].ToString());
                        JArray aArray = (JArray)JsonConvert.DeserializeObject(body["creatives"].ToString());
                        int Count = aArray.Count;
                        if (Count != 0)
                        {
                            List<SEAdvancedGoldenType> goldenTypes = new List<SEAdvancedGoldenType>();
                            for (int i = 0; i < Count; i++)
                            {
                                // Optional golden keys are read through TryGetValue, so a creative
                                // without a phone number or download links still converts. A
                                // missing required key throws and ends the whole query in the
                                // catch.
                                SEAdvancedGoldenType goldenType = TransAdvancedGolden(aArray[i]);
                                if (goldenType == null) continue;
                                goldenTypes.Add(goldenType);
                            }
                            return goldenTypes.ToArray();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Fetches Android app creatives by id, with no try block, so errors reach the caller. The
        /// returned objects take AppName and ImgUrl from the content and hold no channel or
        /// relation data.
        /// </summary>
        public SEAdvancedAndroidAppType[] GetAdvancedAndroidAppTypeByAdvancedAppId(long[] ids)
        {
            log.Debug("AdvancedCreative--GetAdvancedAppTypeByAdvancedAppId--Start--");
            CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
            int templateId = ctUtil.GetCreativeTemplateId("Android-App强样式");
            ShenmaHTTPBase http = new ShenmaHTTPBase()
            {
                Header = _header,
                Body = GetCreatives(ids, templateId)
            };
            string respxml = http.Post(getTemplateCreativeUrl);
            log.Debug("AdvancedCreative--GetAdvancedAppTypeByAdvancedAppId--End--");
            string debugStr = "[shenma.GetAdvancedAppTypeByAdvancedAppId] - response=" + respxml;
            log.Debug(debugStr);
            if (!string.IsNullOrEmpty(respxml))
            {
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject header = (JObject)JsonConvert.DeserializeObject(jsonObj["header"].ToString());
                int status;
                int.TryParse(header["status"].ToString(), out status);
                if (status == 0 || status == 1)
                {
                    JObject body = (JObject)JsonConvert.DeserializeObject(jsonObj["body"].ToString());
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(body["creatives"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        List<SEAdvancedAndroidAppType> goldenTypes = new List<SEAdvancedAndroidAppType>();
                        for (int i = 0; i < Count; i++)
                        {
                            // Entries whose creativeId does not parse are skipped.
                            SEAdvancedAndroidAppType goldenType = TransAdvancedAndroidApp(aArray[i]);
                            if (goldenType == null) continue;
                            goldenTypes.Add(goldenType);
                        }
                        return goldenTypes.ToArray();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// iOS counterpart, also without a try block. IosDownloadUrl is filled only when the
        /// content has iosdownload_url.
        /// </summary>
        public SEAdvancedIosAppType[] GetAdvancedIosAppTypeByAdvancedAppId(long[] ids)
        {
            log.Debug("AdvancedCreative--GetAdvancedAppTypeByAdvancedAppId--Start--");
            CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
            int templateId = ctUtil.GetCreativeTemplateId("IOS-App强样式");
            ShenmaHTTPBase http = new ShenmaHTTPBase()
            {
                Header = _header,
                Body = GetCreatives(ids, templateId)
            };
            string respxml = http.Post(getTemplateCreativeUrl);
            log.Debug("AdvancedCreative--GetAdvancedAppTypeByAdvancedAppId--End--");
            string debugStr = "[shenma.GetAdvancedAppTypeByAdvancedAppId] - response=" + respxml;
            log.Debug(debugStr);
            if (!string.IsNullOrEmpty(respxml))
            {
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject header = (JObject)JsonConvert.DeserializeObject(jsonObj["header"].ToString());
                int status;
                int.TryParse(header["status"].ToString(), out status);
                if (status == 0 || status == 1)
                {
                    JObject body = (JObject)JsonConvert.DeserializeObject(jsonObj["body"].ToString());
                    JArray aArray = (JArray)JsonConvert.DeserializeObject(body["creatives"].ToString());
                    int Count = aArray.Count;
                    if (Count != 0)
                    {
                        List<SEAdvancedIosAppType> goldenTypes = new List<SEAdvancedIosAppType>();
                        for (int i = 0; i < Count; i++)
                        {
                            SEAdvancedIosAppType goldenType = TransAdvancedIosApp(aArray[i]);
                            if (goldenType == null) continue;
                            goldenTypes.Add(goldenType);
                        }
                        return goldenTypes.ToArray();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Fetches image-link creatives by id. Exceptions are logged, and null is returned on any
        /// failure, on an empty reply or when no creatives come back.
        /// </summary>
        public SEAdvancedImgLinkType[] GetAdvancedImgLinkById(long[] ids)
        {
            log.Debug("AdvancedCreative--GetAdvancedImgLinkById--Start--");
            try
            {
                CreativeTemplateUtil ctUtil = new CreativeTemplateUtil(_header);
                int templateId = ctUtil.GetCreativeTemplateId("图文双子链");
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = GetCreatives(ids, templateId)
                };
                string respxml = http.Post(getTemplateCreativeUrl);
                log.Debug("AdvancedCreative--GetAdvancedImgLinkById--End--");
                string debugStr = "[shenma.GetAdvancedImgLinkById] - response=" + respxml;
                log.Debug(debugStr);
                if (!string.IsNullOrEmpty(respxml))
                {
                    JObject jsonObj = (JObject)JsonConvert.DeserializeObject(respxml);
                    JObject header = (JObject)JsonConvert.DeserializeObject(jsonObj["header"].ToString());
                    int status;
                    int.TryParse(header["status"].ToString(), out status);
                    if (status == 0 || status == 1)
                    {
                        JObject body = (JObject)JsonConvert.DeserializeObject(jsonObj["body"].ToString());
                        JArray aArray = (JArray)JsonConvert.DeserializeObject(body["creatives"].ToString());
                        int Count = aArray.Count;
                        if (Count != 0)
                        {
                            List<SEAdvancedImgLinkType> imgLinkTypes = new List<SEAdvancedImgLinkType>();
                            for (int i = 0; i < Count; i++)
                            {
                                SEAdvancedImgLinkType imgLinkType = TransAdvancedImgLink(aArray[i]);
                                if (imgLinkType == null) continue;
                                imgLinkTypes.Add(imgLinkType);
                            }
                            return imgLinkTypes.ToArray();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
            return null;
        }
        #endregion

        #region 上传图片
        /// <summary>
        /// Uploads one local image for a template field and returns its hosted URL. A value that is
        /// not an existing file is returned unchanged, which lets callers pass an image URL
        /// straight through. A null path also fails File.Exists and is therefore returned as null.
        /// </summary>
        public string UploadImageFile(int templateId, string filePath, string fieldName)
        {
            if (!File.Exists(filePath)) return filePath;
            try
            {
                // The body holds an uploadImages array with one object: the file's base64 text
                // under img, the template id as a string and the field name. For example, template
                // 5 and pic_img give creativeTemplateId "5" and fieldName "pic_img".
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = String.Format("\"uploadImages\":[{0}]",
                        JsonConvert.SerializeObject(new Dictionary<string, string>() 
                        { 
                            { "img", GetImage64String(filePath) }, 
                            { "creativeTemplateId", templateId.ToString() },
                            { "fieldName", fieldName }
                        }))
                };
                string respxml = http.Post(uploadImageFileUrl);
                // The raw reply is printed to the console and is not logged.
                Console.WriteLine(respxml);
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(respxml);
                JObject header = (JObject)JsonConvert.DeserializeObject(jsonObj["header"].ToString());
                // Status 0 and 1 both count as an answer worth reading.
                if (header["status"].ToString() == "0" || header["status"].ToString() == "1")
                {
                    JObject body = (JObject)JsonConvert.DeserializeObject(jsonObj["body"].ToString());
                    JArray imageUrlsArray = (JArray)JsonConvert.DeserializeObject(body["imageMetas"].ToString());
                    int Count = imageUrlsArray.Count;
                    if (Count != 0)
                    {
                        // The loop returns on its first pass, so only the first imageMetas entry's
                        // imageUrl is used.
                        for (int i = 0; i < Count; i++)
                        {
                            return imageUrlsArray[i]["imageUrl"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("UploadImageFile() errors.", ex);
            }
            // Null also covers a failure status, an empty imageMetas array and any exception. The
            // content builders then leave pic_img out.
            return null;
        }
        #endregion
    }
}
