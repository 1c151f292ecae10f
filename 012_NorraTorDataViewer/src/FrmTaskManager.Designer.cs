namespace NorraTor.DataViewer
{
    partial class FrmTaskManager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.taskManager = new NorraTor.DataViewer.TaskManager.TaskManager();
            this.SuspendLayout();
            // 
            // taskManager
            // 
            this.taskManager.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.taskManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskManager.Location = new System.Drawing.Point(0, 0);
            this.taskManager.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.taskManager.Name = "taskManager";
            this.taskManager.Size = new System.Drawing.Size(830, 498);
            this.taskManager.TabIndex = 0;
            // 
            // FrmTaskManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(830, 498);
            this.Controls.Add(this.taskManager);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTaskManager";
            this.Text = "任务管理";
            this.Load += new System.EventHandler(this.FrmTaskManager_Load);
            this.Shown += new System.EventHandler(this.FrmTaskManager_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private TaskManager.TaskManager taskManager;
    }
}
