/*
 * A dialog that adds or changes one name/value parameter for the item identified by uid. The
 * one-argument constructor selects add mode. The three-argument one keeps the old pair and fills
 * the text boxes for modify mode. On OK, the trimmed name and value must be non-empty and contain
 * no single quote. Then the data layer's add, or delete-then-add, runs, and its result code
 * chooses the message. Success writes a log entry and returns DialogResult.OK.
 */
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.DataController.SEMTool;
using NorraTor.Entity;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.DataViewer.SEMTool.Opt
{
	public class FrmOptPar : FrmBase
	{
		private IContainer components = null;

		private Label label3;

		private Label label2;

		private ImgButton btnOK;

		private ImgButton btnCancel;

		private DevExpress.XtraEditors.TextEdit txtParName;

		private DevExpress.XtraEditors.TextEdit txtParValue;

		private BaseSEMOptimizing baseSEMOptimizing = new BaseSEMOptimizing();

		private int uid = 0;

		private string par = string.Empty;

		private string parv = string.Empty;

		/// <summary>
		/// Any value other than "add" takes the modify branch, so only the one-argument constructor
		/// leads to adding.
		/// </summary>
		private string type = "modify";

		public string ParName
		{
			get
			{
				return this.txtParName.Text;
			}
			set
			{
				this.txtParName.Text = value;
			}
		}

		public string ParValue
		{
			get
			{
				return this.txtParValue.Text;
			}
			set
			{
				this.txtParValue.Text = value;
			}
		}

		public FrmOptPar(int uid)
		{
			this.InitializeComponent();
			this.uid = uid;
			this.type = "add";
		}

		public FrmOptPar(int uid, string par, string parv)
		{
			this.InitializeComponent();
			this.uid = uid;
			// par and parv keep the original pair so modify mode can delete it, and restore it if
			// the new pair cannot be added.
			this.txtParName.Text = (this.par = par);
			this.txtParValue.Text = (this.parv = parv);
		}

		/// <summary>
		/// The checks run on trimmed text, but the untrimmed text is what gets passed on for
		/// storing.
		/// </summary>
		private void btnOK_ControlSelected(object sender)
		{
			if (string.IsNullOrEmpty(this.txtParName.Text.Trim()))
			{
				InfoBox.Show("参数名称不能为空！");
				return;
			}
			if (this.txtParName.Text.Trim().IndexOf('\'') != -1)
			{
				InfoBox.Show("参数名称不能包含英文单引号！");
				return;
			}
			if (string.IsNullOrEmpty(this.txtParValue.Text.Trim()))
			{
				InfoBox.Show("参数值不能为空！");
				return;
			}
			if (this.txtParValue.Text.Trim().IndexOf('\'') != -1)
			{
				InfoBox.Show("参数值不能包含英文单引号！");
				return;
			}
			if (this.type == "add")
			{
				int addResult = this.baseSEMOptimizing.AddOptAttrib(this.uid, this.txtParName.Text, this.txtParValue.Text);
				// 100 means success and -2 means the parameter already exists; any other code is
				// reported as a general failure.
				if (addResult == 100)
				{
					Common.Function.SaveLog(new LogData("优化组管理", UserInfoHelper.GetInstance().Account.UserCID, "添加参数" + this.txtParName.Text, "添加参数成功！"));
					InfoBox.Show("添加参数成功！");
					base.DialogResult = DialogResult.OK;
					return;
				}
				if (addResult == -2)
				{
					InfoBox.Show("参数已存在！");
					return;
				}
				InfoBox.Show("添加参数失败！");
				return;
			}
			else
			{
				// Modify removes the old pair first. If that does not return 100, only a failure
				// message is shown.
				int delResult = this.baseSEMOptimizing.DelOptAttrib(this.uid, this.par, this.parv);
				if (delResult == 100)
				{
					int addResult = this.baseSEMOptimizing.AddOptAttrib(this.uid, this.txtParName.Text, this.txtParValue.Text);
					if (addResult == 100)
					{
						Common.Function.SaveLog(new LogData("优化组管理", UserInfoHelper.GetInstance().Account.UserCID, "修改参数" + this.txtParName.Text, "修改参数成功！"));
						InfoBox.Show("修改参数成功！");
						base.DialogResult = DialogResult.OK;
						return;
					}
					// The new pair was not added, so the old pair is added back before the
					// message. For example, renaming to a pair that already exists returns -2,
					// restores the original and reports that it exists.
					this.baseSEMOptimizing.AddOptAttrib(this.uid, this.par, this.parv);
					if (addResult == -2)
					{
						InfoBox.Show("参数已存在！");
						return;
					}
					InfoBox.Show("修改参数失败！");
					return;
				}
				else
				{
					InfoBox.Show("修改参数失败！");
				}
				return;
			}
		}

		private void btnCancel_ControlSelected(object sender)
		{
			base.Close();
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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FrmOptPar));
			this.label3 = new Label();
			this.label2 = new Label();
			this.btnOK = new ImgButton();
			this.btnCancel = new ImgButton();
			this.txtParName = new DevExpress.XtraEditors.TextEdit();
			this.txtParValue = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)this.txtParName.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtParValue.Properties).BeginInit();
			base.SuspendLayout();
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("微软雅黑", 9.75f);
			this.label3.Location = new System.Drawing.Point(24, 79);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 19);
			this.label3.TabIndex = 122;
			this.label3.Text = "参数值";
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75f);
			this.label2.Location = new System.Drawing.Point(24, 49);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(61, 19);
			this.label2.TabIndex = 121;
			this.label2.Text = "参数名称";
			this.btnOK.Anchor = AnchorStyles.Bottom;
			this.btnOK.BackColor = Color.Transparent;
			this.btnOK.BodyImage = (System.Drawing.Image)componentResourceManager.GetObject("btnOK.BodyImage");
			this.btnOK.BodyImage_Move = (Image)componentResourceManager.GetObject("btnOK.BodyImage_Move");
			this.btnOK.BodyImage_Selected = (Image)componentResourceManager.GetObject("btnOK.BodyImage_Selected");
			this.btnOK.ControlSize = new System.Drawing.Size(87, 26);
			this.btnOK.LeftImage = null;
			this.btnOK.LeftImage_Move = null;
			this.btnOK.LeftImage_Selected = null;
			this.btnOK.Location = new System.Drawing.Point(44, 124);
			this.btnOK.MainFont = new System.Drawing.Font("微软雅黑", 9.75f);
			this.btnOK.MainForeColor = SystemColors.ControlText;
			this.btnOK.MainForeColor_Selected = Color.Black;
			this.btnOK.MainText = "确定";
			this.btnOK.MainTextAlignment = ContentAlignment.MiddleCenter;
			this.btnOK.MainTextPaddingLeft = 0;
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(87, 26);
			this.btnOK.TabIndex = 123;
			this.btnOK.ThisControlSelected = false;
			this.btnOK.ControlSelected += new ControlSelectedEventHandler(this.btnOK_ControlSelected);
			this.btnCancel.Anchor = AnchorStyles.Bottom;
			this.btnCancel.BackColor = Color.Transparent;
			this.btnCancel.BodyImage = (System.Drawing.Image)componentResourceManager.GetObject("btnCancel.BodyImage");
			this.btnCancel.BodyImage_Move = (Image)componentResourceManager.GetObject("btnCancel.BodyImage_Move");
			this.btnCancel.BodyImage_Selected = (Image)componentResourceManager.GetObject("btnCancel.BodyImage_Selected");
			this.btnCancel.ControlSize = new System.Drawing.Size(87, 26);
			this.btnCancel.LeftImage = null;
			this.btnCancel.LeftImage_Move = null;
			this.btnCancel.LeftImage_Selected = null;
			this.btnCancel.Location = new System.Drawing.Point(159, 124);
			this.btnCancel.MainFont = new System.Drawing.Font("微软雅黑", 9.75f);
			this.btnCancel.MainForeColor = SystemColors.ControlText;
			this.btnCancel.MainForeColor_Selected = Color.Black;
			this.btnCancel.MainText = "取消";
			this.btnCancel.MainTextAlignment = ContentAlignment.MiddleCenter;
			this.btnCancel.MainTextPaddingLeft = 0;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(87, 26);
			this.btnCancel.TabIndex = 124;
			this.btnCancel.ThisControlSelected = false;
			this.btnCancel.ControlSelected += new ControlSelectedEventHandler(this.btnCancel_ControlSelected);
			this.txtParName.Location = new System.Drawing.Point(97, 45);
			this.txtParName.Name = "txtParName";
			this.txtParName.Properties.Appearance.BackColor = SystemColors.Window;
			this.txtParName.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75f);
			this.txtParName.Properties.Appearance.ForeColor = Color.Black;
			this.txtParName.Properties.Appearance.Options.UseBackColor = true;
			this.txtParName.Properties.Appearance.Options.UseFont = true;
			this.txtParName.Properties.Appearance.Options.UseForeColor = true;
			this.txtParName.Properties.BorderStyle = BorderStyles.Office2003;
			this.txtParName.Size = new System.Drawing.Size(149, 26);
			this.txtParName.TabIndex = 125;
			this.txtParValue.Location = new System.Drawing.Point(97, 77);
			this.txtParValue.Name = "txtParValue";
			this.txtParValue.Properties.Appearance.BackColor = SystemColors.Window;
			this.txtParValue.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75f);
			this.txtParValue.Properties.Appearance.ForeColor = Color.Black;
			this.txtParValue.Properties.Appearance.Options.UseBackColor = true;
			this.txtParValue.Properties.Appearance.Options.UseFont = true;
			this.txtParValue.Properties.Appearance.Options.UseForeColor = true;
			this.txtParValue.Properties.BorderStyle = BorderStyles.Office2003;
			this.txtParValue.Size = new System.Drawing.Size(149, 26);
			this.txtParValue.TabIndex = 126;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.ClientSize = new System.Drawing.Size(280, 183);
			base.Controls.Add(this.txtParValue);
			base.Controls.Add(this.txtParName);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.FormText = "设置参数信息";
			base.Name = "FrmOptPar";
			this.Text = "设置参数信息";
			base.Controls.SetChildIndex(this.label2, 0);
			base.Controls.SetChildIndex(this.label3, 0);
			base.Controls.SetChildIndex(this.btnOK, 0);
			base.Controls.SetChildIndex(this.btnCancel, 0);
			base.Controls.SetChildIndex(this.txtParName, 0);
			base.Controls.SetChildIndex(this.txtParValue, 0);
			((System.ComponentModel.ISupportInitialize)this.txtParName.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtParValue.Properties).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
