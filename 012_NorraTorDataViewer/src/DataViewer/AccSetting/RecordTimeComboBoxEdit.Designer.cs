namespace NorraTor.DataViewer.DataViewer.AccSetting
{
    partial class RecordTimeComboBoxEdit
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            this.cbe_time = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cbe_time.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbe_time
            // 
            this.cbe_time.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbe_time.Location = new System.Drawing.Point(0, 0);
            this.cbe_time.Name = "cbe_time";
            this.cbe_time.Properties.AutoHeight = false;
            this.cbe_time.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbe_time.Properties.Items.AddRange(new object[] {
            "今天",
            "昨天",
            "最近3天",
            "最近7天",
            "最近30天",
            "自定义时间"});
            this.cbe_time.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbe_time.Size = new System.Drawing.Size(111, 20);
            this.cbe_time.TabIndex = 1;
            this.cbe_time.SelectedIndexChanged += new System.EventHandler(this.cbe_time_SelectedIndexChanged);
            // 
            // RecordTimeComboBoxEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.cbe_time);
            this.Name = "RecordTimeComboBoxEdit";
            this.Size = new System.Drawing.Size(111, 22);
            ((System.ComponentModel.ISupportInitialize)(this.cbe_time.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit cbe_time;

    }
}
