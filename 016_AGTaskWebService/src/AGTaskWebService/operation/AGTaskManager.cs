/*
 * Serves task groups, task records, schedule settings, detail rows and result files for a web
 * service. The data lives in SQL tables in the AGTask database and in a log folder on disk.
 * Callers reach one shared instance through GetInstance. Each overload that takes an AuthHeader
 * first asks AccountService.Validate for a CID and stops with null or -1 when it is zero or less;
 * some then stamp or check ownership with that CID, and all forward to a same-named overload
 * without the header. Task IDs are strings of the form CID_ID: they are built when a task is added
 * and split apart again by the readers, updaters and deleters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorneNix;
using System.IO;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using System.Configuration;
using log4net;

namespace AGTaskWebService.operation
{
    /// <summary>
    /// Holds no per-request state beyond its three instance fields, so the single instance is
    /// shared by all callers; each database method builds its own DBHelper and connection.
    /// </summary>
    public class AGTaskManager
    {
        /// <summary>
        /// Created eagerly by the static initializer, so GetInstance never returns null and always
        /// hands back this same object.
        /// </summary>
        private static AGTaskManager instance = new AGTaskManager();
        public AGSEM_Commons.ZipOperator zp = new AGSEM_Commons.ZipOperator();
        /// <summary>
        /// Used by every header-taking overload below to turn an AuthHeader into a CID; a result of
        /// zero or less is treated as a failed check.
        /// </summary>
        AccountService.AccountService accountService = new AccountService.AccountService();
        /// <summary>
        /// Logger named after the declaring type, found through reflection on the method running
        /// the static initializer.
        /// </summary>
        public static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 获取单例对象
        /// </summary>
        /// <returns></returns>
        public static AGTaskManager GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 读取任务结果文件
        /// </summary>
        /// <param name="header"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        /// <exception cref="System.IO.EndOfStreamException"></exception>
        public byte[] ReadResultFile(AccountService.AuthHeader header,  string fileName)
        {
            // Here the CID only gates access: any positive value lets the call through to the
            // path-checked reader below.
            int CID = accountService.Validate(header);
            if (CID <= 0)
            {
                // A failed check gives null here, while the int-returning overloads use -1 for the
                // same case.
                return null;
            }
            return ReadResultFile(fileName);
        }

        /// <summary>
        /// 获取任务结果
        /// </summary>
        /// <param name="header"></param>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public List<entity.AGTaskResult> GetAGTaskResult(AccountService.AuthHeader header, string taskID)
        {
            int CID = accountService.Validate(header);
            if (CID <= 0)
            {
                return null;
            }
            // A null or empty task ID skips the ownership check and reaches the inner overload,
            // which returns an empty list. Otherwise the text before the first underscore must
            // equal the CID; e.g. CID 12 with taskID 15_7 compares "15" to "12" and returns null.
            if (!string.IsNullOrEmpty(taskID) && taskID.Split('_')[0] != CID.ToString())
            {
                return null;
            }
            return GetAGTaskResult(taskID);
        }

        /// <summary>
        /// 获取任务组
        /// </summary>
        /// <param name="header"></param>
        /// <returns></returns>
        public List<entity.AGTaskGroup> GetAGTaskGroup(AccountService.AuthHeader header)
        {
            int CID = accountService.Validate(header);
            if (CID <= 0)
            {
                return null;
            }
            // Groups are listed only for the caller's own CID, which is always positive here, so
            // the inner query keeps its WHERE clause.
            return GetAGTaskGroup(CID);
        }

        /// <summary>
        /// 获取任务的所有信息
        /// </summary>
        /// <param name="header"></param>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public entity.AGTaskInfo GetAllTaskInfo(AccountService.AuthHeader header, string taskID)
        {
            int CID = accountService.Validate(header);
            if (CID <= 0)
            {
                return null;
            }
            // Unlike GetAGTaskResult, a null ID is rejected here; an empty ID splits to a single
            // empty string, which never equals a positive CID, so it also returns null.
            if (taskID == null || taskID.Split('_')[0] != CID.ToString())
            {
                return null;
            }
            return GetAllTaskInfo(taskID);
        }

        /// <summary>
        /// 添加任务组
        /// </summary>
        /// <param name="header"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public int AddTaskGroup(AccountService.AuthHeader header, entity.AGTaskGroup data)
        {
            int CID = accountService.Validate(header);
            if (CID <= 0)
            {
                return -1;
            }
            if (data != null)
            {
                // Overwrites whatever CID the caller sent with the validated one, so the new group
                // is filed under the authenticated account.
                data.CID = CID;
            }
            return AddTaskGroup(data);
        }

        /// <summary>
        /// 添加任务定时
        /// </summary>
        /// <param name="header"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public int AddTaskScheduleConfig(AccountService.AuthHeader header, entity.AGTaskScheduleConfig data)
        {
            int CID = accountService.Validate(header);
            if (CID <= 0)
            {
                return -1;
            }
            // Only the header is checked before the schedule row is passed on unchanged.
            return AddTaskScheduleConfig(data);
        }

        /// <summary>
        /// 添加任务信息
        /// </summary>
        /// <param name="header"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public string AddTaskInfo(AccountService.AuthHeader header, entity.AGTaskInfo data)
        {
            int CID = accountService.Validate(header);
            if (CID <= 0)
            {
                return null;
            }
            if (data != null)
            {
                // Stamping the CID matters because the inner insert writes data.CID and builds the
                // returned task ID as CID_ID from the inserted row.
                data.CID = CID;
            }
            return AddTaskInfo(data);
        }

        /// <summary>
        /// 更新任务组
        /// </summary>
        /// <param name="header"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public int UpdateTaskGroup(AccountService.AuthHeader header, entity.AGTaskGroup data)
        {
            int CID = accountService.Validate(header);
            if (CID <= 0)
            {
                return -1;
            }
            if (data != null)
            {
                // The inner update rewrites CID along with every other column, so this stamp sets
                // the row's owner to the caller.
                data.CID = CID;
            }
            return UpdateTaskGroup(data);
        }

        /// <summary>
        /// 更新任务组开启状态
        /// </summary>
        /// <param name="header"></param>
        /// <param name="id"></param>
        /// <param name="pause"></param>
        /// <returns></returns>
        public int UpdateTaskGroup(AccountService.AuthHeader header, int id, int pause)
        {
            int CID = accountService.Validate(header);
            if (CID <= 0)
            {
                return -1;
            }
            // Forwards the raw result of the inner update, which is the ExecuteSql value rather
            // than the 1 or -1 that most other updaters return.
            return UpdateTaskGroup(id, pause);
        }

        /// <summary>
        /// 更新任务定时
        /// </summary>
        /// <param name="header"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public int UpdateTaskScheduleConfig(AccountService.AuthHeader header, entity.AGTaskScheduleConfig data)
        {
            int CID = accountService.Validate(header);
            if (CID <= 0)
            {
                return -1;
            }
            return UpdateTaskScheduleConfig(data);
        }

        /// <summary>
        /// 更新任务信息
        /// </summary>
        /// <param name="header"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public int UpdateTaskInfo(AccountService.AuthHeader header, entity.AGTaskInfo data)
        {
            int CID = accountService.Validate(header);
            if (CID <= 0)
            {
                return -1;
            }
            if (data != null)
            {
                // The inner update needs data.TaskID in CID_ID form; the CID column comes from the
                // header, while the row to update is picked by the part after the underscore.
                data.CID = CID;
            }
            return UpdateTaskInfo(data);
        }

        /// <summary>
        /// 删除任务组
        /// </summary>
        /// <param name="header"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public int DelTaskGroup(AccountService.AuthHeader header, int id, string TaskIDs)
        {
            int CID = accountService.Validate(header);
            if (CID <= 0)
            {
                return -1;
            }
            // Two ownership checks: the group ID must appear among the caller's own groups, and
            // every comma-separated task ID that contains an underscore must start with the CID.
            // An entry without an underscore passes; e.g. CID 12 with TaskIDs "12_3,12_4" passes,
            // while "12_3,9_4" fails on the second entry.
            if (!GetAGTaskGroup(CID).Any(g => g.ID == id) || (TaskIDs != null && TaskIDs.Split(',').Any(t => t.Split('_').Length > 1 && t.Split('_')[0] != CID.ToString())))
            {
                return -1;
            }
            return DelTaskGroup(id, TaskIDs);
        }

        /// <summary>
        /// 删除任务定时
        /// </summary>
        /// <param name="header"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public int DelTaskScheduleConfig(AccountService.AuthHeader header, int id)
        {
            int CID = accountService.Validate(header);
            if (CID <= 0)
            {
                return -1;
            }
            return DelTaskScheduleConfig(id);
        }

        /// <summary>
        /// 删除任务信息
        /// </summary>
        /// <param name="header"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public int DelTaskInfo(AccountService.AuthHeader header, int id)
        {
            int CID = accountService.Validate(header);
            if (CID <= 0)
            {
                return -1;
            }
            // The CID goes into every delete built by the inner method, so only that account's
            // task and the rows keyed by its CID_ID are removed.
            return DelTaskInfo(id, CID);
        }

        /// <summary>
        /// 加载数据库信息
        /// </summary>
        public  void LoadDBConfig()
        {
            string DBName = "agdb.config";
            string tag = "product";
            // Reads agdb.config from the process's current directory, not the application folder,
            // so the working directory at startup decides which file is loaded.
            DBConfig.LoadConfig(System.Environment.CurrentDirectory + Path.DirectorySeparatorChar + DBName, tag);            
            // Uses the same "product" tag as the DBConfig load above and as the DBHelper instances
            // built by the read methods.
            CidDBConfig.LoadCidDBConfig("product");

        }


        /// <summary>
        /// 查询所有子账户的id
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public List<string> GetAllUkeys(int cid,bool isKW)
        {
            // Collects each Ukey as text in the order the query returns them; an empty table gives
            // an empty list.
            List<string> result = new List<string>();
            try
            {
                // The CID chooses both the database-name suffix and the helper, so Ukeys are read
                // from that CID's own AD_BASE database.
                string suffix = CidDBSelector.GetSuffix(cid);
                DBHelper dbh = CidDBSelector.GetDBHelper(cid);
                string sql = string.Empty;
                // When isKW is false, rows come from ADDesc and those with tag 0 are left out;
                // when true, every ADIdea row for the CID is taken.
                if (!isKW)
                {
                    sql = string.Format("SELECT Ukey FROM AD_BASE{0}.dbo.ADDesc WHERE CID={1} and tag <> 0", suffix, cid);
                }
                else
                {
                    sql = string.Format("SELECT Ukey FROM AD_BASE{0}.dbo.ADIdea WHERE CID={1} ", suffix, cid);
                }                
                using (SqlConnection connection = dbh.GetConnection())
                {                    
                    DataSet set = new DataSet();
                    SqlDataAdapter adapter = new SqlDataAdapter(sql, connection);
                    // The table is named Ukey so the lookups below can find it in the DataSet.
                    adapter.Fill(set, "Ukey");
                    if (((set != null) && (set.Tables["Ukey"] != null)) && (set.Tables["Ukey"].Rows.Count > 0))
                    {
                        foreach (DataRow row in set.Tables["Ukey"].Rows)
                        {
                            result.Add(row["Ukey"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a connection or SQL error, is rethrown wrapped with a
                // fixed message, keeping the original as the inner exception.
                throw new Exception("查询任务失败", ex);
            }
            return result;
        }

        /// <summary>
        /// 读取任务结果文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        /// <exception cref="System.IO.EndOfStreamException"></exception>
        public byte[] ReadResultFile(string fileName)
        {
            // The base folder comes from the AGTaskLogPath app setting; fileName is appended to it
            // with the platform separator.
            string logPath = System.Configuration.ConfigurationManager.AppSettings["AGTaskLogPath"];
            string filePath = logPath + Path.DirectorySeparatorChar + fileName;
            // Rejects names that resolve outside the folder before touching the disk. For example,
            // with AGTaskLogPath D:\logs and fileName ..\other\a.txt the full path is
            // D:\other\a.txt, which does not start with D:\logs\, so null is returned; a missing
            // file also gives null.
            if (!IsInsideFolder(logPath + Path.DirectorySeparatorChar, filePath) || !File.Exists(filePath))
            {
                return null;
            }
            // The buffer is sized from the file length at open time, so the loop below expects
            // exactly that many bytes.
            FileStream fileStream = File.OpenRead(filePath);
            byte[] destination = new byte[fileStream.Length];
            int offset = 0;            
            int count = destination.Length;
            // Read may return fewer bytes than asked, so the loop advances offset and shrinks
            // count until the buffer is full; an empty file skips the loop and yields an empty
            // array.
            while (count > 0)
            {
                int bytesRead = fileStream.Read(destination, offset, count);
                // A zero read before the buffer is full means the file ended early, e.g. it shrank
                // after opening, and this is surfaced as EndOfStreamException rather than
                // returning a partly filled array.
                if (bytesRead <= 0)
                {
                    throw new EndOfStreamException("文件读取到" + bytesRead.ToString() + "失败！");
                }
                count -= bytesRead;
                offset += bytesRead;
            }
            fileStream.Close();
            return destination;
        }

        /// <summary>
        /// 判断路径是否位于指定目录之内
        /// </summary>
        /// <param name="baseDir"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            try
            {
                // Both paths are resolved with GetFullPath so that .. segments and relative parts
                // are collapsed before comparing.
                string root = Path.GetFullPath(baseDir);
                // The trailing separator stops a sibling folder with a longer name from matching:
                // root D:\logs\ is not a prefix of D:\logs2\a.txt, while a bare D:\logs would be.
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    root += Path.DirectorySeparatorChar;
                }
                string full = Path.GetFullPath(path);
                // The comparison ignores case, so paths that differ only in letter case count as
                // the same.
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // GetFullPath throws on malformed or null paths, and any such error is treated as
                // outside the folder.
                return false;
            }
        }

        /// <summary>
        /// 获取任务结果
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public List<entity.AGTaskResult> GetAGTaskResult(string taskID)
        {
            // A null or empty ID returns an empty list without a database call.
            if (string.IsNullOrEmpty(taskID))
            {
                return new List<entity.AGTaskResult>();
            }
            List<entity.AGTaskResult> result = new List<entity.AGTaskResult>();
            try
            {
                // Reads use a DBHelper built with the "product" name, while the write methods in
                // this class use the parameterless constructor.
                DBHelper dbh = new DBHelper("product");
                string sql = "SELECT TaskID,UpdateTime,Result,FileName FROM AGTask.dbo.TaskResult WHERE TaskID = @TaskID";
                DataSet ds = new DataSet();
                using (SqlConnection conn = dbh.GetConnection())
                {                    
                    SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
                    // The task ID is bound as a parameter, so it is matched exactly against
                    // TaskResult.TaskID.
                    sda.SelectCommand.Parameters.AddWithValue("@TaskID", taskID);
                    sda.Fill(ds, "taskResult");
                    if (ds != null && ds.Tables["taskResult"] != null && ds.Tables["taskResult"].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["taskResult"].Rows)
                        {
                            entity.AGTaskResult agtr = new entity.AGTaskResult();
                            agtr.TaskID = dr["TaskID"].ToString().Trim();
                            // UpdateTime round-trips through text and DateTime.Parse, so a null
                            // column (empty string) or an unparsable value throws and ends up in
                            // the wrapping exception below.
                            agtr.UpdateTime = DateTime.Parse(dr["UpdateTime"].ToString());
                            agtr.Result = dr["Result"].ToString().Trim();
                            agtr.FileName = dr["FileName"].ToString();
                            result.Add(agtr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("查询任务失败", ex);
            }
            return result;
        }

        /// <summary>
        /// 获取任务组
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public List<entity.AGTaskGroup> GetAGTaskGroup(int cid)
        {
            List<entity.AGTaskGroup> result = new List<entity.AGTaskGroup>();
            try
            {
                DBHelper dbh = new DBHelper("product");
                // A negative cid drops the WHERE clause and returns every group, while zero or
                // more filters by that CID.
                string sql = string.Format("SELECT ID,CID,TaskName,TaskIDs,BeginTime,EndTime,Pause,OprType FROM AGTask.dbo.TaskGroup {0}", cid < 0 ? "" : "WHERE CID = " + cid);
                DataSet ds = new DataSet();
                using (SqlConnection conn = dbh.GetConnection())
                {
                    SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
                    sda.Fill(ds, "TaskGroup");
                    if (ds != null && ds.Tables["TaskGroup"] != null && ds.Tables["TaskGroup"].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["TaskGroup"].Rows)
                        {
                            entity.AGTaskGroup group = new entity.AGTaskGroup();
                            // Every column is parsed from its text form; a null ID, CID, Pause,
                            // OprType or time column throws and aborts the whole list.
                            group.ID = int.Parse(dr["ID"].ToString().Trim());
                            group.CID = int.Parse(dr["CID"].ToString().Trim());
                            group.TaskName = dr["TaskName"].ToString().Trim();
                            // TaskIDs holds the comma-separated CID_ID list that DelTaskGroup
                            // later splits.
                            group.TaskIDs = dr["TaskIDs"].ToString().Trim();
                            group.BeginTime = DateTime.Parse(dr["BeginTime"].ToString());
                            group.EndTime = DateTime.Parse(dr["EndTime"].ToString());
                            group.Pause = int.Parse(dr["Pause"].ToString());
                            group.OprType = int.Parse(dr["OprType"].ToString());
                            result.Add(group);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("查询任务失败", ex);
            }
            return result;
        }

        /// <summary>
        /// 获取任务的所有信息
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public entity.AGTaskInfo GetAllTaskInfo(string taskID)
        {
            if (string.IsNullOrEmpty(taskID))
            {
                return null;
            }
            // GetTaskInfo never returns null for a non-empty ID, so the two follow-up lookups can
            // set fields on it. When no TaskInfo row exists, the result is a blank object that
            // still carries any schedule and detail rows stored under that ID.
            entity.AGTaskInfo result = GetTaskInfo(taskID);
            result.AllTaskTime = GetTaskScheduleConfig(taskID);
            result.Detail = GetTaskDetails(taskID);
            return result;
        }

        /// <summary>
        /// 获取任务名称，状态，账户tag等信息
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public entity.AGTaskInfo GetTaskInfo(string taskID)
        {
            if (string.IsNullOrEmpty(taskID))
            {
                return null;
            }
            entity.AGTaskInfo result = new entity.AGTaskInfo();
            try
            {
                
                DBHelper dbh = new DBHelper("product");
                // The ID is split into CID and row ID; an ID without an underscore makes ids[1]
                // throw, and that is rethrown wrapped below.
                string[] ids = taskID.Split('_');
                string sql = "SELECT ID,CID,TaskName,TaskType,Status FROM AGTask.dbo.TaskInfo WHERE CID = @CID AND ID = @ID";
                DataSet ds = new DataSet();
                using (SqlConnection conn = dbh.GetConnection())
                {                   
                    SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
                    // Both parts are bound as parameters, so the row must match on CID as well as
                    // ID; e.g. 12_345 selects CID 12, ID 345.
                    sda.SelectCommand.Parameters.AddWithValue("@CID", ids[0]);
                    sda.SelectCommand.Parameters.AddWithValue("@ID", ids[1]);
                    sda.Fill(ds, "Info");
                    // With no matching row, the method returns the blank AGTaskInfo created above,
                    // whose TaskID is not set.
                    if (ds != null && ds.Tables["Info"] != null && ds.Tables["Info"].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables["Info"].Rows[0];
                        result.ID = int.Parse(dr["ID"].ToString().Trim());
                        result.CID = int.Parse(dr["CID"].ToString().Trim());
                        result.TaskID = taskID;
                        result.TaskName = dr["TaskName"].ToString().Trim();
                        result.TaskType = dr["TaskType"].ToString().Trim();
                        result.Status = dr["Status"].ToString().Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrown with an empty message; the cause stays in InnerException.
                throw new Exception("", ex);
            }
            return result;
        }

        /// <summary>
        /// 获取任务时间信息
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public List<entity.AGTaskScheduleConfig> GetTaskScheduleConfig(string taskID)
        {
            // Null or empty IDs give null here, unlike GetTaskDetails, which returns an empty
            // list.
            if (string.IsNullOrEmpty(taskID))
            {
                return null;
            }
            List<entity.AGTaskScheduleConfig> result = new List<entity.AGTaskScheduleConfig>();
            try
            {
                DBHelper dbh = new DBHelper("product");
                string sql = "SELECT ID,TaskID,TaskBegin,TaskEnd,RunType,OneTimeBeginDate,OneTimeEndDate,RecurringTimeLevel,RecurringDate FROM AGTask.dbo.TaskScheduleConfig WHERE TaskID = @TaskID";
                DataSet ds = new DataSet();
                using (SqlConnection conn = dbh.GetConnection())
                {
                    
                    SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
                    sda.SelectCommand.Parameters.AddWithValue("@TaskID", taskID);
                    sda.Fill(ds, "Set");
                    if (ds != null && ds.Tables["Set"] != null && ds.Tables["Set"].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["Set"].Rows)
                        {
                            entity.AGTaskScheduleConfig config = new entity.AGTaskScheduleConfig();
                            config.ID = int.Parse(dr["ID"].ToString().Trim());
                            // TaskID is taken from the argument rather than the row, since the
                            // query matched it exactly.
                            config.TaskID = taskID;
                            config.TaskBegin = dr["TaskBegin"].ToString().Trim();
                            config.TaskEnd = dr["TaskEnd"].ToString().Trim();
                            config.RunType = dr["RunType"].ToString().Trim();
                            // RunType picks which columns are filled. "0" copies the recurring
                            // level and date, and "1" parses the one-time begin and end dates. Any
                            // other value leaves both sets at their defaults.
                            if (config.RunType == "0")
                            {
                                config.RecurringTimeLevel = dr["RecurringTimeLevel"].ToString().Trim();
                                config.RecurringDate = dr["RecurringDate"].ToString().Trim();
                            }
                            else if (config.RunType == "1")
                            {
                                // DateTime.Parse throws on a null one-time date, so a RunType "1"
                                // row needs both dates set or the whole call fails.
                                config.OneTimeBeginDate = DateTime.Parse(dr["OneTimeBeginDate"].ToString());
                                config.OneTimeEndDate = DateTime.Parse(dr["OneTimeEndDate"].ToString());
                            }
                            result.Add(config);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("", ex);
            }
            return result;
        }

        /// <summary>
        /// 获取任务列表
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public List<string[]> GetTaskDetails(string taskID)
        {
            // The list is created before the ID check, so this method always returns a list, never
            // null.
            List<string[]> result = new List<string[]>();
            if (string.IsNullOrEmpty(taskID))
            {
                return result;
            }
            try
            {
                DBHelper dbh = new DBHelper("product");
                string sql = "SELECT UKey,accname,ideaID,des3,des4,des5,des6,des7 FROM AGTask.dbo.TaskDetails WHERE TaskID = @TaskID";
                DataSet ds = new DataSet();
                using (SqlConnection conn = dbh.GetConnection())
                {                    
                    SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
                    sda.SelectCommand.Parameters.AddWithValue("@TaskID", taskID);
                    sda.Fill(ds, "Details");
                    if (ds != null && ds.Tables["Details"] != null && ds.Tables["Details"].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["Details"].Rows)
                        {
                            // Each row becomes an 11-slot array: ideaID, accname, des3 to des7,
                            // UKey, then three empty strings. The first eight slots follow the
                            // same order that AddTaskInfo and UpdateTaskInfo expect for task type
                            // "1" input.
                            string[] strs = new string[11]
                            { 
                                dr["ideaID"].ToString(), dr["accname"].ToString(),
                                dr["des3"].ToString(),dr["des4"].ToString(),dr["des5"].ToString(),dr["des6"].ToString(),dr["des7"].ToString(),
                                dr["UKey"].ToString(),string.Empty,string.Empty,string.Empty
                            };
                            result.Add(strs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("", ex);
            }
            return result;
        }

        /// <summary>
        /// 添加任务执行结果
        /// </summary>
        /// <param name="data">任务执行结果</param>
        /// <returns>新记录ID，失败返回-1</returns>
        public int AddTaskResult(entity.AGTaskResult data)
        {
            // Null input returns -1 before any database work.
            if (data == null)
            {
                return -1;
            }
            try
            {
                DBHelper dbh = new DBHelper();
                // UpdateTime is set by the server with GETDATE(), so data.UpdateTime is not
                // written.
                string sql = "INSERT INTO AGTask.dbo.TaskResult(TaskID,UpdateTime,Result,FileName) VALUES(@TaskID,GETDATE(),@Result,@FileName)";
                SqlParameter[] paras = new SqlParameter[]{
                        new SqlParameter("@TaskID", data.TaskID),
                        new SqlParameter("@Result", data.Result),
                        new SqlParameter("@FileName",data.FileName)
                    };
                {
                    // Appending the SELECT makes the INSERT and the identity lookup one batch on
                    // one connection, so SCOPE_IDENTITY gives this insert's ID. The INSERT yields
                    // no result set, so the SELECT's row is what fills TOPSET.
                    sql = sql + "; SELECT ID FROM AGTask.dbo.TaskResult WHERE ID = SCOPE_IDENTITY()";
                    DataSet ds = new DataSet();
                    using (SqlConnection conn = dbh.GetConnection())
                    {
                        SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
                        sda.SelectCommand.Parameters.AddRange(paras);
                        sda.Fill(ds, "TOPSET");
                        if (ds != null && ds.Tables["TOPSET"] != null && ds.Tables["TOPSET"].Rows.Count > 0)
                        {
                            // Returns the new identity as an int; no row or any exception yields
                            // -1.
                            return int.Parse(ds.Tables["TOPSET"].Rows[0]["ID"].ToString());
                        }
                    }
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 添加任务组
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private int AddTaskGroup(entity.AGTaskGroup data)
        {
            // The helper is created outside the try, but the parameter list reads data inside it,
            // so a null group ends in the catch and gives -1.
            DBHelper dbh = new DBHelper();
            try
            {
                string insert = "INSERT INTO AGTask.dbo.TaskGroup (CID,TaskName,TaskIDs,BeginTime,EndTime,Pause,OprType) VALUES (@CID,@TaskName,@TaskIDs,@BeginTime,@EndTime,@Pause,@OprType)";
                SqlParameter[] parameters ={
                                      new SqlParameter("@CID", data.CID),
                                      new SqlParameter("@TaskName", data.TaskName),
                                      new SqlParameter("@TaskIDs", data.TaskIDs),
                                      new SqlParameter("@BeginTime",data.BeginTime),
                                      new SqlParameter("@EndTime", data.EndTime),
                                      new SqlParameter("@Pause", data.Pause),
                                      new SqlParameter("@OprType", data.OprType)
                                      };
                {
                    // Same batch pattern as AddTaskResult: the trailing SELECT returns the new
                    // group's identity, which becomes the return value.
                    string query = insert + "; SELECT ID FROM AGTask.dbo.TaskGroup WHERE ID = SCOPE_IDENTITY()";
                    DataSet ds = new DataSet();
                    using (SqlConnection conn = dbh.GetConnection())
                    {
                        SqlDataAdapter sda = new SqlDataAdapter(query, conn);
                        sda.SelectCommand.Parameters.AddRange(parameters);
                        sda.Fill(ds, "TOPSET");
                        if (ds != null && ds.Tables["TOPSET"] != null && ds.Tables["TOPSET"].Rows.Count > 0)
                        {
                            return int.Parse(ds.Tables["TOPSET"].Rows[0]["ID"].ToString());
                        }
                    }
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 添加任务定时
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private int AddTaskScheduleConfig(entity.AGTaskScheduleConfig data)
        {
            try
            {
                DBHelper dbh = new DBHelper();
                string insert = "INSERT INTO AGTask.dbo.TaskScheduleConfig (TaskID,TaskBegin,TaskEnd,RunType,OneTimeBeginDate,OneTimeEndDate,RecurringTimeLevel,RecurringDate) VALUES (@TaskID,@TaskBegin,@TaskEnd,@RunType,@OneTimeBeginDate,@OneTimeEndDate,@RecurringTimeLevel,@RecurringDate)";
                 // All eight columns are written whatever RunType holds; the readers decide later
                 // which of them to use.
                 SqlParameter[] parameters ={
                                      new SqlParameter("@TaskID",data.TaskID),
                                      new SqlParameter("@TaskBegin", data.TaskBegin),
                                      new SqlParameter("@TaskEnd", data.TaskEnd),
                                      new SqlParameter("@RunType",data.RunType),
                                      new SqlParameter("@OneTimeBeginDate", data.OneTimeBeginDate),
                                      new SqlParameter("@OneTimeEndDate", data.OneTimeEndDate),
                                      new SqlParameter("@RecurringTimeLevel", data.RecurringTimeLevel),
                                      new SqlParameter("@RecurringDate", data.RecurringDate)
                                      };
                {
                    // The new schedule row's ID is returned, or -1 when no row comes back or
                    // anything throws.
                    string query = insert + "; SELECT ID FROM AGTask.dbo.TaskScheduleConfig WHERE ID = SCOPE_IDENTITY()";
                    DataSet ds = new DataSet();
                    using (SqlConnection conn = dbh.GetConnection())
                    {
                        SqlDataAdapter sda = new SqlDataAdapter(query, conn);
                        sda.SelectCommand.Parameters.AddRange(parameters);
                        sda.Fill(ds, "TaskScheduleConfig");
                        if (ds != null && ds.Tables["TaskScheduleConfig"] != null && ds.Tables["TaskScheduleConfig"].Rows.Count > 0)
                        {
                            return int.Parse(ds.Tables["TaskScheduleConfig"].Rows[0]["ID"].ToString());
                        }
                    }
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 添加任务信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string AddTaskInfo(entity.AGTaskInfo data)
        {
            try
            {
                DBHelper dbh = new DBHelper();
                string insert = "INSERT INTO AGTask.dbo.TaskInfo (CID,TaskName,TaskType,Status) VALUES (@CID,@TaskName,@TaskType,@Status)";
                SqlParameter[] parameters ={
                                      new SqlParameter("@CID", data.CID),
                                      new SqlParameter("@TaskName", data.TaskName),
                                      new SqlParameter("@TaskType", data.TaskType),
                                      new SqlParameter("@Status", data.Status)
                                      };
                // Starts empty, so a batch that returns no row makes the method return an empty
                // string instead of an ID.
                string result = string.Empty;
                {
                    // The SELECT returns both ID and CID of the new row, so the task ID is built
                    // from stored values.
                    string query = insert + "; SELECT ID,CID FROM AGTask.dbo.TaskInfo WHERE ID = SCOPE_IDENTITY()";
                    DataSet ds = new DataSet();
                    using (SqlConnection conn = dbh.GetConnection())
                    {
                        SqlDataAdapter sda = new SqlDataAdapter(query, conn);
                        sda.SelectCommand.Parameters.AddRange(parameters);
                        sda.Fill(ds, "TOPINFO");
                        if (ds != null && ds.Tables["TOPINFO"] != null && ds.Tables["TOPINFO"].Rows.Count > 0)
                        {
                            // The task ID is CID_ID from the inserted row; e.g. CID 12 and new ID
                            // 345 give 12_345, which then keys every detail row.
                            result = ds.Tables["TOPINFO"].Rows[0]["CID"].ToString() + "_" + ds.Tables["TOPINFO"].Rows[0]["ID"].ToString();
                            // Detail rows are written only once the ID exists, one ExecuteSql per
                            // row; a task type other than "0" or "1" stores the TaskInfo row with
                            // no details.
                            if (data.Detail != null && data.Detail.Count > 0)
                            {
                                // Type "0" arrays are read as accname, des3 to des6 and Ukey at
                                // indexes 0 to 5; a shorter array throws and the method returns
                                // null.
                                if (data.TaskType == "0")
                                {
                                    foreach (string[] details in data.Detail)
                                    {
                                        string cmd = "INSERT INTO AGTask.dbo.TaskDetails (TaskID,accname,des3,des4,des5,des6,Ukey) VALUES (@TaskID,@accname,@des3,@des4,@des5,@des6,@Ukey)";
                                        SqlParameter[] paras ={
                                      new SqlParameter("@TaskID",result),
                                      new SqlParameter("@accname", details[0]),
                                      new SqlParameter("@des3", details[1]),
                                      new SqlParameter("@des4",details[2]),
                                      new SqlParameter("@des5", details[3]),
                                      new SqlParameter("@des6", details[4]),
                                      new SqlParameter("@Ukey",details[5])
                                  };
                                        dbh.ExecuteSql(cmd, paras);
                                    }
                                }
                                else if (data.TaskType == "1")
                                {
                                    // Type "1" arrays carry ideaID first and des7 before Ukey, at
                                    // indexes 0 to 7, the same order GetTaskDetails returns.
                                    foreach (string[] details in data.Detail)
                                    {
                                        string cmd = "INSERT INTO AGTask.dbo.TaskDetails (TaskID,ideaID,accname,des3,des4,des5,des6,des7,Ukey) VALUES (@TaskID,@ideaID,@accname,@des3,@des4,@des5,@des6,@des7,@Ukey)";
                                        SqlParameter[] paras ={
                                      new SqlParameter("@TaskID",result),
                                      new SqlParameter("@ideaID", details[0]),
                                      new SqlParameter("@accname", details[1]),
                                      new SqlParameter("@des3", details[2]),
                                      new SqlParameter("@des4",details[3]),
                                      new SqlParameter("@des5", details[4]),
                                      new SqlParameter("@des6", details[5]),
                                      new SqlParameter("@des7", details[6]),
                                      new SqlParameter("@Ukey",details[7])
                                  };
                                        dbh.ExecuteSql(cmd, paras);
                                    }
                                }
                            }
                        }
                        return result;
                    }
                }
                return result;
            }
            catch
            {
                // Any failure, including a bad detail array met after the TaskInfo insert ran,
                // returns null.
                return null;
            }
        }

        /// <summary>
        /// 更新任务状态
        /// </summary>
        /// <param name="taskID"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public int UpdateTaskStatus(string taskID, string status)
        {
            if (string.IsNullOrEmpty(taskID))
            {
                return -1;
            }
            try
            {
                DBHelper dbh = new DBHelper();
                // Only the part after the underscore selects the row, and the CID part is not
                // used. An ID with no underscore throws on ids[1] and returns -1.
                string[] ids = taskID.Split('_');
                string sql = "UPDATE AGTask.dbo.TaskInfo SET Status=@Status WHERE ID =@ID";
                SqlParameter[] paras ={
                                      new SqlParameter("@Status", (object)status ?? DBNull.Value),
                                      new SqlParameter("@ID", ids[1])
                                      };
                // Returns the ExecuteSql result as is, not mapped to 1.
                return dbh.ExecuteSql(sql, paras);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 更新任务组
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private int UpdateTaskGroup(entity.AGTaskGroup data)
        {
            try
            {
                // Every column including CID is overwritten, and the row is chosen by data.ID
                // alone.
                string upd = "UPDATE AGTask.dbo.TaskGroup SET CID = @CID,TaskName = @TaskName,TaskIDs = @TaskIDs,BeginTime=@BeginTime,EndTime = @EndTime,Pause = @Pause,OprType = @OprType WHERE ID = @ID";
                SqlParameter[] parameters ={
                                      new SqlParameter("@CID", data.CID),
                                      new SqlParameter("@TaskName", data.TaskName),
                                      new SqlParameter("@TaskIDs", data.TaskIDs),
                                      new SqlParameter("@BeginTime",data.BeginTime),
                                      new SqlParameter("@EndTime", data.EndTime),
                                      new SqlParameter("@Pause", data.Pause),
                                      new SqlParameter("@OprType", data.OprType),
                                      new SqlParameter("@ID", data.ID)
                                      };
                DBHelper dbh = new DBHelper();
                // A positive count maps to 1; zero rows, e.g. an unknown ID, maps to -1 just as an
                // exception does.
                if (dbh.ExecuteSql(upd, parameters) > 0)
                {
                    return 1;
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 更新任务组启用状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pause"></param>
        /// <returns></returns>
        private int UpdateTaskGroup(int id, int pause)
        {
            try
            {
                DBHelper dbh = new DBHelper();
                // id and pause are ints, so they format as plain numbers; note the swapped
                // placeholders, e.g. id 7 and pause 1 give SET Pause = 1 WHERE ID = 7.
                string sql = string.Format("UPDATE AGTask.dbo.TaskGroup SET Pause = {1} WHERE ID = {0}", id, pause);
                // Returns the raw ExecuteSql value rather than mapping it to 1 or -1.
                return dbh.ExecuteSql(sql);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 更新任务计划
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private int UpdateTaskScheduleConfig(entity.AGTaskScheduleConfig data)
        {
            try
            {
                // Rewrites all schedule columns including TaskID for the row with data.ID.
                string upd = "UPDATE AGTask.dbo.TaskScheduleConfig SET TaskID = @TaskID,TaskBegin=@TaskBegin,TaskEnd=@TaskEnd,RunType=@RunType,OneTimeBeginDate=@OneTimeBeginDate,OneTimeEndDate=@OneTimeEndDate,RecurringTimeLevel=@RecurringTimeLevel,RecurringDate=@RecurringDate WHERE ID = @ID";
                SqlParameter[] parameters ={
                                      new SqlParameter("@TaskID", data.TaskID),
                                      new SqlParameter("@TaskBegin", data.TaskBegin),
                                      new SqlParameter("@TaskEnd", data.TaskEnd),
                                      new SqlParameter("@RunType",data.RunType),
                                      new SqlParameter("@OneTimeBeginDate", data.OneTimeBeginDate),
                                      new SqlParameter("@OneTimeEndDate", data.OneTimeEndDate),
                                      new SqlParameter("@RecurringTimeLevel", data.RecurringTimeLevel),
                                      new SqlParameter("@RecurringDate", data.RecurringDate),
                                      new SqlParameter("@ID", data.ID)
                                      };
                DBHelper dbh = new DBHelper();
                // Same mapping as UpdateTaskGroup: a positive count gives 1, zero rows or an
                // exception gives -1.
                if (dbh.ExecuteSql(upd, parameters) > 0)
                {
                    return 1;
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 更新任务信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private int UpdateTaskInfo(entity.AGTaskInfo data)
        {
            DBHelper dbh = new DBHelper();
            // The row ID is the part after the underscore of the CID_ID task ID.
            string[] ids = data.TaskID.Split('_');
            try
            {
                // Status is not among the updated columns; it changes only through
                // UpdateTaskStatus.
                string upd = "UPDATE AGTask.dbo.TaskInfo SET CID = @CID,TaskName = @TaskName,TaskType = @TaskType WHERE ID = @Id";
                SqlParameter[] parameters ={
                                      new SqlParameter("@CID", data.CID),
                                      new SqlParameter("@TaskName", data.TaskName),
                                      new SqlParameter("@TaskType", data.TaskType),
                                      new SqlParameter("@Id", ids[1])
                                      };
                // The update count is ignored, so the method goes on to the details even if no
                // TaskInfo row matched.
                dbh.ExecuteSql(upd, parameters);                

                // Details are replaced wholesale. Every existing row for the task ID is deleted
                // first, then the new list is inserted in the layout chosen by TaskType. With a
                // null or empty Detail the task ends up with no details.
                upd = "DELETE FROM AGTask.dbo.TaskDetails WHERE TaskID = @TaskID";
                SqlParameter taskIdParam = new SqlParameter("@TaskID", data.TaskID);
                dbh.ExecuteSql(upd, new SqlParameter[] { taskIdParam });
                if (data.Detail != null && data.Detail.Count > 0)
                {
                    if (data.Detail != null && data.Detail.Count > 0)
                    {
                        if (data.TaskType == "0")
                        {
                            foreach (string[] details in data.Detail)
                            {
                                string cmd = "INSERT INTO AGTask.dbo.TaskDetails (TaskID,accname,des3,des4,des5,des6,Ukey) VALUES (@TaskID,@accname,@des3,@des4,@des5,@des6,@Ukey)";
                                SqlParameter[] paras ={
                                      new SqlParameter("@TaskID",data.TaskID),
                                      new SqlParameter("@accname", details[0]),
                                      new SqlParameter("@des3", details[1]),
                                      new SqlParameter("@des4",details[2]),
                                      new SqlParameter("@des5", details[3]),
                                      new SqlParameter("@des6", details[4]),
                                      new SqlParameter("@Ukey",details[5])
                                  };
                                dbh.ExecuteSql(cmd, paras);
                            }
                        }
                        else if (data.TaskType == "1")
                        {
                            foreach (string[] details in data.Detail)
                            {
                                string cmd = "INSERT INTO AGTask.dbo.TaskDetails (TaskID,ideaID,accname,des3,des4,des5,des6,des7,Ukey) VALUES (@TaskID,@ideaID,@accname,@des3,@des4,@des5,@des6,@des7,@Ukey)";
                                SqlParameter[] paras ={
                                      new SqlParameter("@TaskID",data.TaskID),
                                      new SqlParameter("@ideaID", details[0]),
                                      new SqlParameter("@accname", details[1]),
                                      new SqlParameter("@des3", details[2]),
                                      new SqlParameter("@des4",details[3]),
                                      new SqlParameter("@des5", details[4]),
                                      new SqlParameter("@des6", details[5]),
                                      new SqlParameter("@des7", details[6]),
                                      new SqlParameter("@Ukey",details[7])
                                  };
                                dbh.ExecuteSql(cmd, paras);
                            }
                        }
                    }
                }
                // Returns 1 once all statements ran without throwing, regardless of row counts.
                return 1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 删除任务组
        /// </summary>
        /// <param name="id"></param>
        /// <param name="TaskIDs"></param>
        /// <returns></returns>
        private int DelTaskGroup(int id, string TaskIDs)
        {
            // Collects all deletes in order so they can be run together through
            // TransactionExecuteSql2 on one connection.
            List<string> cmds = new List<string>();
            cmds.Add(string.Format("DELETE FROM AGTask.dbo.TaskGroup WHERE ID = {0}", id));
            // Empty entries are dropped, so "12_3,,12_4" yields two IDs.
            string[] taskIds = TaskIDs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);//taskid组合序列
            for (int i = 0; i < taskIds.Length; i++)
            {
                // Single quotes are doubled so the ID stays inside the quoted SQL string literals
                // below.
                string safeTaskId = taskIds[i].Replace("'", "''");
                cmds.Add(string.Format("DELETE FROM AGTask.dbo.TaskScheduleConfig WHERE TaskID = '{0}'", safeTaskId));
                string[] ids = taskIds[i].Split('_');
                // The TaskInfo delete needs both parts; e.g. "12_3" gives CID='12' AND ID='3'. An
                // entry without an underscore still has its schedule, result and detail rows
                // deleted by TaskID text.
                if (ids.Length > 1)
                {
                    cmds.Add(string.Format("DELETE FROM AGTask.dbo.TaskInfo WHERE CID='{0}' AND ID='{1}'", ids[0].Replace("'", "''"), ids[1].Replace("'", "''")));
                }
                cmds.Add(string.Format("DELETE FROM AGTask.dbo.TaskResult WHERE TaskID='{0}'", safeTaskId));
                cmds.Add(string.Format("DELETE FROM AGTask.dbo.TaskDetails WHERE TaskID='{0}'", safeTaskId));
            }
            try
            {
                DBHelper dbh = new DBHelper();
                // A positive return from the helper maps to 1; anything else or an exception gives
                // -1.
                if (dbh.TransactionExecuteSql2(dbh.GetConnection(), cmds.ToArray()) > 0)
                {
                    return 1;
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 删除任务计划
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private int DelTaskScheduleConfig(int id)
        {
            try
            {
                DBHelper dbh = new DBHelper();
                // Deletes by the schedule row's own ID and returns 1 if a row was removed, -1
                // otherwise.
                string del = string.Format("DELETE FROM AGTask.dbo.TaskScheduleConfig WHERE ID = {0}", id);
                if (dbh.ExecuteSql(del) > 0)
                {
                    return 1;
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 删除任务信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        private int DelTaskInfo(int id, int cid)
        {
            List<string> cmds = new List<string>();
            // The TaskInfo row is matched on both ID and CID, and the dependent tables on the
            // rebuilt task ID. For example, cid 12 and id 345 delete TaskInfo ID 345 with CID 12
            // and every row whose TaskID is '12_345'.
            cmds.Add(string.Format("DELETE FROM AGTask.dbo.TaskInfo WHERE ID = {0} AND CID = {1}", id, cid));
            cmds.Add(string.Format("DELETE FROM AGTask.dbo.TaskScheduleConfig WHERE TaskID = '{0}'", cid.ToString() + "_" + id.ToString()));
            cmds.Add(string.Format("DELETE FROM AGTask.dbo.TaskDetails WHERE TaskID = '{0}'", cid.ToString() + "_" + id.ToString()));
            cmds.Add(string.Format("DELETE FROM AGTask.dbo.TaskResult WHERE TaskID = '{0}'", cid.ToString() + "_" + id.ToString()));
            try
            {
                DBHelper dbh = new DBHelper();
                // Same result mapping as DelTaskGroup: a positive value gives 1, otherwise -1.
                if (dbh.TransactionExecuteSql2(dbh.GetConnection(), cmds.ToArray()) > 0)
                {
                    return 1;
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }

    
    }
}
