/*
 * Registers one scheduled job for an account with a remote task-scheduling web service and returns
 * the trigger key that the service sends back. taskConfigAdd reads the service address and a block
 * of appSettings entries, chosen by reportId, mediaId, channelid and taskType. It copies them into
 * a TaskConfigItem and a matching TriggerItem, then sends both in a single
 * AddTaskConfWithTriggerAndGetTrkey call. In nearly every branch the config and the trigger get
 * the same name, app id and group id, so the pair is keyed alike on the scheduler. Every exception
 * is logged through Global.log and swallowed, so a caller sees an empty string instead of an
 * exception.
 */
using log4net;
using System;
using System.Threading;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

namespace CustomerReportWebServiceV4.operation
{
	public partial class AccountManager
	{
		/// <summary>
		/// Builds the scheduler config and trigger for one account and returns the trigger key
		/// string, or string.Empty if reading the address, building the proxy or calling the
		/// service throws. The result depends on four nested choices in this order: reportId (1 or
		/// 2) picks the setting family, mediaId picks the prefix, channelid splits some media, and
		/// taskType picks the download block (1) or the to-database block (other values). A
		/// combination with no matching branch is still sent, with only the cid and accid keys
		/// filled.
		/// </summary>
		private string taskConfigAdd(int cid, int accid, int mediaId, int channelid, int reportId, int taskType)
		{
			// Stays empty unless the service call at the end returns normally, so every failure
			// path returns "".
			string trkey = string.Empty;
			// Logs all six inputs before any branching, so a log line exists even when the
			// settings or the service call fail later.
			Global.log.Info("cid=" + cid + ",accid=" + accid + ",mediaid=" + mediaId + ",channelid=" + channelid + ",reportid=" + reportId + ",tasktype=" + taskType);
			// mediaName is only used as the third argument to the to-database ParamStr formats;
			// any mediaId not matched below leaves it as "", which then formats as an empty
			// segment.
			string mediaName = "";
			// This chain maps mediaId to the lowercase name passed into ParamStr. mediaId 10 has a
			// scheduling branch below but no name here, and its to-database formats do not take
			// mediaName.
			if (mediaId == 1)
			{
				mediaName = "baidu";
			}
			else if (mediaId == 2)
			{
				mediaName = "google";
			}
			else if (mediaId == 3)
			{
				mediaName = "sogou";
			}
			else if (mediaId == CustomerReportWebServiceV4.entity.Constants.ADX_MEDIA_ID)
			{
				// The ADX_MEDIA_ID check comes after 1, 2 and 3, so if that constant ever equalled
				// one of them, the earlier branch would win in both this chain and the ones below.
				mediaName = "adx";
			}
			// Declared outside the try so the outer catch can include the address in its error
			// log, even when failure happens after it was read.
			string serviceAddr = string.Empty;
			try
			{
				// AppSettings returns null for a missing key, so calling ToString on it throws.
				// The outer catch handles that exception, and the method returns "" without
				// building anything.
				serviceAddr = System.Configuration.ConfigurationManager.AppSettings["TaskSchedWebServiceAddr"].ToString();
				// The proxy is built with the configured address, so each call to this method
				// creates its own client for that endpoint.
				CustomerReportWebServiceV4.TaskSchedService.TaskSchedWebService taskSchedWebService = new CustomerReportWebServiceV4.TaskSchedService.TaskSchedWebService(serviceAddr);
				// The key objects are created before any branch runs because every branch writes
				// into TaskConfKey and Trkey fields; without these lines the first assignment in a
				// branch would throw a NullReferenceException.
				CustomerReportWebServiceV4.TaskSchedService.TaskConfigItem taskConfigItem = new CustomerReportWebServiceV4.TaskSchedService.TaskConfigItem();
				taskConfigItem.TaskConfKey = new CustomerReportWebServiceV4.TaskSchedService.SchedKey();
				CustomerReportWebServiceV4.TaskSchedService.TriggerItem triggerItem = new CustomerReportWebServiceV4.TaskSchedService.TriggerItem();
				triggerItem.Trkey = new CustomerReportWebServiceV4.TaskSchedService.SchedKey();
				// Trkey.Cid and TaskConfKey.AccId are set before the inner try, so they are
				// present even when building the rest of the item fails. TaskConfKey.Cid is set
				// later, after the inner catch.
				triggerItem.Trkey.Cid = cid;
				taskConfigItem.TaskConfKey.AccId = accid;
				// The inner try lets a bad setting, such as a non-numeric app id or a format
				// string with too many placeholders, be logged while the service call is still
				// attempted with whatever fields were filled before the throw.
				try
				{
					// reportId 1 uses the settings whose keys contain "status"; reportId 2, below,
					// uses the "cost" keys. Any other reportId skips both blocks and leaves all
					// schedule fields at their defaults.
					if (reportId == 1)
					{
						// RetryCount, Status and Timeout are the same fixed values for every
						// reportId 1 task, whatever the media or task type; the reportId 2 block
						// sets identical values.
						taskConfigItem.RetryCount = 2;
						taskConfigItem.Status = 1;
						taskConfigItem.Timeout = 1800000;
						// The trigger's Type, Misfireinstruction and Status are likewise fixed
						// here and in the reportId 2 block; only the cron expression and key come
						// from settings.
						triggerItem.Type = 1;
						triggerItem.Misfireinstruction = 2;
						triggerItem.Status = 1;
						// StartTime is the moment of this call and EndTime is DateTime.MaxValue,
						// so the trigger has no end date from this side.
						triggerItem.StartTime = DateTime.Now;
						triggerItem.EndTime = DateTime.MaxValue;
						// Dependon is 0 only for taskType 1. Any other taskType gives 1; for
						// example taskType 2 gives 1, and so does taskType 7, even where no branch
						// below fills in the rest of the item.
						triggerItem.Dependon = ((taskType == 1) ? 0 : 1);
						// For mediaId 1, only channelid 3 and channelid 1 are handled. Any other
						// channelid leaves name, ids, job key, params and cron unset, but the
						// request is still sent.
						if (mediaId == 1)
						{
							// channelid 3 reads keys with an "nms" segment, and channelid 1 reads
							// keys with a "sem" segment.
							if (channelid == 3)
							{
								// taskType 1 selects the "download" settings. Every other value
								// falls to the else and selects the "todb" settings, so an
								// unexpected taskType is treated as a to-database task.
								if (taskType == 1)
								{
									// The name is accid followed by a fixed suffix through
									// int-to-string concatenation, so accid 123 gives "123"
									// followed directly by the suffix with no separator. The same
									// string goes to Trkey.Name so config and trigger pair up by
									// name.
									taskConfigItem.TaskConfKey.Name = accid + "Baidu Nms Status";
									// Convert.ToInt32 on a missing key (null) yields 0; a
									// non-numeric value throws a FormatException, which the inner
									// catch logs, leaving the later fields of this branch unset.
									taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_download_appid"]);
									taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_download_groupid"]);
									// CusP1, CusP2 and Jobkey are passed through as raw setting
									// strings; a missing key leaves them null, which the logging
									// after the inner catch prints as empty.
									taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_download_cusp1"];
									taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_download_cusp2"];
									taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_download_jobkey"];
									// The download format receives only cid and accid as {0} and
									// {1}. For example, a setting of "{0},{1}" with cid 5 and
									// accid 123 gives "5,123"; a {2} in this setting would throw a
									// FormatException because no third argument is supplied.
									taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_download_parm"], cid, accid);
									triggerItem.Trkey.Name = accid + "Baidu Nms Status";
									// The trigger key reads the same appid and groupid settings
									// again instead of copying from TaskConfKey, so both keys stay
									// identical only while these lines name the same setting keys.
									triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_download_appid"]);
									triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_download_groupid"]);
									// The cron expression is copied unchanged from settings; this
									// method does not validate it, so any check on it happens in
									// the scheduler service.
									triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_download_cronexp"];
								}
								else
								{
									// To-database tasks use a separate set of settings and a
									// different name suffix from the download task, so both tasks
									// for the same account can coexist under different names.
									taskConfigItem.TaskConfKey.Name = accid + "网盟状态入库";
									taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_todb_appid"]);
									taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_todb_groupid"]);
									taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_todb_cusp1"];
									taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_todb_cusp2"];
									taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_todb_jobkey"];
									// To-database formats get a third argument, mediaName. With
									// cid 5, accid 123 and mediaId 1, a setting of "{0},{1},{2}"
									// would yield "5,123,baidu".
									taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_todb_parm"], cid, accid, mediaName);
									triggerItem.Trkey.Name = accid + "网盟状态入库";
									triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_todb_appid"]);
									triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_todb_groupid"]);
									triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_status_todb_cronexp"];
								}
							}
							else if (channelid == 1)
							{
								// channelid 1 follows the same download versus to-database split
								// as channelid 3, reading the "sem" setting keys instead.
								if (taskType == 1)
								{
									taskConfigItem.TaskConfKey.Name = accid + "Baidu Status";
									taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_download_appid"]);
									taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_download_groupid"]);
									taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_download_cusp1"];
									taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_download_cusp2"];
									taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_download_jobkey"];
									taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_download_parm"], cid, accid);
									triggerItem.Trkey.Name = accid + "Baidu Status";
									triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_download_appid"]);
									triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_download_groupid"]);
									triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_download_cronexp"];
								}
								else
								{
									// In this to-database branch the config name suffix is the
									// shared "StatusToDB" text. The value is still unique per
									// account because accid is its prefix.
									taskConfigItem.TaskConfKey.Name = accid + "StatusToDB";
									taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_todb_appid"]);
									taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_todb_groupid"]);
									taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_todb_cusp1"];
									taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_todb_cusp2"];
									taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_todb_jobkey"];
									taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_todb_parm"], cid, accid, mediaName);
									triggerItem.Trkey.Name = accid + "Baidu Status";
									triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_todb_appid"]);
									triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_todb_groupid"]);
									triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_status_todb_cronexp"];
								}
							}
						}
						else if (mediaId == 2)
						{
							// For mediaId 2, channelid 26 reads the "nms" settings. Every other
							// channelid, including 0 and negative values, reads the "sem"
							// settings, so unlike mediaId 1 this media always fills a branch.
							if (channelid != 26)
							{
								// taskType 1 downloads and everything else goes to the database,
								// the same split as in the mediaId 1 branches.
								if (taskType == 1)
								{
									taskConfigItem.TaskConfKey.Name = accid + "Google Status";
									taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_sem_status_download_appid"]);
									taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_sem_status_download_groupid"]);
									taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["google_sem_status_download_cusp1"];
									taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["google_sem_status_download_cusp2"];
									taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["google_sem_status_download_jobkey"];
									taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["google_sem_status_download_parm"], cid, accid);
									triggerItem.Trkey.Name = accid + "Google Status";
									triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_sem_status_download_appid"]);
									triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_sem_status_download_groupid"]);
									triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["google_sem_status_download_cronexp"];
								}
								else
								{
									taskConfigItem.TaskConfKey.Name = accid + "StatusToDB";
									taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_sem_status_todb_appid"]);
									taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_sem_status_todb_groupid"]);
									taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["google_sem_status_todb_cusp1"];
									taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["google_sem_status_todb_cusp2"];
									taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["google_sem_status_todb_jobkey"];
									// As in the other to-database branches, mediaName is appended
									// as the third format argument; for mediaId 2 it is "google".
									taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["google_sem_status_todb_parm"], cid, accid, mediaName);
									triggerItem.Trkey.Name = accid + "StatusToDB";
									triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_sem_status_todb_appid"]);
									triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_sem_status_todb_groupid"]);
									triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["google_sem_status_todb_cronexp"];
								}
							}
							else if (channelid == 26)
							{
								// The channelid 26 branch mirrors the one above, reading the "nms"
								// keys for both the download and to-database cases.
								if (taskType == 1)
								{
									taskConfigItem.TaskConfKey.Name = accid + "Google Nms Status";
									taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_nms_status_download_appid"]);
									taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_nms_status_download_groupid"]);
									taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["google_nms_status_download_cusp1"];
									taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["google_nms_status_download_cusp2"];
									taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["google_nms_status_download_jobkey"];
									taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["google_nms_status_download_parm"], cid, accid);
									triggerItem.Trkey.Name = accid + "Google Nms Status";
									triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_nms_status_download_appid"]);
									triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_nms_status_download_groupid"]);
									triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["google_nms_status_download_cronexp"];
								}
								else
								{
									taskConfigItem.TaskConfKey.Name = accid + "StatusToDB";
									taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_nms_status_todb_appid"]);
									taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_nms_status_todb_groupid"]);
									taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["google_nms_status_todb_cusp1"];
									taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["google_nms_status_todb_cusp2"];
									taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["google_nms_status_todb_jobkey"];
									taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["google_nms_status_todb_parm"], cid, accid, mediaName);
									triggerItem.Trkey.Name = accid + "StatusToDB";
									triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_nms_status_todb_appid"]);
									triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_nms_status_todb_groupid"]);
									triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["google_nms_status_todb_cronexp"];
								}
							}
						}
						else if (mediaId == 3)
						{
							// mediaId 3 does not look at channelid at all; every channel for this
							// media reads the "sem" settings.
							if (taskType == 1)
							{
								taskConfigItem.TaskConfKey.Name = accid + "Sogou Status";
								taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_download_appid"]);
								taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_download_groupid"]);
								taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_download_cusp1"];
								taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_download_cusp2"];
								taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_download_jobkey"];
								taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_download_parm"], cid, accid);
								triggerItem.Trkey.Name = accid + "Sogou Status";
								triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_download_appid"]);
								triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_download_groupid"]);
								triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_download_cronexp"];
							}
							else
							{
								taskConfigItem.TaskConfKey.Name = accid + "StatusToDB";
								taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_todb_appid"]);
								taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_todb_groupid"]);
								taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_todb_cusp1"];
								taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_todb_cusp2"];
								taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_todb_jobkey"];
								// mediaName here is "sogou", passed as format argument {2}.
								taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_todb_parm"], cid, accid, mediaName);
								triggerItem.Trkey.Name = accid + "StatusToDB";
								triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_todb_appid"]);
								triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_todb_groupid"]);
								triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_status_todb_cronexp"];
							}
						}
						else if (mediaId == CustomerReportWebServiceV4.entity.Constants.ADX_MEDIA_ID)
						{
							// The ADX_MEDIA_ID branch also ignores channelid and reads the
							// "adx_nms" settings for both task types.
							if (taskType == 1)
							{
								taskConfigItem.TaskConfKey.Name = accid + "Adx Status";
								taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_download_appid"]);
								taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_download_groupid"]);
								taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_download_cusp1"];
								taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_download_cusp2"];
								taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_download_jobkey"];
								taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_download_parm"], cid, accid);
								triggerItem.Trkey.Name = accid + "Adx Status";
								triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_download_appid"]);
								triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_download_groupid"]);
								triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_download_cronexp"];
							}
							else
							{
								taskConfigItem.TaskConfKey.Name = accid + "StatusToDB";
								taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_todb_appid"]);
								taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_todb_groupid"]);
								taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_todb_cusp1"];
								taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_todb_cusp2"];
								taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_todb_jobkey"];
								// mediaName is "adx" only when mediaId equals ADX_MEDIA_ID, which
								// is the only way to reach this branch, so {2} always gets that
								// text here.
								taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_todb_parm"], cid, accid, mediaName);
								triggerItem.Trkey.Name = accid + "StatusToDB";
								triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_todb_appid"]);
								triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_todb_groupid"]);
								triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["adx_nms_status_todb_cronexp"];
							}
						}
						else if (mediaId == 10)
						{
							// mediaId 10 tests taskType 1 and taskType 2 explicitly. Any other
							// taskType leaves the item unfilled, even though Dependon above was
							// already set to 1.
							if (taskType == 1)
							{
								taskConfigItem.TaskConfKey.Name = accid + "Qihoo Status";
								taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_download_appid"]);
								taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_download_groupid"]);
								taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_download_cusp1"];
								taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_download_cusp2"];
								taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_download_jobkey"];
								taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_download_parm"], cid, accid);
								triggerItem.Trkey.Name = accid + "Qihoo Status";
								triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_download_appid"]);
								triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_download_groupid"]);
								triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_download_cronexp"];
							}
							else if (taskType == 2)
							{
								// Unlike the other media, mediaId 10 gets no entry in the
								// mediaName chain at the top.
								taskConfigItem.TaskConfKey.Name = accid + "StatusToDB";
								taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_todb_appid"]);
								taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_todb_groupid"]);
								taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_todb_cusp1"];
								taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_todb_cusp2"];
								taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_todb_jobkey"];
								// This to-database format gets only cid and accid, so the setting
								// must not use {2}; mediaName would be "" for this media anyway.
								taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_todb_parm"], cid, accid);
								triggerItem.Trkey.Name = accid + "StatusToDB";
								triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_todb_appid"]);
								triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_todb_groupid"]);
								triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_status_todb_cronexp"];
							}
						}
					}
					else if (reportId == 2)
					{
						// The reportId 2 block repeats the fixed retry, status, timeout and
						// trigger values from reportId 1. Only the "cost" settings keys and the
						// name suffixes differ.
						taskConfigItem.RetryCount = 2;
						taskConfigItem.Status = 1;
						taskConfigItem.Timeout = 1800000;
						triggerItem.Type = 1;
						triggerItem.Misfireinstruction = 2;
						triggerItem.Status = 1;
						triggerItem.StartTime = DateTime.Now;
						triggerItem.EndTime = DateTime.MaxValue;
						// Dependon is worked out the same way as for reportId 1: 0 for taskType 1
						// and 1 otherwise.
						triggerItem.Dependon = ((taskType == 1) ? 0 : 1);
						// As in reportId 1, mediaId 1 handles only channelid 3 ("nms") and
						// channelid 1 ("sem"); other channels send an unfilled item.
						if (mediaId == 1)
						{
							if (channelid == 3)
							{
								if (taskType == 1)
								{
									// The download task for this channel is named accid plus a
									// fixed suffix and reads the "cost_download" settings for the
									// key, parameters and cron.
									taskConfigItem.TaskConfKey.Name = accid + "Baidu Nms Daily";
									taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_download_appid"]);
									taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_download_groupid"]);
									taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_download_cusp1"];
									taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_download_cusp2"];
									taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_download_jobkey"];
									taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_download_parm"], cid, accid);
									triggerItem.Trkey.Name = accid + "Baidu Nms Daily";
									triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_download_appid"]);
									triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_download_groupid"]);
									triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_download_cronexp"];
								}
								else
								{
									// The to-database cost task uses its own non-ASCII suffix, so
									// it does not share a name with the status to-database task
									// above for the same account.
									taskConfigItem.TaskConfKey.Name = accid + "网盟消费入库";
									taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_todb_appid"]);
									taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_todb_groupid"]);
									taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_todb_cusp1"];
									taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_todb_cusp2"];
									taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_todb_jobkey"];
									taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_todb_parm"], cid, accid, mediaName);
									triggerItem.Trkey.Name = accid + "网盟消费入库";
									triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_todb_appid"]);
									triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_todb_groupid"]);
									triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["baidu_nms_cost_todb_cronexp"];
								}
							}
							else if (channelid == 1)
							{
								// channelid 1 cost tasks read the "baidu_sem_cost" settings and
								// use the same taskType 1 versus other-value split.
								if (taskType == 1)
								{
									taskConfigItem.TaskConfKey.Name = accid + "Baidu DailyReport";
									taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_download_appid"]);
									taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_download_groupid"]);
									taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_download_cusp1"];
									taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_download_cusp2"];
									taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_download_jobkey"];
									taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_download_parm"], cid, accid);
									triggerItem.Trkey.Name = accid + "Baidu DailyReport";
									triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_download_appid"]);
									triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_download_groupid"]);
									triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_download_cronexp"];
								}
								else
								{
									// "DailyReportToDB" is the shared to-database suffix for
									// reportId 2 in most media, as "StatusToDB" is for reportId 1.
									taskConfigItem.TaskConfKey.Name = accid + "DailyReportToDB";
									taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_todb_appid"]);
									taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_todb_groupid"]);
									taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_todb_cusp1"];
									taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_todb_cusp2"];
									taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_todb_jobkey"];
									taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_todb_parm"], cid, accid, mediaName);
									triggerItem.Trkey.Name = accid + "DailyReportToDB";
									triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_todb_appid"]);
									triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_todb_groupid"]);
									triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["baidu_sem_cost_todb_cronexp"];
								}
							}
						}
						else if (mediaId == 2)
						{
							// For mediaId 2 under reportId 2, both channel branches set fields
							// only when taskType is 2. taskType 1 or any other value sends an item
							// with no name, ids, params or cron.
							if (channelid != 26)
							{
								// Only the to-database cost settings are read for the non-26
								// channels; there is no matching download block in this method.
								if (taskType == 2)
								{
									taskConfigItem.TaskConfKey.Name = accid + "DailyReportToDB";
									taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_sem_cost_todb_appid"]);
									taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_sem_cost_todb_groupid"]);
									taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["google_sem_cost_todb_cusp1"];
									taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["google_sem_cost_todb_cusp2"];
									taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["google_sem_cost_todb_jobkey"];
									taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["google_sem_cost_todb_parm"], cid, accid, mediaName);
									triggerItem.Trkey.Name = accid + "DailyReportToDB";
									triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_sem_cost_todb_appid"]);
									triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_sem_cost_todb_groupid"]);
									triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["google_sem_cost_todb_cronexp"];
								}
							}
							else if (channelid == 26)
							{
								// channelid 26 also has only a to-database branch, reading the
								// "google_nms_cost_todb" settings.
								if (taskType == 2)
								{
									taskConfigItem.TaskConfKey.Name = accid + "DailyReportToDB";
									taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_nms_cost_todb_appid"]);
									taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_nms_cost_todb_groupid"]);
									taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["google_nms_cost_todb_cusp1"];
									taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["google_nms_cost_todb_cusp2"];
									taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["google_nms_cost_todb_jobkey"];
									taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["google_nms_cost_todb_parm"], cid, accid, mediaName);
									triggerItem.Trkey.Name = accid + "DailyReportToDB";
									triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_nms_cost_todb_appid"]);
									triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["google_nms_cost_todb_groupid"]);
									triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["google_nms_cost_todb_cronexp"];
								}
							}
						}
						else if (mediaId == 3)
						{
							// mediaId 3 cost tasks ignore channelid and split on taskType 1 versus
							// everything else, as the status tasks do.
							if (taskType == 1)
							{
								// The name here is lowercase text after accid, so it differs in
								// case from the status name for the same account.
								taskConfigItem.TaskConfKey.Name = accid + "sogou dailyreport";
								taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_download_appid"]);
								taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_download_groupid"]);
								taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_download_cusp1"];
								taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_download_cusp2"];
								taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_download_jobkey"];
								taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_download_parm"], cid, accid);
								triggerItem.Trkey.Name = accid + "sogou dailyreport";
								triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_download_appid"]);
								triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_download_groupid"]);
								triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_download_cronexp"];
							}
							else
							{
								taskConfigItem.TaskConfKey.Name = accid + "DailyReportToDB";
								taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_todb_appid"]);
								taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_todb_groupid"]);
								taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_todb_cusp1"];
								taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_todb_cusp2"];
								taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_todb_jobkey"];
								taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_todb_parm"], cid, accid, mediaName);
								triggerItem.Trkey.Name = accid + "DailyReportToDB";
								triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_todb_appid"]);
								triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_todb_groupid"]);
								triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["sogou_sem_cost_todb_cronexp"];
							}
						}
						else if (mediaId == CustomerReportWebServiceV4.entity.Constants.ADX_MEDIA_ID)
						{
							// The ADX_MEDIA_ID cost branch reads the "adx_nms_cost" settings, with
							// the same taskType split as mediaId 3.
							if (taskType == 1)
							{
								taskConfigItem.TaskConfKey.Name = accid + "adx dailyreport";
								taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_download_appid"]);
								taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_download_groupid"]);
								taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_download_cusp1"];
								taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_download_cusp2"];
								taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_download_jobkey"];
								taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_download_parm"], cid, accid);
								triggerItem.Trkey.Name = accid + "adx dailyreport";
								triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_download_appid"]);
								triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_download_groupid"]);
								triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_download_cronexp"];
							}
							else
							{
								taskConfigItem.TaskConfKey.Name = accid + "DailyReportToDB";
								taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_todb_appid"]);
								taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_todb_groupid"]);
								taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_todb_cusp1"];
								taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_todb_cusp2"];
								taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_todb_jobkey"];
								taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_todb_parm"], cid, accid, mediaName);
								triggerItem.Trkey.Name = accid + "DailyReportToDB";
								triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_todb_appid"]);
								triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_todb_groupid"]);
								triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["adx_nms_cost_todb_cronexp"];
							}
						}
						else if (mediaId == 10)
						{
							// Like its reportId 1 branch, mediaId 10 fills the item only for
							// taskType 1 or 2.
							if (taskType == 1)
							{
								taskConfigItem.TaskConfKey.Name = accid + "Qihoo DailyReport";
								taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_download_appid"]);
								taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_download_groupid"]);
								taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_download_cusp1"];
								taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_download_cusp2"];
								taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_download_jobkey"];
								taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_download_parm"], cid, accid);
								triggerItem.Trkey.Name = accid + "Qihoo DailyReport";
								triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_download_appid"]);
								triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_download_groupid"]);
								triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_download_cronexp"];
							}
							else if (taskType == 2)
							{
								taskConfigItem.TaskConfKey.Name = accid + "DailyReportToDB";
								taskConfigItem.TaskConfKey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_todb_appid"]);
								taskConfigItem.TaskConfKey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_todb_groupid"]);
								taskConfigItem.CusP1 = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_todb_cusp1"];
								taskConfigItem.CusP2 = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_todb_cusp2"];
								taskConfigItem.Jobkey = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_todb_jobkey"];
								// As for status, this to-database format receives only cid and
								// accid, without mediaName.
								taskConfigItem.ParamStr = string.Format(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_todb_parm"], cid, accid);
								triggerItem.Trkey.Name = accid + "DailyReportToDB";
								triggerItem.Trkey.AppId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_todb_appid"]);
								triggerItem.Trkey.GroupId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_todb_groupid"]);
								triggerItem.Cronexp = System.Configuration.ConfigurationManager.AppSettings["qihoo_sem_cost_todb_cronexp"];
							}
						}
					}
				}
				catch (Exception exc)
				{
					// A failure while reading settings or formatting is logged at Info level
					// together with the exception, then execution continues, so a partly filled
					// item may still be sent to the scheduler.
					Global.log.Info("reportId=", exc);
				}
				// ParamStr is logged after the branch, so a null here shows that no branch matched
				// or that building failed before ParamStr was set.
				Global.log.Info("taskconf.ParamStr=" + taskConfigItem.ParamStr);
				// TaskConfKey.Cid is set only after the inner try, so it is present even if
				// building failed. Trkey.Cid was set earlier, and config and trigger both carry
				// cid.
				taskConfigItem.TaskConfKey.Cid = cid;
				// CusP1 and CusP2 are logged in full, and log output shows exactly what will be
				// sent to the scheduler.
				Global.log.Info("CusP1=" + taskConfigItem.CusP1);
				Global.log.Info("CusP2=" + taskConfigItem.CusP2);
				try
				{
					// One call sends both objects; the returned string becomes the method result.
					// If this call throws, trkey keeps its empty default.
					trkey = taskSchedWebService.AddTaskConfWithTriggerAndGetTrkey(taskConfigItem, triggerItem);
				}
				catch (Exception exc2)
				{
					// A failing service call is logged at Info level and swallowed, so the method
					// returns "" instead of surfacing the error.
					Global.log.Info("taskSched.AddTaskConfWithTrigger=", exc2);
				}
			}
			catch (Exception ex)
			{
				// The outer catch handles failures before the inner blocks, such as a missing
				// TaskSchedWebServiceAddr setting or a proxy that cannot be built. It logs at
				// Error level with the managed thread id and the address read so far.
				Global.log.Error("ThreadId=" + Thread.CurrentThread.ManagedThreadId + "请求TaskSchedWebService抛出异常serviceAddr=" + serviceAddr, ex);
			}
			// Returns the key from the service, or "" on any path where the service call did not
			// return.
			return trkey;
		}
	}
}
