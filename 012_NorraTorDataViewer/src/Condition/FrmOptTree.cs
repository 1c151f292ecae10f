/*
 * Shows a dialog that lists the non-deleted optimization groups from BaseSchemaSettings.GetAllOpt
 * as checkbox rows in a scrolling panel, and returns the Uids the user checked. On Load, InitOpt
 * builds the rows and records each Uid with its name in _dicUid. The import button collects the
 * checked Uids into _listUid, which callers read through ListUid. It sets DialogResult to OK only
 * when at least one row is checked, while cancel just closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Controls;
using NorraTor.DataController.Condition;
using NorraTor.Entity;

namespace NorraTor.DataViewer.Condition
{
    /// <summary>
    /// 导入优化组列表窗体
    /// </summary>
    public class FrmOptTree : FrmBase
    {

        /// <summary>
        /// Maps Uid to ParamValue for every row shown; Dictionary.Add throws if GetAllOpt returns
        /// the same Uid twice among non-deleted entries.
        /// </summary>
        private Dictionary<int, string> _dicUid=null;
        /// <summary>
        /// Stays null until import is pressed, and each press replaces it with a new list, even one
        /// that turns out empty.
        /// </summary>
        private List<int> _listUid=null;

        private ImgButton btncancel;
        private ImgButton btnimport;
        private Panel panel;

        private readonly BaseSchemaSettings _baseSchemaSettings = new BaseSchemaSettings();
        private static MethodInvoker _showMessageBox;

        private IContainer components = null;

        public FrmOptTree()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 优化组Uid列表
        /// </summary>
        public List<int> ListUid
        {
            get { return this._listUid; }
            set { this._listUid = value;}
        }

        /// <summary>
        /// 导入优化组
        /// </summary>
        private void InitOpt()
        {
            AGOptimizing[] results = _baseSchemaSettings.GetAllOpt();
            _dicUid = new Dictionary<int, string>();
            CtrlOptimizing ctrlOptimizing;
            if (results != null)
            {
                foreach (AGOptimizing result in results)
                {
                    if(result.DelFlag!=-1)  // DelFlag=-1表示已删除
                    {
                        ctrlOptimizing=new CtrlOptimizing();
                        // Stacks rows using the panel's current child count, so with row height h
                        // the third row sits at y = 2h; this assumes the panel holds only these
                        // rows.
                        ctrlOptimizing.Location = new System.Drawing.Point(0, panel.Controls.Count * ctrlOptimizing.Height);
                        ctrlOptimizing.CheckBox= false;
                        ctrlOptimizing.LblOpName= result.ParamValue;
                        ctrlOptimizing.Uid = result.Uid;
                        ctrlOptimizing.SetParVisible = false;
                        ctrlOptimizing.DelGray = false;
                        ctrlOptimizing.DelRed = false;

                        panel.Controls.Add(ctrlOptimizing);
                        _dicUid.Add(result.Uid,result.ParamValue);
                    }
                }
            }
            // Reached when GetAllOpt returned null or only deleted groups; import is disabled, so
            // an empty selection cannot be confirmed.
            if (panel.Controls.Count==0)
            {
                Label label = new Label() { Location = new Point(0, 0), AutoSize = true, Text = "没有可选的优化组！" };
                panel.Controls.Add(label);
                btnimport.Enabled = false;
            }
            
        }

        private void btnimport_ControlSelected(object sender)
        {
            _listUid =new List<int>();
            foreach (Control item in panel.Controls)
            {
                // Skips any other child, such as the placeholder label.
                if(item is CtrlOptimizing)
                {
                   CtrlOptimizing ctrlOptitem= item as CtrlOptimizing;
                   if(ctrlOptitem.CheckBox)
                   {
                        _listUid.Add(ctrlOptitem.Uid);
                   }
                }
            }
            if (_listUid.Count==0)
            {
                // Invoke runs the message on the form's UI thread; the return then leaves
                // DialogResult unset, so the dialog stays open.
                Invoke(new MethodInvoker(delegate
                                             {
                                                 InfoBox.Show("请选择优化组！");
                                             }));
                return;
            }

            // Setting DialogResult on a modal form closes it, after which the caller reads
            // ListUid.
            DialogResult = DialogResult.OK;
        }

        private void FrmOptTree_Load(object sender, EventArgs e)
        {
            InitOpt();
        }

        /// <summary>
        /// 取消选择
        /// </summary>
        /// <param name="sender"></param>
        private void btncancel_ControlSelected(object sender)
        {
            // A modal form closed this way reports Cancel, and _listUid keeps whatever it held
            // before.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmOptTree));
            this.btncancel = new ImgButton();
            this.btnimport = new ImgButton();
            this.panel = new Panel();
            this.SuspendLayout();
            // 
            // btncancel
            // 
            this.btncancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btncancel.BackColor = Color.Transparent;
            this.btncancel.BodyImage = (Image)resources.GetObject("btncancel.BodyImage");
            this.btncancel.BodyImage_Move = (Image)resources.GetObject("btncancel.BodyImage_Move");
            this.btncancel.BodyImage_Selected = (Image)resources.GetObject("btncancel.BodyImage_Selected");
            this.btncancel.ControlSize = new Size(87, 26);
            this.btncancel.LeftImage = null;
            this.btncancel.LeftImage_Move = null;
            this.btncancel.LeftImage_Selected = null;
            this.btncancel.Location = new Point(141, 377);
            this.btncancel.MainFont = new Font("微软雅黑", 9.75F);
            this.btncancel.MainForeColor = SystemColors.ControlText;
            this.btncancel.MainForeColor_Selected = Color.Black;
            this.btncancel.MainText = "取消";
            this.btncancel.MainTextAlignment = ContentAlignment.MiddleCenter;
            this.btncancel.MainTextPaddingLeft = 0;
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new Size(87, 26);
            this.btncancel.TabIndex = 149;
            this.btncancel.ThisControlSelected = false;
            this.btncancel.ControlSelected += new ControlSelectedEventHandler(this.btncancel_ControlSelected);
            // 
            // btnimport
            // 
            this.btnimport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnimport.BackColor = Color.Transparent;
            this.btnimport.BodyImage = (Image)resources.GetObject("btnimport.BodyImage");
            this.btnimport.BodyImage_Move = (Image)resources.GetObject("btnimport.BodyImage_Move");
            this.btnimport.BodyImage_Selected = (Image)resources.GetObject("btnimport.BodyImage_Selected");
            this.btnimport.ControlSize = new Size(87, 26);
            this.btnimport.LeftImage = null;
            this.btnimport.LeftImage_Move = null;
            this.btnimport.LeftImage_Selected = null;
            this.btnimport.Location = new Point(53, 377);
            this.btnimport.MainFont = new Font("微软雅黑", 9.75F);
            this.btnimport.MainForeColor = SystemColors.ControlText;
            this.btnimport.MainForeColor_Selected = Color.Black;
            this.btnimport.MainText = "导入";
            this.btnimport.MainTextAlignment = ContentAlignment.MiddleCenter;
            this.btnimport.MainTextPaddingLeft = 0;
            this.btnimport.Name = "btnimport";
            this.btnimport.Size = new Size(87, 26);
            this.btnimport.TabIndex = 148;
            this.btnimport.ThisControlSelected = false;
            this.btnimport.ControlSelected += new ControlSelectedEventHandler(this.btnimport_ControlSelected);
            // 
            // panel
            // 
            this.panel.AutoScroll = true;
            this.panel.BorderStyle = BorderStyle.FixedSingle;
            this.panel.Location = new Point(10, 35);
            this.panel.Name = "panel";
            this.panel.Size = new Size(259, 336);
            this.panel.TabIndex = 150;
            // 
            // FrmOptTree
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(280, 436);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnimport);
            this.Load += new EventHandler(this.FrmOptTree_Load);
            this.FormText = "优化组";
            this.Name = "FrmOptTree";
            this.Text = "优化组";
            this.Controls.SetChildIndex(this.btnimport, 0);
            this.Controls.SetChildIndex(this.btncancel, 0);
            this.Controls.SetChildIndex(this.panel, 0);
            this.ResumeLayout(false);
        }
    }
}
