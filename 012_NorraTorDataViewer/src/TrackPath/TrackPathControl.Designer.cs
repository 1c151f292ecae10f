using System.Drawing;
using Crainiate.ERM4;

namespace NorraTor.DataViewer.TrackPath
{
    partial class TrackPathControl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackPathControl));
            this.ilStandard = new System.Windows.Forms.ImageList(this.components);
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.btnNormal = new System.Windows.Forms.ToolBarButton();
            this.btnAddLine = new System.Windows.Forms.ToolBarButton();
            this.time_length = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.palette1 = new Crainiate.ERM4.Editing.Palette();
            this.model1 = new Crainiate.ERM4.Flowcharting.Flowchart();
            this.progressImage = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.picProgress = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.btn_analyze = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.time_length.Properties)).BeginInit();
            this.progressImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilStandard
            // 
            this.ilStandard.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStandard.ImageStream")));
            this.ilStandard.TransparentColor = System.Drawing.Color.Silver;
            this.ilStandard.Images.SetKeyName(0, "");
            this.ilStandard.Images.SetKeyName(1, "");
            this.ilStandard.Images.SetKeyName(2, "");
            this.ilStandard.Images.SetKeyName(3, "");
            this.ilStandard.Images.SetKeyName(4, "");
            this.ilStandard.Images.SetKeyName(5, "");
            this.ilStandard.Images.SetKeyName(6, "");
            this.ilStandard.Images.SetKeyName(7, "");
            this.ilStandard.Images.SetKeyName(8, "");
            this.ilStandard.Images.SetKeyName(9, "");
            this.ilStandard.Images.SetKeyName(10, "");
            this.ilStandard.Images.SetKeyName(11, "");
            this.ilStandard.Images.SetKeyName(12, "");
            // 
            // toolBar1
            // 
            this.toolBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.btnNormal,
            this.btnAddLine});
            this.toolBar1.ButtonSize = new System.Drawing.Size(32, 22);
            this.toolBar1.Divider = false;
            this.toolBar1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.ilStandard;
            this.toolBar1.Location = new System.Drawing.Point(580, 5);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(50, 26);
            this.toolBar1.TabIndex = 1;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // btnNormal
            // 
            this.btnNormal.ImageIndex = 11;
            this.btnNormal.Name = "btnNormal";
            this.btnNormal.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.btnNormal.ToolTipText = "点击此处可拖拽关联图形";
            // 
            // btnAddLine
            // 
            this.btnAddLine.ImageIndex = 9;
            this.btnAddLine.Name = "btnAddLine";
            this.btnAddLine.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.btnAddLine.ToolTipText = "点击此处可关联图形";
            // 
            // time_length
            // 
            this.time_length.Location = new System.Drawing.Point(278, 9);
            this.time_length.Name = "time_length";
            this.time_length.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.time_length.Size = new System.Drawing.Size(128, 20);
            this.time_length.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(184, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "分析时间范围：";
            // 
            // palette1
            // 
            this.palette1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.palette1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.palette1.BackColor = System.Drawing.SystemColors.Control;
            this.palette1.BorderColor = System.Drawing.Color.Black;
            this.palette1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.palette1.DiagramSize = new System.Drawing.Size(189, 679);
            this.palette1.DrawScroll = false;
            this.palette1.FillColor = System.Drawing.Color.White;
            this.palette1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.palette1.ForeColor = System.Drawing.Color.Black;
            this.palette1.GradientColor = System.Drawing.SystemColors.Control;
            this.palette1.ItemSize = new System.Drawing.Size(25, 18);
            this.palette1.Location = new System.Drawing.Point(0, 11);
            this.palette1.Name = "palette1";
            this.palette1.Size = new System.Drawing.Size(178, 426);
            this.palette1.Spacing = new System.Drawing.Size(30, 30);
            this.palette1.TabIndex = 7;
            this.palette1.WorkspaceColor = System.Drawing.SystemColors.AppWorkspace;
            this.palette1.Zoom = 100F;
            this.palette1.ElementEnter += new System.EventHandler(this.palette1_ElementEnter);
            this.palette1.ElementLeave += new System.EventHandler(this.palette1_ElementLeave);
            this.palette1.ElementMouseDown += new System.Windows.Forms.MouseEventHandler(this.palette1_ElementMouseDown);
            // 
            // model1
            // 
            this.model1.AllowDrop = true;
            this.model1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.model1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.model1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.model1.DiagramSize = new System.Drawing.Size(888, 513);
            this.model1.DragElement = null;
            this.model1.GridColor = System.Drawing.Color.Silver;
            this.model1.GridSize = new System.Drawing.Size(20, 20);
            this.model1.Location = new System.Drawing.Point(184, 32);
            this.model1.Name = "model1";
            this.model1.PageLineSize = new System.Drawing.SizeF(0F, 0F);
            this.model1.Size = new System.Drawing.Size(667, 384);
            this.model1.Spacing = new System.Drawing.SizeF(40F, 40F);
            this.model1.TabIndex = 11;
            this.model1.WorkspaceColor = System.Drawing.SystemColors.AppWorkspace;
            this.model1.Zoom = 100F;
            this.model1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.model_ElementMouseUp);
            this.model1.Resize += new System.EventHandler(this.model1_Resize);
            this.model1.ElementDoubleClick += new System.EventHandler(this.model1_ElementDoubleClick);
            this.model1.ElementMouseDown += new System.Windows.Forms.MouseEventHandler(this.model1_ElementMouseDown);
            this.model1.ElementMouseUp += new System.Windows.Forms.MouseEventHandler(this.model1_ElementMouseUp);
            this.model1.DragDrop += new System.Windows.Forms.DragEventHandler(this.model1_DragDrop);
            // 
            // progressImage
            // 
            this.progressImage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.progressImage.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.progressImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressImage.Controls.Add(this.label2);
            this.progressImage.Controls.Add(this.picProgress);
            this.progressImage.Location = new System.Drawing.Point(448, 222);
            this.progressImage.Name = "progressImage";
            this.progressImage.Size = new System.Drawing.Size(152, 30);
            this.progressImage.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(41, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "正在获取概览数据";
            // 
            // picProgress
            // 
            this.picProgress.BackColor = System.Drawing.Color.Transparent;
            this.picProgress.Dock = System.Windows.Forms.DockStyle.Left;
            this.picProgress.Image = ((System.Drawing.Image)(resources.GetObject("picProgress.Image")));
            this.picProgress.Location = new System.Drawing.Point(0, 0);
            this.picProgress.Name = "picProgress";
            this.picProgress.Size = new System.Drawing.Size(37, 28);
            this.picProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picProgress.TabIndex = 4;
            this.picProgress.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(184, 416);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(667, 21);
            this.panel1.TabIndex = 81;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "label3";
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(638, 5);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(45, 23);
            this.btnReset.TabIndex = 82;
            this.btnReset.Text = "重置";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btn_analyze
            // 
            this.btn_analyze.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_analyze.Location = new System.Drawing.Point(754, 5);
            this.btn_analyze.Name = "btn_analyze";
            this.btn_analyze.Size = new System.Drawing.Size(75, 23);
            this.btn_analyze.TabIndex = 83;
            this.btn_analyze.Text = "开始分析";
            this.btn_analyze.UseVisualStyleBackColor = true;
            this.btn_analyze.Click += new System.EventHandler(this.btn_analyze_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(412, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 84;
            this.label4.Text = "(转化时长：30天)";
            // 
            // TrackPathControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btn_analyze);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.progressImage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.time_length);
            this.Controls.Add(this.palette1);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.model1);
            this.Name = "TrackPathControl";
            this.Size = new System.Drawing.Size(851, 437);
            this.Load += new System.EventHandler(this.Control_load);
            this.MouseEnter += new System.EventHandler(this.TrackPathControl_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.time_length.Properties)).EndInit();
            this.progressImage.ResumeLayout(false);
            this.progressImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /*以下是自动生成的代码*/
        #region
        internal System.Windows.Forms.ImageList ilStandard;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton btnNormal;
        private System.Windows.Forms.ToolBarButton btnAddLine;
        private DevExpress.XtraEditors.ImageComboBoxEdit time_length;
        private System.Windows.Forms.Label label1;
        private Crainiate.ERM4.Editing.Palette palette1;
        private Crainiate.ERM4.Flowcharting.Flowchart model1;
        public System.Windows.Forms.Panel progressImage;
        public System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox picProgress;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btn_analyze;
        private System.Windows.Forms.Label label4;
        #endregion

        private PointF selectedShapeLocation;
        public PointF OriginalLocation
        {
            get { return selectedShapeLocation; }
            set { selectedShapeLocation = value; }
        }

        private string selectedShapeKey;
        public string SelectedShapeKey
        {
            get { return selectedShapeKey; }
            set { selectedShapeKey = value; }
        }

        public Model Model
        {
            get { return model1; }
        }
    }
}
