/*
 * Loads an existing task into an edit dialog and saves it back. Load disables the tabs and both
 * buttons, shows the progress panel and starts a background thread. For rank tasks and the WEIXIN
 * upload/download tasks, that thread downloads the stored scope from task.ScopeUrl and fills the
 * matching scope control through Invoke. It then fills the type page and the schedule on the UI
 * thread and enables the form again. The caller must set task (and taskInfoList) before the form
 * loads, because the thread reads them at once. OK rebuilds the schedule and email settings,
 * uploads the scope, then updates the task record through DataReader.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors;
using NorraTor.DDL;
using NorraTor.Common;
using NorraTor.Entity.TaskManager;
using NorraTor.DataController.TaskManager;
using DevExpress.XtraEditors.Controls;


namespace NorraTor.DataViewer.TaskManager
{
    /// <summary>
    /// 编辑任务界面
    /// </summary>
    public partial class EditTaskForm : FrmBaseWithoutBottom
    {
        /// <summary>
        /// 多线程
        /// </summary>
        private Thread thread; 
     
        /// <summary>
        /// 获取任务列表内容，用来判断是否有重名情况
        /// </summary>
        public BindingList<AGTaskListClass> taskInfoList = new BindingList<AGTaskListClass>();       
      
        
        /// <summary>
        /// 当前任务
        /// </summary>
        public AGTask task = new AGTask();       

        /// <summary>
        /// 数据中心连接
        /// </summary>
        DataReader dr = new DataReader();

        /// <summary>
        /// 编辑任务构造函数
        /// </summary>
        public EditTaskForm()
        {
            InitializeComponent();
            // This line must come after InitializeComponent, because the schedule control only
            // exists once InitializeComponent has run.
            this.newTaskSchedule1.scheduleTypeCb.Enabled = false;  //编辑任务时，执行时间的python定时方式不能选，因为python脚本是开机自运行的，所以编辑时不能改变python的运行方式
            tabControl1.KeyDown += tabControl1_KeyDown;
        }
        /// <summary>
        /// Left and Right are marked handled only when none of the editable controls has focus. Any
        /// other key, or any key while an editor has focus, passes through untouched.
        /// </summary>
        void tabControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (!isEditableControlsFocued())
            {
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// 是否有可编辑控件被聚焦；on：不可以切换标签; off：可以切换标签
        /// </summary>
        bool isEditableControlsFocued()
        {
            // True if any of three holds: a text box in the rank control has focus, an editable
            // control in the scope control has focus, or the email box has focus.
            return newRankMonitorTaskControl1.isTextBoxControlsFocused() || newTaskScope1.isEditableControlsFocued() || emailAddrTb.Focused;
        }
        
        /// <summary>
        /// tabPage类型初始化
        /// </summary>
        private void PageInit()
        {
            // A task type other than the three listed leaves the type radio button with empty
            // text.
            string TaskName = "";                       //任务类型
            if (task.TaskType == AGTask.groupid.WEIXIN_UPLOAD) TaskName = "自动上线";
            else if (task.TaskType == AGTask.groupid.WEIXIN_DOWNLOAD) TaskName = "自动下线";
            else if (task.TaskType == AGTask.groupid.RANK) TaskName = "排名监测";
            taskTypeRd.Text = TaskName;
            taskTypeRd.Checked = true;
            taskNameLabel.Text = task.TaskName;               //任务名称
            if (task.SendEmail == true)                      //邮箱发送初始化
            {
                sendEmailCb.Checked = true;
                emailAddrTb.Enabled = true;
                emailAddrTb.Text = ((!string.IsNullOrEmpty(task.EmailAddress)) ? task.EmailAddress.Trim().Replace(" ", string.Empty) : string.Empty);   //email地址初始化             
            }
            else
            {
                sendEmailCb.Checked = false;
                emailAddrTb.Enabled = false;
            }
        }
      

        /// <summary>
        /// tabPage3执行时间第二个标签初始化
        /// </summary>
        private void PageTwoInit()
        {
            CronAndUncron cu = new CronAndUncron();
            // Any CronType other than PERIOD or ONCE gets no conversion. This runs on the UI
            // thread just before InitTaskSchedule hands task.TaskSchedule to the schedule control.
            if (task.CronType == AGTask.scheduleType.PERIOD)
            {
                cu.UnCronexp(task);                                //定期执行
            }
            else if (task.CronType == AGTask.scheduleType.ONCE)
            {
                cu.OnceExcute(task);                               //只执行一次
            }
        }

        /// <summary>
        /// 界面加载
        /// </summary>
        private void EditTaskForm_Load(object sender, EventArgs e)
        {
            //界面控件初始化
            tabControl1.Enabled = false;
            // Everything stays disabled until the worker's final Invoke re-enables it.
            progressPanel1.Visible = true;
            sureBt.Enabled = false;
            cancelBt.Enabled = false;
            // Being a background thread, it does not keep the process running. It is also kept in
            // a field so FormClosing can abort it.
            thread = new Thread(initAllControls);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Runs on a worker thread started in Load; control updates are passed to the UI thread
        /// through Invoke. The buttons and tabs
        /// stay disabled until the end, so OK and Cancel cannot act on half-loaded settings.
        /// </summary>
        private void initAllControls()
        {
            // InitLoad does the downloads off the UI thread and sets task.SendEmail and
            // task.EmailAddress. It must finish before PageInit reads those fields inside the
            // Invoke below.
            this.InitLoad();
            this.Invoke((MethodInvoker)delegate
            {
                this.PageInit();
                this.PageTwoInit();
                this.InitTaskSchedule();
                tabControl1.Enabled = true;
                progressPanel1.Visible = false;
                sureBt.Enabled = true;
                cancelBt.Enabled = true;
            });
        }

        /// <summary>
        /// 下载xml文件
        /// </summary>
        private void InitLoad()
        {
            // The rank control and the scope control both sit on pageScope, so only the one for
            // this task type is shown. Any other type downloads nothing and keeps the designer's
            // visibility.
            if (task.TaskType == AGTask.groupid.RANK)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.newRankMonitorTaskControl1.Visible = true;
                    this.newTaskSchedule1.Visible = true;
                    this.newTaskScope1.Visible = false;
                });
                GarraViaTask rankTask = this.InitRankMonitorTaskScope();     
                // The stored email settings from the downloaded scope replace whatever the task
                // object held on entry.
                task.SendEmail = rankTask.SendEmail;
                task.EmailAddress = rankTask.EmailAddress;
            }
            else if (task.TaskType == AGTask.groupid.WEIXIN_UPLOAD || task.TaskType == AGTask.groupid.WEIXIN_DOWNLOAD)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.newTaskSchedule1.Visible = true;
                    this.newTaskScope1.Visible = true;
                    this.newRankMonitorTaskControl1.Visible = false;
                });
                AGTask uploadtask = InitTaskScope();
                task.SendEmail = uploadtask.SendEmail;
                task.EmailAddress = uploadtask.EmailAddress;
            }
        }

        /// <summary>
        /// 初始化TaskSchedule控件
        /// </summary>
        private void InitTaskSchedule()
        {
            // Both properties are set before ControlsInit, which builds the schedule controls from
            // them.
            this.newTaskSchedule1.taskSchedule = task.TaskSchedule;
            this.newTaskSchedule1.isNewOrEdit = false;
            this.newTaskSchedule1.ControlsInit();
        }

        /// <summary>
        /// 反序列化微信上下线任务，初始化TaskScopeControl
        /// </summary>
        private AGTask InitTaskScope()
        {
            // The record list is set up on the UI thread before the download starts. The download
            // itself runs on the worker thread, so the UI stays responsive while it waits.
            this.Invoke((MethodInvoker)delegate
            {
                this.newTaskScope1.taskInfoList = this.taskInfoList;
                this.newTaskScope1.recordLbInit();
            });
            AGTask uploadtask = FileZipAndUnzip.DownLoadUrlToTaskScope(task.ScopeUrl, task.AppId, (int)task.TaskType);
            this.Invoke((MethodInvoker)delegate { this.newTaskScope1.taskToTextBox(uploadtask); });
            return uploadtask;
        }

        /// <summary>
        /// 反序列化排名任务，初始化TaskScopeControl
        /// </summary>
        private GarraViaTask InitRankMonitorTaskScope()
        {
            this.Invoke((MethodInvoker)delegate { this.newRankMonitorTaskControl1.taskInfo = taskInfoList; });
            this.newRankMonitorTaskControl1.task = task;
            // The download runs on the worker thread; Init then builds the rank controls from the
            // result on the UI thread.
            GarraViaTask rankXml = FileZipAndUnzip.DownLoadUrlToRankXml(task.ScopeUrl, task.AppId, (int)task.TaskType);
            this.Invoke((MethodInvoker)delegate { this.newRankMonitorTaskControl1.Init(rankXml); });
            return rankXml;
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        private void cancelBt_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        private void sureBt_Click(object sender, EventArgs e)
        {
            //检查执行时间内容是否合规,若合规，设置Task属性
            bool scheduleValid = this.newTaskSchedule1.CheckScheduleValidation();
            // Copies the schedule into task even when scheduleValid is false; the upload below still runs,
            // and only the record update further down is skipped in that case.
            newTaskSchedule1.SetScheduleFromControl(task.TaskSchedule);                    
            CronAndUncron.CronSchedule(task);                                             //下线定时从“开始运行时间”到“定时执行结束”             

            //邮箱发送
            if (sendEmailCb.Checked == true)                                             //邮箱发送
            {
                task.SendEmail = true;
                task.EmailAddress = emailAddrTb.Text.Trim().Replace(" ", "");         
            }
            else
            {
                task.SendEmail = false;
            }

            //修改上线数据  
            FileZipAndUnzip filezip = new FileZipAndUnzip();
            bool isSuccess = false;
            if (task.TaskType == AGTask.groupid.WEIXIN_UPLOAD || task.TaskType == AGTask.groupid.WEIXIN_DOWNLOAD)
            {
                // Pause is true for WEIXIN_DOWNLOAD tasks and false for WEIXIN_UPLOAD, and it is
                // set before the task is handed to the upload. The scope check result and the
                // scope read back from the text boxes go along with it.
                task.Pause = task.TaskType == AGTask.groupid.WEIXIN_DOWNLOAD;
                //上传压缩包并修改路径为执行时间Url   
                isSuccess = filezip.XmlToZipAndWeb(task, this.newTaskScope1.CheckForm(), newTaskScope1.GetTaskScopeFromText());
            }
            //修改排名数据
            else if (task.TaskType == AGTask.groupid.RANK)
            {
                // For rank tasks the argument order differs: the rank task rebuilt from the
                // controls comes before the validation result.
                isSuccess = filezip.XmlToZipAndWeb(task, newRankMonitorTaskControl1.FromControlToRankTask(), this.newRankMonitorTaskControl1.checkValidation());
            }

            // If the upload fails, the method stops here: DialogResult stays unset and the dialog
            // stays open.
            if (!isSuccess) return;
            if (scheduleValid == false){ }
            else
            {
                // Setting DialogResult to OK closes the modal dialog and reports success to the
                // caller. If the update fails, a message is shown and the dialog stays open.
                bool update = dr.UpdateTaskConfig(task);
                if (update) this.DialogResult = DialogResult.OK;               
                else InfoBox.Show("无法更新！");                
            }           
        }

        /// <summary>
        /// 是否邮件发送
        /// </summary>
        private void sendEmailCb_CheckedChanged(object sender, EventArgs e)
        {
            // This keeps the address box enabled exactly when the send option is checked.
            emailAddrTb.Enabled = sendEmailCb.Checked;
        }

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        private void EditTaskForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // thread is null if Load never ran. Aborting a thread that has already finished has no
            // effect.
            if (thread != null) thread.Abort();
        }

        private void emailAddrTb_TextChanged(object sender, EventArgs e)
        {
            // Clearing the address unchecks the box. That fires sendEmailCb_CheckedChanged, which
            // in turn disables the address box.
            if (string.IsNullOrEmpty(emailAddrTb.Text) && sendEmailCb.Checked)
                sendEmailCb.Checked = false;
        }
    }
}
