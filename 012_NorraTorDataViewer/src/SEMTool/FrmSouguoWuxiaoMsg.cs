/*
 * Shows a warning dialog with keywords in a read-only grid and returns the user's choice through
 * DialogResult. The caller assigns a DataTable to Data, shows the form, then reads Cancel for the
 * stop button, Ignore for the ignore button or Yes for the proceed button. The grid columns bind
 * by field name, so the table needs the columns accName, planName, unitName, keyword, price,
 * mobilePrice, ratio and status.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SpreadsheetGear;
using NorraTor.Controls;
using NorraTor.Entity;
using NorraTor.DataController;
using DevExpress.XtraEditors.Repository;

using DevExpress.XtraGrid.Columns;


namespace NorraTor.DataViewer.SEMTool
{
    public class FrmSouguoWuxiaoMsg : FrmBaseWithoutBottom
    {
        public FrmSouguoWuxiaoMsg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only: the table is bound straight to the grid, so its column names must match the
        /// FieldName values set in InitializeComponent.
        /// </summary>
        public DataTable Data
        {
            set
            {
                this.gridkeyWord.DataSource = value;
            }
        }
        #region 参照功能自定义事件
        private void btnStop_ControlSelected(object sender)
        {
            // Setting DialogResult on a form shown with ShowDialog closes the form and hands this
            // value back to the caller.
            this.DialogResult = DialogResult.Cancel;
        }
        private void btnIgnore_ControlSelected(object sender)
        {
            this.DialogResult = DialogResult.Ignore;
        }

        private void btnGoon_ControlSelected(object sender)
        {
            this.DialogResult = DialogResult.Yes;
        }

        #endregion

        #region 窗体代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Every column has AllowEdit off, so the grid only displays rows; cell multi-select still
        /// lets the user copy values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSouguoWuxiaoMsg));
            this.btnStop = new NorraTor.Controls.ImgButton();
            this.btnIgnore = new NorraTor.Controls.ImgButton();
            this.btnGoon = new NorraTor.Controls.ImgButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gridkeyWord = new DevExpress.XtraGrid.GridControl();
            this.gridViewkeyWord = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKAccName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKPlanName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKUnitName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KkwName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKprice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKmobilePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKratio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Kstatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbKwaccid = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cmbKwdes1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cmbKwdes2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox5 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridkeyWord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewkeyWord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwaccid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwdes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwdes2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnStop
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
            this.btnStop.Location = new System.Drawing.Point(639, 314);
            this.btnStop.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnStop.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStop.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnStop.MainText = "停止调价";
            this.btnStop.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStop.MainTextPaddingLeft = 0;
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(87, 26);
            this.btnStop.TabIndex = 117;
            this.btnStop.ThisControlSelected = false;
            this.btnStop.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnStop_ControlSelected);
            // 
            // BtnIgnore
            // 
            this.btnIgnore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIgnore.BackColor = System.Drawing.Color.Transparent;
            this.btnIgnore.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnIgnore.BodyImage")));
            this.btnIgnore.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnIgnore.BodyImage_Move")));
            this.btnIgnore.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnIgnore.BodyImage_Selected")));
            this.btnIgnore.ControlSize = new System.Drawing.Size(87, 26);
            this.btnIgnore.LeftImage = null;
            this.btnIgnore.LeftImage_Move = null;
            this.btnIgnore.LeftImage_Selected = null;
            this.btnIgnore.Location = new System.Drawing.Point(551, 314);
            this.btnIgnore.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnIgnore.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnIgnore.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnIgnore.MainText = "忽略这些词";
            this.btnIgnore.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIgnore.MainTextPaddingLeft = 0;
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new System.Drawing.Size(87, 26);
            this.btnIgnore.TabIndex = 116;
            this.btnIgnore.ThisControlSelected = false;
            this.btnIgnore.Visible = true;
            this.btnIgnore.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnIgnore_ControlSelected);
            // 
            // BtnGoon
            // 
            this.btnGoon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGoon.BackColor = System.Drawing.Color.Transparent;
            this.btnGoon.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnGoon.BodyImage")));
            this.btnGoon.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnGoon.BodyImage_Move")));
            this.btnGoon.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnGoon.BodyImage_Selected")));
            this.btnGoon.ControlSize = new System.Drawing.Size(87, 26);
            this.btnGoon.LeftImage = null;
            this.btnGoon.LeftImage_Move = null;
            this.btnGoon.LeftImage_Selected = null;
            this.btnGoon.Location = new System.Drawing.Point(463, 314);
            this.btnGoon.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnGoon.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnGoon.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnGoon.MainText = "直接调价";
            this.btnGoon.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGoon.MainTextPaddingLeft = 0;
            this.btnGoon.Name = "btnGoon";
            this.btnGoon.Size = new System.Drawing.Size(87, 26);
            this.btnGoon.TabIndex = 118;
            this.btnGoon.ThisControlSelected = false;
            this.btnGoon.Visible = true;
            this.btnGoon.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnGoon_ControlSelected);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(14, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(468, 19);
            this.label1.TabIndex = 119;
            this.label1.Text = "以下关键词所属计划移动出价比例过低，直接调价会导致关键词PC端出价过高！";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label2.Location = new System.Drawing.Point(14, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(360, 19);
            this.label2.TabIndex = 120;
            this.label2.Text = "您可前往百度推广后台提高关键词所属计划的移动出价比例。";
            // 
            // gridkeyWord
            // 
            // 
            // gridkeyWord.EmbeddedNavigator
            // 
            this.gridkeyWord.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.First.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.TextStringFormat = " {0}/ {1}";
            this.gridkeyWord.Location = new System.Drawing.Point(16, 68);
            this.gridkeyWord.MainView = this.gridViewkeyWord;
            this.gridkeyWord.Name = "gridkeyWord";
            this.gridkeyWord.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbKwaccid,
            this.cmbKwdes1,
            this.cmbKwdes2,
            this.repositoryItemImageComboBox5});
            this.gridkeyWord.Size = new System.Drawing.Size(708, 242);
            this.gridkeyWord.TabIndex = 121;
            this.gridkeyWord.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewkeyWord});
            // 
            // gridViewkeyWord
            // 
            this.gridViewkeyWord.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKAccName,
            this.colKPlanName,
            this.colKUnitName,
            this.KkwName,
            this.colKprice,
            this.colKmobilePrice,
            this.colKratio,
            this.Kstatus});
            this.gridViewkeyWord.GridControl = this.gridkeyWord;
            this.gridViewkeyWord.Name = "gridViewkeyWord";
            this.gridViewkeyWord.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewkeyWord.OptionsSelection.MultiSelect = true;
            this.gridViewkeyWord.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewkeyWord.OptionsView.ColumnAutoWidth = false;
            this.gridViewkeyWord.OptionsView.ShowGroupPanel = false;
            // 
            // colKAccName
            // 
            this.colKAccName.AppearanceHeader.Options.UseTextOptions = true;
            this.colKAccName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colKAccName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colKAccName.Caption = "账户";
            this.colKAccName.FieldName = "accName";
            this.colKAccName.Name = "colKAccName";
            this.colKAccName.OptionsColumn.AllowEdit = false;
            this.colKAccName.OptionsColumn.AllowMove = false;
            this.colKAccName.OptionsColumn.AllowShowHide = false;
            this.colKAccName.Visible = true;
            this.colKAccName.VisibleIndex = 0;
            this.colKAccName.Width = 150;
            // 
            // colKPlanName
            // 
            this.colKPlanName.AppearanceHeader.Options.UseTextOptions = true;
            this.colKPlanName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colKPlanName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colKPlanName.Caption = "计划";
            this.colKPlanName.FieldName = "planName";
            this.colKPlanName.Name = "colKPlanName";
            this.colKPlanName.OptionsColumn.AllowEdit = false;
            this.colKPlanName.OptionsColumn.AllowMove = false;
            this.colKPlanName.OptionsColumn.AllowShowHide = false;
            this.colKPlanName.Visible = true;
            this.colKPlanName.VisibleIndex = 1;
            this.colKPlanName.Width = 150;
            // 
            // colKUnitName
            // 
            this.colKUnitName.AppearanceHeader.Options.UseTextOptions = true;
            this.colKUnitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colKUnitName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colKUnitName.Caption = "单元";
            this.colKUnitName.FieldName = "unitName";
            this.colKUnitName.Name = "colKUnitName";
            this.colKUnitName.OptionsColumn.AllowEdit = false;
            this.colKUnitName.OptionsColumn.AllowMove = false;
            this.colKUnitName.OptionsColumn.AllowShowHide = false;
            this.colKUnitName.Visible = true;
            this.colKUnitName.VisibleIndex = 2;
            this.colKUnitName.Width = 150;
            // 
            // KkwName
            // 
            this.KkwName.AppearanceHeader.Options.UseTextOptions = true;
            this.KkwName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KkwName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KkwName.Caption = "关键词";
            this.KkwName.FieldName = "keyword";
            this.KkwName.Name = "KkwName";
            this.KkwName.OptionsColumn.AllowEdit = false;
            this.KkwName.OptionsColumn.AllowMove = false;
            this.KkwName.OptionsColumn.AllowShowHide = false;
            this.KkwName.Visible = true;
            this.KkwName.VisibleIndex = 3;
            this.KkwName.Width = 150;
            // 
            // colKprice
            // 
            this.colKprice.AppearanceHeader.Options.UseTextOptions = true;
            this.colKprice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colKprice.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colKprice.Caption = "当前出价-PC";
            this.colKprice.DisplayFormat.FormatString = "0.00";
            this.colKprice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colKprice.FieldName = "price";
            this.colKprice.Name = "colKprice";
            this.colKprice.OptionsColumn.AllowEdit = false;
            this.colKprice.OptionsColumn.AllowMove = false;
            this.colKprice.OptionsColumn.AllowShowHide = false;
            this.colKprice.Visible = true;
            this.colKprice.VisibleIndex = 4;
            this.colKprice.Width = 90;
            // 
            // colKmobilePrice
            // 
            this.colKmobilePrice.AppearanceHeader.Options.UseTextOptions = true;
            this.colKmobilePrice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colKmobilePrice.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colKmobilePrice.Caption = "当前出价-移动";
            this.colKmobilePrice.DisplayFormat.FormatString = "0.00";
            this.colKmobilePrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colKmobilePrice.FieldName = "mobilePrice";
            this.colKmobilePrice.Name = "colKmobilePrice";
            this.colKmobilePrice.OptionsColumn.AllowEdit = false;
            this.colKmobilePrice.OptionsColumn.AllowMove = false;
            this.colKmobilePrice.OptionsColumn.AllowShowHide = false;
            this.colKmobilePrice.Visible = true;
            this.colKmobilePrice.VisibleIndex = 5;
            this.colKmobilePrice.Width = 90;
            // 
            // colKratio
            // 
            this.colKratio.AppearanceHeader.Options.UseTextOptions = true;
            this.colKratio.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colKratio.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colKratio.Caption = "移动出价比例";
            this.colKratio.DisplayFormat.FormatString = "0.00";
            this.colKratio.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colKratio.FieldName = "ratio";
            this.colKratio.Name = "colKratio";
            this.colKratio.OptionsColumn.AllowEdit = false;
            this.colKratio.OptionsColumn.AllowMove = false;
            this.colKratio.OptionsColumn.AllowShowHide = false;
            this.colKratio.Visible = true;
            this.colKratio.VisibleIndex = 6;
            this.colKratio.Width = 90;
            // 
            // Kstatus
            // 
            this.Kstatus.AppearanceHeader.Options.UseTextOptions = true;
            this.Kstatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Kstatus.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Kstatus.Caption = "搜索状态";
            this.Kstatus.FieldName = "status";
            this.Kstatus.Name = "Kstatus";
            this.Kstatus.OptionsColumn.AllowEdit = false;
            this.Kstatus.OptionsColumn.AllowMove = false;
            this.Kstatus.OptionsColumn.AllowShowHide = false;
            this.Kstatus.Visible = true;
            this.Kstatus.VisibleIndex = 7;
            this.Kstatus.Width = 90;
            // 
            // cmbKwaccid
            // 
            this.cmbKwaccid.AutoHeight = false;
            this.cmbKwaccid.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.cmbKwaccid.Name = "cmbKwaccid";
            // 
            // cmbKwdes1
            // 
            this.cmbKwdes1.AutoHeight = false;
            this.cmbKwdes1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.cmbKwdes1.Name = "cmbKwdes1";
            // 
            // cmbKwdes2
            // 
            this.cmbKwdes2.AutoHeight = false;
            this.cmbKwdes2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.cmbKwdes2.Name = "cmbKwdes2";
            // 
            // repositoryItemImageComboBox5
            // 
            this.repositoryItemImageComboBox5.AutoHeight = false;
            this.repositoryItemImageComboBox5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.repositoryItemImageComboBox5.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1)});
            this.repositoryItemImageComboBox5.Name = "repositoryItemImageComboBox5";
            // 
            // FrmSouguoWuxiaoMsg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(743, 344);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.Add(this.gridkeyWord);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnGoon);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnIgnore);
            this.FormText = "预检关键词";
            this.Name = "FrmSouguoWuxiaoMsg";
            this.Text = "预检关键词";
            this.Controls.SetChildIndex(this.btnIgnore, 0);
            this.Controls.SetChildIndex(this.btnStop, 0);
            this.Controls.SetChildIndex(this.btnGoon, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.gridkeyWord, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridkeyWord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewkeyWord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwaccid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwdes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwdes2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ImgButton btnStop;
        private ImgButton btnIgnore;
        private ImgButton btnGoon;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraGrid.GridControl gridkeyWord;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewkeyWord;
        private DevExpress.XtraGrid.Columns.GridColumn colKAccName;
        private DevExpress.XtraGrid.Columns.GridColumn colKPlanName;
        private DevExpress.XtraGrid.Columns.GridColumn colKUnitName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbKwaccid;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbKwdes1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbKwdes2;
        private DevExpress.XtraGrid.Columns.GridColumn KkwName;
        private DevExpress.XtraGrid.Columns.GridColumn colKprice;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox5;
        private DevExpress.XtraGrid.Columns.GridColumn Kstatus;
        private GridColumn colKmobilePrice;
        private GridColumn colKratio;
        #endregion

    }
}
