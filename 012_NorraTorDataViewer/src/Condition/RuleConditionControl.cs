/*
 * One condition row of a rule editor. It holds combo boxes for time range, target and comparison
 * operator, a text box for the value, and copy and delete labels. The host fills the three combo
 * lists through the write-only DTTimeRange, DTTarget and DTLogicSymbol properties; each table is
 * read through its Name and Value columns. The host then reads and writes the row's selections as
 * strings through TimeRange, Target, LogicSymbol and TargetValue. Choosing a time range refilters
 * the target list through dvTarget, so DTTarget has to be assigned before any time range selection
 * changes. Copy and delete clicks raise events that pass this control itself to the host.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NorraTor.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Data;

namespace NorraTor.DataViewer.Condition
{
    /// <summary>
    /// 规则设置条件控件
    /// </summary>
    public partial class RuleConditionControl : UserControl
    {

        /// <summary>
        /// 顺序
        /// </summary>
        private int sortindex;

        /// <summary>
        /// 逻辑关系表
        /// </summary>
        private DataTable dtLogicSymbol = null;

        /// <summary>
        /// 指标表
        /// </summary>
        private DataView dvTarget = null;

        /// <summary>
        /// 时间范围表
        /// </summary>
        private DataTable dtTimeRange = null;
        /// <summary>
        /// 选择的指标类型，在OldValue控件中判断值是数值还是百分比
        /// </summary>
        private string filterColType = string.Empty;
        /// <summary>
        ///规则虚拟起始时间
        /// </summary>
        private DateTime _startTime = DateTime.MinValue;

        /// <summary>
        ///规则虚拟截至时间
        /// </summary>
        private DateTime _endTime = DateTime.MinValue;

        /// <summary>
        /// 监控对象指标/同比/相对城市类型
        /// </summary>
        private string _targetType = string.Empty;

        /// <summary>
        /// 复制事件
        /// </summary>
        public event RuleConditionCopyEventHandler RuleConditionCopyEvent;

        /// <summary>
        /// 删除事件
        /// </summary>
        public event RuleConditionDelEventHandler RuleConditionDelEvent;

        /// <summary>
        /// InitializeComponent builds the child controls and wires the click and change handlers;
        /// all three combo lists stay empty until their tables are assigned.
        /// </summary>
        public RuleConditionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 时间范围表
        /// </summary>
        public DataTable DTTimeRange
        {
            set
            {
                // The selection handler is detached while the list is cleared and refilled, so the
                // rebuild does not run the target filtering in cmbTimeRange_SelectedValueChanged.
                // It is reattached at the end; removal with a new delegate works because delegates
                // compare equal by target and method.
                this.cmbTimeRange.SelectedValueChanged -= new EventHandler(this.cmbTimeRange_SelectedValueChanged);
                dtTimeRange = value;
                this.cmbTimeRange.Properties.Items.Clear();
                // A null table leaves the time range list empty.
                if (value != null)
                {
                    for (int i = 0; i < value.Rows.Count; i++)
                    {                        
                        this.cmbTimeRange.Properties.Items.Add(new ImageComboBoxItem(value.Rows[i]["Name"].ToString(), value.Rows[i]["Value"].ToString()));
                    }
                }
                this.cmbTimeRange.SelectedValueChanged += new EventHandler(this.cmbTimeRange_SelectedValueChanged);
            }
        }

        /// <summary>
        /// 指标表
        /// </summary>
        public DataTable DTTarget
        {
            set
            {
                // The table is wrapped in a DataView so the time range handler can later set a
                // RowFilter and rebuild the list from the same rows.
                dvTarget = new DataView(value);
                this.cmbFilterCol.Properties.Items.Clear(); 
                for (int i = 0; i < dvTarget.Count; i++)
                {                                        
                    this.cmbFilterCol.Properties.Items.Add(new ImageComboBoxItem(dvTarget[i]["Name"].ToString(), dvTarget[i]["Value"].ToString()));                    
                }
            }
        }

        /// <summary>
        /// 逻辑关系表
        /// </summary>
        public DataTable DTLogicSymbol
        {
            set
            {
                // The list is rebuilt with the handler detached, for the same reason as
                // DTTimeRange. Reattaching it at the end also restores it if it had removed itself
                // after an earlier first selection.
                cmbFilterOpr.SelectedValueChanged -= new EventHandler(this.cmb_SelectedValueChanged);
                // Unlike DTTimeRange, value must be non-null here because Copy is called on it.
                // The stored copy does not follow later edits to the caller's table.
                dtLogicSymbol = value.Copy();
                cmbFilterOpr.Properties.Items.Clear();
                for (int i = 0; i < value.Rows.Count; i++)
                {
                    cmbFilterOpr.Properties.Items.Add(new ImageComboBoxItem(value.Rows[i]["Name"].ToString(), value.Rows[i]["Value"].ToString()));                                   
                }
                cmbFilterOpr.SelectedValueChanged += new EventHandler(this.cmb_SelectedValueChanged);
            }
        }

        /// <summary>
        /// 时间范围
        /// </summary>
        public string TimeRange
        {
            get
            {
                // An empty string rather than null signals that no item is selected. Otherwise the
                // result is the selected item's value, taken from the table's Value column.
                if (this.cmbTimeRange.SelectedIndex == -1)
                {
                    return string.Empty;
                }
                else
                {
                    return this.cmbTimeRange.EditValue.ToString();
                }
            }
            set
            {
                this.cmbTimeRange.EditValue = value;
            }
        }

        /// <summary>
        /// 逻辑符号
        /// </summary>
        public string LogicSymbol
        {
            get
            {
                if (this.cmbFilterOpr.SelectedIndex == -1)
                {
                    return string.Empty;
                }
                else
                {
                    return this.cmbFilterOpr.EditValue.ToString();
                }
            }
            set
            {
                this.cmbFilterOpr.EditValue = value;
            }
        }

        /// <summary>
        /// 指标
        /// </summary>
        public string Target
        {
            get
            {
                if (this.cmbFilterCol.SelectedIndex == -1)
                {
                    return string.Empty;
                }
                else
                {
                    return this.cmbFilterCol.EditValue.ToString();
                }
            }
            set
            {
                this.cmbFilterCol.EditValue = value;
            }
        }

        /// <summary>
        /// 监控对象指标/同比/相对城市类型
        /// </summary>
        public string TargetType
        {
            get
            {
                return _targetType;
            }
            set
            {
                _targetType = value;
            }      
        }

        /// <summary>
        /// 规则设置值
        /// </summary>
        public string TargetValue
        {
            get
            {
                // This returns the text as shown, which can be the gray placeholder "数值" that
                // txtvalue_Click restores when the box is emptied.
                return this.txtvalue.Text;
            }
            set
            {
                this.txtvalue.Text = value;
            }
        }
        /// <summary>
        /// 是否显示排序序号
        /// </summary>
        public bool IsLabelDisplay
        {
            get
            {
                return lblSortIndex.Visible;
            }
            set
            {
                lblSortIndex.Visible = value;
            }
        }

        /// <summary>
        /// 顺序
        /// </summary>
        public int SortIndex
        {
            get
            {
                return sortindex;
            }
            set
            {
                sortindex = value;
                // A value of 3, for example, shows as "3." in the row label.
                this.lblSortIndex.Text = sortindex + ".";
            }
        }

        private void lbldel_Click_1(object sender, EventArgs e)
        {
            // The row passes itself as the only argument so the host can find which row to remove.
            // With no subscribers, the click does nothing.
            if (this.RuleConditionDelEvent != null)
            {
                RuleConditionDelEvent(this);
            }
        }

        private void lblcopy_Click(object sender, EventArgs e)
        {
            // Same pattern as delete: the host receives this row and decides how to duplicate it.
            if (this.RuleConditionCopyEvent != null)
            {
                RuleConditionCopyEvent(this);
            }
        }

        /// <summary>
        /// The designer wires this to EditValueChanged. Blank or whitespace text is replaced by the
        /// placeholder. Assigning the placeholder raises the event again re-entrantly, and that
        /// inner call finds non-empty text and sets black. The outer call then sets WindowFrame
        /// afterward, so the placeholder ends up gray; any real text is shown in black.
        /// </summary>
        private void txtvalue_Click(object sender, EventArgs e)
        {
            if (this.txtvalue.Text.Trim() == string.Empty)
            {
                this.txtvalue.Text = "数值";
                this.txtvalue.ForeColor = SystemColors.WindowFrame;
            }
            else
            {
                this.txtvalue.ForeColor = System.Drawing.Color.Black;
            }
            this.txtvalue.Click -= new EventHandler(this.txtvalue_Click);
        }

        private void cmbTimeRange_SelectedValueChanged(object sender, EventArgs e)
        {
            ((ImageComboBoxEdit)sender).ForeColor = System.Drawing.Color.Black;
            // A selected item whose value is "0" or "1", or no selection at all, shows every
            // target. Any other time range value hides the target rows whose Value is '质量度' or
            // '出价'.
            if (((DevExpress.XtraEditors.ComboBoxEdit)sender).SelectedItem != null && ((ImageComboBoxItem)((DevExpress.XtraEditors.ComboBoxEdit)sender).SelectedItem).Value.ToString() != "0" && ((ImageComboBoxItem)((DevExpress.XtraEditors.ComboBoxEdit)sender).SelectedItem).Value.ToString() != "1")
            {
                dvTarget.RowFilter = "Value not in ('质量度','出价')";
            }
            else
            {
                dvTarget.RowFilter = null;
            }
            // The target list is rebuilt from the filtered view, so only rows that pass the
            // current RowFilter are offered.
            this.cmbFilterCol.Properties.Items.Clear();
            for (int i = 0; i < dvTarget.Count; i++)
            {
                this.cmbFilterCol.Properties.Items.Add(new ImageComboBoxItem(dvTarget[i]["Name"].ToString(), dvTarget[i]["Value"].ToString()));
            }
        }

        private void cmb_SelectedValueChanged(object sender, EventArgs e)
        {
            // The operator text turns black on the first selection. The handler then removes
            // itself, so later changes skip it until DTLogicSymbol is assigned again.
            ImageComboBoxEdit cmb = (ImageComboBoxEdit)sender;
            cmb.ForeColor = System.Drawing.Color.Black;
            cmb.SelectedValueChanged -= new EventHandler(this.cmb_SelectedValueChanged);
        }

        private void cmbFilterCol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike the operator combo, the target combo keeps this handler and turns black on
            // every index change.
            this.cmbFilterCol.ForeColor = System.Drawing.Color.Black;
        }
    }
}
