/*
 * Hosts an AGReportGridControl in a borderless form that it fills. Load starts the control's Init
 * on a background thread and hides every child control. Shown makes the children visible again. On
 * closing, the report's data is written to XML when a report exists, and then the control's
 * CloseThread is called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.DataController;
using DevExpress.XtraEditors;
using NorraTor.DataViewer.Graph;
using NorraTor.DataViewer.Report.BaiduReport;
using System.Threading;
using System.Drawing.Printing;
using NorraTor.Common;

namespace NorraTor.DataViewer
{
    public class FrmAGReportGridControl : Form
    {
        private AGReportGridControl agReportGridControl;
        private IContainer components = null;

        public FrmAGReportGridControl( )
        {
            InitializeComponent();
        }

        private void FrmAGReportGridControl_Load( object sender, EventArgs e )
        {
            // Init runs on its own thread so Load returns without waiting for it. Because the
            // thread is a background thread, it does not keep the process alive once the
            // foreground threads end.
            var agReportGridControlThread = new Thread( agReportGridControl.Init );
            agReportGridControlThread.IsBackground = true;
            agReportGridControlThread.Start();
            // The children stay hidden until the Shown handler makes them visible again.
            foreach ( Control ctrl in this.Controls )
            {
                ctrl.Visible = false;
            }
        }

        private void FrmAGReportGridControl_FormClosing( object sender, FormClosingEventArgs e )
        {
            // Saving is skipped while AGReport is null, but CloseThread runs in both cases.
            if ( agReportGridControl.AGReport != null )
            {
                agReportGridControl.AGReport.SaveDTDataToXml( );
            }
            agReportGridControl.CloseThread( );
        }

        private void FrmAGReportGridControl_Shown( object sender, EventArgs e )
        {
            foreach ( Control ctrl in this.Controls )
            {
                ctrl.Visible = true;
            }
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent( )
        {
            this.components = new Container( );
            this.agReportGridControl = new AGReportGridControl( );
            this.SuspendLayout( );
            this.agReportGridControl.Dock = DockStyle.Fill;
            this.agReportGridControl.Location = new Point( 0, 0 );
            this.agReportGridControl.Name = "agReportGridControl";
            this.agReportGridControl.Size = new Size( 284, 262 );
            this.agReportGridControl.TabIndex = 0;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size( 284, 262 );
            this.Controls.Add( this.agReportGridControl );
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmAGReportGridControl";
            this.Text = "Orion网格报表";
            this.Load += new EventHandler( FrmAGReportGridControl_Load );
            this.Shown += new EventHandler( FrmAGReportGridControl_Shown );
            this.FormClosing += new FormClosingEventHandler( FrmAGReportGridControl_FormClosing );
            this.ResumeLayout( false );
        }
    }
}
