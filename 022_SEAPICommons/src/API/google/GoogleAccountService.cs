/*
 * Wraps an AdWords API user built from an auth header so it can list the managed customer
 * accounts, confirm that the header's login is among them, and fetch performance reports into
 * local text files. GetAllStatusReportFile walks a six-slot file-name array in fixed order and
 * calls one report builder for each non-null slot. Each builder prepares either a ReportDefinition
 * with a selector and predicates or an AWQL query string, then hands it to a downLoadReport
 * overload. That overload downloads gzipped CSV to a .zip beside the requested name, unpacks it to
 * .txt, deletes the .zip and maps API errors into an OperResult. The constructor builds the shared
 * user, account service and error-message service that every other method relies on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Google.Api.Ads.AdWords.v201402;
using Google.Api.Ads.AdWords.Lib;
using Google.Api.Ads.AdWords.Util.Reports;
using System.IO;
using SEAPICommons.common;
using Entity = SEAPICommons.common.Entity;
namespace SEAPICommons.API.google
{
    public partial class GoogleAccountService : BaseService, IAccountService
    {
        /// <summary>
        /// Account-listing service taken from _user; both GetAccountsInfo and Valitate query it.
        /// </summary>
        ManagedCustomerService accountserv;
        /// <summary>
        /// AdWords user built from the header; both report-download overloads pass it to
        /// ReportUtilities and log its email and OAuth client id.
        /// </summary>
        AdWordsUser _user;
        /// <summary>
        /// Login from the header; Valitate compares it against each managed customer's login.
        /// </summary>
        string clientEmail = null;
        SEAuthHeader _seHeader = null;
        /// <summary>
        /// Turns API error strings into the messages stored in each OperFailure.
        /// </summary>
        IAPIInfoService apiInfoService = null;
        /// <summary>
        /// Every field is set here, so an instance is ready for any call once the constructor
        /// returns; nothing is reassigned later.
        /// </summary>
        public GoogleAccountService(SEAuthHeader header)
        {
            _seHeader = header;
            clientEmail = header.User;
            _user = buildAdWordsUser_Google(header);
            // GetService returns a general service object, so it is cast to the concrete
            // ManagedCustomerService to reach get().
            accountserv = (ManagedCustomerService)_user.GetService(AdWordsService.v201402.ManagedCustomerService);
            apiInfoService = new GoogleAPIInfoService();
        }

        /// <summary>
        /// Returns null, not an empty array, when the service reports no entries; an empty entries
        /// array gives an empty result instead.
        /// </summary>
        public SEAccountInfo[] GetAccountsInfo()
        {
            List<SEAccountInfo> accounts = null;
            //获取这个账号下的所有客户账号信息
            Selector selector = new Selector();
            // The selector is sent with no fields, date range or predicates set.
            ManagedCustomerPage page = accountserv.get(selector);
            if (page.entries != null)
            {
                accounts = new List<SEAccountInfo>();
                foreach (ManagedCustomer customer in page.entries)
                {
                    SEAccountInfo accInfo = new SEAccountInfo();
                    accInfo.CompanyName = customer.companyName;
                    accInfo.CanManageClients = customer.canManageClients;
                    accInfo.CustomerId = customer.customerId;
                    accInfo.Login = customer.login;
                    // Regions is always left null here; only the company, manager flag, id and
                    // login are copied from each customer.
                    accInfo.Regions = null;
                    accounts.Add(accInfo);
                    log.Debug("[Google.GetAccountInfo] - SEAccountInfo :" + customer.companyName + " accid" + customer.customerId + "login :" + customer.login);
                }
            }
            if (accounts != null)
            {
                return accounts.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Placeholder: always returns null.
        /// </summary>
        public SEAccountInfo GetAccountInfo()
        {
            return null;
        }

        /// <summary>
        /// Placeholder: always returns -1 rather than a real balance.
        /// </summary>
        public double GetBalance()
        {
            return -1;
        }

        /// <summary>
        /// Placeholder: ignores its argument and returns a fresh OperResult.
        /// </summary>
        public OperResult UpdateAccountInfo(SEAccountInfo si)
        {
            return new OperResult();
        }

        /// <summary>
        /// This overload always fails: urls is cleared and Code is FAIL, with no failure entries.
        /// </summary>
        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime)
        {
            urls = null;
            OperResult result = new OperResult();
            result.Code = Entity.AGSTATUS.FAIL;
            return result;
        }


        /// <summary>
        /// fileNames needs at least six elements: 0 campaign, 1 ad group, 2 keyword, 3 ad (by
        /// definition), 4 ad (by query), 5 content network; null slots are skipped. It stops at the
        /// first failed download, so later slots are never tried. Example: slots 0 and 1 succeed
        /// and slot 2 fails, which gives PARTIAL_FAIL with one message, and slots 3 to 5 do
        /// nothing.
        /// </summary>
        public OperResult GetAllStatusReportFile(string[] fileNames, DateTime startTime, DateTime endTime)
        {
            OperResult result = new OperResult();
            if (fileNames[0] != null)
            {
                // result is replaced by each download's own OperResult, so failure entries from
                // the helper stay in the returned collection.
                result = downloadGooglePlanReport(startTime, endTime, fileNames[0]);
                if (result.Code != Entity.AGSTATUS.SUCESS)
                {
                    // Only slot 0 maps to FAIL; every later slot maps to PARTIAL_FAIL, even when
                    // slot 0 was null and nothing earlier was written.
                    result.Code = Entity.AGSTATUS.FAIL;
                    result.FailureCollection.Add(new Entity.OperFailure() { FailureMessage = "下载计划信息失败！" });
                    return result;
                }
            }
            if (fileNames[1] != null)
            {
                result = downloadGoogleUnitReport(startTime, endTime, fileNames[1]);
                if (result.Code != Entity.AGSTATUS.SUCESS)
                {
                    result.Code = Entity.AGSTATUS.PARTIAL_FAIL;
                    result.FailureCollection.Add(new Entity.OperFailure() { FailureMessage = "下载单元信息失败！" });
                    return result;
                }
            }
            if (fileNames[2] != null)
            {
                result = downloadGoogleKeywordReport(startTime, endTime, fileNames[2]);
                if (result.Code != Entity.AGSTATUS.SUCESS)
                {
                    result.Code = Entity.AGSTATUS.PARTIAL_FAIL;
                    result.FailureCollection.Add(new Entity.OperFailure() { FailureMessage = "下载关键词信息失败！" });
                    return result;
                }
            }
            if (fileNames[3] != null)
            {
                result = downloadGoogleIdeaReport(startTime, endTime, fileNames[3]);
                if (result.Code != Entity.AGSTATUS.SUCESS)
                {
                    result.Code = Entity.AGSTATUS.PARTIAL_FAIL;
                    result.FailureCollection.Add(new Entity.OperFailure() { FailureMessage = "下载创意信息失败！" });
                    return result;
                }
            }
            if (fileNames[4] != null)
            {
                result = downloadGoogleADReport(startTime, endTime, fileNames[4]);
                if (result.Code != Entity.AGSTATUS.SUCESS)
                {
                    result.Code = Entity.AGSTATUS.PARTIAL_FAIL;
                    result.FailureCollection.Add(new Entity.OperFailure() { FailureMessage = "下载关键词信息失败！" });
                    return result;
                }
            }
            if (fileNames[5] != null)
            {
                result = downloadGoogleNetWorkReport(startTime, endTime, fileNames[5]);
                if (result.Code != Entity.AGSTATUS.SUCESS)
                {
                    result.Code = Entity.AGSTATUS.PARTIAL_FAIL;
                    result.FailureCollection.Add(new Entity.OperFailure() { FailureMessage = "下载网盟信息失败！" });
                    return result;
                }
            }
            // Also reached when all six slots are null, so a call that downloads nothing reports
            // SUCESS.
            result.Code = Entity.AGSTATUS.SUCESS;
            return result;
        }

        /// <summary>
        /// SUCESS is set only when some customer login equals clientEmail exactly (ordinal,
        /// case-sensitive). With no match, Code keeps whatever a new OperResult holds and no
        /// failures are added.
        /// </summary>
        public OperResult Valitate()
        {
            string message = string.Empty;
            OperResult result = new OperResult();
            try
            {
                //获取这个账号下的所有客户账号信息
                Selector selector = new Selector();
                ManagedCustomerPage page = accountserv.get(selector);
                if (page.entries != null)
                {
                    foreach (ManagedCustomer customer in page.entries)
                    {
                        // The loop breaks at the first match, so duplicate logins change nothing.
                        if (clientEmail.Equals(customer.login))
                        {
                            result.Code = Entity.AGSTATUS.SUCESS;
                            break;
                        }
                    }
                }
            }
            catch (AdWordsApiException ex)
            {
                //sometimes the AdWordsException thrown when login error  ex.ApiException==null
                if (ex.ApiException != null)
                {
                    // Each API error is appended to Message, joined by "|", and is also added as
                    // its own failure with a translated message.
                    ApiError[] errorsapi = ((ApiException)ex.ApiException).errors;
                    foreach (ApiError error in errorsapi)
                    {
                        if (!string.IsNullOrEmpty(message))
                            message += "|";
                        message += String.Format("Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}",
                            error.ApiErrorType, error.fieldPath, error.trigger, error.errorString);
                        Entity.OperFailure failure = new Entity.OperFailure();
                        failure.FailureCode = error.errorString;
                        failure.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                        result.FailureCollection.Add(failure);
                        result.Message = message;
                    }
                    // FAIL is set only when details exist; an AdWordsApiException without
                    // ApiException is swallowed and the result stays at its default.
                    result.Code = Entity.AGSTATUS.FAIL;
                }
            }
            return result;
        }

        public OperResult CheckUpdate()
        {
            return new OperResult();
        }

        //下载计划报告
        private OperResult downloadGooglePlanReport(DateTime startDate, DateTime endDate,string fileName)
        {
            // Campaign report as gzipped CSV over a custom date range; the file name passed in
            // decides where it lands.
            ReportDefinition definition = new ReportDefinition();
            definition.reportName = "google_campaign";
            definition.reportType = ReportDefinitionReportType.CAMPAIGN_PERFORMANCE_REPORT;
            definition.downloadFormat = DownloadFormat.GZIPPED_CSV;
            definition.dateRangeType = ReportDefinitionDateRangeType.CUSTOM_DATE;
            Selector selector = new Selector();
            selector.fields = new string[]{
                "AccountId",
			    "Amount",
                "CampaignId" ,
				"CampaignName" ,
				"Impressions",
			    "Clicks" ,
			    "Cost" ,
			    "Status",
				"AverageCpc",
				"AveragePosition"
            };
            DateRange dr = new DateRange();
            // Both ends are written as eight digits, year then month then day, which is the form
            // the API date range takes.
            dr.min = startDate.ToString("yyyyMMdd");
            dr.max = endDate.ToString("yyyyMMdd");
            selector.dateRange = dr;
            // Impressions >= 0 matches every row, and includeZeroImpressions = true keeps the rows
            // with no impressions, so idle campaigns still appear.
            Predicate predicate = new Predicate();
            predicate.field = "Impressions";
            predicate.@operator = PredicateOperator.GREATER_THAN_EQUALS;
            predicate.values = new string[] { "0" };
            selector.predicates = new Predicate[] { predicate };
            definition.selector = selector;
            definition.includeZeroImpressions = true;

            return downLoadReport(definition, fileName);
        }

        //下载单元报告
        private OperResult downloadGoogleUnitReport(DateTime startDate, DateTime endDate,string fileName)
        {
            // Same shape as the campaign report but at ad-group level, adding the ad-group ids and
            // the three max-CPC bid columns.
            ReportDefinition definition = new ReportDefinition();
            definition.reportName = "google_adgroup";
            definition.reportType = ReportDefinitionReportType.ADGROUP_PERFORMANCE_REPORT;
            definition.downloadFormat = DownloadFormat.GZIPPED_CSV;
            definition.dateRangeType = ReportDefinitionDateRangeType.CUSTOM_DATE;
            Selector selector = new Selector();
            selector.fields = new string[]{
                "CampaignId" ,
			    "CampaignName" ,
				"AdGroupId" ,
				"AdGroupName" ,
                "Impressions",
			    "Clicks" ,
			    "Cost" ,
			    "Status",
				"KeywordMaxCpc",
				"KeywordContentMaxCpc",
				"ProxyKeywordMaxCpc",
				"AverageCpc",
				"AveragePosition"
            };
            DateRange dr = new DateRange();
            dr.min = startDate.ToString("yyyyMMdd");
            dr.max = endDate.ToString("yyyyMMdd");
            selector.dateRange = dr;
            Predicate predicate = new Predicate();
            predicate.field = "Impressions";
            predicate.@operator = PredicateOperator.GREATER_THAN_EQUALS;
            predicate.values = new string[] { "0" };
            selector.predicates = new Predicate[] { predicate };
            definition.selector = selector;
            definition.includeZeroImpressions = true;
            return downLoadReport(definition, fileName);
        }


        //下载关键词报告
        private OperResult downloadGoogleKeywordReport(DateTime startDate, DateTime endDate,string fileName)
        {
            // Placeholders: {0} report type, {1} and {2} the start and end days, {3} the literal
            // "Content", so rows whose keyword text is "Content" are excluded. Only active or
            // paused campaigns, ad groups and keywords are kept, and negative keywords are
            // dropped.
            string query = String.Format("SELECT CampaignId, CampaignName, AdGroupId, AdGroupName, KeywordText, Id, DestinationUrl, KeywordMatchType, Ctr, Impressions, Clicks, Cost, QualityScore, Status, MaxCpc, CpcBidSource, OriginalMaxCpc, AverageCpc, AveragePosition FROM {0} WHERE CampaignStatus IN [ACTIVE,PAUSED] AND AdGroupStatus IN [ENABLED,PAUSED] AND Status IN [ACTIVE,PAUSED] AND IsNegative=FALSE AND KeywordText!='{3}' DURING {1},{2}", "KEYWORDS_PERFORMANCE_REPORT", startDate.ToString("yyyyMMdd"), endDate.ToString("yyyyMMdd"), "Content");
            log.Debug("keyword query=" + query);
            return downLoadReport(query,fileName);
        }


        private OperResult downloadGoogleADReport(DateTime startDate, DateTime endDate,string fileName)
        {
            // Ad report as a query: only ads, ad groups and campaigns that are enabled/active or
            // paused are kept, which differs from the definition-based ad report in slot 3.
            string query = String.Format("SELECT CampaignId, CampaignName, AdGroupId, AdGroupName, Id, AdType, Description1, Description2, DisplayUrl, CreativeDestinationUrl, Headline,Ctr,Impressions,Clicks,Cost,Status,AverageCpc,AveragePosition FROM {0} WHERE CampaignStatus IN [ACTIVE,PAUSED] AND AdGroupStatus IN [ENABLED,PAUSED] AND Status IN [ENABLED,PAUSED] DURING {1},{2}", "AD_PERFORMANCE_REPORT", startDate.ToString("yyyyMMdd"), endDate.ToString("yyyyMMdd"));
            log.Info("idea query=" + query);
            return downLoadReport(query,fileName);
        }

        /// <summary>
        /// Ad report as a definition: it adds AdNetworkType1 as a column, filters only on ad Status
        /// (disabled ads included), and sets no impressions predicate.
        /// </summary>
        private OperResult downloadGoogleIdeaReport(DateTime startDate, DateTime endDate, string fileName)
        {
            ReportDefinition definition = new ReportDefinition();
            definition.reportName = "google_ideas";
            definition.reportType = ReportDefinitionReportType.AD_PERFORMANCE_REPORT;
            definition.downloadFormat = DownloadFormat.GZIPPED_CSV;
            definition.dateRangeType = ReportDefinitionDateRangeType.CUSTOM_DATE;
            Selector selector = new Selector();
            selector.fields = new string[]{
                "CampaignId" ,
			    "CampaignName" ,
				"AdGroupId" ,
				"AdGroupName" ,
				"Id" ,
				"Description1" ,
				"Description2" ,
				"DisplayUrl" ,
				"AdNetworkType1" ,
				"CreativeDestinationUrl" ,
                "Headline",
				"Ctr",
                "Impressions",
			    "Clicks" ,
			    "Cost" ,
			    "Status",
				"AverageCpc",
				"AveragePosition"
            };
            DateRange dr = new DateRange();
            dr.min = startDate.ToString("yyyyMMdd");
            dr.max = endDate.ToString("yyyyMMdd");
            selector.dateRange = dr;
            Predicate predicate1 = new Predicate();
            predicate1.field = "Status";
            predicate1.@operator = PredicateOperator.IN;
            predicate1.values = new string[] { "ENABLED", "PAUSED", "DISABLED" };
            selector.predicates = new Predicate[] { predicate1 };
            definition.selector = selector;
            definition.includeZeroImpressions = true;

            return downLoadReport(definition, fileName);
        }



        private OperResult downloadGoogleNetWorkReport(DateTime startDate, DateTime endDate, string fileName)
        {
            // Keyword rows narrowed by AdNetworkType1 = CONTENT, so only content-network traffic
            // is written; it also asks for ProxyMaxCpc, which the keyword query does not.
            ReportDefinition definition = new ReportDefinition();
            definition.reportName = "google_network";
            //它这儿竟然要填keywordperformance 来表示 网盟报表？
            definition.reportType = ReportDefinitionReportType.KEYWORDS_PERFORMANCE_REPORT;
            definition.downloadFormat = DownloadFormat.GZIPPED_CSV;
            definition.dateRangeType = ReportDefinitionDateRangeType.CUSTOM_DATE;
            Selector selector = new Selector();
            selector.fields = new string[]{
                "CampaignId" ,
			    "CampaignName" ,
				"AdGroupId" ,
				"AdGroupName" ,
				"KeywordText" ,
				"Id" ,
				"DestinationUrl" ,
				"KeywordMatchType" ,
				"Ctr",
                "Impressions",
			    "Clicks" ,
			    "Cost" ,
			    "QualityScore",
			    "Status",
				"MaxCpc",
				"CpcBidSource",
				"OriginalMaxCpc",
				"ProxyMaxCpc",
				"AverageCpc",
				"AveragePosition"
            };
            DateRange dr = new DateRange();
            dr.min = startDate.ToString("yyyyMMdd");
            dr.max = endDate.ToString("yyyyMMdd");
            selector.dateRange = dr;
            //如果keyword 不设置这个参数，就会报错，是接口的bug
            Predicate predicate1 = new Predicate();
            predicate1.field = "Status";
            predicate1.@operator = PredicateOperator.IN;
            // Status filter covers paused, deleted and active keywords; predicates are combined,
            // so rows must match both this filter and the network filter.
            predicate1.values = new string[] { "PAUSED", "DELETED", "ACTIVE" };
            Predicate predicate2=new Predicate();
            predicate2.field="AdNetworkType1";
            predicate2.@operator=PredicateOperator.EQUALS;
            predicate2.values=new string[]{"CONTENT"};
            // Both predicates go in one array; replacing the array with a single predicate would
            // drop one of the filters.
            selector.predicates = new Predicate[] { predicate1, predicate2 };
            definition.selector = selector;
            definition.includeZeroImpressions = true;
            return downLoadReport(definition, fileName);
        }

        /// <summary>
        /// Paths are joined with a backslash. Example: fileName "D:\rep\campaign.csv" gives folder
        /// "D:\rep" and base name "campaign"; the download goes to D:\rep\campaign.zip, unpacks to
        /// D:\rep\campaign.txt, and then the .zip is deleted. The original extension is dropped.
        /// </summary>
        private OperResult downLoadReport(string query, string fileName)
        {
            OperResult result = new OperResult();

            //REPORT LOCATION
            //fileName不能含有.符号，否则gz压缩后的下载链接的后缀就会被.g替代，从而无法正常下载
            string filepath=Path.GetDirectoryName(fileName);
            string file = Path.GetFileNameWithoutExtension(fileName);
            string zippedfile = file+".zip";
            try
            {
                log.Debug("Begin download report..-------" + DateTime.Now.ToString());
                ReportUtilities reportUtilities = new ReportUtilities(_user);
                reportUtilities.ReportVersion = "v201402";
                log.Debug("email:" + _user.Config.Email + ",cid=" + _user.OAuthProvider.ClientId);
                // The download format travels as the enum's name string, so the file is gzip data
                // even though it is saved with a .zip name.
                reportUtilities.DownloadClientReport(query, DownloadFormat.GZIPPED_CSV.ToString(), filepath + "\\" + zippedfile);
                log.Debug(string.Format("Report was downloaded to '{0}'.------{1}", (filepath + "\\" + zippedfile),System.DateTime.Now.ToString()));
                UnZipFile(file, filepath);
                log.Debug("Report was unziped to " + fileName);
                // UnZipFile logs and rethrows its errors, so this delete and SUCESS are skipped
                // when unpacking fails.
                System.IO.File.Delete(filepath+ "\\" + zippedfile);
                log.Debug(".zip file was deleted ");
                result.Code = Entity.AGSTATUS.SUCESS;
            }
            catch (AdWordsApiException ex)
            {
                if (ex.ApiException != null)
                {
                    ApiError[] errors = ((ApiException)ex.ApiException).errors;
                    foreach (ApiError error in errors)
                    {
                        Entity.OperFailure failure = new Entity.OperFailure();
                        failure.FailureCode = error.errorString;
                        failure.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                        result.FailureCollection.Add(failure);
                    }
                    // As in Valitate, an AdWordsApiException without details leaves Code at its
                    // default and adds no failures; the exception is only logged.
                    result.Code = Entity.AGSTATUS.FAIL;
                }
                log.Error("Report download Exception.", ex);
            }
            catch (ReportsException ex)
            {
                // Report download errors carry an ErrorType, not an errorString, and that type
                // serves both as the failure code and as the key for the translated message.
                if (ex.Errors != null)
                {
                    foreach (ReportDownloadError error in ex.Errors)
                    {
                        Entity.OperFailure failure = new Entity.OperFailure();
                        failure.FailureCode = error.ErrorType;
                        failure.FailureMessage = apiInfoService.GetErrorMessge(error.ErrorType);
                        result.FailureCollection.Add(failure);
                        log.Error("ReportDownloadError.(" + error.ErrorType + ")" + failure.FailureMessage);
                    }
                    result.Code = Entity.AGSTATUS.FAIL;
                }
                log.Error("Report download Exception.", ex);
            }
            catch (Exception ex)
            {
                // Reached by unzip failures rethrown from UnZipFile and by I/O errors in the
                // delete; Code is FAIL but no failure entry is added.
                result.Code = Entity.AGSTATUS.FAIL;
                log.Error("Report unzip Exception.", ex);
            }
            return result;

        }

        /// <summary>
        /// Same flow as the query overload, but the report is described by a ReportDefinition and
        /// the format comes from the definition, not from an argument.
        /// </summary>
        private OperResult downLoadReport(ReportDefinition definition, string fileName)
        {
            OperResult result = new OperResult();

            //REPORT LOCATION
            //fileName不能含有.符号，否则gz压缩后的下载链接的后缀就会被.g替代，从而无法正常下载
            string path = Path.GetDirectoryName(fileName);
            string file = Path.GetFileNameWithoutExtension(fileName);
            string zippedfile = file + ".zip";
            try
            {
                log.Debug("Begin download report..-------" + DateTime.Now.ToString());
                ReportUtilities reportUtilities = new ReportUtilities(_user);
                reportUtilities.ReportVersion = "v201402";
                log.Debug("email:" + _user.Config.Email + ",cid=" + _user.OAuthProvider.ClientId);
                // The generic call serialises the definition, and the download lands at the .zip
                // path built from the requested name.
                reportUtilities.DownloadClientReport<ReportDefinition>(definition, path + "\\" + zippedfile);
                log.Debug(string.Format("Report was downloaded to '{0}'.------{1}", (path + "\\" + zippedfile), System.DateTime.Now.ToString()));
                UnZipFile(file, path);
                log.Debug("Report was unziped to " + fileName);
                // The delete runs only when UnZipFile returns normally, so a failed unpack leaves
                // the .zip on disk.
                System.IO.File.Delete(path + "\\" + zippedfile);
                log.Debug(".zip file was deleted ");
                result.Code = Entity.AGSTATUS.SUCESS;
            }
            catch (AdWordsApiException ex)
            {
                if (ex.ApiException != null)
                {
                    ApiError[] errors = ((ApiException)ex.ApiException).errors;
                    foreach (ApiError error in errors)
                    {
                        Entity.OperFailure failure = new Entity.OperFailure();
                        failure.FailureCode = error.errorString;
                        failure.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                        result.FailureCollection.Add(failure);
                    }
                    result.Code = Entity.AGSTATUS.FAIL;
                }
                log.Error("Report download Exception.", ex);
            }
            catch (ReportsException ex)
            {
                if (ex.Errors != null)
                {
                    foreach (ReportDownloadError error in ex.Errors)
                    {
                        Entity.OperFailure failure = new Entity.OperFailure();
                        failure.FailureCode = error.ErrorType;
                        failure.FailureMessage = apiInfoService.GetErrorMessge(error.ErrorType);
                        result.FailureCollection.Add(failure);
                        log.Error("ReportDownloadError.(" + error.ErrorType + ")" + failure.FailureMessage);
                    }
                    result.Code = Entity.AGSTATUS.FAIL;
                }
                log.Error("Report download Exception.", ex);
            }
            catch (Exception ex)
            {
                result.Code = Entity.AGSTATUS.FAIL;
                log.Error("Report unzip Exception.", ex);
            }
            return result;
        }

        #region 解压

        /// <summary>
        /// Reads path\filename.zip as a gzip stream, decodes the whole content as UTF-8 into
        /// memory, and writes it to path\filename.txt, replacing any earlier file. If the unpacked
        /// text is empty, no .txt is written and an older .txt with that name stays. Errors are
        /// logged and rethrown so the caller's general catch marks the download FAIL.
        /// </summary>
        private void UnZipFile(string filename, string path)
        {
            FileStream fs = null;
            ICSharpCode.SharpZipLib.GZip.GZipInputStream gzi = null;
            try
            {
                //gzip压缩后，文件后缀应该需要一个默认的东西，而不是中间的那个.。
                gzi = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(
                    File.OpenRead(path + "\\" + filename + ".zip"));
                // The full report is held in one string, so memory use grows with report size.
                TextReader tr = new StreamReader(gzi, Encoding.GetEncoding("utf-8"));
                string txt = tr.ReadToEnd();
                tr.Close();
                if (!string.IsNullOrEmpty(txt))
                {
                    // append is false, so a rerun with the same name overwrites the earlier
                    // output.
                    using (StreamWriter sw = new StreamWriter(path + "\\" + filename + ".txt", false, System.Text.Encoding.GetEncoding("utf-8")))
                    {
                        sw.Write(txt);
                    }
                }
                tr.Close();
            }
            catch (Exception ex)
            {
                log.Error("Report UnZipFile Exception.", ex);
                throw;
            }
            finally 
            {
                if(fs!=null)
                {
                    fs.Close();
                    fs = null;
                }
                // Runs on both success and failure, so the .zip handle is released before the
                // caller tries to delete it.
                if(gzi!=null)
                {
                    gzi.Close();
                    gzi = null;
                }
                GC.Collect();
                GC.Collect(1);
            }
        }

        /// <summary>
        /// Deletes files directly inside zipedfolder (not subfolders) whose full path contains
        /// ".zip" or ".temp" anywhere. Matching is a substring test, so a name like "a.zipped.txt"
        /// also counts. Each failed delete is logged and the loop continues.
        /// </summary>
        private void DeleteFile(string zipedfolder)
        {
            string[] files = Directory.GetFiles(zipedfolder);
            foreach (string file in files)
            {
                if (file.Contains(".zip")||file.Contains(".temp")) //压缩文件还是删掉先
                {
                    try
                    {
                        System.IO.File.Delete(file);
                    }
                    catch (Exception e)
                    {
                        log.Error("DeleteFile Error.", e);
                    }
                }
            }
        }
        #endregion
    }
}
