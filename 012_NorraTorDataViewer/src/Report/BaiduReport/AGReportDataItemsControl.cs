/*
 * Builds and reads a two-column panel of checkboxes that lets the user pick which report columns
 * (data items) to show. Assigning ColsDataItems rebuilds the boxes through initDataItem and
 * makeCheckBox, and assigning SelectedDataItems then re-checks boxes by matching names. Reading
 * UnSelectedDataItems rescans the boxes and rebuilds the unselected list, the selected list and
 * HaveRouteData. The columns must therefore be set before the selection, and SelectedDataItems and
 * HaveRouteData reflect the user's clicks only after UnSelectedDataItems has been read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Entity;
using NorraTor.Common;

namespace NorraTor.DataViewer.Report.BaiduReport
{
    /// <summary>
    /// 报表页面中数据项选择控件
    /// </summary>
    public class AGReportDataItemsControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Panel panelDataItemChoice;
        private System.Windows.Forms.Label labelDataItem;
        private System.Windows.Forms.Panel panelCheckBoxItems;
        private System.Windows.Forms.Label lblPromptMsg;
        private LinkLabel linkDataItemReverse;
        private LinkLabel linkDataItemSelectAll;
        /// <summary>
        /// Source of the checkboxes; each box keeps its element from this collection in Tag, and
        /// resetReportSettingsVisibleColumnHidden reads it back from there.
        /// </summary>
        private NorraTor.Entity.ColumnCollection colsDataItems = null;
        /// <summary>
        /// Holds the caller's preset selection until the next rescan, which replaces it with a new
        /// list built from the checked boxes.
        /// </summary>
        private List<NorraTor.Entity.NameValuePair> selectedDataItems = new List<NorraTor.Entity.NameValuePair>();
        /// <summary>
        /// Names of the unchecked boxes, refilled in place on every rescan, so Clear also empties
        /// any list a caller assigned through the setter.
        /// </summary>
        private List<string> unSelectedDataItems = new List<string>();
        /// <summary>
        /// True after a rescan that found at least one checked box whose column has IsEidCol set.
        /// </summary>
        private bool haveRouteData = false;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 报表页面中数据项选择控件构造器
        /// </summary>
        public AGReportDataItemsControl()
        {
            InitializeComponent();
            // DoubleBuffered is protected on Panel, so it is set through reflection to cut flicker
            // while many checkboxes are added to the scrolling panel.
            panelCheckBoxItems.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(panelCheckBoxItems, true, null);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);//双缓冲
            this.UpdateStyles();
        }
        /// <summary>
        /// 是否显示提示信息
        /// </summary>
        public bool PromptMsgVisible
        {
            set
            {
                lblPromptMsg.Visible = value;
                if (value)
                {
                }
            }
        }
        /// <summary>
        /// 显示提示信息
        /// </summary>
        public string LblPromptMsgText
        {
            set
            {
                lblPromptMsg.Text = value;
            }
        }
        /// <summary>
        /// 设置可用的数据项
        /// </summary>
        public NorraTor.Entity.ColumnCollection ColsDataItems
        {
            get
            {
                return this.colsDataItems;
            }
            set
            {
                this.colsDataItems = value;
                // Rebuilds every checkbox from the new collection, so any earlier user ticks are
                // lost.
                this.initDataItem();
            }
        }
        /// <summary>
        /// 设置默认选中的项
        /// </summary>
        public List<NorraTor.Entity.NameValuePair> SelectedDataItems
        {
            get
            {
                return this.selectedDataItems;
            }
            set
            {
                this.selectedDataItems = value;
                // Has a visible effect only if the checkboxes already exist; with no boxes, the
                // list is stored and later replaced by the next rescan.
                this.setChecked();
            }

        }
        /// <summary>
        /// 获取未选中的项,在保存是需将这些项隐藏
        /// </summary>
        public List<string> UnSelectedDataItems
        {
            get
            {
                // The getter has a side effect: it rescans the panel and rebuilds both lists and
                // haveRouteData before returning, unless the panel is empty, in which case the
                // previous lists are returned unchanged.
                resetReportSettingsVisibleColumnHidden();
                return this.unSelectedDataItems;
            }
            set
            {
                this.unSelectedDataItems = value;
            }
        }
        /// <summary>
        /// 路径数据是否被选择
        /// </summary>
        public bool HaveRouteData
        {
            get
            {
                // Reflects the state as of the last rescan, which only the UnSelectedDataItems
                // getter triggers.
                return haveRouteData;
            }
        }
        /// <summary>
        /// 标签文本
        /// </summary>
        public string LabelDataItemText
        {
            set
            {
                labelDataItem.Text = value;
            }
        }

        /// <summary>
        /// 初始化数据项
        /// </summary>
        private void initDataItem()
        {
            panelCheckBoxItems.SuspendLayout();
            if (panelCheckBoxItems.Controls != null)
            {
                // Removes all earlier checkboxes before new ones are created, so the layout
                // counter m can restart at 0.
                panelCheckBoxItems.Controls.Clear();
            }
            if (this.colsDataItems == null || this.colsDataItems.Count == 0)
            {
                this.lblPromptMsg.Text = "没有可选项！";
                this.lblPromptMsg.Visible = true;
            }
            else
            {
                this.lblPromptMsg.Visible = false;
                // The clear link starts disabled in the designer and becomes usable only once
                // there are columns to show.
                this.linkDataItemReverse.Enabled = true;
                // m is the running slot counter for the two-column grid; makeCheckBox advances it
                // through the ref parameter.
                int m = 0;
                int len = this.colsDataItems.Count;
                System.Windows.Forms.Control[] contros = new Control[len];
                // count1, the number of custom columns from UserInfoHelper, is taken as the size
                // of the second group, and the third group starts right after it.
                int count1 = UserInfoHelper.GetInstance().Custom.CustomCols.Count;
                int cn = 1;//间接转化的起始索引
                int m1 = 0;
                //未设置RevIndex的
                for (int i = 0; i < len; i++)
                {
                    // Columns with RevIndex zero or less come first, in collection order; m1 ends
                    // as their count.
                    if (this.colsDataItems[i].RevIndex <= 0)
                    {
                        contros[m1++] = makeCheckBox(i, ref m);
                    }
                }
                //设置了RevIndex正数的
                for (int i = 0; i < len - m1; i++)
                {
                    for (int j = 0; j < len; j++)
                    {
                        // The second group takes columns without the "间接转化" suffix whose RevIndex
                        // is 1, 2, 3 in turn, stored at slot m1 + RevIndex - 1. cn advances only
                        // when a match is found, so the ordering relies on RevIndex values being
                        // consecutive from 1.
                        if (!this.colsDataItems[j].ColumnName.EndsWith("间接转化") && this.colsDataItems[j].RevIndex == cn)
                        {
                            contros[m1 + cn - 1] = makeCheckBox(j, ref m);
                            cn++;
                            break;
                        }
                    }
                }
                //间接转化列
                int k2 = m1 + count1;
                cn = 1;//间接转化的起始索引
                // Worked case: len 5, two columns with RevIndex 0 (m1 = 2), two plain columns with
                // RevIndex 1 and 2 (slots 2 and 3), count1 = 2, so k2 starts at 4. The single
                // "间接转化" column with RevIndex 1 lands in slot 4, and this loop runs 5 - 2 - 2 = 1
                // time.
                for (int t = 0; t < len - m1 - count1; t++)
                {
                    for (int j = 0; j < len; j++)
                    {
                        if (this.colsDataItems[j].ColumnName.EndsWith("间接转化") && this.colsDataItems[j].RevIndex == cn)
                        {
                            contros[k2++] = makeCheckBox(j, ref m);
                            cn++;
                            break;
                        }
                    }
                }
                // The array order sets the Controls order, which the rescan, select-all and clear
                // loops then walk.
                panelCheckBoxItems.Controls.AddRange(contros);
            }
            panelCheckBoxItems.ResumeLayout();
        }
        /// <summary>
        /// 生成构成数据项的checkBox
        /// </summary>
        /// <param name="index"></param>
        /// <param name="m">CheckBox的位置</param>
        /// <returns>控件</returns>
        private System.Windows.Forms.CheckBox makeCheckBox(int index, ref int m)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.AutoSize = true;
            checkBox.Text = this.colsDataItems[index].ColumnName;
            // DefaultItem boxes start checked and are disabled below. Because select-all and clear
            // skip disabled boxes, these always stay checked.
            checkBox.Checked = this.colsDataItems[index].DefaultItem;
            checkBox.Font = new Font("微软雅黑", 9.75f);
            checkBox.Tag = this.colsDataItems[index];
            // A DefaultChecked column is pre-checked unless it is an IsEidCol column, which the
            // user must tick explicitly.
            if (this.colsDataItems[index].DefaultChecked && !this.colsDataItems[index].IsEidCol)
            {
                checkBox.Checked = true;
            }
            if (this.colsDataItems[index].DefaultItem)
            {
                checkBox.Enabled = false;
            }
            else
            {
                checkBox.Enabled = true;
            }
            // Labels of six or more characters take a whole row. Slot m maps to column m % 2 (left
            // 7 or 117) and row m / 2 (top 8 + 20 * row).
            if (checkBox.Text.Length >= 6)
            {
                // Even m: the long box sits in the left column and uses both slots of that row.
                // Example: m = 4 gives left 7, top 48, and m becomes 6.
                if (m % 2 == 0)
                {
                    checkBox.Left = 7 + 110 * (m % 2);
                    checkBox.Top = 8 + 20 * (m / 2);
                    m = m + 2;
                }
                else
                {
                    // Odd m: the right slot is skipped so the long box starts the next row.
                    // Example: m = 3 becomes 4, the box is placed at left 7, top 48, and m becomes
                    // 6.
                    m = m + 1;
                    checkBox.Left = 7 + 110 * (m % 2);
                    checkBox.Top = 8 + 20 * (m / 2);
                    m = m + 2;
                }
            }
            else
            {
                // Short label in the next free slot. Example: m = 3 gives left 117, top 28, and m
                // becomes 4.
                checkBox.Left = 7 + 110 * (m % 2);
                checkBox.Top = 8 + 20 * (m / 2);
                m = m + 1;
            }
            return checkBox;
        }
        /// <summary>
        /// 获取选中项
        /// </summary>
        private void resetReportSettingsVisibleColumnHidden()
        {
            // With no controls the method returns at once, leaving the lists and haveRouteData as
            // they were.
            if (this.panelCheckBoxItems.Controls == null || this.panelCheckBoxItems.Controls.Count == 0) return;
            this.unSelectedDataItems.Clear();
            this.selectedDataItems = new List<NameValuePair>();
            this.haveRouteData = false;
            for (int i = 0; i < this.panelCheckBoxItems.Controls.Count; i++)
            {
                Control control = (Control)this.panelCheckBoxItems.Controls[i];
                // Non-checkbox controls are skipped.
                if (control is CheckBox)
                {
                    CheckBox checkBox1 = control as CheckBox;
                    if (!checkBox1.Checked)
                    {
                        this.unSelectedDataItems.Add(checkBox1.Text);
                    }
                    else
                    {
                        NorraTor.Entity.NameValuePair nv = new NorraTor.Entity.NameValuePair();
                        nv.Name = checkBox1.Text;
                        if ((checkBox1.Tag as NorraTor.Entity.Column).IsEidCol)
                        {
                            this.haveRouteData = true;
                        }
                        // Value carries the column object from Tag, and Name carries the box text.
                        nv.Value = checkBox1.Tag;
                        this.selectedDataItems.Add(nv);
                    }
                }
            }
        }
        /// <summary>
        /// 设置被选中
        /// </summary>
        private void setChecked()
        {
            // Acts only when boxes exist and the selection list is non-empty; otherwise the boxes
            // keep their current or default state.
            if (this.panelCheckBoxItems.Controls != null && this.panelCheckBoxItems.Controls.Count > 0 && this.selectedDataItems != null && this.selectedDataItems.Count > 0)
            {
                // Reuses the clear handler to uncheck every enabled box first, so only the listed
                // names end up checked besides the disabled default items.
                linkDataItemReverse_LinkClicked(null, null);
                for (int i = 0; i < this.panelCheckBoxItems.Controls.Count; i++)
                {
                    Control control = (Control)this.panelCheckBoxItems.Controls[i];
                    if (control is CheckBox)
                    {
                        for (int j = 0; j < this.selectedDataItems.Count; j++)
                        {
                            // Matches by displayed text, so every box showing a listed name is
                            // checked, and names with no box are ignored.
                            if (this.selectedDataItems[j].Name == (control as CheckBox).Text)
                            {
                                ((CheckBox)control).Checked = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 全部选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkDataItemSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.panelCheckBoxItems.Controls == null || this.panelCheckBoxItems.Controls.Count == 0) return;
            for (int i = 0; i < this.panelCheckBoxItems.Controls.Count; i++)
            {
                Control control = (Control)this.panelCheckBoxItems.Controls[i];
                if (control is CheckBox)
                {
                    // Disabled boxes (DefaultItem columns) are left as they are.
                    if ((control as CheckBox).Enabled == true)
                    {
                        (control as CheckBox).Checked = true;
                    }
                }
            }
        }
        /// <summary>
        /// 全部取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkDataItemReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.panelCheckBoxItems.Controls == null || this.panelCheckBoxItems.Controls.Count == 0) return;
            for (int i = 0; i < this.panelCheckBoxItems.Controls.Count; i++)
            {
                Control control = (Control)this.panelCheckBoxItems.Controls[i];
                if (control is CheckBox)
                {
                    // Only enabled boxes are unchecked, so DefaultItem columns stay checked;
                    // setChecked also calls this handler with null arguments.
                    if ((control as CheckBox).Enabled == true)
                    {
                        (control as CheckBox).Checked = false;
                    }
                }
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The base Dispose releases the child controls; this step releases only the designer's
            // component container when managed disposal is requested.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelDataItemChoice = new System.Windows.Forms.Panel();
            this.linkDataItemReverse = new System.Windows.Forms.LinkLabel();
            this.linkDataItemSelectAll = new System.Windows.Forms.LinkLabel();
            this.panelCheckBoxItems = new System.Windows.Forms.Panel();
            this.lblPromptMsg = new System.Windows.Forms.Label();
            this.labelDataItem = new System.Windows.Forms.Label();
            this.panelDataItemChoice.SuspendLayout();
            this.panelCheckBoxItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDataItemChoice
            // 
            this.panelDataItemChoice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDataItemChoice.Controls.Add(this.linkDataItemReverse);
            this.panelDataItemChoice.Controls.Add(this.linkDataItemSelectAll);
            this.panelDataItemChoice.Controls.Add(this.panelCheckBoxItems);
            this.panelDataItemChoice.Controls.Add(this.labelDataItem);
            this.panelDataItemChoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDataItemChoice.Location = new System.Drawing.Point(0, 0);
            this.panelDataItemChoice.Name = "panelDataItemChoice";
            this.panelDataItemChoice.Size = new System.Drawing.Size(256, 252);
            this.panelDataItemChoice.TabIndex = 151;
            // 
            // linkDataItemReverse
            // 
            this.linkDataItemReverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkDataItemReverse.AutoSize = true;
            this.linkDataItemReverse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkDataItemReverse.Enabled = false;
            this.linkDataItemReverse.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.linkDataItemReverse.Location = new System.Drawing.Point(190, 229);
            this.linkDataItemReverse.Name = "linkDataItemReverse";
            this.linkDataItemReverse.Size = new System.Drawing.Size(61, 19);
            this.linkDataItemReverse.TabIndex = 2;
            this.linkDataItemReverse.TabStop = true;
            this.linkDataItemReverse.Text = "全选取消";
            this.linkDataItemReverse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDataItemReverse_LinkClicked);
            // 
            // linkDataItemSelectAll
            // 
            this.linkDataItemSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkDataItemSelectAll.AutoSize = true;
            this.linkDataItemSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkDataItemSelectAll.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.linkDataItemSelectAll.Location = new System.Drawing.Point(123, 229);
            this.linkDataItemSelectAll.Name = "linkDataItemSelectAll";
            this.linkDataItemSelectAll.Size = new System.Drawing.Size(61, 19);
            this.linkDataItemSelectAll.TabIndex = 1;
            this.linkDataItemSelectAll.TabStop = true;
            this.linkDataItemSelectAll.Text = "全部选择";
            this.linkDataItemSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDataItemSelectAll_LinkClicked);
            // 
            // panelCheckBoxItems
            // 
            this.panelCheckBoxItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCheckBoxItems.AutoScroll = true;
            this.panelCheckBoxItems.Controls.Add(this.lblPromptMsg);
            this.panelCheckBoxItems.Location = new System.Drawing.Point(-1, 28);
            this.panelCheckBoxItems.Name = "panelCheckBoxItems";
            this.panelCheckBoxItems.Size = new System.Drawing.Size(256, 200);
            this.panelCheckBoxItems.TabIndex = 1;
            // 
            // lblPromptMsg
            // 
            this.lblPromptMsg.AutoSize = true;
            this.lblPromptMsg.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblPromptMsg.Location = new System.Drawing.Point(3, 14);
            this.lblPromptMsg.Name = "lblPromptMsg";
            this.lblPromptMsg.Size = new System.Drawing.Size(0, 19);
            this.lblPromptMsg.TabIndex = 0;
            this.lblPromptMsg.Visible = false;
            // 
            // labelDataItem
            // 
            this.labelDataItem.AutoSize = true;
            this.labelDataItem.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.labelDataItem.Location = new System.Drawing.Point(3, 6);
            this.labelDataItem.Name = "labelDataItem";
            this.labelDataItem.Size = new System.Drawing.Size(87, 19);
            this.labelDataItem.TabIndex = 0;
            this.labelDataItem.Text = "消费数据项：";
            // 
            // AGReportDataItemsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelDataItemChoice);
            this.Name = "AGReportDataItemsControl";
            this.Size = new System.Drawing.Size(256, 252);
            this.panelDataItemChoice.ResumeLayout(false);
            this.panelDataItemChoice.PerformLayout();
            this.panelCheckBoxItems.ResumeLayout(false);
            this.panelCheckBoxItems.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
