/*
 * Hosts an AnalyseDataGraph in a borderless white form that it fills, and starts the graph's Init
 * on a background thread when the form loads. The visibility of the child controls follows the
 * form's focus. Load hides them and subscribes a Deactivate handler that hides them again. Shown
 * reveals them and subscribes an Activated handler that reveals them on each later activation.
 * ReInitAccount forwards to the graph, and closing the form calls the graph's CloseThread.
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
    public class FrmAnalyseDataGraph : Form
    {
        private AnalyseDataGraph analyseDataGraph;
        private IContainer components = null;

        public FrmAnalyseDataGraph( )
        {
            InitializeComponent();
        }

        private void FrmAnalyseDataGraph_Load( object sender, EventArgs e )
        {
            // Init runs on a background thread so Load is not blocked, and the thread does not
            // keep the process alive.
            var analyseDataGraphThread = new Thread( analyseDataGraph.Init );
            analyseDataGraphThread.IsBackground = true;
            analyseDataGraphThread.Start();
            foreach ( Control ctrl in this.Controls )
            {
                ctrl.Visible = false;
            }
            // Deactivate is hooked here, before the first display. From then on, every loss of
            // activation hides all child controls.
            this.Deactivate += new EventHandler(FrmAnalyseDataGraph_Deactivate);
        }
        private void FrmAnalyseDataGraph_Deactivate( object sender, EventArgs e )
        {
            foreach ( Control ctrl in this.Controls )
            {
                ctrl.Visible = false;
            }
        }

        public void ReInitAccount()
        {
            this.analyseDataGraph.ReInitAccount();
        }

        private void FrmAnalyseDataGraph_FormClosing( object sender, FormClosingEventArgs e )
        {
            analyseDataGraph.CloseThread();
        }

        private void FrmAnalyseDataGraph_Shown( object sender, EventArgs e )
        {
            foreach ( Control ctrl in this.Controls )
            {
                ctrl.Visible = true;
            }
            // Activated is hooked only after the first Shown, so any activation before that does
            // not reveal the controls early. The handler stays attached for the life of the form.
            this.Activated += new EventHandler( FrmAnalyseDataGraph_Activated );
        }
        private void FrmAnalyseDataGraph_Activated( object sender, EventArgs e )
        {
            foreach ( Control ctrl in this.Controls )
            {
                ctrl.Visible = true;
            }
        }

        /// <summary>
        /// This form's InitializeComponent never assigns components, so the null check skips it.
        /// The graph, as a child control, is disposed through base.Dispose.
        /// </summary>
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
            this.analyseDataGraph = new AnalyseDataGraph( );
            this.SuspendLayout( );
            this.analyseDataGraph.BackColor = Color.Transparent;
            this.analyseDataGraph.curAccname = "";
            this.analyseDataGraph.Dock = DockStyle.Fill;
            this.analyseDataGraph.Location = new Point( 0, 0 );
            this.analyseDataGraph.Name = "analyseDataGraph";
            this.analyseDataGraph.ParentControl = null;
            this.analyseDataGraph.Size = new Size( 284, 262 );
            this.analyseDataGraph.TabIndex = 0;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size( 284, 262 );
            this.Controls.Add( this.analyseDataGraph );
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmAnalyseDataGraph";
            this.Text = "Orion分析数据图表";
            this.Load += new EventHandler( FrmAnalyseDataGraph_Load );
            this.Shown += new EventHandler( FrmAnalyseDataGraph_Shown );
            this.FormClosing += new FormClosingEventHandler( FrmAnalyseDataGraph_FormClosing );
            this.ResumeLayout( false );
        }
    }
}
