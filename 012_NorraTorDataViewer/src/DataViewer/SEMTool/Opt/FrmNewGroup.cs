/*
 * A modal dialog that lists names in a one-column, read-only grid and asks whether to add them.
 * The caller passes the list to the constructor or sets NewUnames. On Shown, the list is copied
 * into a DataTable, bound to the grid, and its count goes into the label. Confirm returns
 * DialogResult.OK; cancel just closes the form.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace NorraTor.DataViewer.DataViewer.SEMTool.Opt
{
	public class FrmNewGroup : Form
	{
		private IContainer components = null;

		private GridControl griduname;

		private DevExpress.XtraGrid.Views.Grid.GridView gridunameView;

		private RepositoryItemCheckEdit ce_uname;

		private GridColumn colName;

		private RepositoryItemHyperLinkEdit linkUpdate;

		private RepositoryItemHyperLinkEdit linkDel;

		private LabelControl labelControl1;

		private SimpleButton btn_confirm;

		private SimpleButton btn_cancel;

		private List<string> newUnames;

		/// <summary>
		/// Must be non-null before the form is shown, because the Shown handler enumerates it. An
		/// empty list gives an empty grid and a count of zero.
		/// </summary>
		public List<string> NewUnames
		{
			get
			{
				return this.newUnames;
			}
			set
			{
				this.newUnames = value;
			}
		}

		public FrmNewGroup()
		{
			this.InitializeComponent();
		}

		public FrmNewGroup(List<string> newUnames) : this()
		{
			NewUnames = newUnames;
		}

		private void FrmNewGroup_Load(object sender, System.EventArgs e)
		{
		}

		private void btn_cancel_Click(object sender, System.EventArgs e)
		{
			// Closing a modal form without setting a result makes ShowDialog return Cancel.
			Close();
		}

		private void btn_confirm_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it and hands OK back to the caller.
			DialogResult = DialogResult.OK;
		}

		private void FrmNewGroup_Shown(object sender, System.EventArgs e)
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("uname");
			foreach (string current in this.NewUnames)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow["uname"] = current;
				dataTable.Rows.Add(dataRow);
			}
			this.griduname.DataSource = dataTable;
			this.griduname.Refresh();
			this.labelControl1.Text = string.Format("新增{0}个优化组，是否确认添加?", this.NewUnames.Count);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.griduname = new GridControl();
			this.gridunameView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colName = new GridColumn();
			this.linkUpdate = new RepositoryItemHyperLinkEdit();
			this.linkDel = new RepositoryItemHyperLinkEdit();
			this.ce_uname = new RepositoryItemCheckEdit();
			this.labelControl1 = new LabelControl();
			this.btn_confirm = new SimpleButton();
			this.btn_cancel = new SimpleButton();
			((System.ComponentModel.ISupportInitialize)this.griduname).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.gridunameView).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.linkUpdate).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.linkDel).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.ce_uname).BeginInit();
			base.SuspendLayout();
			this.griduname.Dock = DockStyle.Top;
			this.griduname.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.griduname.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.griduname.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.griduname.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.griduname.EmbeddedNavigator.Buttons.First.Visible = false;
			this.griduname.EmbeddedNavigator.Buttons.Last.Visible = false;
			this.griduname.EmbeddedNavigator.Buttons.Next.Visible = false;
			this.griduname.EmbeddedNavigator.Buttons.NextPage.Visible = false;
			this.griduname.EmbeddedNavigator.Buttons.Prev.Visible = false;
			this.griduname.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
			this.griduname.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.griduname.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.griduname.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
			this.griduname.Location = new System.Drawing.Point(0, 0);
			this.griduname.MainView = this.gridunameView;
			this.griduname.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.griduname.Name = "griduname";
			this.griduname.RepositoryItems.AddRange(new RepositoryItem[]
			{
				this.linkUpdate,
				this.linkDel,
				this.ce_uname
			});
			this.griduname.Size = new System.Drawing.Size(331, 211);
			this.griduname.TabIndex = 167;
			this.griduname.Tag = "keyword";
			this.griduname.UseEmbeddedNavigator = true;
			this.griduname.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
			{
				this.gridunameView
			});
			this.gridunameView.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.gridunameView.Appearance.FocusedRow.Options.UseFont = true;
			this.gridunameView.Columns.AddRange(new GridColumn[]
			{
				this.colName
			});
			this.gridunameView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridunameView.GridControl = this.griduname;
			this.gridunameView.Name = "gridunameView";
			this.gridunameView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridunameView.OptionsSelection.UseIndicatorForSelection = false;
			this.gridunameView.OptionsView.ShowGroupPanel = false;
			this.gridunameView.OptionsView.ShowIndicator = false;
			this.gridunameView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			this.colName.AppearanceHeader.Options.UseTextOptions = true;
			this.colName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			this.colName.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Center;
			this.colName.Caption = "优化组名称";
			this.colName.FieldName = "uname";
			this.colName.Name = "colName";
			this.colName.OptionsColumn.AllowEdit = false;
			this.colName.OptionsColumn.AllowMove = false;
			this.colName.OptionsColumn.AllowShowHide = false;
			this.colName.Visible = true;
			this.colName.VisibleIndex = 0;
			this.colName.Width = 172;
			this.linkUpdate.AutoHeight = false;
			this.linkUpdate.Name = "linkUpdate";
			this.linkDel.AutoHeight = false;
			this.linkDel.Name = "linkDel";
			this.ce_uname.AutoHeight = false;
			this.ce_uname.Name = "ce_uname";
			this.ce_uname.ValueChecked = "1";
			this.ce_uname.ValueGrayed = "";
			this.ce_uname.ValueUnchecked = "0";
			this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelControl1.Location = new System.Drawing.Point(8, 217);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(78, 17);
			this.labelControl1.TabIndex = 168;
			this.labelControl1.Text = "labelControl1";
			this.btn_confirm.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btn_confirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btn_confirm.Appearance.Options.UseFont = true;
			this.btn_confirm.Location = new System.Drawing.Point(85, 240);
			this.btn_confirm.Name = "btn_confirm";
			this.btn_confirm.Size = new System.Drawing.Size(109, 26);
			this.btn_confirm.TabIndex = 169;
			this.btn_confirm.Text = "确认";
			this.btn_confirm.Click += new System.EventHandler(this.btn_confirm_Click);
			this.btn_cancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btn_cancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btn_cancel.Appearance.Options.UseFont = true;
			this.btn_cancel.Location = new System.Drawing.Point(210, 240);
			this.btn_cancel.Name = "btn_cancel";
			this.btn_cancel.Size = new System.Drawing.Size(109, 26);
			this.btn_cancel.TabIndex = 170;
			this.btn_cancel.Text = "取消";
			this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(331, 270);
			base.Controls.Add(this.btn_cancel);
			base.Controls.Add(this.btn_confirm);
			base.Controls.Add(this.labelControl1);
			base.Controls.Add(this.griduname);
			this.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			base.Name = "FrmNewGroup";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "新添加优化组";
			base.Load += new System.EventHandler(this.FrmNewGroup_Load);
			base.Shown += new System.EventHandler(this.FrmNewGroup_Shown);
			((System.ComponentModel.ISupportInitialize)this.griduname).EndInit();
			((System.ComponentModel.ISupportInitialize)this.gridunameView).EndInit();
			((System.ComponentModel.ISupportInitialize)this.linkUpdate).EndInit();
			((System.ComponentModel.ISupportInitialize)this.linkDel).EndInit();
			((System.ComponentModel.ISupportInitialize)this.ce_uname).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
