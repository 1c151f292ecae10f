/*
 * Serializable data holders for scheduled tasks, with no behaviour of their own. AGTaskInfo
 * describes one task and carries its list of AGTaskScheduleConfig timing entries. AGTaskGroup
 * bundles task ids and group names under a begin/end window, and AGTaskResult holds a task's
 * latest result text and file name. Every property is a plain get/set over a private field, so
 * none of the value ranges described in the comments is checked here; callers must keep them. Ids
 * start at -1 and most text fields start empty.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using LorneNix;
using AGTaskService;
using log4net;
using log4net.Config;
using Microsoft.Win32;


namespace AGTaskWebService.entity
{
	/// <summary>
	/// 任务信息
	/// </summary>
    [Serializable]
	public class AGTaskInfo
	{
		/// <summary>
		/// Starts at -1, and the setter accepts any value, including other negatives.
		/// </summary>
		private int id = -1;
		private int cid = -1;
		private string taskId = String.Empty;
		private string name = String.Empty;
		private string type = String.Empty;
		/// <summary>
		/// Starts as an empty list, so entries can be added without a null check unless a caller
		/// assigns null. Each entry is a string array whose length is not checked.
		/// </summary>
		private List<string[]> detail = new List<string[]>();
		/// <summary>
		/// Unlike detail this starts null, so AllTaskTime must be null-checked before iterating.
		/// </summary>
		private List<AGTaskScheduleConfig> listTaskTime = null;
		/// <summary>
		/// Kept as text, not a number; the Status comment lists "0" to "3", and "0" is the starting
		/// value.
		/// </summary>
		private string status = "0"; //默认为准备状态
        /// <summary>
        /// An int, so any value is accepted. The Pause comment treats anything above 0 as
        /// suspended, while 0 covers both the initial and the paused state.
        /// </summary>
        private int pause = 0;//任务是否暂停的标志：0：初始值或暂停；1：任务被挂起（取消暂停）

        //任务账户ID
		public int ID
		{
			get {return id;}
			set {id = value;}
		}

        //企业客户编号
		public int CID
		{
			get {return cid;}
			set {cid = value;}
		}

		/// <summary>
        /// 任务ID
		/// </summary>
		public string TaskID
		{
			get {return taskId;}
			set {taskId = value;}
		}

		/// <summary>
		/// 任务名称
		/// </summary>
		public string TaskName
		{
			get {return name;}
			set {name = value;}
		}

		/// <summary>
		/// 任务类型
		/// </summary>
		public string TaskType
		{
			get {return type;}
			set {type = value;}
		}

        /// <summary>
        /// 任务详细信息
        /// </summary>
        public List<string[]> Detail
		{
			get {return detail;}
			set {detail = value;}
		}

		/// <summary>
		/// 任务时间信息
		/// </summary>
        public List<AGTaskScheduleConfig> AllTaskTime
		{
			get {return listTaskTime;}
			set {listTaskTime = value;}
		}

        /// <summary>
        /// 任务状态，0：等待；1：正在执行；2：已经完成；3：执行失败
        /// </summary>
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 任务是否暂停的标志：0：初始值或暂停；大于0：任务被挂起
        /// </summary>
        public int Pause
        {
            get { return pause; }
            set { pause = value; }
        }

	}

    /// <summary>
    /// 所有任务定时调度设置表
    /// </summary>
    [Serializable]
	public class AGTaskScheduleConfig
	{
		private int id = -1;

		/// <summary>
		/// Links this timing entry to AGTaskInfo.TaskID by value only; nothing here checks that the
		/// task exists.
		/// </summary>
		private string taskID = String.Empty;
		/// <summary>
		/// Plan begin and end are unparsed strings, kept apart from the DateTime fields used for
		/// one-time runs.
		/// </summary>
		private string taskBegin = String.Empty;
		private string taskEnd = String.Empty;

		//period common field
        //重复/一次性 默认为一次性
		private string runType = "0";

		//one time period
		private DateTime oneTimeBeginDate = System.DateTime.Now;
		/// <summary>
		/// Both one-time dates take the clock time when the object is constructed, so a new entry
		/// starts with a zero-length window at its creation moment rather than an empty value.
		/// </summary>
		private DateTime oneTimeEndDate = System.DateTime.Now;

		//recurring period
		private string recurringTimeLevel = "0";
		/// <summary>
		/// Its format is neither read nor checked in this class; it is stored as given, next to the
		/// text level in RecurringTimeLevel, which defaults to "0".
		/// </summary>
		private string recurringDate = String.Empty;

		/// <summary>
		/// Task Unique ID
		/// </summary>
		public int ID
		{
			get {return id;}
			set {id = value;}
		}

		/// <summary>
        /// 任务Key
		/// </summary>
		public string TaskID
		{
			get {return taskID;}
			set {taskID = value;}
		}

		/// <summary>
		/// 任务计划开始时间
		/// </summary>
		public string TaskBegin
		{
			get {return taskBegin;}
			set {taskBegin = value;}
		}

		/// <summary>
		/// 任务计划结束时间
		/// </summary>
		public string TaskEnd
		{
			get {return taskEnd;}
			set {taskEnd = value;}
		}

		/// <summary>
		/// 一次性任务 or 重复任务
		/// </summary>
		public string RunType
		{
			get {return runType;}
			set {runType = value;}
		}

		#region one time recurrence

		/// <summary>
		/// 一次性任务开始时间
		/// </summary>
		public DateTime OneTimeBeginDate
		{
			get {return oneTimeBeginDate;}
			set {oneTimeBeginDate = value;}
		}

		/// <summary>
		/// 一次性任务结束时间
		/// </summary>
		public DateTime OneTimeEndDate
		{
			get {return oneTimeEndDate;}
			set {oneTimeEndDate = value;}
		}

		#endregion

		#region recurring

		/// <summary>
		/// 重复性计划类型
		/// </summary>
		public string RecurringTimeLevel
		{
			get {return recurringTimeLevel;}
			set {recurringTimeLevel = value;}
		}

		/// <summary>
		/// 重复性计划的详细设置
		/// </summary>
		public string RecurringDate
		{
			get {return recurringDate;}
			set {recurringDate = value;}
		}

		#endregion
	}


    /// <summary>
    /// TaskIDs and GroupNames are single strings, so any list of ids or names inside them is packed
    /// and unpacked by the caller.
    /// </summary>
    [Serializable]
    public class AGTaskGroup
    {
        private int id= -1;
        private int cid = -1;
        private string taskName = String.Empty;
        private string taskIds = String.Empty;
        private string groupNames = String.Empty;
        /// <summary>
        /// DateTime.MinValue is the unset value for both times, unlike the one-time schedule dates,
        /// which default to the current time.
        /// </summary>
        private DateTime beginTime = DateTime.MinValue;
        private DateTime endTime = DateTime.MinValue;
        /// <summary>
        /// Its comment reads 0 as normal and 1 as suspended, while AGTaskInfo.Pause reads 0 as
        /// initial-or-paused. Check which class a value comes from before comparing.
        /// </summary>
        private int pause = 0;
        /// <summary>
        /// Per the OprType comment, 0 stands for a task; other values pass through unchecked.
        /// </summary>
        private int oprtype = 0;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 企业客户账户编号
        /// </summary>
        public int CID
        {
            get { return cid; }
            set { cid = value; }
        }
        /// <summary>
        /// 任务组名
        /// </summary>
        public string TaskName
        {
            get { return taskName; }
            set { taskName = value; }
        }
        /// <summary>
        /// 任务编码
        /// </summary>
        public string TaskIDs
        {
            get { return taskIds; }
            set { taskIds = value; }
        }
        /// <summary>
        /// 任务组指向的组名
        /// </summary>
        public string GroupNames
        {
            get { return groupNames; }
            set { groupNames = value; }
        }
        /// <summary>
        /// 组任务开始时间
        /// </summary>
        public DateTime BeginTime
        {
            get { return beginTime; }
            set { beginTime = value; }
        }
        /// <summary>
        /// 任务是否暂定标志 0为正常，1为被挂起
        /// </summary>
        public int Pause
        {
            get { return pause; }
            set { pause = value; }
        }
        /// <summary>
        /// 组任务结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }
        /// <summary>
        /// 类型，0为任务，1为来组织
        /// </summary>
        public int OprType
        {
            get { return oprtype; }
            set { oprtype = value; }
        }
    }

    /// <summary>
    ///  工作结果集
    /// </summary>
    [Serializable]
    public class AGTaskResult
    {
        private int id = -1;//该结果集的编码
        private string taskId = String.Empty;//任务编码
        /// <summary>
        /// Stays DateTime.MinValue until a caller sets it.
        /// </summary>
        private DateTime updateTime = DateTime.MinValue;//该结果集的更新时间
        /// <summary>
        /// Result holds the result content and fileName the name it is saved under; both start
        /// empty.
        /// </summary>
        private string result=String.Empty;//工作任务的结果集
        private string fileName=String.Empty;//结果集文件名


        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 工作任务的编码
        /// </summary>
        public string TaskID
        {
            get { return taskId; }
            set { taskId = value; }
        }
        /// <summary>
        /// 工作流最后的结果集的更新时间，如未指定该工作任务每次更新结果集时覆盖
        /// </summary>
        public DateTime UpdateTime
        {
            get { return updateTime; }
            set { updateTime = value; }
        }
        /// <summary>
        /// 工作任务最后运行的结果集，为filename中指定的xml配置文件，电气图、设备、站（直线、曲线）
        /// </summary>
        public string Result
        {
            get { return result; }
            set { result = value; }
        }
        /// <summary>
        /// 结果集文件的保存名
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
    }


}
