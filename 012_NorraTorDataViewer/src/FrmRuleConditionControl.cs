/*
 * Form whose whole client area is one docked RuleConditionControl. The designer presets it with
 * label display on, an empty logic symbol, target and time range, and sort index zero. Apart from
 * that, the form only disposes its components.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.DataViewer {
    public class FrmRuleConditionControl : Form {
        private NorraTor.DataViewer.Condition.RuleConditionControl ruleConditionControl;
        private System.ComponentModel.IContainer components = null;

        public FrmRuleConditionControl() {
            InitializeComponent();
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
        private void InitializeComponent() {
            this.ruleConditionControl = new NorraTor.DataViewer.Condition.RuleConditionControl();
            this.SuspendLayout();
            // 
            // ruleConditionControl
            // 
            this.ruleConditionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ruleConditionControl.IsLabelDisplay = true;
            this.ruleConditionControl.Location = new System.Drawing.Point(0, 0);
            this.ruleConditionControl.LogicSymbol = "";
            this.ruleConditionControl.Name = "ruleConditionControl";
            this.ruleConditionControl.Size = new System.Drawing.Size(284, 262);
            this.ruleConditionControl.SortIndex = 0;
            this.ruleConditionControl.TabIndex = 0;
            this.ruleConditionControl.Target = "";
            this.ruleConditionControl.TargetType = "";
            this.ruleConditionControl.TargetValue = "数值";
            this.ruleConditionControl.TimeRange = "";
            // 
            // FrmRuleConditionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.ruleConditionControl);
            this.Name = "FrmRuleConditionControl";
            this.Text = "AnG规则状态控制";
            this.ResumeLayout(false);

        }
    }
}
