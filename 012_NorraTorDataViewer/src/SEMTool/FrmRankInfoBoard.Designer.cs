using System.Collections.Generic;
using NorraTor.RENTETIX;
using GarraVia.Entity;
namespace NorraTor.DataViewer.SEMTool
{
    partial class FrmRankInfoBoard
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRankInfoBoard));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnStop = new NorraTor.Controls.ImgButton();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.txt_output = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnStop);
            this.panel1.Controls.Add(this.progressBar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(1, 372);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(777, 58);
            this.panel1.TabIndex = 117;
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStop.BackColor = System.Drawing.Color.Transparent;
            this.btnStop.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnStop.BodyImage")));
            this.btnStop.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnStop.BodyImage_Move")));
            this.btnStop.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnStop.BodyImage_Selected")));
            this.btnStop.ControlSize = new System.Drawing.Size(87, 26);
            this.btnStop.LeftImage = null;
            this.btnStop.LeftImage_Move = null;
            this.btnStop.LeftImage_Selected = null;
            this.btnStop.Location = new System.Drawing.Point(687, 29);
            this.btnStop.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnStop.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStop.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnStop.MainText = "查看结果";
            this.btnStop.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStop.MainTextPaddingLeft = 0;
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(87, 26);
            this.btnStop.TabIndex = 123;
            this.btnStop.ThisControlSelected = false;
            this.btnStop.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnStop_ControlSelected);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(5, 4);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.progressBar.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.progressBar.Properties.EndColor = System.Drawing.Color.Lime;
            this.progressBar.Properties.LookAndFeel.SkinName = "VS2010";
            this.progressBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBar.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.progressBar.Properties.NullText = "0";
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Properties.StartColor = System.Drawing.Color.Lime;
            this.progressBar.Size = new System.Drawing.Size(766, 18);
            this.progressBar.TabIndex = 121;
            // 
            // txt_output
            // 
            this.txt_output.CausesValidation = false;
            this.txt_output.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_output.Location = new System.Drawing.Point(1, 26);
            this.txt_output.MaxLength = 9999999;
            this.txt_output.Multiline = true;
            this.txt_output.Name = "txt_output";
            this.txt_output.ReadOnly = true;
            this.txt_output.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_output.Size = new System.Drawing.Size(777, 346);
            this.txt_output.TabIndex = 118;
            // 
            // FrmRankInfoBoard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(779, 431);
            this.Controls.Add(this.txt_output);
            this.Controls.Add(this.panel1);
            this.FormText = "任务正在执行";
            this.Name = "FrmRankInfoBoard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "任务正在执行";
            this.Load += new System.EventHandler(this.FrmRankInfoBoard_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRankInfoBoard_FormClosing);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.txt_output, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private delegate void SetMonitorDataToExcel(Dictionary<SearchEngine, List<KeywordRecord>> allKeywordRecordDic);
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private NorraTor.Controls.ImgButton btnStop;
        private System.Windows.Forms.TextBox txt_output;
    }
}
