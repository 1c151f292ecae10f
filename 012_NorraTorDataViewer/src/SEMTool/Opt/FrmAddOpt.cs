/*
 * Asks for an optimizing-group name, checks it locally and creates the group through
 * BaseSEMOptimizing.AddOpt. On success the returned id is stored in Uid, a log entry is saved and
 * the dialog returns OK. A duplicate name or any other failure only shows a message and leaves the
 * dialog open.
 */
using NorraTor.Common;
using NorraTor.DataController.SEMTool;
using NorraTor.Entity;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace NorraTor.DataViewer.SEMTool.Opt
{
    public class FrmAddOpt : FrmBase
    {
        private ImgButton btnCancel;
        private ImgButton btnOK;
        private Label label2;
        private Panel panel;
        private TextEdit txtName;
        private IContainer components = null;

        BaseSEMOptimizing baseSEMOptimizing = new BaseSEMOptimizing();
        public FrmAddOpt()
        {
            InitializeComponent();
        }

        public string Uname
        {
            get { return this.txtName.Text.ToString(); }
            set { this.txtName.Text = value; }
        }
        /// <summary>
        /// -100 means no group has been created yet; panel_Click acts only once this is positive.
        /// </summary>
        int uid = -100;
        public int Uid
        {
            get { return uid; }
            set { uid = value; }
        }

        /// <summary>
        /// Rejects a blank name or one containing a single quote, both checked on the trimmed text;
        /// AddOpt is passed the text as typed. AddOpt's result picks the branch: a positive value
        /// is the new id, -2 is a name clash, and anything else is failure.
        /// </summary>
        private void btnOK_ControlSelected(object sender)
        {
            if (string.IsNullOrEmpty(this.txtName.Text.Trim()))
            {
                InfoBox.Show("优化组名称不能为空！");
                return;
            }
            if (this.txtName.Text.Trim().IndexOf('\'') != -1)
            {
                InfoBox.Show("优化组名称不能包含英文单引号！");
                return;
            }
            int opt = baseSEMOptimizing.AddOpt(this.txtName.Text);
            if (opt > 0)
            {
                uid = opt;
                Common.Function.SaveLog(new LogData("优化组管理", UserInfoHelper.GetInstance().Account.UserCID, "增加优化组" + this.txtName.Text, "添加成功！"));
                InfoBox.Show("添加成功！");
                this.DialogResult = DialogResult.OK;
            }
            else if (opt == -2)
            {
                InfoBox.Show("已存在相同名称的优化组！");
            }
            else
            {
                InfoBox.Show("添加失败！");
            }
        }

        /// <summary>
        /// Opens FrmOPtSet for the group just created, passing its trimmed name and id. The panel
        /// starts hidden.
        /// </summary>
        private void panel_Click(object sender, EventArgs e)
        {
            if (this.uid > 0)
            {
                FrmOPtSet frmOPtSet = new FrmOPtSet(this.txtName.Text.Trim(), this.uid);
                frmOPtSet.ShowDialog();
            }

        }

        private void btnCancel_ControlSelected(object sender)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmAddOpt));
            this.btnCancel = new ImgButton();
            this.btnOK = new ImgButton();
            this.label2 = new Label();
            this.panel = new Panel();
            this.txtName = new TextEdit();
            ((ISupportInitialize)(this.txtName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom;
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.BodyImage = (Image)resources.GetObject("btnCancel.BodyImage");
            this.btnCancel.BodyImage_Move = (Image)resources.GetObject("btnCancel.BodyImage_Move");
            this.btnCancel.BodyImage_Selected = (Image)resources.GetObject("btnCancel.BodyImage_Selected");
            this.btnCancel.ControlSize = new Size(87, 26);
            this.btnCancel.LeftImage = null;
            this.btnCancel.LeftImage_Move = null;
            this.btnCancel.LeftImage_Selected = null;
            this.btnCancel.Location = new Point(169, 106);
            this.btnCancel.MainFont = new Font("微软雅黑", 9.75F);
            this.btnCancel.MainForeColor = SystemColors.ControlText;
            this.btnCancel.MainForeColor_Selected = Color.Black;
            this.btnCancel.MainText = "取消";
            this.btnCancel.MainTextAlignment = ContentAlignment.MiddleCenter;
            this.btnCancel.MainTextPaddingLeft = 0;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(87, 26);
            this.btnCancel.TabIndex = 128;
            this.btnCancel.ThisControlSelected = false;
            this.btnCancel.ControlSelected += new ControlSelectedEventHandler(this.btnCancel_ControlSelected);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom;
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.BodyImage = (Image)resources.GetObject("btnOK.BodyImage");
            this.btnOK.BodyImage_Move = (Image)resources.GetObject("btnOK.BodyImage_Move");
            this.btnOK.BodyImage_Selected = (Image)resources.GetObject("btnOK.BodyImage_Selected");
            this.btnOK.ControlSize = new Size(87, 26);
            this.btnOK.LeftImage = null;
            this.btnOK.LeftImage_Move = null;
            this.btnOK.LeftImage_Selected = null;
            this.btnOK.Location = new Point(76, 106);
            this.btnOK.MainFont = new Font("微软雅黑", 9.75F);
            this.btnOK.MainForeColor = SystemColors.ControlText;
            this.btnOK.MainForeColor_Selected = Color.Black;
            this.btnOK.MainText = "确定";
            this.btnOK.MainTextAlignment = ContentAlignment.MiddleCenter;
            this.btnOK.MainTextPaddingLeft = 0;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(87, 26);
            this.btnOK.TabIndex = 127;
            this.btnOK.ThisControlSelected = false;
            this.btnOK.ControlSelected += new ControlSelectedEventHandler(this.btnOK_ControlSelected);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 9.75F);
            this.label2.Location = new Point(41, 48);
            this.label2.Name = "label2";
            this.label2.Size = new Size(74, 19);
            this.label2.TabIndex = 126;
            this.label2.Text = "优化组名称";
            // 
            // panel
            // 
            this.panel.BackgroundImage = (Image)resources.GetObject("panel.BackgroundImage");
            this.panel.Cursor = Cursors.Hand;
            this.panel.Location = new Point(275, 48);
            this.panel.Name = "panel";
            this.panel.Size = new Size(16, 16);
            this.panel.TabIndex = 129;
            this.panel.Visible = false;
            this.panel.Click += new EventHandler(this.panel_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new Point(120, 45);
            this.txtName.Name = "txtName";
            this.txtName.Properties.Appearance.BackColor = SystemColors.Window;
            this.txtName.Properties.Appearance.Font = new Font("微软雅黑", 9.75F);
            this.txtName.Properties.Appearance.ForeColor = Color.Black;
            this.txtName.Properties.Appearance.Options.UseBackColor = true;
            this.txtName.Properties.Appearance.Options.UseFont = true;
            this.txtName.Properties.Appearance.Options.UseForeColor = true;
            this.txtName.Properties.BorderStyle = BorderStyles.Office2003;
            this.txtName.Size = new Size(149, 26);
            this.txtName.TabIndex = 130;
            // 
            // FrmAddOpt
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(332, 165);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label2);
            this.FormText = "增加优化组";
            this.Name = "FrmAddOpt";
            this.Text = "增加优化组";
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.panel, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            ((ISupportInitialize)(this.txtName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
