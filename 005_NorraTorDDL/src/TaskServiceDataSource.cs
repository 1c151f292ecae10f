/*
 * Wraps each operation of the task web service in a method that opens a new proxy, fills in the
 * current user's credentials and turns any exception into a logged error plus a fallback value.
 * Every public method follows the same path: GetInstance builds the proxy, GetAuthHeader builds
 * the credentials passed as the first argument, and the proxy's result is returned as is or, for
 * arrays, as a List. No state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using NorraTor.Common;
using NorraTor.DDL.TaskService;
using NorraTor.Function;

namespace NorraTor.DDL
{
    /// <summary>
    /// Task groups, task infos, schedule configs and results through 016's TaskService.asmx
    /// (appSetting AGTaskServiceAddr; taskServiceAddr is the outside task-run service). Every call passes the signed-in
    /// user's AuthHeader (user and password), which the service signs in; a refused or failed
    /// call answers null or -1.
    /// </summary>
    class TaskServiceDataSource
    {
        /// <summary>
        /// A null array from the service stays null and an empty array becomes an empty list, so
        /// callers cannot tell a null answer from a failed call.
        /// </summary>
        public List<AGTaskGroup> GetAGTaskGroupData()
        {
            try
            {
                AGTaskGroup[] groups = GetInstance().GetAGTaskGroupData(GetAuthHeader());
                return groups == null ? null : groups.ToList();
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGTaskGroupData()时发生错误！", ex);
            }
            return null;
        }

        public AGTaskInfo GetAllTaskInfoData(string taskID)
        {
            try
            {
                // The task is looked up by its taskID alone; a null reply from the service is
                // passed back unchanged, the same as a caught exception.
                return GetInstance().GetAllTaskInfoData(GetAuthHeader(), taskID);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAllTaskInfoData()时发生错误！", ex);
            }
            return null;
        }

        public string AddTaskInfo(AGTaskInfo agTaskInfo)
        {
            try
            {
                // The service's string reply passes through unchanged; null is returned on an
                // exception or when the service itself answers null.
                return GetInstance().AddTaskInfo(GetAuthHeader(), agTaskInfo);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddTaskInfo()时发生错误！", ex);
            }
            return null;
        }

        public int UpdateTaskInfo(AGTaskInfo agTaskInfo)
        {
            try
            {
                // Here -1 marks only a thrown exception; any int the service returns, including
                // -1, passes through unchanged, so the two cannot be told apart.
                return GetInstance().UpdateTaskInfo(GetAuthHeader(), agTaskInfo);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行UpdateTaskInfo()时发生错误！", ex);
            }
            return -1;
        }

        public int AddTaskGroup(AGTaskGroup agTaskGroup)
        {
            try
            {
                return GetInstance().AddTaskGroup(GetAuthHeader(), agTaskGroup);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddTaskGroup()时发生错误！", ex);
            }
            return -1;
        }

        public int UpdateTaskGroup(AGTaskGroup agTaskGroup)
        {
            try
            {
                return GetInstance().UpdateTaskGroup(GetAuthHeader(), agTaskGroup);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行UpdateTaskGroup()时发生错误！", ex);
            }
            return -1;
        }

        public int UpdateTaskGroupPause(int id, int pause)
        {
            try
            {
                return GetInstance().UpdateTaskGroupPause(GetAuthHeader(), id, pause);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行UpdateTaskGroupPause()时发生错误！", ex);
            }
            return -1;
        }

        public int DelTaskGroup(int id, string taskIDs)
        {
            try
            {
                // The group id and the taskIDs string are forwarded unchecked; any splitting of
                // taskIDs happens in the service.
                return GetInstance().DelTaskGroup(GetAuthHeader(), id, taskIDs);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行DelTaskGroup()时发生错误！", ex);
            }
            return -1;
        }

        public int AddTaskScheduleConfig(AGTaskScheduleConfig agTaskScheduleConfig)
        {
            try
            {
                return GetInstance().AddTaskScheduleConfig(GetAuthHeader(), agTaskScheduleConfig);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddTaskScheduleConfig()时发生错误！", ex);
            }
            return -1;
        }

        public int UpdateTaskScheduleConfig(AGTaskScheduleConfig agTaskScheduleConfig)
        {
            try
            {
                return GetInstance().UpdateTaskScheduleConfig(GetAuthHeader(), agTaskScheduleConfig);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行UpdateTaskScheduleConfig()时发生错误！", ex);
            }
            return -1;
        }

        public int DelTaskScheduleConfig(int id)
        {
            try
            {
                return GetInstance().DelTaskScheduleConfig(GetAuthHeader(), id);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行DelTaskScheduleConfig()时发生错误！", ex);
            }
            return -1;
        }

        public List<AGTaskResult> GetAGTaskResultData(string taskID)
        {
            try
            {
                // Same null-versus-empty handling as GetAGTaskGroupData.
                AGTaskResult[] results = GetInstance().GetAGTaskResultData(GetAuthHeader(), taskID);
                return results == null ? null : results.ToList();
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGTaskResultData()时发生错误！", ex);
            }
            return null;
        }

        public byte[] ReadRusultFileData(string fileName)
        {
            try
            {
                // The proxy turns the base64 payload into bytes; null comes back on an exception
                // or when the service sends none.
                return GetInstance().ReadRusultFileData(GetAuthHeader(), fileName);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行ReadRusultFileData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// A new header is built for every call from the signed-in account, so a change of user
        /// applies to the next request. Because it runs inside each caller's try, an exception
        /// while reading the account is logged there and answered with the fallback value.
        /// </summary>
        private static AuthHeader GetAuthHeader()
        {
            AuthHeader header = new AuthHeader();
            header.userid = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            header.password = UserInfoHelper.GetInstance().Account.AuthHeader.PassWord;
            header.version = UserInfoHelper.GetInstance().Account.AuthHeader.Version;
            header.systemid = UserInfoHelper.GetInstance().Account.AuthHeader.SystemID;
            return header;
        }

        private static TaskService.TaskService GetInstance()
        {
            // A new proxy is created on every call, and the address from the proxy's constructor
            // is replaced by the AGTaskServiceAddr setting.
            TaskService.TaskService service = new TaskService.TaskService();
            service.Url = ConfigurationManager.AppSettings["AGTaskServiceAddr"];
            return service;
        }
    }
}
