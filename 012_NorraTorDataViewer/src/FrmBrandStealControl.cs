/*
 * Borderless host form filled by one docked SEMBrandStealControl, whose children are hidden while
 * the form is inactive. Load hides every control and subscribes Deactivate. Shown makes them
 * visible and only then subscribes Activated. The usual WinForms order is Load, Activated, Shown,
 * so the first activation runs no handler, and each later focus change toggles visibility.
 */
using System;
using System.Windows.Forms;

namespace NorraTor.DataViewer {
    public class FrmBrandStealControl : Form {
        private NorraTor.DataViewer.SEMTool.SEMBrandStealControl semBrandStealControl1;

        private System.ComponentModel.IContainer components = null;
        public FrmBrandStealControl() {
            InitializeComponent();
        }

        private void FrmBrandStealControl_Deactivate(object sender, EventArgs e) {
            // Loops over every direct child of the form. Here that is just the docked control,
            // which carries its own children with it.
            foreach (Control con in this.Controls) {
                con.Visible = false;
            }
        }

        private void FrmBrandStealControl_Load(object sender, EventArgs e) {
            foreach (Control con in this.Controls) {
                con.Visible = false;
            }
            // Deactivate is wired here rather than in InitializeComponent, so focus loss is only
            // tracked once loading has begun.
            this.Deactivate += new EventHandler(FrmBrandStealControl_Deactivate);
        }

        private void FrmBrandStealControl_Shown(object sender, EventArgs e) {
            foreach (Control con in this.Controls) {
                con.Visible = true;
            }


            // Shown fires once per form, so this adds the Activated handler a single time.
            this.Activated += new EventHandler(FrmBrandStealControl_Activated);
        }

        private void FrmBrandStealControl_Activated(object sender, EventArgs e) {
            foreach (Control con in this.Controls) {
                con.Visible = true;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.semBrandStealControl1 = new NorraTor.DataViewer.SEMTool.SEMBrandStealControl();
            this.SuspendLayout();
            // 
            // semBrandStealControl1
            // 
            this.semBrandStealControl1.BackColor = System.Drawing.Color.White;
            this.semBrandStealControl1.AgentIP = null;
            this.semBrandStealControl1.AgentName = null;
            this.semBrandStealControl1.BackColor = System.Drawing.Color.Transparent;
            this.semBrandStealControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.semBrandStealControl1.Location = new System.Drawing.Point(0, 0);
            this.semBrandStealControl1.Name = "semBrandStealControl1";
            this.semBrandStealControl1.Password = null;
            this.semBrandStealControl1.SeTypeList = null;
            this.semBrandStealControl1.Size = new System.Drawing.Size(854, 433);
            this.semBrandStealControl1.TabIndex = 0;
            this.semBrandStealControl1.Username = null;
            // 
            // FrmBrandStealControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(854, 433);
            this.Controls.Add(this.semBrandStealControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmBrandStealControl";
            this.Text = "FrmBrandStealControl";
            this.Load += new EventHandler(this.FrmBrandStealControl_Load);

            this.Shown += new EventHandler(this.FrmBrandStealControl_Shown);



            this.ResumeLayout(false);

        }

        #endregion
    }
}
