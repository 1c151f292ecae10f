/*
 * Registers a scheduled "common report" task for one account and campaign with the remote
 * task-scheduling web service, and can make its trigger wait on other triggers. The channel type
 * picks the group id, and the report type picks the cron expression, the day count and the name
 * suffix; unsupported report types return before anything is registered. The task and its trigger
 * are created in one call, which returns the new trigger key. Only when a cost trigger key is
 * supplied is that returned key made dependent on the cost trigger and on the first trigger of the
 * first tracking task found for the campaign. Exceptions inside the try block are logged and not
 * rethrown.
 */
using System;
using CustomerReportWebServiceV4.entity;
using FennoRix.Util;
using log4net;
using System.Configuration;
using System.Security.Cryptography;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;

namespace CustomerReportWebServiceV4.operation
{
    public partial class AccountManager
    {
        /**
         * 增加common report的任务配置
         */
        private void AddCommonReportTaskConfig(int reporttype, int dayCount, int channeltype, int cid, int accid, String costPreTri, int channelId) {

            int tag = 31;
            int dayCnt = 1;
            // The account id is joined without a space, so accid 42 with a daily report gives
            // "42Common Report daily".
            String name = accid + "Common Report";

            // sem为1，nms为2
            if (1 == channeltype) {
                tag = Convert.ToInt32(ConfigurationManager.AppSettings["common_report_sem_groupid"]);
            } else {
                tag = Convert.ToInt32(ConfigurationManager.AppSettings["common_report_nms_groupid"]);
            }

            String cronexp = String.Empty;

            // 根据报表的类型设置定时任务时间和任务名
            if (1 == reporttype)
            {
                // 每天
                cronexp = ConfigurationManager.AppSettings["common_report_day_cronexp"];
                dayCnt = 1;
                name += " daily";
            }
            else if(2 == reporttype)
            {
                // 每周
                cronexp = ConfigurationManager.AppSettings["common_report_week_cronexp"];
                dayCnt = 7;
                name += " week";
            }
            else if (3 == reporttype)
            {
                // 每月
                cronexp = ConfigurationManager.AppSettings["common_report_month_cronexp"];
                // The monthly report keeps a day count of 1, like the daily one. Only the weekly
                // types (2 and 5) pass 7.
                dayCnt = 1;
                name += " month";
            }
            else if (5 == reporttype)
            {
                cronexp = ConfigurationManager.AppSettings["common_report_week2_cronexp"];
                dayCnt = 7;
                name += " week2";
            }
            else
            {
                //Error type,do not need to set task.
                return;
            }
            // Reached only for report types 1, 2, 3 and 5; type 4 or any other value has already
            // returned without logging.
            Global.log.Info("reporttype=" + reporttype + "|cronexp=" + cronexp + "|groupid=" + tag + "|channeltype=" + channeltype + "|cid=" + cid + "|accid="+accid);
            String schedStrKey = String.Empty;
            try
            {
                // 添加定时任务
                schedStrKey = ConfigurationManager.AppSettings["TaskSchedWebServiceAddr"].ToString();
                TaskSchedService.TaskSchedWebService taskSchedClient = new TaskSchedService.TaskSchedWebService(schedStrKey);

                TaskSchedService.TaskConfigItem taskitem = new TaskSchedService.TaskConfigItem();
                taskitem.TaskConfKey = new TaskSchedService.SchedKey();
                {
                    taskitem.TaskConfKey.AccId = accid;
                    taskitem.TaskConfKey.Cid = cid;
                }
                taskitem.Jobkey = ConfigurationManager.AppSettings["common_report_jobkey"].ToString();
                // The configured format receives, in order, {0}=cid, {1}=accid, {2}=channeltype,
                // {3}=reporttype, {4}=dayCnt.
                taskitem.ParamStr = String.Format(ConfigurationManager.AppSettings["common_report_parm"], cid, accid, channeltype, reporttype, dayCnt);
                taskitem.RetryCount = 2;
                taskitem.Status = 1;
                taskitem.Timeout = 1800000;
                taskitem.TaskConfKey.Name = name;
                taskitem.TaskConfKey.AppId = Convert.ToInt32(ConfigurationManager.AppSettings["common_report_appid"]); ;
                taskitem.TaskConfKey.GroupId = tag;
                taskitem.CusP1 = ConfigurationManager.AppSettings["common_report_cusp1"].ToString();
                taskitem.CusP2 = ConfigurationManager.AppSettings["common_report_cusp2"].ToString();
                TaskSchedService.TriggerItem triggeritem = new TaskSchedService.TriggerItem();
                triggeritem.Trkey = new TaskSchedService.SchedKey();
                triggeritem.Trkey.Cid = cid;
                triggeritem.Type = 1;
                triggeritem.Cronexp = cronexp;
                triggeritem.Misfireinstruction = 2;
                triggeritem.Status = 1;
                // The trigger runs from the time of registration until the open-ended end date on the
                // next line.
                triggeritem.StartTime = DateTime.Now;
                triggeritem.EndTime = DateTime.MaxValue.Date;
                // Set to 1 exactly when the dependency block below will run, so the flag matches
                // whether dependencies are attempted.
                triggeritem.Dependon = String.IsNullOrEmpty(costPreTri)?0:1;

                triggeritem.Trkey.AppId = Convert.ToInt32(ConfigurationManager.AppSettings["common_report_appid"]);
                triggeritem.Trkey.GroupId = tag;
                triggeritem.Trkey.Name = name;
                // The returned trigger key is the dependent side of both dependencies added below.
                String DepTrKey = taskSchedClient.AddTaskConfWithTriggerAndGetTrkey(taskitem, triggeritem);
                String PreqTrigKey = String.Empty;

                // 添加两条依赖关系
                //--1、依赖消费入库任务
                if (!String.IsNullOrEmpty(costPreTri))
                {
                    TaskSchedService.TriggerDependency TriggerDependency = new TaskSchedService.TriggerDependency();
                    TriggerDependency.PreqTrKey = costPreTri;
                    TriggerDependency.DepTrKey = DepTrKey;
                    TriggerDependency.DepScope = 1;
                    TriggerDependency.TimeoutStrategy = 1;
                    TriggerDependency.Timeout = 0;
                    TriggerDependency.CreateTime = DateTime.Now;
                    TriggerDependency.UpdateTime = DateTime.Now;
                    
                    // A result above zero counts as success. A failure is only logged: the task
                    // stays registered, and the tracking dependency is still attempted.
                    Int32 Ret = taskSchedClient.AddTrigDep(TriggerDependency);
                    String info = String.Empty;
                    if (Ret > 0) info = "添加依赖：依赖该accid的消费入库的任务成功:";
                    else info = "添加依赖：依赖该accid的消费入库的任务失败:";
                    Global.log.Info(info + "PreqTrKey=" + costPreTri + ";DepTrKey=" + DepTrKey + ";CreateTime=" + DateTime.Now);



                    //--2、依赖tracking入库任务
                    int trackingAppid = Convert.ToInt32(ConfigurationManager.AppSettings["tracking_app_id"]);
                    int trackingGroupId = Convert.ToInt32(ConfigurationManager.AppSettings["tracking_group_id"]);
                    // Looks up tracking tasks by the cid as a string and the configured tracking
                    // app and group ids. Only the first match is used.
                    TaskSchedService.TaskConfigItem[] taskItems = taskSchedClient.GetTaskConfigByParam(String.Format("{0}",cid), -1, "", trackingAppid, trackingGroupId, 1, "所有", "所有", 0, 10000);
                    if (null != taskItems && taskItems.Length > 0)
                    {
                        TaskSchedService.TaskConfigItem trackingTaskItem = taskItems[0];
                        //依赖只有一个触发器的任务，故取索引为0的任务配置及触发器。
                        TaskSchedService.TriggerItem[] triggerItems1 = taskSchedClient.GetTriggerByTckey(trackingTaskItem.TaskConfKey.KeyStr);

                        if (null != triggerItems1 && triggerItems1.Length > 0)
                        {
                            // This first trigger key becomes the prerequisite; any further
                            // triggers of the tracking task are ignored.
                            PreqTrigKey = triggerItems1[0].Trkey.KeyStr;
                            TaskSchedService.TriggerDependency trackingDependency = new TaskSchedService.TriggerDependency();
                            trackingDependency.PreqTrKey = PreqTrigKey;
                            trackingDependency.DepTrKey = DepTrKey;
                            trackingDependency.DepScope = 1;
                            trackingDependency.TimeoutStrategy = 1;
                            trackingDependency.Timeout = 0;
                            trackingDependency.CreateTime = DateTime.Now;
                            trackingDependency.UpdateTime = DateTime.Now;

                            // As with the cost dependency, a non-positive result is only logged.
                            Int32 trackingRet = taskSchedClient.AddTrigDep(trackingDependency);
                            String trackingInfo = String.Empty;
                            if (trackingRet > 0) trackingInfo = "添加依赖：依赖该cid的tracking任务成功:";
                            else trackingInfo = "添加依赖：依赖该cid的tracking任务失败:";
                            Global.log.Info(trackingInfo + "PreqTrKey=" + PreqTrigKey + ";DepTrKey=" + DepTrKey + ";CreateTime=" + DateTime.Now);
                        }
                        else
                        {
                            Global.log.Info("添加对tracking的依赖时，GetTriggerByTckey()未查找到结果");
                        }
                
                    }
                    else
                    {
                        Global.log.Info("添加对tracking的依赖时，GetTaskConfigByParam()未查找到结果");
                    }
                
                }
            }
            catch (Exception ex)
            {
                Global.log.Info("常用报表任务添加异常。" + ex.StackTrace);
            }
        }

    }
}
