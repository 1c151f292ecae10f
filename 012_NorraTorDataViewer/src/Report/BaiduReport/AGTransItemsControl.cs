/*
 * Builds a scrollable list of checkboxes, one per entry in the current user's custom EidCols, each
 * showing Ename and keeping its Eid in Tag. The constructor first creates the designer controls,
 * then converts EidCols into TransItem objects, then turns those into checkboxes that all start
 * checked. GetSelectedTransItems rebuilds TransItems from the checked boxes, and SelectTransItems
 * applies a saved selection back onto them. The two link labels check or uncheck every box and
 * enable each other in turn. The checkboxes inside checkBoxItemsPnl are the only state these
 * methods share.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Entity;


namespace NorraTor.DataViewer.Report.BaiduReport
{
    public class AGTransItemsControl : UserControl
    {
        private Panel allControlPnl;
        private LinkLabel selNoneLbl;
        private LinkLabel selAllLbl;
        private Label titleLbl;
        private Panel checkBoxItemsPnl;
        private System.ComponentModel.IContainer components = null;

        public AGTransItemsControl()
        {
            InitializeComponent();

            // Must follow InitializeComponent, since it adds to checkBoxItemsPnl and changes
            // selAllLbl, which that call creates.
            Init();
        }

        private void Init()
        {
            List<TransItem> transItemList = this.InitTransItems();
            this.InitCheckBoxItems(transItemList);
        }

        /// <summary>
        /// Returns null, not an empty list, when EidCols is null or empty; InitCheckBoxItems
        /// accepts that null and adds nothing.
        /// </summary>
        private List<TransItem> InitTransItems()
        {
            List<TransItem> transItemList = null;

            List<AGNewRevDetailDef> eidColList = UserInfoHelper.GetInstance().Custom.EidCols;
            if (eidColList != null && eidColList.Count > 0)
            {
                transItemList = new List<TransItem>();
                TransItem transItem;
                foreach (AGNewRevDetailDef def in eidColList)
                {
                    transItem = new TransItem();
                    transItem.EidName = def.Ename;
                    transItem.Eid = def.Eid;
                    transItemList.Add(transItem);
                }//end foreach
            }//end if

            return transItemList;
        }

        /// <summary>
        /// Each box is stacked 20 pixels below the previous one, e.g. the third item (i = 2) has
        /// Top 8 + 40 = 48. Past the panel's 200-pixel height, AutoScroll adds a scrollbar. Tag
        /// keeps the Eid so later methods can parse it back.
        /// </summary>
        private void InitCheckBoxItems(List<TransItem> transItemList)
        {
            if (transItemList != null && transItemList.Count > 0)
            {
                int i = 0;
                CheckBox checkBox;
                foreach (TransItem transItem in transItemList)
                {
                    checkBox = new CheckBox();
                    checkBox.Text = transItem.EidName;
                    checkBox.AutoSize = true;
                    checkBox.Font = new Font("微软雅黑", 9.75f);
                    checkBox.Tag = transItem.Eid;
                    checkBox.Checked = true;
                    checkBox.Left = 7;
                    checkBox.Top = 8 + 20 * i;

                    this.checkBoxItemsPnl.Controls.Add(checkBox);

                    i++;
                }//end foreach

                // Every box starts checked, so only "select none" stays enabled. With no items,
                // both links remain enabled.
                this.selAllLbl.Enabled = false;
            }//end if
        }

        /// <summary>
        /// Returns null when the panel has no controls and an empty list when every box is
        /// unchecked. Items follow the panel's insertion order, and Eid is recovered by parsing the
        /// Tag text.
        /// </summary>
        public List<TransItem> GetSelectedTransItems()
        {
            List<TransItem> transItemList = null;
            if (this.checkBoxItemsPnl.Controls.Count > 0)
            {
                transItemList = new List<TransItem>();
                TransItem transItem;
                foreach (Control control in checkBoxItemsPnl.Controls)
                {
                    if (control is CheckBox &&
                        ((CheckBox)control).CheckState == CheckState.Checked)
                    {
                        transItem = new TransItem();
                        transItem.EidName = control.Text;
                        transItem.Eid = int.Parse(control.Tag.ToString());
                        transItemList.Add(transItem);
                    }//end if
                }//end foreach
            }//end if

            return transItemList;
        }

        /// <summary>
        /// Unchecks each box, then checks it again only if its Eid appears in transItemList, so
        /// boxes missing from the list end unchecked. A duplicate Eid has no extra effect because
        /// of the break. The list must not be null, since iterating it would throw.
        /// </summary>
        public void SelectTransItems(List<TransItem> transItemList)
        {
            foreach (Control control in checkBoxItemsPnl.Controls)
            {
                if (control is CheckBox)
                {
                    ((CheckBox)control).Checked = false;
                    foreach (TransItem transItem in transItemList)
                    {
                        if (int.Parse(control.Tag.ToString()) == transItem.Eid)
                        {
                            ((CheckBox)control).Checked = true;
                            break;
                        }
                    }//end foreach
                }
            }//end foreacn
        }

        private void SelAllLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (Control control in checkBoxItemsPnl.Controls)
            {
                if (control is CheckBox)
                {
                    ((CheckBox)control).Checked = true;
                }
            }//end foreach

            // Keeps the two links mutually exclusive so the one that would change nothing is
            // disabled.
            this.selAllLbl.Enabled = false;
            this.selNoneLbl.Enabled = true;
        }

        private void SelNoneLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (Control control in checkBoxItemsPnl.Controls)
            {
                if (control is CheckBox)
                {
                    ((CheckBox)control).Checked = false;
                }
            }//end foreach

            this.selAllLbl.Enabled = true;
            this.selNoneLbl.Enabled = false;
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
            this.allControlPnl = new System.Windows.Forms.Panel();
            this.selNoneLbl = new System.Windows.Forms.LinkLabel();
            this.selAllLbl = new System.Windows.Forms.LinkLabel();
            this.titleLbl = new System.Windows.Forms.Label();
            this.checkBoxItemsPnl = new System.Windows.Forms.Panel();
            this.allControlPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // allControlPnl
            // 
            this.allControlPnl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.allControlPnl.Controls.Add(this.selNoneLbl);
            this.allControlPnl.Controls.Add(this.selAllLbl);
            this.allControlPnl.Controls.Add(this.titleLbl);
            this.allControlPnl.Controls.Add(this.checkBoxItemsPnl);
            this.allControlPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.allControlPnl.Location = new System.Drawing.Point(0, 0);
            this.allControlPnl.Name = "allControlPnl";
            this.allControlPnl.Size = new System.Drawing.Size(256, 252);
            this.allControlPnl.TabIndex = 0;
            // 
            // selNoneLbl
            // 
            this.selNoneLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.selNoneLbl.AutoSize = true;
            this.selNoneLbl.Location = new System.Drawing.Point(189, 227);
            this.selNoneLbl.Name = "selNoneLbl";
            this.selNoneLbl.Size = new System.Drawing.Size(61, 19);
            this.selNoneLbl.TabIndex = 7;
            this.selNoneLbl.TabStop = true;
            this.selNoneLbl.Text = "全部取消";
            this.selNoneLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SelNoneLbl_LinkClicked);
            // 
            // selAllLbl
            // 
            this.selAllLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.selAllLbl.AutoSize = true;
            this.selAllLbl.Location = new System.Drawing.Point(122, 227);
            this.selAllLbl.Name = "selAllLbl";
            this.selAllLbl.Size = new System.Drawing.Size(61, 19);
            this.selAllLbl.TabIndex = 6;
            this.selAllLbl.TabStop = true;
            this.selAllLbl.Text = "全部选择";
            this.selAllLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SelAllLbl_LinkClicked);
            // 
            // titleLbl
            // 
            this.titleLbl.AutoSize = true;
            this.titleLbl.Location = new System.Drawing.Point(2, 4);
            this.titleLbl.Name = "titleLbl";
            this.titleLbl.Size = new System.Drawing.Size(74, 19);
            this.titleLbl.TabIndex = 5;
            this.titleLbl.Text = "转化项目：";
            // 
            // checkBoxItemsPnl
            // 
            this.checkBoxItemsPnl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxItemsPnl.AutoScroll = true;
            this.checkBoxItemsPnl.Location = new System.Drawing.Point(-1, 27);
            this.checkBoxItemsPnl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxItemsPnl.Name = "checkBoxItemsPnl";
            this.checkBoxItemsPnl.Size = new System.Drawing.Size(256, 200);
            this.checkBoxItemsPnl.TabIndex = 4;
            // 
            // AGTransItemsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.allControlPnl);
            this.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "AGTransItemsControl";
            this.Size = new System.Drawing.Size(256, 252);
            this.allControlPnl.ResumeLayout(false);
            this.allControlPnl.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
