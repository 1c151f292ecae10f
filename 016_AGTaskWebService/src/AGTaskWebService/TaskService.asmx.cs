/*
 * Publishes AG task operations as ASMX SOAP web methods covering task groups, task info, schedule
 * configs, results and result files. Each method passes the caller's AuthHeader and its other
 * arguments unchanged to the object that AGTaskManager.GetInstance() returns. It then returns that
 * object's answer as it is. The class keeps no state of its own, so calls need no order, and every
 * rule about ids, counts or refusal lives in the manager.
 */
using System.Collections.Generic;
using System.Web.Services;
using AGTaskWebService.AccountService;
using AGTaskWebService.entity;
using AGTaskWebService.operation;

namespace AGTaskWebService
{
    /// <summary>
    /// AG task management (task groups, task info, schedules, results) for the desktop client's
    /// task data source: each web method hands on to AGTaskManager, which checks the header.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class TaskService : System.Web.Services.WebService
    {
        /// <summary>
        /// The WebMethod attribute is what makes a public method a SOAP operation; a public method
        /// without it is not reachable by clients.
        /// </summary>
        [WebMethod]
        public List<AGTaskGroup> GetAGTaskGroupData(AuthHeader header)
        {
            // The manager is fetched on every call rather than kept in a field, and whatever it
            // returns goes back to the client unchanged.
            return AGTaskManager.GetInstance().GetAGTaskGroup(header);
        }

        [WebMethod]
        public AGTaskInfo GetAllTaskInfoData(AuthHeader header, string taskID)
        {
            return AGTaskManager.GetInstance().GetAllTaskInfo(header, taskID);
        }

        [WebMethod]
        public string AddTaskInfo(AuthHeader header, AGTaskInfo agTaskInfo)
        {
            // Unlike the other write methods, this one answers a string rather than an int, taken
            // straight from the manager.
            return AGTaskManager.GetInstance().AddTaskInfo(header, agTaskInfo);
        }

        [WebMethod]
        public int UpdateTaskInfo(AuthHeader header, AGTaskInfo agTaskInfo)
        {
            return AGTaskManager.GetInstance().UpdateTaskInfo(header, agTaskInfo);
        }

        [WebMethod]
        public int AddTaskGroup(AuthHeader header, AGTaskGroup agTaskGroup)
        {
            return AGTaskManager.GetInstance().AddTaskGroup(header, agTaskGroup);
        }

        [WebMethod]
        public int UpdateTaskGroup(AuthHeader header, AGTaskGroup agTaskGroup)
        {
            return AGTaskManager.GetInstance().UpdateTaskGroup(header, agTaskGroup);
        }

        [WebMethod]
        public int UpdateTaskGroupPause(AuthHeader header, int id, int pause)
        {
            // Routes to the UpdateTaskGroup overload that takes an id and a pause value instead of
            // a whole AGTaskGroup, so only those two values travel.
            return AGTaskManager.GetInstance().UpdateTaskGroup(header, id, pause);
        }

        [WebMethod]
        public int DelTaskGroup(AuthHeader header, int id, string taskIDs)
        {
            // taskIDs is handed on as one unparsed string; its format is whatever the manager
            // expects.
            return AGTaskManager.GetInstance().DelTaskGroup(header, id, taskIDs);
        }

        [WebMethod]
        public int AddTaskScheduleConfig(AuthHeader header, AGTaskScheduleConfig agTaskScheduleConfig)
        {
            return AGTaskManager.GetInstance().AddTaskScheduleConfig(header, agTaskScheduleConfig);
        }

        [WebMethod]
        public int UpdateTaskScheduleConfig(AuthHeader header, AGTaskScheduleConfig agTaskScheduleConfig)
        {
            return AGTaskManager.GetInstance().UpdateTaskScheduleConfig(header, agTaskScheduleConfig);
        }

        [WebMethod]
        public int DelTaskScheduleConfig(AuthHeader header, int id)
        {
            return AGTaskManager.GetInstance().DelTaskScheduleConfig(header, id);
        }

        [WebMethod]
        public List<AGTaskResult> GetAGTaskResultData(AuthHeader header, string taskID)
        {
            return AGTaskManager.GetInstance().GetAGTaskResult(header, taskID);
        }

        [WebMethod]
        public byte[] ReadRusultFileData(AuthHeader header, string fileName)
        {
            // The file's bytes travel in the SOAP response, which XML serialization writes as
            // base64.
            return AGTaskManager.GetInstance().ReadResultFile(header, fileName);
        }
    }
}
