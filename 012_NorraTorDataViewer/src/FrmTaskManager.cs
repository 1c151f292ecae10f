/*
 * Hosts the TaskManager control in a borderless form without minimize or maximize boxes and
 * exposes it through TaskManageControl for direct use by callers. Load hides the child and
 * initializes it, and Shown makes it visible. After that, activation and deactivation show and
 * hide it.
 */
using System;
using System.Windows.Forms;

namespace NorraTor.DataViewer
{
    public partial class FrmTaskManager : Form
    {
        #region 公共属性
        /// <summary>
        /// 任务管理用户控件
        /// </summary>
        public TaskManager.TaskManager TaskManageControl {
            get { return taskManager; }
        }
        #endregion
        public FrmTaskManager()
        {
            InitializeComponent();
        }

        private void FrmTaskManager_Load(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;
                // Sits inside the loop, so InitCtr runs once for each child control; the designer
                // adds only the TaskManager.
                this.taskManager.InitCtr();
            }

            this.Deactivate += FrmTaskManager_Deactivate;
        }


        void FrmTaskManager_Deactivate(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;
            }
        }

        private void FrmTaskManager_Shown(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
                
            }

            // Added in Shown, which is raised once, so the handler is not stacked.
            this.Activated += FrmTaskManager_Activated;
        }

        void FrmTaskManager_Activated(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
                
            }
        }


    }
}
