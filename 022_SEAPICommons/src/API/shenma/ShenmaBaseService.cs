/*
 * Serves as the base for the Shenma API services: it holds the endpoint URLs and helpers that turn
 * the engine's JSON replies into the shared result types. Every URL is built from one host, read
 * from the SEAPI.ShenmaHost app setting when the class is first used, with a built-in default when
 * the setting is absent. A reply is split into a header, read with JavaScriptSerializer, and a
 * body kept as a JObject. Failure arrays become either OperFailure entries that point back at the
 * failed request item by index, or a single joined message string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using System;
using System.Text;
using System.Web.Script.Serialization;

namespace SEAPICommons.API.shenma
{
	public class ShenmaBaseService : BaseService
	{
		protected static readonly string host = System.Configuration.ConfigurationManager.AppSettings["SEAPI.ShenmaHost"] ?? "https://e.sm.cn";

		// account service
		protected static readonly string getAccountUrl = host + "/api/account/getAccount";
		protected static readonly string updateAccountUrl = host + "/api/account/updateAccount";

		// plan service
		protected static readonly string getCampaignByCampaignIdUrl = host + "/api/campaign/getCampaignByCampaignId";

		protected static readonly string getAllPlanUrl = host + "/api/campaign/getAllCampaign";

		protected static readonly string addCampaignUrl = host + "/api/campaign/addCampaign";
		protected static readonly string updateCampaignUrl = host + "/api/campaign/updateCampaign";
		protected static readonly string deleteCampaignUrl = host + "/api/campaign/deleteCampaign";

		// unit service
		protected static readonly string getUnitByIdUrl = host + "/api/adgroup/getAdgroupByAdgroupId";

		protected static readonly string getUnitByPlanUrl = host + "/api/adgroup/getAdgroupByCampaignId";
		protected static readonly string getUnitIdByPlanUrl = host + "/api/adgroup/getAdgroupIdByCampaignId";

		protected static readonly string addUnitUrl = host + "/api/adgroup/addAdgroup";
		protected static readonly string updateUnitUrl = host + "/api/adgroup/updateAdgroup";
		protected static readonly string deleteUnitUrl = host + "/api/adgroup/deleteAdgroup";

		// keyword service
		protected static readonly string getKeywordByIdUrl = host + "/api/keyword/getKeywordByKeywordId";

		protected static readonly string getKeywordByUnitUrl = host + "/api/keyword/getKeywordByAdgroupId";
		protected static readonly string getKeywordIdByUnitUrl = host + "/api/keyword/getKeywordIdByAdgroupId";

		protected static readonly string addKeywordUrl = host + "/api/keyword/addKeyword";
		protected static readonly string updateKeywordUrl = host + "/api/keyword/updateKeyword";
		protected static readonly string deleteKeywordUrl = host + "/api/keyword/deleteKeyword";

		// reoprot service
		protected static readonly string getReportUrl = host + "/api/report/getReport";

		// bulk job service
		protected static readonly string getAllObjectsUrl = host + "/api/bulkJob/getAllObjects";

		/// <summary>
		/// Used after getAllObjects: the bulk job gives a task id, polling the task state with it
		/// yields a file id, and that file id is posted to the download endpoint.
		/// </summary>
		protected static readonly string getTaskStateUrl = host + "/api/task/getTaskState";
		protected static readonly string downloadFileUrl = host + "/api/file/download";

		// Authorization service
		protected static readonly string getAuthorizationRequestUrl = host + "/auth/OAuth2/authorizationRequest";

		/// <summary>
		/// The OAuth2 token endpoints share the same configurable host as the API endpoints.
		/// </summary>
		protected static readonly string getAccessTokenRequestUrl = host + "/auth/OAuth2/accessTokenRequest";
		protected static readonly string refreshAccessTokenUrl = host + "/auth/OAuth2/accessTokenRefresh";

		//creative service
		protected static readonly string addTemplateCreativeUrl = host + "/api/templateCreative/addCreative";
		protected static readonly string updateTemplateCreativeUrl = host + "/api/templateCreative/updateCreative";
		protected static readonly string deleteTemplateCreativeUrl = host + "/api/templateCreative/deleteCreative";

		protected static readonly string getTemplateCreativeUrl = host + "/api/templateCreative/getCreativeByCreativeIds";
		protected static readonly string getTemplateCreativeByAdgroupIdsUrl = host + "/api/templateCreative/getCreativeByAdgroupIds";
		protected static readonly string getTemplateCreativeIdByAdgroupIdsUrl = host + "/api/templateCreative/getCreativeIdByAdgroupIds";

		protected static readonly string uploadImageFileUrl = host + "/api/templateCreative/uploadImageFiles";
		protected static readonly string getAndroidAppsUrl = host + "/api/templateCreative/getAndroidApps";
		protected static readonly string getIosAppByAppIdUrl = host + "/api/templateCreative/getIosAppByAppId";

		/// <summary>
		/// get object(s) from Json Response
		/// </summary>
		/// <param name="json">Json string</param>
		/// <returns></returns>
		protected ShenmaResponse getResponseObjByJson(string json)
		{
			// The response is created up front so every path returns a non-null object; null or
			// empty JSON returns it with nothing filled in.
			ShenmaResponse response = new ShenmaResponse();
			if (string.IsNullOrEmpty(json))
			{
				return response;
			}

			try
			{
				ShenmaHeader header = new ShenmaHeader();
				JavaScriptSerializer serializer = new JavaScriptSerializer();
				// JavaScriptSerializer limits input length by default; raising the limit to
				// Int32.MaxValue lets large headers deserialize.
				serializer.MaxJsonLength = Int32.MaxValue;
				JObject jResponse = (JObject)JsonConvert.DeserializeObject(json);
				// A missing header or body key makes the JObject indexer return null and ToString
				// throw. The catch logs that, and the response comes back with only the parts set
				// before the failure.
				header = serializer.Deserialize<ShenmaHeader>(jResponse["header"].ToString());
				response.header = header;
				// An empty body leaves response.body unset; otherwise the body text is parsed
				// again into its own JObject.
				if (!string.IsNullOrEmpty(jResponse["body"].ToString()))
				{
					JObject jBody = (JObject)JsonConvert.DeserializeObject(jResponse["body"].ToString());
					response.body = jBody;
				}
			}
			catch (Exception ex)
			{
				log.Error(ex.Message, ex);
			}

			return response;
		}


		/// <summary>
		/// TransStringArrayToJson
		/// </summary>
		/// <param name="ss"></param>
		/// <returns></returns>
		protected string TransStringArrayToJson(string[] ss)
		{
			// Builds a JSON array of quoted strings by concatenation, e.g. {"a","b"} gives
			// ["a","b"]; null or empty input gives [].
			string jsonStr = "[";
			if (ss != null && ss.Length > 0)
			{
				for (int i = 0; i < ss.Length; i++)
				{
					jsonStr += "\"" + ss[i].ToString() + "\",";
				}
				// Removes the comma left after the last element.
				jsonStr = jsonStr.TrimEnd(new char[] { ',' });
			}
			jsonStr += "]";
			return jsonStr;
		}

		/// <summary>
		/// TransJsonToStringArray
		/// </summary>
		/// <param name="jsonString"></param>
		/// <returns></returns>
		protected string[] TransJsonToStringArray(string jsonString)
		{
			string[] strArray = null;
			// The text must parse to a JSON array, otherwise the cast throws. An empty array
			// returns null rather than an empty array. Each element becomes its ToString text, so
			// a string element comes out without quotes.
			JArray jarray = (JArray)JsonConvert.DeserializeObject(jsonString);
			if (jarray.Count > 0)
			{
				strArray = new string[jarray.Count];
				for (int i = 0; i < jarray.Count; i++)
				{
					strArray[i] = jarray[i].ToString();
				}
			}

			return strArray;
		}

		/// <summary>
		/// get The Failures
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="jFailures"></param>
		/// <param name="arrayObj"></param>
		/// <returns></returns>
		protected OperFailureCollection GetFailures<T>(JArray jFailures, T[] arrayObj)
		{
			// Turns each failure entry into an OperFailure carrying its code, its message, the
			// index of the request item it names and that item itself; an empty array gives an
			// empty collection.
			OperFailureCollection collection = new OperFailureCollection();

			if (jFailures.Count > 0)
			{
				for (int i = 0; i < jFailures.Count; i++)
				{
					OperFailure failure = new OperFailure();
					failure.FailureCode = jFailures[i]["code"].ToString();
					failure.FailureMessage = jFailures[i]["message"].ToString();
					// The failure content names the request item by index; that index selects the
					// failed object from arrayObj. A failure of the whole call (e.g. a bad token)
					// names no item.
					int index = GetFailIndex(jFailures[i]["content"].ToString());
					failure.FailurePosition = index;
					// arrayObj must be the array that was sent, in the same order, so that the
					// index parsed from the failure lands on the item that failed.
					failure.FailureObj = index >= 0 ? (object)arrayObj[index] : null;
					collection.Add(failure);
				}
			}

			return collection;
		}

		/// <summary>
		/// GetFailIndex
		/// </summary>
		/// <param name="failContent"></param>
		/// <returns></returns>
		public int GetFailIndex(string failContent)
		{
			// Takes the second '.'-separated part of the content and parses the text between its
			// '[' and its last character. For example, "req.keywordTypes[3]" gives 3, and
			// "req.keywordTypes[3].keyword" also gives 3 because only the second part is read.
			// Content without a '.', a non-integer between the brackets, or any exception (null or
			// empty parts included) gives -1.
			int iIndex = -1;
			try
			{
				string[] Strs = failContent.Split('.');
				if (Strs.Length >= 2)
				{
					string NameOrMob = Strs[1];
					int iPos = NameOrMob.IndexOf("[");
					string post = NameOrMob.Substring(iPos + 1);
					string strNum = post.Substring(0, post.Length - 1);
					int num = -1;
					if (Int32.TryParse(strNum, out num))
					{
						iIndex = num;
					}
				}
			}
			catch (Exception)
			{
			}

			return iIndex;
		}

		/// <summary>
		/// Joins every failure message with the full-width '；' and trims the trailing one; an empty
		/// array gives an empty string. Unlike the GetFailures overload below, it keeps repeated
		/// messages.
		/// </summary>
		protected string GetFailureMessage(JArray jFailures)
		{
			string message = string.Empty;
			if (jFailures.Count > 0)
			{
				for (int i = 0; i < jFailures.Count; i++)
				{
					message += jFailures[i]["message"].ToString() + "；";
				}
			}

			return message.TrimEnd(new char[] { '；' });
		}

		/// <summary>
		/// Collects distinct failure messages, each followed by an ASCII ';' that stays at the end,
		/// e.g. messages A, B, A give "A;B;". code ends as the last entry's code and stays empty
		/// when jFailures is null or empty.
		/// </summary>
		protected string GetFailures(JArray jFailures, out string code)
		{
			StringBuilder message = new StringBuilder();
			code = string.Empty;
			if (jFailures != null && jFailures.Count > 0)
			{
				foreach (JToken jToken in jFailures)
				{
					code = jToken["code"].ToString();
					string tempStr = jToken["message"].ToString();
					// Contains is a substring test on the text built so far, so a message that
					// appears inside an earlier one is also skipped.
					if (!message.ToString().Contains(tempStr))
					{
						message.Append(tempStr).Append(";");
					}
				}
			}
			return message.ToString();
		}
	}
}
