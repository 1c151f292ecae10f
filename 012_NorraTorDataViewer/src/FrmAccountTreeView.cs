/*
 * Hosts an account tree view that fills a borderless form, and drives its lifecycle from the
 * form's events. Load hides the child controls and runs the view's Init under a static lock. Shown
 * makes the controls visible again and starts the view's InitDownload on a background thread.
 * Closing stops the view's thread, clears its cache and aborts the download thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using FennoRix;
using NorraTor.RENTETIX;
using NorraTor.Function;
using NorraTor.Common;
using NorraTor.RES;
using NorraTor.Interface;
using NorraTor.DataViewer.AccountTree;

namespace NorraTor.DataViewer
{
	/// <summary>
	/// 帐户嵌套窗体
	/// </summary>
	public class FrmAccountTreeView : Form
	{
		/// <summary>
		/// The lock is static, so Init calls from several instances of this form loading at once
		/// run one at a time.
		/// </summary>
		private static Object lockObjeck = new Object();
		private AccountTreeView accountTreeView;
		private System.ComponentModel.IContainer components = null;
		public FrmAccountTreeView()
		{
			InitializeComponent();
		}
		/// <summary>
		/// 窗体加载事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmAccountTreeView_Load(object sender, EventArgs e)
		{
			foreach( Control c in this.Controls )
			{
				c.Visible = false;
			}
			lock (lockObjeck)
			{
				this.accountTreeView.Init();
			}

		}
		/// <summary>
		/// 窗体关闭事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmAccountTreeView_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.accountTreeView.CloseThread();
			this.accountTreeView.ClearCache();
			if (initdownLoadThread != null)
			{
				// The null check covers a form that closes before Shown ran, when no download
				// thread exists yet.
				initdownLoadThread.Abort();
			}
		}
		/// <summary>
		/// 帐户树View
		/// </summary>
		public AccountTreeView AccountTreeView
		{
			get { return accountTreeView; }
			set { accountTreeView = value; }
		}
		/// <summary>
		/// 窗体显示时操作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmAccountTreeView_Shown(object sender, EventArgs e)
		{
			foreach( Control c in this.Controls )
			{
				c.Visible = true;
			}
			initdownLoadThread=new System.Threading.Thread(new System.Threading.ThreadStart(accountTreeView.InitDownload));
			// The thread runs in the background, so it does not keep the process alive after the
			// forms close.
			initdownLoadThread.IsBackground=true;
			initdownLoadThread.Start();
		}
		private System.Threading.Thread initdownLoadThread=null;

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
			this.accountTreeView = new AccountTreeView();
			this.SuspendLayout();
			// 
			// accountTreeView
			// 
			this.accountTreeView.Dock = DockStyle.Fill;
			this.accountTreeView.Location = new Point(0, 0);
			this.accountTreeView.Name = "accountTreeView";
			this.accountTreeView.Size = new Size(650, 398);
			this.accountTreeView.TabIndex = 0;
			// 
			// FrmAccountTreeView
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(650, 398);
			this.Controls.Add(this.accountTreeView);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "FrmAccountTreeView";
			this.Text = "Nexa帐户树状视图";
			this.Load += new EventHandler(this.FrmAccountTreeView_Load);
			this.Shown += new EventHandler(this.FrmAccountTreeView_Shown);
			this.FormClosing += new FormClosingEventHandler(this.FrmAccountTreeView_FormClosing);
			this.ResumeLayout(false);
		}
	}
}
