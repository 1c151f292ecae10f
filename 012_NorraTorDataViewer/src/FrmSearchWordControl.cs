/*
 * Hosts the search word control in a borderless form, calling its Init during Load and its
 * CloseThread when the form closes. Child controls stay hidden from Load until Shown, then are
 * hidden on each deactivation and shown again on each activation.
 */
using System;
using System.Windows.Forms;
using NorraTor.DataViewer.SearchWord;

namespace NorraTor.DataViewer
{
    /// <summary>
    /// 搜索词管理显示框体
    /// </summary>
    public partial class FrmSearchWordControl : Form
    {
        public FrmSearchWordControl()
        {
            InitializeComponent();
        }
        
        

        private void FrmSearchWordControl_Load(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;
            }
            this.Deactivate += new EventHandler(FrmSearchWordControl_Deactivate);
            // Init runs synchronously on the UI thread after the controls are hidden, so Load, and
            // with it the form's first display, waits for it to return.
            searchWordControl.Init();
        }
        private void FrmSearchWordControl_Deactivate(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;
            }
        }

        private void FrmSearchWordControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            searchWordControl.CloseThread();
        }
        private void FrmSearchWordControl_Shown(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
            }
            // Subscribing here rather than in Load keeps activations before the first Shown from
            // making the controls visible.
            this.Activated += new EventHandler(FrmSearchWordControl_Activated);
            
        }

        private void FrmSearchWordControl_Activated(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
            }
        }

        
    }
}
