/*
 * Connects the engine-neutral creative operations to the AdWords v201402 ad group ad service.
 * SECreative objects become TextAd operations for mutate, and ads read back through get become
 * SECreative objects again. The constructor builds the user and the service once, and every later
 * call goes through that one service instance. Add, update and delete follow one pattern: build
 * one operation per input creative in input order, send them all in a single mutate call, then map
 * partial failures or thrown API errors back to input positions through the API info service.
 * Reads and adds fill two caches that the title lookups then read, and ClearCache empties both.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SEAPICommons.common;
using SEAPICommons.common.Entity;

using Google.Api.Ads.AdWords.Lib;
using Google.Api.Ads.AdWords.v201402;

namespace SEAPICommons.API.google
{
    public partial class GoogleCreativeService : BaseService, ICreativeService
    {
        /// <summary>
        /// Built from the auth header in the constructor; the ad group ad service below is obtained
        /// from it.
        /// </summary>
        AdWordsUser _user = null;

        /// <summary>
        /// Records ad group ids that have been read. Each id maps to itself, so only the keys carry
        /// meaning. adjustUnitMap fills it after a successful read.
        /// </summary>
        Dictionary<long, long> _unitMap = new Dictionary<long, long>();
        /// <summary>
        /// Maps a buildKey string to an ad id. With the two-part form, group 42 and headline "
        /// Shoes " give the key "42_shoes". Reads insert or overwrite entries, adds only insert,
        /// and the title lookups read it.
        /// </summary>
        Dictionary<string, long> _creativeMap = new Dictionary<string, long>();

        /// <summary>
        /// Set once in the constructor and used for every get and mutate call in this class.
        /// </summary>
        AdGroupAdService adGroupAdService = null;

        /// <summary>
        /// Turns an error fieldPath into a position in the input array (-1 when none) and an error
        /// string into a message for OperFailure.
        /// </summary>
        IAPIInfoService apiInfoService = null;

        /// <summary>
        /// Builds the user through the base class helper. It then casts the returned service to
        /// AdGroupAdService, which requires the requested service to be the v201402 ad group ad
        /// service.
        /// </summary>
        public GoogleCreativeService(SEAuthHeader header)
        {
            _user = buildAdWordsUser_Google(header);
            adGroupAdService = (AdGroupAdService)_user.GetService(AdWordsService.v201402.AdGroupAdService);
            apiInfoService = new GoogleAPIInfoService();
        }

        /// <summary>
        /// The setter replaces the whole dictionary, so a cache built elsewhere can be handed in;
        /// later reads and ClearCache then act on that instance.
        /// </summary>
        public Dictionary<long, long> UnitMap
        {
            get
            {
                return _unitMap;
            }
            set
            {
                _unitMap = value;
            }
        }

        /// <summary>
        /// The setter replaces the dictionary the title lookups read, which is how entries not
        /// written by this class can reach GetCreativeIdByTitleAndDes1.
        /// </summary>
        public Dictionary<string, long> CreativeMap
        {
            get
            {
                return _creativeMap;
            }
            set
            {
                _creativeMap = value;
            }
        }

        /// <summary>
        /// Clears in place, so a dictionary passed in through either setter is emptied for its
        /// other holders as well.
        /// </summary>
        public void ClearCache()
        {
            _unitMap.Clear();
            _creativeMap.Clear();
        }

        public SECreative[] GetCreativeByCreativeId(long[] ids)
        {
            return null;
        }

        /// <summary>
        /// Reads all text ads of one ad group and refreshes both caches. A service error is logged
        /// and gives null, not an exception, and leaves the caches as they were.
        /// </summary>
        public SECreative[] GetCreativeByAdgroupId(long adgroupId)
        {
            log.Debug("Creative--GetCreativeByCreativeId--Start--" + DateTime.Now.ToString());

            List<SECreative> returnCreation = new List<SECreative>();

            long unitId = adgroupId;

            // The selector holds a field list, an ordering and two predicates; the service uses
            // all three in one get call.
            Selector selector = new Selector();
            selector.fields = new string[] { "Id", "Status" };

            // Ascending id order also fixes the order of the later cache update, where a later ad
            // with the same key overwrites an earlier one unless it is disabled.
            OrderBy orderBy = new OrderBy();
            orderBy.field = "Id";
            orderBy.sortOrder = SortOrder.ASCENDING;
            selector.ordering = new OrderBy[] { orderBy };

            // Limits the results to the single ad group passed in.
            Predicate predicate = new Predicate();
            predicate.field = "AdGroupId";
            predicate.@operator = PredicateOperator.EQUALS;
            predicate.values = new string[] { unitId.ToString() };

            // DISABLED ads are requested along with ENABLED and PAUSED ones. They therefore reach
            // the returned array and adjustCreativeMap, which keeps them from replacing an
            // existing cache entry.
            Predicate predicate1 = new Predicate();
            predicate1.field = "Status";
            predicate1.@operator = PredicateOperator.IN;
            predicate1.values = new string[] { AdGroupAdStatus.ENABLED.ToString(), AdGroupAdStatus.PAUSED.ToString(), AdGroupAdStatus.DISABLED.ToString() };

            // The service combines the predicates with AND, so an ad must be in the group and have
            // one of the three statuses.
            selector.predicates = new Predicate[] { predicate, predicate1 };

            AdGroupAd[] adGroupAdArray = null;

            try
            {
                // A single get call; the selector sets no paging, so only the entries of the
                // returned page are used.
                AdGroupAdPage adGroupAdPage = adGroupAdService.get(selector);
                log.Debug("Creative--GetCreativeByCreativeId--End--" + DateTime.Now.ToString());
                // If the page or its entries are null, adGroupAdArray stays null. The method then
                // returns an empty array, and adjustCreativeMap returns without changes.
                if (adGroupAdPage != null && adGroupAdPage.entries != null)
                {
                    adGroupAdArray = adGroupAdPage.entries;

                    foreach (AdGroupAd adGroupAd in adGroupAdPage.entries)
                    {
                        // buildSECreative casts each ad to TextAd. A different ad type throws
                        // there, and the catch below turns that into a null result for the whole
                        // group.
                        returnCreation.Add(buildSECreative(adGroupAd));
                        log.Debug(string.Format("Ad id is {0} and status is {1}", adGroupAd.ad.id, adGroupAd.status));
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Failed to get Ad(s).", ex);
                // Returning here skips both cache updates, so a failed read leaves earlier entries
                // untouched.
                return null;
            }
            // The group is recorded even when it has no ads, as long as its id is above zero.
            adjustUnitMap(adgroupId);
            // Passes the raw AdGroupAd array rather than the built SECreatives, so the overload
            // that checks ad status is the one used.
            adjustCreativeMap(adGroupAdArray);
            return returnCreation.ToArray();
        }

        /// <summary>
        /// Goes through GetCreativeByAdgroupId, so it refreshes both caches too. A failed read
        /// gives null, and a group without ads gives an empty array.
        /// </summary>
        public long[] GetCreativeIdByAdgroupId(long adgroupId)
        {
            log.Debug("Creative--GetCreativeByAdgroupId--Start--" + DateTime.Now.ToString());
            List<long> ids = new List<long>();
            SECreative[] creativeArray = GetCreativeByAdgroupId(adgroupId);
            log.Debug("Creative--GetCreativeByAdgroupId--End--" + DateTime.Now.ToString());
            if (creativeArray == null) return null;
            foreach (SECreative creative in creativeArray)
            {
                ids.Add(creative.CreativeId);
            }
            return ids.ToArray();
        }

        /// <summary>
        /// Wraps the creative in a one-element array, so any failure position reported for it is 0.
        /// </summary>
        public OperResult AddCreative(SECreative creative)
        {
            return AddCreative(new SECreative[] { creative });
        }

        /// <summary>
        /// Returns an OperResult whose Code, Message, FailureCollection and Obj describe the batch.
        /// Obj holds the input creatives that could be matched to a new ad, with their new ids
        /// filled in.
        /// </summary>
        public OperResult AddCreative(SECreative[] creatives)
        {
            log.Debug("Creative--AddCreative--Start--" + DateTime.Now.ToString());

            OperResult result = new OperResult();
            List<AdGroupAdOperation> operations = null;

            string failures = string.Empty;
            string addResult = string.Empty;
            List<SECreative> creativeResults = new List<SECreative>();
            List<long> ids = new List<long>();

            // With null or empty input, no service call is made and a new OperResult is returned
            // with its default fields.
            if ((creatives != null) && (creatives.Length > 0))
            {
                operations = new List<AdGroupAdOperation>();
                foreach (SECreative sc in creatives)
                {
                    long adGroupId = sc.AdgroupId;
                    // Each creative becomes a TextAd built from its headline, two description
                    // lines and PC display and destination URLs; no id is set, because the server
                    // assigns one.
                    TextAd googleAd = new TextAd();
                    googleAd.headline = sc.Title;
                    googleAd.description1 = sc.Description1;
                    googleAd.description2 = sc.Description2;
                    googleAd.displayUrl = sc.PcDisplayUrl;
                    googleAd.url = sc.PcDestinationUrl;
                    AdGroupAd adGroupAd = new AdGroupAd();
                    adGroupAd.adGroupId = adGroupId;
                    adGroupAd.ad = googleAd;

                    // Pause chooses between PAUSED and ENABLED, so this method never creates an ad
                    // in another status.
                    if (sc.Pause)
                    {
                        adGroupAd.status = AdGroupAdStatus.PAUSED;
                    }
                    else
                    {
                        adGroupAd.status = AdGroupAdStatus.ENABLED;
                    }
                    AdGroupAdOperation operation = new AdGroupAdOperation();
                    // Operations are appended in input order. Error positions are later used as
                    // indexes into creatives, which only holds while operation i comes from
                    // creatives[i].
                    operation.@operator = Google.Api.Ads.AdWords.v201402.Operator.ADD;
                    operation.operand = adGroupAd;
                    operations.Add(operation);
                }

                AdGroupAdReturnValue retVal = null;

                try
                {
                    // The whole batch goes out in one mutate call, so a thrown exception covers
                    // every input at once.
                    retVal = adGroupAdService.mutate(operations.ToArray());
                    log.Debug("Creative--AddCreative--End--" + DateTime.Now.ToString());
                    if (retVal != null && retVal.value != null && retVal.value.Length > 0)
                    {
                        foreach (AdGroupAd combinedAd in retVal.value)
                        {
                            // Matches a returned ad to an input by ad group id and headline,
                            // ignoring case and outer spaces, among inputs that have no id yet.
                            // The match writes the new id into the caller's object. For two inputs
                            // with the same group and headline, the first returned ad claims the
                            // first input, which then has an id above zero, so the second returned
                            // ad claims the second input.
                            SECreative creative = getCreative(combinedAd.adGroupId, combinedAd.ad.id, ((TextAd)combinedAd.ad).headline, creatives);
                            if (creative != null)
                            {
                                creativeResults.Add(creative);
                            }
                            if (!string.IsNullOrEmpty(addResult))
                                addResult += ", ";
                            addResult += combinedAd.ad.id;
                            ids.Add(combinedAd.ad.id);
                            log.Debug(
                                string.Format("New ad with id = \"{0}\" and displayUrl = \"{1}\" was created.",
                                combinedAd.ad.id,
                                combinedAd.ad.displayUrl));
                        }
                    }

                    // Each partial error becomes one OperFailure. When the fieldPath yields no
                    // position, the failure has no object, its position keeps its default value,
                    // and the error is also logged.
                    if (retVal != null && retVal.partialFailureErrors != null)
                    {
                        foreach (ApiError error in retVal.partialFailureErrors)
                        {
                            OperFailure failure = new OperFailure();
                            // The index is used directly as a position in creatives, so it must
                            // refer to the operation order built above.
                            int index = apiInfoService.GetFailurePosition(error.fieldPath);
                            // Error descriptions are joined with "|" into one string, which
                            // becomes the result Message.
                            if (!string.IsNullOrEmpty(failures))
                                failures += "|";
                            failures += string.Format(
                                "Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}",
                                error.ApiErrorType, error.fieldPath, error.trigger, error.errorString);
                            failure.FailureCode = error.errorString;
                            failure.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                            if (index != -1)
                            {
                                failure.FailureObj = creatives[index];
                                failure.FailurePosition = index;
                            }
                            else
                            {
                                log.Debug(string.Format("A failure for the following reason: '{0}' has occurred.\n", error.errorString));
                            }
                            result.FailureCollection.Add(failure);
                        }
                    }

                    string logMessage = "[Google.AddCreative] - result={" + addResult + "}, failures=" + failures;
                    // FAIL when no values came back; otherwise PARTIAL_FAIL if partial errors
                    // exist, else SUCESS. An empty but non-null value array with no errors counts
                    // as SUCESS.
                    if (retVal.value == null)
                    {
                        //Failed
                        log.Error(logMessage);
                        result.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        if (retVal.partialFailureErrors != null)
                            result.Code = AGSTATUS.PARTIAL_FAIL;
                        else
                            result.Code = AGSTATUS.SUCESS;

                        log.Debug(logMessage);
                    }

                    // Only inputs matched to a new id go into the cache, and through the
                    // SECreative overload, which inserts missing keys but never overwrites
                    // existing ones.
                    if (retVal.value != null && retVal.value.Length > 0)
                    {
                        adjustCreativeMap(creativeResults.ToArray());
                    }

                    result.Message = failures;
                    // Obj holds the caller's own input objects, now carrying their new ids, not
                    // the ad objects the server returned.
                    result.Obj = creativeResults.ToArray();
                }
                catch (AdWordsApiException apiException)
                {
                    /* 
                        *    ApiException is the fault thrown by the API. It encapsulates a list of
                        * errors returned by the server. Here we check whether the AdWordsApiException's
                        * ApiException is not null and then display the errors, if any.
                        */
                    if (apiException.ApiException != null)
                    {
                        // Positions named by errors are collected so that resetFailures can report
                        // every remaining input. Errors that yield no position add no failure at
                        // all in this method.
                        List<int> failureIndexs = new List<int>();
                        foreach (ApiError error in ((ApiException)apiException.ApiException).errors)
                        {
                            int index = apiInfoService.GetFailurePosition(error.fieldPath);
                            if (index != -1)
                            {
                                failureIndexs.Add(index);
                                if (!string.IsNullOrEmpty(failures))
                                    failures += "|";
                                failures += string.Format(
                                    "Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}",
                                    error.ApiErrorType, error.fieldPath, error.trigger, error.errorString);

                                OperFailure failure = new OperFailure();
                                failure.FailureCode = error.errorString;
                                failure.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                                failure.FailureObj = creatives[index];
                                failure.FailurePosition = index;

                                result.FailureCollection.Add(failure);
                                result.Message = failures;
                            }
                        }
                        // The thrown exception is treated as failure of the whole batch, so each
                        // input not named by an error also gets a failure. With three creatives
                        // and an error naming position 1, the collection ends with position 1
                        // (with code and message) and then positions 0 and 2 (fixed message, no
                        // code).
                        resetFailures(result, failureIndexs, creatives);
                        result.Code = AGSTATUS.FAIL;
                    }
                }
                catch (Exception ex)
                {
                    // Any other exception, including one raised after mutate returned, gives FAIL
                    // with no failure entries and no Message set.
                    log.Error("Failed to create Ad(s).", ex);
                    result.Code = AGSTATUS.FAIL;
                }
            }

            return result;
        }

        /// <summary>
        /// Ads are not removed. Each one gets a SET operation that changes its status to DISABLED,
        /// named only by ad group id and ad id. Neither cache is updated here.
        /// </summary>
        public OperResult DeleteCreative(SECreative[] creatives)
        {
            log.Debug("Creative--DeleteCreative--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            List<AdGroupAdOperation> operations = null;

            string failures = string.Empty;
            string delResult = string.Empty;
            List<long> ids = new List<long>();

            if ((creatives != null) && (creatives.Length > 0))
            {
                operations = new List<AdGroupAdOperation>();
                foreach (SECreative sc in creatives)
                {
                    long unitId = sc.AdgroupId;
                    long creativeId = sc.CreativeId;

                    // A plain Ad carrying just the id is enough to name the ad to change; no text
                    // fields are sent.
                    Ad ad = new Ad();
                    ad.id = creativeId;

                    AdGroupAd offlineAd = new AdGroupAd();
                    offlineAd.adGroupId = unitId;
                    offlineAd.status = AdGroupAdStatus.DISABLED;
                    offlineAd.ad = ad;

                    AdGroupAdOperation addOp = new AdGroupAdOperation();
                    addOp.operand = offlineAd;
                    addOp.@operator = Google.Api.Ads.AdWords.v201402.Operator.SET;

                    operations.Add(addOp);
                }

                try
                {
                    // One mutate for the whole batch, as in AddCreative, so error positions map to
                    // input order.
                    AdGroupAdReturnValue retVal = adGroupAdService.mutate(operations.ToArray());
                    log.Debug("Creative--DeleteCreative--End--" + DateTime.Now.ToString());
                    if (retVal != null && retVal.value != null && retVal.value.Length > 0)
                    {
                        foreach (AdGroupAd adGroupAd in retVal.value)
                        {
                            if (!string.IsNullOrEmpty(delResult))
                                delResult += ", ";
                            delResult += adGroupAd.ad.id;
                            ids.Add(adGroupAd.ad.id);
                            log.Debug(
                                string.Format("New ad with id = \"{0}\" and displayUrl = \"{1}\" was created.",
                                adGroupAd.ad.id,
                                adGroupAd.ad.displayUrl));
                        }
                    }

                    // Same handling as AddCreative: a failure without a position has no object,
                    // and the error is logged.
                    if (retVal != null && retVal.partialFailureErrors != null)
                    {
                        foreach (ApiError error in retVal.partialFailureErrors)
                        {
                            OperFailure failure = new OperFailure();
                            int index = apiInfoService.GetFailurePosition(error.fieldPath);
                            if (!string.IsNullOrEmpty(failures))
                                failures += "|";
                            failures += string.Format(
                                "Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}",
                                error.ApiErrorType, error.fieldPath, error.trigger, error.errorString);
                            failure.FailureCode = error.errorString;
                            failure.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                            if (index != -1)
                            {
                                failure.FailureObj = creatives[index];
                                failure.FailurePosition = index;
                            }
                            else
                            {
                                log.Debug(string.Format("A failure for the following reason: '{0}' has occurred.\n", error.errorString));
                            }
                            result.FailureCollection.Add(failure);
                        }
                    }

                    string logMessage = "[Google.AddCreative] - result={" + delResult + "}, failures=" + failures;
                    // FAIL when no values came back; otherwise SUCESS or PARTIAL_FAIL depending on
                    // partial errors.
                    if (retVal.value == null)
                    {
                        //Failed
                        log.Error(logMessage);
                        result.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        if (retVal.partialFailureErrors == null)
                            result.Code = AGSTATUS.SUCESS;
                        else
                            result.Code = AGSTATUS.PARTIAL_FAIL;

                        log.Debug(logMessage);
                    }

                    result.Message = failures;
                    // Obj is the List<long> of returned ad ids, unlike Add and Update, which store
                    // an array of SECreative; code that reads Obj must expect this type here.
                    result.Obj = ids;
                }
                catch (AdWordsApiException apiException)
                {
                    /* 
                        *    ApiException is the fault thrown by the API. It encapsulates a list of
                        * errors returned by the server. Here we check whether the AdWordsApiException's
                        * ApiException is not null and then display the errors, if any.
                        */
                    if (apiException.ApiException != null)
                    {
                        List<int> failureIndexs = new List<int>();
                        // Every thrown error is added to FailureCollection, even without a
                        // position. Only positioned ones go into failureIndexs, so resetFailures
                        // still reports the inputs those errors did not name.
                        foreach (ApiError error in ((ApiException)apiException.ApiException).errors)
                        {
                            if (!string.IsNullOrEmpty(failures))
                                failures += "|";
                            failures += string.Format(
                                "Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}",
                                error.ApiErrorType, error.fieldPath, error.trigger, error.errorString);

                            OperFailure failure = new OperFailure();
                            failure.FailureCode = error.errorString;
                            failure.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                            int index = apiInfoService.GetFailurePosition(error.fieldPath);
                            if (index != -1)
                            {
                                failureIndexs.Add(index);
                                failure.FailureObj = creatives[index];
                                failure.FailurePosition = index;
                            }
                            result.FailureCollection.Add(failure);
                            result.Message = failures;
                        }
                        // Inputs not named by an error get the fixed message, and the whole call
                        // is then marked FAIL.
                        resetFailures(result, failureIndexs, creatives);

                        result.Code = AGSTATUS.FAIL;
                    }
                }
                catch (Exception ex)
                {
                    log.Error("Failed to create Ad(s). Exception says \"{0}\"", ex);
                    result.Code = AGSTATUS.FAIL;
                }
            }
            return result;
        }

        public OperResult UpdateCreative(SECreative creative)
        {
            // Wraps the creative in a one-element array, so any failure position reported for it
            // is 0.
            return UpdateCreative(new SECreative[] { creative });
        }

        /// <summary>
        /// Mirrors AddCreative but sends SET operations with each TextAd carrying its existing id.
        /// Since Pause sets the status as well, one update can also pause or resume an ad. No cache
        /// is updated afterwards.
        /// </summary>
        public OperResult UpdateCreative(SECreative[] creatives)
        {

            log.Debug("Creative--UpdateCreative--Start--" + DateTime.Now.ToString());

            OperResult result = new OperResult();
            List<AdGroupAdOperation> operations = null;

            string failures = string.Empty;
            string addResult = string.Empty;
            List<SECreative> creativeResults = new List<SECreative>();
            List<long> ids = new List<long>();

            if ((creatives != null) && (creatives.Length > 0))
            {
                operations = new List<AdGroupAdOperation>();
                foreach (SECreative sc in creatives)
                {
                    long adGroupId = sc.AdgroupId;
                    long creativeId = sc.CreativeId;
                    AdGroupAd adGroupAd = new AdGroupAd();
                    if (sc.Pause)
                    {
                        adGroupAd.status = AdGroupAdStatus.PAUSED;
                    }
                    else
                    {
                        adGroupAd.status = AdGroupAdStatus.ENABLED;
                    }
                    adGroupAd.adGroupId = adGroupId;
                    TextAd googleAd = new TextAd();
                    // The id names the ad to change; the remaining fields send its new text and
                    // URLs.
                    googleAd.id = creativeId;
                    googleAd.headline = sc.Title;
                    googleAd.description1 = sc.Description1;
                    googleAd.description2 = sc.Description2;
                    googleAd.url = sc.PcDestinationUrl;
                    googleAd.displayUrl = sc.PcDisplayUrl;
                    adGroupAd.ad = googleAd;
                    AdGroupAdOperation operation = new AdGroupAdOperation();
                    operation.@operator = Google.Api.Ads.AdWords.v201402.Operator.SET;
                    operation.operand = adGroupAd;
                    operations.Add(operation);
                }

                try
                {
                    AdGroupAdReturnValue retVal = adGroupAdService.mutate(operations.ToArray());
                    log.Debug("Creative--UpdateCreative--End--" + DateTime.Now.ToString());
                    if (retVal != null && retVal.value != null && retVal.value.Length > 0)
                    {
                        foreach (AdGroupAd combinedAd in retVal.value)
                        {
                            // Matches returned ads to inputs by ad id alone, through the
                            // two-argument getCreative. The matched inputs are returned as they
                            // are, without changes.
                            SECreative creative = getCreative(combinedAd.ad.id, creatives);
                            if (creative != null)
                            {
                                creativeResults.Add(creative);
                            }
                            if (!string.IsNullOrEmpty(addResult))
                                addResult += ", ";
                            addResult += combinedAd.ad.id;
                            ids.Add(combinedAd.ad.id);
                            log.Debug(
                                string.Format("New ad with id = \"{0}\" and displayUrl = \"{1}\" was created.",
                                combinedAd.ad.id,
                                combinedAd.ad.displayUrl));
                        }
                    }

                    // Partial errors are turned into failures the same way as in AddCreative.
                    if (retVal != null && retVal.partialFailureErrors != null)
                    {
                        foreach (ApiError error in retVal.partialFailureErrors)
                        {
                            OperFailure failure = new OperFailure();
                            int index = apiInfoService.GetFailurePosition(error.fieldPath);
                            if (!string.IsNullOrEmpty(failures))
                                failures += "|";
                            failures += string.Format(
                                "Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}",
                                error.ApiErrorType, error.fieldPath, error.trigger, error.errorString);
                            failure.FailureCode = error.errorString;
                            failure.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                            if (index != -1)
                            {
                                failure.FailureObj = creatives[index];
                                failure.FailurePosition = index;
                            }
                            else
                            {
                                log.Debug(string.Format("A failure for the following reason: '{0}' has occurred.\n", error.errorString));
                            }
                            result.FailureCollection.Add(failure);
                        }
                    }

                    string logMessage = "[Google.AddCreative] - result={" + addResult + "}, failures=" + failures;
                    // FAIL when no values came back; otherwise SUCESS or PARTIAL_FAIL depending on
                    // partial errors.
                    if (retVal.value == null)
                    {
                        //Failed
                        log.Error(logMessage);
                        result.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        if (retVal.partialFailureErrors == null)
                        {
                            result.Code = AGSTATUS.SUCESS;
                        }
                        else
                        {
                            result.Code = AGSTATUS.PARTIAL_FAIL;
                        }

                        log.Debug(logMessage);
                    }

                    result.Message = failures;
                    // Obj holds the matched input objects, in the order the server returned the
                    // ads.
                    result.Obj = creativeResults.ToArray();
                }
                catch (AdWordsApiException apiException)
                {
                    /* 
                        *    ApiException is the fault thrown by the API. It encapsulates a list of
                        * errors returned by the server. Here we check whether the AdWordsApiException's
                        * ApiException is not null and then display the errors, if any.
                        */
                    if (apiException.ApiException != null)
                    {
                        List<int> failureIndexs = new List<int>();
                        // Every thrown error is recorded; only those with a position are passed to
                        // resetFailures.
                        foreach (ApiError error in ((ApiException)apiException.ApiException).errors)
                        {
                            int index = apiInfoService.GetFailurePosition(error.fieldPath);
                            if (!string.IsNullOrEmpty(failures))
                                failures += "|";
                            failures += string.Format(
                                "Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}",
                                error.ApiErrorType, error.fieldPath, error.trigger, error.errorString);

                            OperFailure failure = new OperFailure();
                            failure.FailureCode = error.errorString;
                            failure.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                            if (index != -1)
                            {
                                failureIndexs.Add(index);
                                failure.FailureObj = creatives[index];
                                failure.FailurePosition = index;
                            }
                            result.FailureCollection.Add(failure);
                            result.Message = failures;
                        }
                        // Inputs not named by an error get the fixed message, and the call is then
                        // marked FAIL.
                        resetFailures(result, failureIndexs, creatives);
                        result.Code = AGSTATUS.FAIL;
                    }
                }
                catch (Exception ex)
                {
                    log.Error("Failed to create Ad(s).", ex);
                    result.Code = AGSTATUS.FAIL;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads only the cache and never calls the service; 0 means the key is not cached. Unit 7
        /// and title " Sale " look up "7_sale".
        /// </summary>
        public long GetCreativeIdByTitle(long unitId, string title)
        {
            long id = 0;
            string key = buildKey(unitId, title);
            if (_creativeMap.ContainsKey(key))
            {
                _creativeMap.TryGetValue(key, out id);
                return id;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses the three-part key, in which title and description1 are each lowercased, trimmed
        /// and passed through StringUtil.ToDBC. No method here writes keys of this form, so entries
        /// come only through the CreativeMap setter.
        /// </summary>
        public long GetCreativeIdByTitleAndDes1(long unitId, string title, string description1)
        {
            long id = 0;
            string key = buildKey(unitId, title, description1);
            if (_creativeMap.ContainsKey(key))
            {
                _creativeMap.TryGetValue(key, out id);
                return id;
            }
            else
            {
                return 0;
            }
        }

        public OperResult CopyCreative(long[] unitID, long[] creativeID)
        {
            return new OperResult();
        }

        public OperResult ReplaceCreative(long[] creativeIDs, long creativeID)
        {
            return new OperResult();
        }

        public OperResult setCreativeStatus(SEStatus[] seStatusType)
        {
            return new OperResult();
        }

        /// <summary>
        /// Appends a failure for each input position missing from failureIndexs, in position order,
        /// after the failures already collected. Each carries its position, its object and a fixed
        /// message, but no FailureCode.
        /// </summary>
        private void resetFailures(OperResult or, List<int> failureIndexs, SECreative[] creatives)
        {
            if ((creatives == null) || (creatives.Length == 0))
                return;
            for (int i = 0; i < creatives.Length; i++)
            {
                if (!failureIndexs.Contains(i))
                {
                    OperFailure failure = new OperFailure();
                    failure.FailurePosition = i;
                    failure.FailureObj = creatives[i];
                    failure.FailureMessage = "操作已中止";
                    or.FailureCollection.Add(failure);
                }
            }
        }

        private SECreative[] transCreative(AdGroupAd[] adGroupAd)
        {
            SECreative[] creativeArray = new SECreative[adGroupAd.Length];
            if (adGroupAd != null)
            {
                for (int i = 0; i < adGroupAd.Length; i++)
                {
                    creativeArray[i] = buildSECreative(adGroupAd[i]);
                }
            }
            return creativeArray;
        }

        /// <summary>
        /// Copies id, group, text and URLs into a new SECreative. The cast to TextAd throws for any
        /// other ad type. Pause is true only for PAUSED, so ENABLED and DISABLED ads both give
        /// false.
        /// </summary>
        private SECreative buildSECreative(AdGroupAd adGroupAd)
        {
            SECreative creative = new SECreative();
            creative.CreativeId = adGroupAd.ad.id;
            creative.AdgroupId = adGroupAd.adGroupId;
            TextAd textAdgroupAd = (TextAd)adGroupAd.ad;
            creative.Title = textAdgroupAd.headline;
            creative.Description1 = textAdgroupAd.description1;
            creative.Description2 = textAdgroupAd.description2;
            creative.PcDestinationUrl = adGroupAd.ad.url;
            creative.PcDisplayUrl = adGroupAd.ad.displayUrl;
            creative.Pause = adGroupAd.status.Equals(AdGroupAdStatus.PAUSED);
            return creative;
        }

        /// <summary>
        /// Ids of zero or below and ids already present are ignored, so repeated reads of one group
        /// add a single entry.
        /// </summary>
        private void adjustUnitMap(long unitId)
        {
            if (!_unitMap.ContainsKey(unitId) && unitId > 0)
            {
                _unitMap.Add(unitId, unitId);
            }
        }

        /// <summary>
        /// A new key is inserted whatever the ad's status; an existing key is overwritten only by
        /// an ad that is not DISABLED. In group 5 with ad 10 "Sale" ENABLED and ad 12 "sale"
        /// DISABLED, read in id order, 10 is inserted and 12 is skipped, so "5_sale" stays 10. With
        /// the statuses swapped, 10 is inserted first, and 12 then overwrites it.
        /// </summary>
        private void adjustCreativeMap(AdGroupAd[] adGroupAdArray)
        {
            if (adGroupAdArray == null)
                return;
            foreach (AdGroupAd adGroupAd in adGroupAdArray)
            {
                if (adGroupAd.ad.id > 0)
                {
                    string key = buildKey(adGroupAd.adGroupId, ((TextAd)adGroupAd.ad).headline);
                    if (!_creativeMap.ContainsKey(key))
                    {
                        _creativeMap.Add(key, adGroupAd.ad.id);
                    }
                    else
                    {
                        if(!adGroupAd.status.Equals(AdGroupAdStatus.DISABLED))
                        {
                            _creativeMap[key] = adGroupAd.ad.id;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only inserts: creatives without an id above zero are skipped, and existing keys keep
        /// their ad id.
        /// </summary>
        private void adjustCreativeMap(SECreative[] creatives)
        {
            foreach (SECreative creative in creatives)
            {
                if (creative.CreativeId > 0)
                {
                    if (!_creativeMap.ContainsKey(buildKey(creative.AdgroupId, creative.Title)))
                    {
                        _creativeMap.Add(buildKey(creative.AdgroupId, creative.Title), creative.CreativeId);
                    }
                }
            }
        }

        /// <summary>
        /// Lowercases and then trims, so "7" and " Sale " give "7_sale". ToLower follows the
        /// current culture.
        /// </summary>
        private string buildKey(long unitid, string creative)
        {
            return unitid.ToString() + "_" + creative.ToLower().Trim();
        }

        private string buildKey(long unitid, string title, string description1)
        {
            // Lowercases and trims each text before StringUtil.ToDBC, and joins the three parts
            // with "_".
            return unitid.ToString() + "_" + StringUtil.ToDBC(title.ToLower().Trim()) + "_" + StringUtil.ToDBC(description1.ToLower().Trim());
        }

        /// <summary>
        /// Returns the first input whose id equals creativeId. A creativeId of zero or below, or a
        /// null or empty array, gives null.
        /// </summary>
        private SECreative getCreative(long creativeId, SECreative[] creatives)
        {
            if ((creativeId <= 0) || (creatives == null) || (creatives.Length <= 0))
                return null;
            foreach (SECreative creative in creatives)
            {
                if (creative.CreativeId == creativeId)
                {
                    return creative;
                }
            }
            return null;
        }

        /// <summary>
        /// Only inputs still without an id are candidates. The first one with the same group and an
        /// equal headline, after trimming and lowercasing, receives creativeId, so it cannot be
        /// matched again.
        /// </summary>
        private SECreative getCreative(long unitId, long creativeId, string title, SECreative[] creatives)
        {
            if ((creativeId <= 0) || (creatives == null) || (creatives.Length <= 0))
                return null;
            foreach (SECreative creative in creatives)
            {
                if (creative.CreativeId <= 0)
                {
                    if ((creative.AdgroupId == unitId)
                        && (creative.Title.Trim().ToLower() == title.Trim().ToLower()))
                    {
                        creative.CreativeId = creativeId;
                        return creative;
                    }
                }
            }
            return null;
        }
    }
}
