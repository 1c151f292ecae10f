/*
 * Fetches a bulk export of campaign objects from Shenma. It starts a bulk job for the given
 * campaign ids, then polls the job's task state with growing waits until the task finishes, fails
 * or the attempts run out. On success it downloads the result to a fixed zip path under the
 * application's startup folder and returns that path in Svalue. Each request goes through a new
 * ShenmaHTTPBase carrying the SEAuthHeader given to the constructor, with a body built as a JSON
 * fragment. In every reply parser here, a header status of 0 or 1 counts as success.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Interface;
using System;
using System.Threading;

namespace SEAPICommons.API.shenma
{
	public class ShenmaBulkJobService : ShenmaBaseService, IBulkJobService
	{
		/// <summary>
		/// Auth header attached to every HTTP request this service sends.
		/// </summary>
		private SEAuthHeader header = null;
		private IAPIInfoService apiInfoService = null;

		public ShenmaBulkJobService(SEAuthHeader seheader)
		{
			header = seheader;
			apiInfoService = new ShenmaAPIInfoService();
		}

		#region IBulkJobService Members

		/// <summary>
		/// 获取搜索引擎报告文件地址，用于AccountGo批处理
		/// </summary>
		public OperResult GetAllStatusReportFile(string[] fileNames, DateTime startTime, DateTime endTime)
		{
			// The strings in fileNames are sent as the campaign ids of the bulk job.
			return getReportStatusFilePath(fileNames);
		}

		public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, bool isdeeplink = false)
		{
			// Returns null without sending any request.
			return null;
		}

		#endregion IBulkJobService Members

		#region bulk job

		public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, long[] planIds, bool isdeeplink = false)
		{
			// Plan ids are converted to strings and sent as campaign ids; null or empty ids become
			// null, which yields an empty campaignIds list in the request.
			string[] planStrIds = transToStrArr(planIds);
			return getReportStatusFilePath(planStrIds);
		}

		private string[] transToStrArr(long[] planIds)
		{
			if (planIds != null && planIds.Length>0)
			{
				int iLength=planIds.Length;
				string[] planStrIds=new string[iLength];
				for (int i = 0; i < iLength; i++)
				{
					planStrIds[i] = planIds[i].ToString();
				}
				return planStrIds;
			}
			else
			{
				return null;
			}
		}

		private OperResult getReportStatusFilePath(string[] planIds)
		{
			OperResult result = new OperResult();

			// Starting the bulk job puts its task id in Svalue; any nonzero code ends the call
			// here with that result.
			result = getAllObjects(planIds);
			if (result.Code != 0)
			{
				return result;
			}

			string taskId = result.Svalue;
			int iNum = 0;
			// Allows up to 60 polls. With the waits from getSleepTime, that is at most 2 +
			// (2+4+…+32) + 43×32 = 1650 seconds, about 27.5 minutes, before giving up.
			int iMax = 60;
			while (iNum< iMax)
			{
				// The wait comes before each poll, so the first state check happens 2 seconds
				// after the job is started.
				Thread.Sleep(getSleepTime(iNum));
				result = getFileState(taskId);
				// Stops on code 0 or FAIL; a PENDING code from a CREATED or STARTED task keeps the
				// loop polling.
				if (result.Code == 0 || result.Code == AGSTATUS.FAIL)
				{
					break;
				}
				// iNum grows only when the loop continues, so a break on the last allowed poll
				// leaves iNum at 59 and is not treated as a timeout.
				iNum++;
				log.Debug(string.Format("isGenerated={0}, iNum={1}", result.Code.ToString(), iNum));
			}

			// Reaching iMax means no poll returned 0 or FAIL; a failure with a fixed message is
			// added and the code is set to FAIL.
			if (iNum == iMax)
			{
				OperFailure failure = new OperFailure();
				failure.FailureMessage = "获取神马下载信息失败";
				result.FailureCollection.Add(failure);
				result.Code = AGSTATUS.FAIL;
				return result;
			}

			if (result.Code == AGSTATUS.SUCESS)
			{
				// The finished task's file id selects the file to fetch. It is saved to the same
				// path under the startup folder on every call, and Svalue is replaced by that
				// path.
				string fileId = result.Svalue;
				string filepath = System.Windows.Forms.Application.StartupPath + "\\BatchData\\local\\shenmafile.zip";
				downloadFile(filepath, fileId);
				result.Svalue = filepath;
			}

			return result;
		}

		/// <summary>
		/// 获取等待时间，以毫秒为单位
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private int getSleepTime(int index)
		{
			// The wait in seconds grows by 2 per attempt, is clamped to the range 2 to 32, and is
			// returned in milliseconds: index 0 gives 2000, 5 gives 10000, and 20 gives 32000.
			int sleepTime = 2 * index ;
			if (sleepTime < 2)
			{
				sleepTime = 2;
			}
			else if (sleepTime > 32)
			{
				sleepTime = 32;
			}

			return sleepTime * 1000;
		}

		/// <summary>
		/// 请求报告文件
		/// </summary>
		/// <param name="seReport"></param>
		/// <returns></returns>
		private OperResult getReport(SEReport seReport)
		{
			// Requests a report built from seReport. On status 0 or 1 the task id comes back in
			// Svalue; otherwise the joined failure messages go to Message. An empty response
			// leaves the result as it was constructed.
			log.Debug("ShenmaBulkJobService--getReport--Start--");
			OperResult result = new OperResult();
			ShenmaHTTPBase sHttp = new ShenmaHTTPBase();
			sHttp.Header = header;
			sHttp.Body = BuildReportRequestJson(seReport);
			string response = sHttp.Post(getReportUrl);
			string msg = "[shenma.getReport] - response=" + response;
			log.Debug(msg);
			log.Debug("ShenmaBulkJobService--getReport--End--");
			if (!string.IsNullOrEmpty(response))
			{
				JObject joResponse = (JObject)JsonConvert.DeserializeObject(response);
				JObject joHeader = (JObject)JsonConvert.DeserializeObject(joResponse["header"].ToString());
				int status = 0;
				int.TryParse(joHeader["status"].ToString(), out status);
				if (status == 0 || status == 1)
				{
					result.Code = AGSTATUS.SUCESS;
					JObject joBody = (JObject)JsonConvert.DeserializeObject(joResponse["body"].ToString());
					result.Svalue = joBody["taskId"].ToString();
				}
				else
				{
					JArray jFailures = (JArray)JsonConvert.DeserializeObject(joHeader["failures"].ToString());
					result.Code = AGSTATUS.FAIL;
					result.Message = GetFailureMessage(jFailures);
				}
			}

			return result;
		}

		private OperResult getAllObjects(string[] planIds)
		{
			// Starts the bulk job. Unlike getReport, a failure takes its message from the header's
			// desc field rather than from the failures array.
			log.Debug("Account--getAllObjects--Start--");
			OperResult result = new OperResult();

			ShenmaHTTPBase sHttp = new ShenmaHTTPBase();
			sHttp.Header = header;
			sHttp.Body = BuildBulkJobRequestJson(planIds);
			string response = sHttp.Post(getAllObjectsUrl);

			string msg = "[shenma.getAllObjects] - response=" + response;
			log.Debug(msg);
			log.Debug("Account--getAllObjects--End--");
			if (!string.IsNullOrEmpty(response))
			{
				JObject joResponse = (JObject)JsonConvert.DeserializeObject(response);
				JObject joHeader = (JObject)JsonConvert.DeserializeObject(joResponse["header"].ToString());

				int status = 0;
				int.TryParse(joHeader["status"].ToString(), out status);
				if (status == 0 || status == 1)
				{
					result.Code = AGSTATUS.SUCESS;
					JObject joBody = (JObject)JsonConvert.DeserializeObject(joResponse["body"].ToString());
					result.Svalue = joBody["taskId"].ToString();
				}
				else
				{
					result.Code = AGSTATUS.FAIL;
					result.Message = joHeader["desc"].ToString();
				}
			}

			return result;
		}

		private OperResult getFileState(string taskId)
		{
			log.Debug("Account--getFileState--Start--");
			OperResult result = new OperResult();
			// Bodies here are bare key/value fragments without outer braces, e.g. "taskId":123,
			// with the id inserted unquoted.
			string body = "\"taskId\":" + taskId;

			ShenmaHTTPBase sHttp = new ShenmaHTTPBase();
			sHttp.Header = header;
			sHttp.Body = body;
			string response = sHttp.Post(getTaskStateUrl);
			string msg = "[shenma.getFileState] - response=" + response;
			log.Debug(msg);
			log.Debug("Account--getFileState--End--");

			if (!string.IsNullOrEmpty(response))
			{
				JObject joResponse = (JObject)JsonConvert.DeserializeObject(response);
				JObject joHeader = (JObject)JsonConvert.DeserializeObject(joResponse["header"].ToString());
				int status = 0;
				int.TryParse(joHeader["status"].ToString(), out status);
				if (status == 0 || status == 1)
				{
					// Header success only means the state query itself worked; the task's own
					// state in the body then decides the code.
					result.Code = AGSTATUS.SUCESS;
					JObject joStatus = (JObject)JsonConvert.DeserializeObject(joResponse["body"].ToString());
					string bodystatus = joStatus["status"].ToString().ToUpper().Trim();
					switch (bodystatus)
					{
						case "CREATED":
						case "STARTED":
							result.Code = AGSTATUS.PENDING;
							break;

						case "FINISHED":
							// Newtonsoft renders a JSON true as "True" with ToString, so the text
							// is upper-cased before it is compared with TRUE.
							if (joStatus["success"].ToString().ToUpper().Trim() == "TRUE")
							{
								result.Code = AGSTATUS.SUCESS;
								result.Svalue = joStatus["fileId"].ToString();
							}
							else
							{
								result.Code = AGSTATUS.FAIL;
							}
							break;

						case "FAILED":
							result.Code = AGSTATUS.FAIL;
							break;

						// Any other task state leaves the SUCESS code set above, with no file id
						// in Svalue.
						default:
							break;
					}
				}
				else
				{
					result.Code = AGSTATUS.FAIL;
					result.Message = joHeader["desc"].ToString();
				}
			}

			return result;
		}

		/// <summary>
		/// Posts the file id and has ShenmaHTTPBase save the downloaded file to filepath.
		/// </summary>
		private OperResult downloadFile(string filepath, string fileId)
		{
			log.Debug("Account--downloadFile--Start--");
			OperResult result = new OperResult();
			string body = "\"fileId\":" + fileId;
			ShenmaHTTPBase sHttp = new ShenmaHTTPBase();
			sHttp.Header = header;
			sHttp.Body = body;
			sHttp.DownloadFile(filepath, downloadFileUrl);

			return result;
		}

		private string BuildBulkJobRequestJson(string[] planIds)
		{
			// Builds the bulkJobRequestType fragment. For example, ids 11 and 12 give
			// "bulkJobRequestType":{"campaignIds":[11,12],"singleFile":0,"format":0,"variableColumns":["quality"],"fileController":0},
			// and null or empty ids give "campaignIds":[]. The ids are inserted unquoted, so they
			// must be numeric text.
			string json = "\"bulkJobRequestType\":{";
			if (planIds != null && planIds.Length > 0)
			{
				json += "\"campaignIds\":[";
				foreach (string planId in planIds)
				{
					json += planId + ",";
				}
				json = json.TrimEnd(new char[] { ',' });
				json += "],";
			}
			else
			{
				json += "\"campaignIds\":[],";
			}

			json += "\"singleFile\":0,";
			json += "\"format\":0,";
			json += "\"variableColumns\":[\"quality\"],";
			json += "\"fileController\":0}";
			
			return json;
		}

		private string BuildReportRequestJson(SEReport seReport)
		{
			// Dates are formatted as quoted yyyy-MM-dd strings; ReportType is inserted unquoted
			// through its ToString.
			string json = "\"startDate\":\"" + seReport.StartDate.ToString("yyyy-MM-dd") + "\"," +
				"\"endDate\":\"" + seReport.EndDate.ToString("yyyy-MM-dd") + "\"," +
				"\"reportType\":" + seReport.ReportType.ToString();
			return json;
		}

		#endregion bulk job
	}
}
