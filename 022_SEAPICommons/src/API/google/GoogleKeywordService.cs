/*
 * Wraps the AdWords ad group criterion service so that the keywords of an ad group, called a unit
 * here, can be read, added, updated and removed as SEKeyword objects. Reads send a Selector
 * filtered on AdGroupId and turn each returned positive keyword into an SEKeyword, converting bids
 * from micros with _moneyAdjustValue. Writes turn each SEKeyword into one
 * AdGroupCriterionOperation, in input order, and send the whole batch in a single mutate call. The
 * returned entries, partial failure errors or a thrown AdWordsApiException are folded into an
 * OperResult with a status code, a joined message and per-input failures. Two in-memory maps are
 * filled by reads and successful adds and emptied by ClearCache: one records which units were
 * read, the other the id of each keyword by unit, text and match type.
 */
using Google.Api.Ads.AdWords.Lib;
using Google.Api.Ads.AdWords.v201402;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SEAPICommons.API.google
{
    public partial class GoogleKeywordService : BaseService, IKeywordService
    {
        
        /// <summary>
        /// Obtained once per instance from the user built out of the auth header; every read and
        /// write below goes through this one client.
        /// </summary>
        private AdGroupCriterionService adGroupCriterionService;
        private AdWordsUser _user;

        /// <summary>
        /// Order matters: the user must exist before GetService can hand out the criterion client.
        /// </summary>
        public GoogleKeywordService(SEAuthHeader header)
        {
            _user = buildAdWordsUser_Google(header);
            adGroupCriterionService = (AdGroupCriterionService)_user.GetService(AdWordsService.v201402.AdGroupCriterionService);
            apiInfoService = new GoogleAPIInfoService();
        }

        /// <summary>
        /// Used as a set: each key maps to itself and records a unit whose keywords were fetched
        /// without an exception; only positive ids are added.
        /// </summary>
        private Dictionary<long, long> _unitMap = new Dictionary<long,long>();

        /// <summary>
        /// The setter replaces the dictionary itself, so ClearCache and adjustUnitMap act on
        /// whatever instance was last assigned.
        /// </summary>
        public Dictionary<long, long> UnitMap
        {
            get { return _unitMap; }
            set { _unitMap = value; }
        }

        /// <summary>
        /// Keys come from buildKey of the unit id and the keyword text joined to its match type;
        /// values are keyword ids. The first id stored under a key stays until ClearCache.
        /// </summary>
        private Dictionary<string, long> _keywordMap = new Dictionary<string, long>();

        public Dictionary<string, long> KeywordMap
        {
            get { return _keywordMap; }
            set { _keywordMap = value; }
        }

        /// <summary>
        /// Clears both dictionaries in place, so references obtained through the getters see the
        /// clearing too.
        /// </summary>
        public void ClearCache()
        {
            _unitMap.Clear();
            _keywordMap.Clear();
        }

		public SEKeyword[] GetKeywordById(long[] id)
		{
            return null;
		}

        /// <summary>
        /// Although its initializer gives null, the constructor body runs after field initializers
        /// and assigns a GoogleAPIInfoService. That service translates match types, error strings
        /// and field paths for every method below.
        /// </summary>
        private IAPIInfoService apiInfoService = null;
        /// <summary>
        /// AdWords Money amounts are in micros: a bid of 1.5 is sent as 1,500,000, and a returned
        /// 250,000 reads back as 0.25.
        /// </summary>
        private long _moneyAdjustValue = 1000000;

		/// <summary>
		/// Fetches id, text, match type, max CPC and destination URL for all criteria of one unit
		/// in a single get call. It returns null when that call or the conversion throws; otherwise
		/// it returns an array, which is empty when nothing matched.
		/// </summary>
		public SEKeyword[] GetKeywordByUnit(long unitId)
		{
            BaseService.log.Debug("Keyword--GetKeywordByUnit--Start--"+DateTime.Now.ToString());

			List<SEKeyword> rets = new List<SEKeyword>();
			Selector selector = new Selector();
			// Fields not listed here are not requested, so SEKeyword properties that are not
			// filled below keep their defaults.
			selector.fields = new string[] {"Id", "AdGroupId", "KeywordText", "PlacementUrl","MaxCpc","DestinationUrl"};
			Predicate predicate = new Predicate();
			predicate.field = "AdGroupId";
			predicate.@operator = PredicateOperator.EQUALS;
			predicate.values = new string[] {unitId.ToString()};
			selector.predicates = new Predicate[] {predicate};
			try {
				AdGroupCriterionPage page = adGroupCriterionService.get(selector);
                BaseService.log.Debug("Keyword--GetKeywordByUnit--End--" + DateTime.Now.ToString());
				// A null page or null entries is only logged. The method still returns an empty
				// array and still records the unit in the unit map.
				if (page != null && page.entries != null) {
					foreach (AdGroupCriterion criterion in page.entries) {
						bool isNegative = criterion is NegativeAdGroupCriterion;
						// Criteria that are not keywords fall through this test and are dropped
						// without any log line.
						if (criterion.criterion is Keyword) {
							Keyword crit = (Keyword) criterion.criterion;

                            // Negative keywords are only logged; they never reach the result array
                            // or the keyword cache.
                            if (isNegative)
                            {
                                log.Debug(String.Format("Negative keyword ad group criterion with ad group ID = '{0}', " + "criterion ID = '{1}', and text = '{2}' was found.", criterion.adGroupId, crit.id, crit.text));
                            }
                            else
                            {
                                SEKeyword keyword = new SEKeyword();
                                keyword.Keyword = crit.text;
                                keyword.KeywordId = crit.id;
                                // The API enum is passed as its int value and translated into the
                                // program's own match type; the same translation is used when adds
                                // are matched back, so cache keys agree.
                                keyword.MatchType = apiInfoService.GetAGMatchType((int)crit.matchType,-1);
                                // Every entry that is not negative is treated as biddable; this
                                // cast supplies destination URL, unit id, status and bids.
                                BiddableAdGroupCriterion biddableAdGroupCriterion = (BiddableAdGroupCriterion) criterion;
                                keyword.PcDestinationUrl = biddableAdGroupCriterion.destinationUrl;
                                keyword.UnitId = biddableAdGroupCriterion.adGroupId;
                                // Any status other than PAUSED gives Pause false.
                                keyword.Pause = (biddableAdGroupCriterion.userStatus == UserStatus.PAUSED);

                                // Only the first CpcBid counts; when there is none, Price keeps
                                // its default. Example: a microAmount of 2,350,000 gives a Price
                                // of 2.35.
                                Bids[] bids = (criterion as BiddableAdGroupCriterion).biddingStrategyConfiguration.bids;
                                if (bids != null)
                                {
                                    foreach (Bids bid in bids.ToList())
                                    {
                                        if (bid is CpcBid)
                                        {
                                            keyword.Price = (double)(bid as CpcBid).bid.microAmount / (double)_moneyAdjustValue;
                                            break;
                                        }
                                    }
                                }

                                rets.Add(keyword);
                                log.Debug(String.Format("Keyword ad group criterion with ad group ID = '{0}', criterion ID = '{1}', " + "text = '{2}' and matchType = '{3} was found.", criterion.adGroupId, crit.id, crit.text, crit.matchType));
                            }
						}
					}
				} else {
					log.Debug("No ad group criteria found.");
				}
			} catch (Exception e) {
				log.Error("Failed to retrieve criteria. Exception says \"{0}\"",e);
				return null;
			}
 
            // A failed fetch gave null above and left the unit uncached. Keywords are cached only
            // for entries actually read.
            adjustUnitMap(unitId);
            // Cache keys use the match type just converted, so later lookups must use that same
            // form.
            adjustKeywordMap(rets.ToArray());
			return rets.ToArray();
		}
		/// <summary>
		/// Variant that requests only Id and touches neither cache. Unlike GetKeywordByUnit, it
		/// logs an exception and returns the ids gathered so far, which is an empty array when get
		/// itself threw.
		/// </summary>
		public  Int64[] GetKeywordIdByUnit(long unitId)
		{
            BaseService.log.Debug("Keyword--GetKeywordIdByUnit--Start--" + DateTime.Now.ToString());

            List<long> rets = new List<long>();
			Selector selector = new Selector();
			selector.fields = new string[] {"Id"};
			Predicate predicate = new Predicate();
			predicate.field = "AdGroupId";
			predicate.@operator = PredicateOperator.EQUALS;
			predicate.values = new string[] {unitId.ToString()};
			selector.predicates = new Predicate[] {predicate};
			try {
				AdGroupCriterionPage page = adGroupCriterionService.get(selector);
                BaseService.log.Debug("Keyword--GetKeywordIdByUnit--End--" + DateTime.Now.ToString());
				if (page != null && page.entries != null) {
					foreach (AdGroupCriterion criterion in page.entries) {
						bool isNegative = criterion is NegativeAdGroupCriterion;
						if (criterion.criterion is Keyword) {
							Keyword crit = (Keyword) criterion.criterion;
							if (isNegative) {
								log.Debug(String.Format("Negative keyword ad group criterion with ad group ID = '{0}', " + "criterion ID = '{1}', and text = '{2}' was found.", criterion.adGroupId, crit.id, crit.text));
							} else {
                                rets.Add(crit.id);
								log.Debug(String.Format("Keyword ad group criterion with ad group ID = '{0}', criterion " + "ID = '{1}', was found.", criterion.adGroupId, crit.id));
							}
						}
					}
				} else {
					log.Debug("No ad group criteria found.");
				}
			} catch (Exception e) {
				log.Error("Failed to retrieve criteria.",e);
			}
			return rets.ToArray();
		}

		/// <summary>
		/// Wraps the keyword in a one-element array, so the result has exactly the shape the batch
		/// overload gives.
		/// </summary>
		public OperResult AddKeyword(SEKeyword sekeyword)
		{
            return AddKeyword(new SEKeyword[] { sekeyword });
		}
		/// <summary>
		/// Builds one ADD operation per input in input order, so operation i stands for kwArray[i];
		/// failure positions rely on this to point back to inputs. A null or empty array returns a
		/// fresh OperResult without calling the API.
		/// </summary>
		public OperResult AddKeyword(SEKeyword[] kwArray)
		{
            BaseService.log.Debug("Keyword--AddKeyword--Start--" + DateTime.Now.ToString());
			OperResult rets = new OperResult();
			string failures = string.Empty;
			string successIds = string.Empty;
			List<SEKeyword> successOb = new List<SEKeyword>();
            List<long> successKeywordIds = new List<long>();
			if (kwArray != null && kwArray.Length != 0)
			{
				List<AdGroupCriterionOperation> operations = new List<AdGroupCriterionOperation>();
				foreach (SEKeyword kw in kwArray) {
					long adGroupId = kw.UnitId;
                    int checkMatchType = -1;
					Keyword keyword = new Keyword();
					keyword.text = kw.Keyword;
                    // GetSEMatchType yields the API enum's int value for the program's match type;
                    // the out value is not read afterwards.
                    keyword.matchType = (KeywordMatchType)apiInfoService.GetSEMatchType(kw.MatchType,out checkMatchType);
					BiddableAdGroupCriterion criterion = new BiddableAdGroupCriterion();
					criterion.adGroupId = adGroupId;
					criterion.criterion = keyword;
					criterion.destinationUrl = kw.PcDestinationUrl;
                    if (kw.Pause)
                    {
                        criterion.userStatus = UserStatus.PAUSED;
                    }
                    else
                    {
                        criterion.userStatus = UserStatus.ENABLED;
                    }
					BiddingStrategyConfiguration biddingConfig = new BiddingStrategyConfiguration();
					CpcBid bid = new CpcBid();
					bid.bid = new Money();
					// A bid is always sent on add, so a Price of 0 goes out as 0 micros.
					// Convert.ToInt64 rounds to the nearest integer, ties to even: 0.1234567
					// becomes 123,457 micros.
					bid.bid.microAmount = Convert.ToInt64(kw.Price * _moneyAdjustValue);
					biddingConfig.bids = new Bids[] { bid };
					criterion.biddingStrategyConfiguration = biddingConfig;
					AdGroupCriterionOperation op = new AdGroupCriterionOperation();
					op.@operator = Google.Api.Ads.AdWords.v201402.Operator.ADD;
					op.operand = criterion;
					operations.Add(op);
				}
				try {
					// The whole batch goes in one call. A returned value is read for successes and
					// partial failures, while an AdWordsApiException is handled below as a failure
					// of the whole batch.
					AdGroupCriterionReturnValue retVal = adGroupCriterionService.mutate(operations.ToArray());
                    BaseService.log.Debug("Keyword--AddKeyword--End--" + DateTime.Now.ToString());
                    if (retVal != null && retVal.value != null && retVal.value.Length > 0)
                    {
						foreach (AdGroupCriterion newCriterion in retVal.value) {

                            // Returned criteria are matched back to inputs by unit and by trimmed,
                            // case-insensitive text. The matched input receives the new id and a
                            // normalised match type, and only matched inputs reach Obj and the
                            // cache.
                            SEKeyword keyword = getKeyword(newCriterion.adGroupId, newCriterion.criterion.id, ((Keyword)newCriterion.criterion).text, kwArray);
                            if (keyword != null)
                            {
                                successOb.Add(keyword);
                            }

                            // successIds lists every returned id, including ones that getKeyword
                            // could not match to an input.
                            if (!string.IsNullOrEmpty(successIds)) successIds += ", ";
							successIds += newCriterion.criterion.id.ToString();
                            successKeywordIds.Add(newCriterion.criterion.id);
							BaseService.log.Debug(String.Format("New ad with id = \"{0}\"  was created.", newCriterion.criterion.id));
						}
					}
                    if (retVal != null && retVal.partialFailureErrors != null)
                    {
						// Each partial failure becomes one OperFailure. Its text is also appended
						// to failures with '|' between entries, and that string later becomes
						// Message.
						foreach (ApiError apiError in retVal.partialFailureErrors) {
                            if (!string.IsNullOrEmpty(failures)) failures += "|";
							failures += string.Format("Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}", apiError.ApiErrorType, apiError.fieldPath, apiError.trigger, apiError.errorString);
                            var failure = new OperFailure();
                            failure.FailureCode = apiError.errorString;
                            failure.FailureMessage = apiInfoService.GetErrorMessge(apiError.errorString);

                            // fp is the input index named by the error's field path, or -1;
                            // FailureObj and FailurePosition are filled only for a real index.
                            int fp=apiInfoService.GetFailurePosition(apiError.fieldPath);
                            if (fp != -1)
                            {
                                failure.FailureObj = kwArray[fp];
                                failure.FailurePosition = fp;
                            }
                            else 
                            {
                                BaseService.log.Debug(String.Format("A failure for the following reason: '{0}' has occurred.\n", apiError.errorString));
                            }

                            rets.FailureCollection.Add(failure);
						}
					}

                    string log = "[Google.KeyWord] Add - result={" + successIds + "}, failures=" + failures;
                    // Status rule: no value array gives FAIL. A value array with no partial
                    // failures gives SUCESS, otherwise PARTIAL_FAIL; for example, two returned
                    // entries plus one partial failure give PARTIAL_FAIL.
                    if (retVal.value == null)
                    {
                        BaseService.log.Error(log);
                        rets.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        if (retVal.partialFailureErrors == null) rets.Code = AGSTATUS.SUCESS;
                        else rets.Code = AGSTATUS.PARTIAL_FAIL;
                        BaseService.log.Debug(log);
                    }

                    //注册映射
                    if (retVal != null && retVal.value!=null && retVal.value.Length>0)
                    {
                        // Inputs matched by getKeyword now carry their new positive ids, which
                        // adjustKeywordMap requires before it caches them.
                        adjustKeywordMap(successOb.ToArray());
                    }

                    rets.Message = failures;
                    rets.Obj = successOb.ToArray();
				}
				catch (AdWordsApiException e)
                {
                    // Without an attached ApiException nothing is recorded here: no code, message
                    // or failure is set.
                    if (e.ApiException != null)
                    {
                        List<int> failureIndexs = new List<int>();
                        foreach (Google.Api.Ads.AdWords.v201402.ApiError apiError in (e.ApiException as ApiException).errors) {
                            if (!string.IsNullOrEmpty(failures)) failures += "|";
							failures += string.Format("Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}", apiError.ApiErrorType, apiError.fieldPath, apiError.trigger, apiError.errorString);
                            var failure = new OperFailure();
                            failure.FailureCode = apiError.errorString;
                            int fp = apiInfoService.GetFailurePosition(apiError.fieldPath);
                            failure.FailureMessage = apiInfoService.GetErrorMessge(apiError.errorString);
                            if (fp != -1)
                            {
                                // Indices named by an error are remembered so that resetFailures
                                // does not add a second entry for those inputs.
                                failureIndexs.Add(fp);
                                failure.FailureObj = kwArray[fp];
                                failure.FailurePosition = fp;
                            }
                            rets.FailureCollection.Add(failure);
                            rets.Message = failures;
                        }

                        // Every other input gets a generic failure, so after a rejected batch each
                        // input appears in FailureCollection at least once. Example: three inputs
                        // with an error at index 1 add generic entries for 0 and 2.
                        resetFailures(rets, failureIndexs, kwArray);
                        rets.Code = AGSTATUS.FAIL;
                    }
				} catch (Exception e) {
					// Any other exception, from the call or from reading its result, is logged and
					// marked only by the FAIL code.
					BaseService.log.Error("Failed to create ad group criteria.",e);
					rets.Code = AGSTATUS.FAIL;
				}
			}
            return rets;
		}

		public OperResult UpdateKeyword(SEKeyword keyword)
		{
			return UpdateKeyword(new SEKeyword[] { keyword });
		}

		/// <summary>
		/// Follows the AddKeyword flow with SET operations that carry each input's KeywordId.
		/// Successes are matched back by id alone, and neither cache is touched.
		/// </summary>
		public OperResult UpdateKeyword(SEKeyword[] kwArray)
		{
            BaseService.log.Debug("Keyword--UpdateKeyword--Start--" + DateTime.Now.ToString());
			OperResult rets = new OperResult();
			string failures = string.Empty;
			string successIds = string.Empty;
            List<long> successIdList = new List<long>();
            List <SEKeyword> successOb = new List<SEKeyword>();

			if (kwArray != null && kwArray.Length != 0) {
				List<AdGroupCriterionOperation> operations = new List<AdGroupCriterionOperation>();
				foreach (SEKeyword kw in kwArray) {
					long adGroupId = kw.UnitId;
                    int checkMatchType = -1;
					Keyword keyword = new Keyword();
					keyword.text = kw.Keyword;
					keyword.id = kw.KeywordId;
                    keyword.matchType = (KeywordMatchType)apiInfoService.GetSEMatchType(kw.MatchType,out checkMatchType);
					BiddableAdGroupCriterion criterion = new BiddableAdGroupCriterion();
					criterion.adGroupId = adGroupId;
					criterion.criterion = keyword;
					criterion.destinationUrl = kw.PcDestinationUrl;
                    if (kw.Pause)
                    {
                        criterion.userStatus = UserStatus.PAUSED;
                    }
                    else
                    {
                        criterion.userStatus = UserStatus.ENABLED;
                    }

                    // A Price of zero or less leaves the bidding configuration out, so no bid is
                    // sent; a positive Price sends a new CPC bid in micros.
                    if (kw.Price > 0)
                    {
                        BiddingStrategyConfiguration biddingConfig = new BiddingStrategyConfiguration();
                        CpcBid bid = new CpcBid();
                        bid.bid = new Money();
                        bid.bid.microAmount = Convert.ToInt64(kw.Price * _moneyAdjustValue);
                        biddingConfig.bids = new Bids[] { bid };
                        criterion.biddingStrategyConfiguration = biddingConfig;
                    }
					
					AdGroupCriterionOperation op = new AdGroupCriterionOperation();
					op.@operator = Google.Api.Ads.AdWords.v201402.Operator.SET;
					op.operand = criterion;
					operations.Add(op);
				}
				try {
					AdGroupCriterionReturnValue retVal = adGroupCriterionService.mutate(operations.ToArray());
                    BaseService.log.Debug("Keyword--UpdateKeyword--End--" + DateTime.Now.ToString());
                    if (retVal != null && retVal.value != null)
                    {
						foreach (AdGroupCriterion newCriterion in retVal.value) {
                            // Matching is by criterion id only: an input with a KeywordId of 0 or
                            // less is never matched, and a duplicated id resolves to the first
                            // input that carries it.
                            SEKeyword keyword = getKeyword(newCriterion.criterion.id, kwArray);
                            if (keyword != null)
                            {
                                successOb.Add(keyword);
                            }
                            if (!string.IsNullOrEmpty(successIds)) successIds += ", ";
							successIds += newCriterion.criterion.id.ToString();
                            successIdList.Add(newCriterion.criterion.id);
                            BaseService.log.Debug(String.Format("Ad group criterion (keyword) with ad group id = '{0}, criterion id = '{1} and type = '{2}' was updated.", newCriterion.adGroupId, newCriterion.criterion.id, newCriterion.criterion.CriterionType));

						}
					}

                    if (retVal != null && retVal.partialFailureErrors != null)
                    {
						foreach (ApiError apiError in retVal.partialFailureErrors) {
                            if (!string.IsNullOrEmpty(failures)) failures += "|";
							failures += string.Format("Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}", apiError.ApiErrorType, apiError.fieldPath, apiError.trigger, apiError.errorString);
                            var failure = new OperFailure();
                            failure.FailureCode = apiError.errorString;
                            failure.FailureMessage = apiInfoService.GetErrorMessge(apiError.errorString);
                            int fp = apiInfoService.GetFailurePosition(apiError.fieldPath);
                            if (fp != -1)
                            {
                                failure.FailureObj = kwArray[fp];
                                failure.FailurePosition = fp;
                            }
                            else
                            {
                                BaseService.log.Debug(String.Format("A failure for the following reason: '{0}' has occurred.\n", apiError.errorString));
                            }
                            rets.FailureCollection.Add(failure);
						}
					}
                    // The status and message rules are the same as in AddKeyword; Obj holds the
                    // matched inputs as sent, with no match type normalisation.
                    string log = "[Google.KeyWord] update - result={" + successIds + "}, failures=" + failures;
                    if (retVal.value == null)
                    {
                        BaseService.log.Error(log);
                        rets.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        if (retVal.partialFailureErrors == null) rets.Code = AGSTATUS.SUCESS;
                        else rets.Code = AGSTATUS.PARTIAL_FAIL;
                        BaseService.log.Debug(log);
                    }

                    rets.Message = failures;
                    rets.Obj = successOb.ToArray();
				}
				catch (AdWordsApiException e)
                {
                    if (e.ApiException != null)
                    {
                        List<int> failureIndexs = new List<int>();
                        foreach (Google.Api.Ads.AdWords.v201402.ApiError apiError in (e.ApiException as ApiException).errors) {
                            if (!string.IsNullOrEmpty(failures)) failures += "|";
							failures += string.Format("Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}", apiError.ApiErrorType, apiError.fieldPath, apiError.trigger, apiError.errorString);
                            var failure = new OperFailure();
                            failure.FailureCode = apiError.errorString;
                            int fp = apiInfoService.GetFailurePosition(apiError.fieldPath);
                            failure.FailureMessage = apiInfoService.GetErrorMessge(apiError.errorString);
                            if (fp != -1)
                            {
                                failureIndexs.Add(fp);
                                failure.FailureObj = kwArray[fp];
                                failure.FailurePosition = fp;
                            }
                            rets.FailureCollection.Add(failure);
                            rets.Message = failures;
                        }

                        resetFailures(rets, failureIndexs, kwArray);
                        rets.Code = AGSTATUS.FAIL;
                    }
				} catch (Exception e) {
					BaseService.log.Error("Failed to update ad group criteria. Exception says \"{0}\"",e);
					rets.Code = AGSTATUS.FAIL;
				}
			}
            return rets;
		}
		/// <summary>
		/// Sends one REMOVE per input, built only from unit id and KeywordId; text, match type and
		/// bid are not sent. Obj ends up as the array of returned ids instead of SEKeyword objects.
		/// </summary>
		public OperResult DeleteKeyword(SEKeyword[] kwArray)
		{
            BaseService.log.Debug("Keyword--DeleteKeyword--Start--" + DateTime.Now.ToString());
			OperResult rets = new OperResult();
			string failures = string.Empty;
			string successIds = string.Empty;
            List<long> successIdList = new List<long>();

			if (kwArray != null && kwArray.Length != 0)
			{
				List<AdGroupCriterionOperation> operations = new List<AdGroupCriterionOperation>();
				foreach (SEKeyword kw in kwArray) {
					long unitId = kw.UnitId;
					Keyword keyword = new Keyword();
					keyword.id = kw.KeywordId;
					BiddableAdGroupCriterion criterion = new BiddableAdGroupCriterion();
					criterion.adGroupId = unitId;
					criterion.criterion = keyword;
					AdGroupCriterionOperation op = new AdGroupCriterionOperation();
					op.@operator = Google.Api.Ads.AdWords.v201402.Operator.REMOVE;
					op.operand = criterion;
					operations.Add(op);
				}
				try {
					AdGroupCriterionReturnValue retVal = adGroupCriterionService.mutate(operations.ToArray());
                    BaseService.log.Debug("Keyword--DeleteKeyword--End--" + DateTime.Now.ToString());
                    // The keyword cache is not pruned after a removal, so GetKeywordIdByName can
                    // still return a removed id until ClearCache.
                    if (retVal != null && retVal.value != null)
                    {

						foreach (AdGroupCriterion newCriterion in retVal.value) {
                            if (!string.IsNullOrEmpty(successIds)) successIds += ", ";
							successIds += newCriterion.criterion.id.ToString();
                            successIdList.Add(newCriterion.criterion.id);
                            BaseService.log.Debug(String.Format("Ad group criterion (keyword) with ad group id = '{0}, criterion id = '{1} and type = '{2}' was updated.", newCriterion.adGroupId, newCriterion.criterion.id, newCriterion.criterion.CriterionType));
						}
					}
                    if (retVal != null && retVal.partialFailureErrors != null)
                    {
						foreach (ApiError apiError in retVal.partialFailureErrors) {
                            if (!string.IsNullOrEmpty(failures)) failures += "|";
							failures += string.Format("Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}", apiError.ApiErrorType, apiError.fieldPath, apiError.trigger, apiError.errorString);
                       
                            int fp = apiInfoService.GetFailurePosition(apiError.fieldPath);
                            var failure = new OperFailure();
                            failure.FailureCode = apiError.errorString;
                            failure.FailureMessage = apiInfoService.GetErrorMessge(apiError.errorString);
                            if (fp != -1)
                            {
                                failure.FailureObj = kwArray[fp];
                                failure.FailurePosition = fp;
                            }
                            else
                            {
                                BaseService.log.Debug(String.Format("A failure for the following reason: '{0}' has occurred.\n", apiError.errorString));
                            }
                            rets.FailureCollection.Add(failure);
						}
					}
                    string log = "[Google.KeyWord] delete - result={" + successIds + "}, failures=" + failures;
                    if (retVal.value == null)
                    {
                        BaseService.log.Error(log);
                        rets.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        if (retVal.partialFailureErrors == null) rets.Code = AGSTATUS.SUCESS;
                        else rets.Code = AGSTATUS.PARTIAL_FAIL;
                        BaseService.log.Debug(log);
                    }

                    rets.Message = failures;
                    rets.Obj = successIdList.ToArray();
				}
				catch (AdWordsApiException e)
                {
                    if (e.ApiException != null)
                    {
                        List<int> failureIndexs = new List<int>();
                        foreach (Google.Api.Ads.AdWords.v201402.ApiError apiError in (e.ApiException as ApiException).errors) {
                            // The position is computed first here, but it means the same as fp in
                            // the add and update paths.
                            int position = apiInfoService.GetFailurePosition(apiError.fieldPath);
                            if (!string.IsNullOrEmpty(failures)) failures += "|";
							failures += string.Format("Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}", apiError.ApiErrorType, apiError.fieldPath, apiError.trigger, apiError.errorString);
                            var failure = new OperFailure();
                            failure.FailureCode = apiError.errorString;
                            if (position != -1)
                            {
                                failureIndexs.Add(position);
                                failure.FailureObj = kwArray[position];
                                failure.FailurePosition = position;
                            }
                            failure.FailureMessage = apiInfoService.GetErrorMessge(apiError.errorString);
                            rets.FailureCollection.Add(failure);
                            rets.Message = failures;
                        }

                        resetFailures(rets, failureIndexs, kwArray);
                        rets.Code = AGSTATUS.FAIL;
                    }
				} catch (Exception e) {
					BaseService.log.Error("Failed to delete ad group criteria.",e);
					rets.Code = AGSTATUS.FAIL;
				}
			}
            return rets;
		}

        /// <summary>
        /// Reads only the cache and never the API; it returns 0 when the key is absent. keywordName
        /// must have the cached form, the text plus '_' plus the match type. Example: unit 42 with
        /// "Red Shoes_X" finds the entry stored for "red shoes" with a match type printing as X.
        /// </summary>
        public long GetKeywordIdByName(long unitId, string keywordName)
        {
            long retId = 0;
            string key = buildKey(unitId,keywordName);
            if (_keywordMap.ContainsKey(key))
            {
                _keywordMap.TryGetValue(key, out retId);
                return retId;
            }
            else
            {
                return 0;
            }
        }

        #region 失败和成功记录的辅助方法
        /// <summary>
        /// 根据错误消息，重置失败消息列表
        /// </summary>
        private void resetFailures(OperResult or, List<int> failureIndexs,SEKeyword[] keywords)
        {
            // Each input index missing from failureIndexs gets a failure with a fixed message and
            // no code or position; inputs named by an API error already have their own entry.
            if (keywords == null || keywords.Length == 0) return;

            for (int i = 0; i < keywords.Length; i++)
            {
                if (!failureIndexs.Contains(i))
                {
                    var failure = new OperFailure();
                    failure.FailureObj = keywords[i];
                    failure.FailureMessage = "操作已中止";
                    or.FailureCollection.Add(failure);
                }
            }
        }

        private void adjustUnitMap(long unitId)
        {
            // Only positive ids are recorded, and a unit already present is left alone, so
            // repeated reads of one unit cannot throw on a duplicate key.
            if (!_unitMap.ContainsKey(unitId) && unitId > 0)
            {
                _unitMap.Add(unitId, unitId);
            }
        }

        private void adjustKeywordMap(SEKeyword[] kws)
        {
            foreach (SEKeyword kw in kws)
            {
                // The match type is folded into the key, so the same text under different match
                // types in one unit is cached separately. Example: unit 42, "Red Shoes", match
                // type printing as Phrase gives "42_red shoes_phrase".
                string key = buildKey(kw.UnitId, kw.Keyword + "_" + kw.MatchType);
                // Keywords without a positive id are skipped, and an existing key keeps its first
                // id instead of throwing on the duplicate.
                if (!_keywordMap.ContainsKey(key) && kw.KeywordId > 0)
                {
                    _keywordMap.Add(key, kw.KeywordId);
                }
            }
        }

        private string buildKey(long unitid,string keyword)
        {
            // Lower-casing and trimming apply to the whole joined string, making lookups
            // case-insensitive and ignoring outer spaces; the keyword argument must not be null.
            return unitid.ToString() + "_" + keyword.ToLower().Trim();
        }

        private SEKeyword getKeyword(long keywordId,SEKeyword[] kws)
        {
            // Returns the first input carrying this id, or null for an id of 0 or less, for no
            // inputs, or when nothing matches.
            if (keywordId <= 0 || kws == null || kws.Length == 0) return null;

            foreach (SEKeyword kw in kws)
            {
                if (kw.KeywordId == keywordId)
                {
                    return kw;
                }
            }
            return null;

        }

        private SEKeyword getKeyword(long unitId, long keywordId, string keyword,SEKeyword[] kws)
        {
            // Returns null for a unit id of 0 or less, empty text, or no inputs.
            if (unitId <= 0 || string.IsNullOrEmpty(keyword) || kws==null || kws.Length==0) return null;
            foreach (SEKeyword kw in kws)
            {
                // The KeywordId <= 0 test lets each input be claimed only once. After an input
                // receives an id it no longer matches, so two returned criteria with the same text
                // in one unit go to two different inputs in order.
                if (kw.KeywordId <= 0 && kw.UnitId == unitId && kw.Keyword.Trim().ToLower() ==keyword.Trim().ToLower())
                {
                    kw.KeywordId = keywordId;
                    int checkMatchType = -1;
                    int _matchType = apiInfoService.GetSEMatchType(kw.MatchType, out checkMatchType);
                    // The round trip through the API enum value and back gives the match type the
                    // same form GetKeywordByUnit produces, so cache keys built after an add and
                    // after a read agree.
                    kw.MatchType = apiInfoService.GetAGMatchType(_matchType, -1);
                    return kw;
                }
            }
            return null;
        }
        #endregion
    }
}
