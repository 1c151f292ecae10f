/*
 * Hosts the SEMKR control full-size in a borderless form and passes its data source list and
 * negative-word list through as properties. Load hides the child, gives it a fresh empty list and
 * calls Init. Shown reveals the child, and from then on activation shows it and deactivation hides
 * it. Closing the form asks the control to end its thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorraTor.DataViewer
{
    public partial class FrmSEMKR : Form
    {
        public FrmSEMKR()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes the control's list directly, so a list assigned before Load is replaced
        /// there by a new empty one.
        /// </summary>
        public BindingList<Entity.AGSEMKR> DataSourceDT 
        {
            get { return this.semkr.DataSourceList; }
            set { this.semkr.DataSourceList = value; }
        }

        public List<string> AutoNegativeWords
        {
            get { return this.semkr.AutoNegativeWords; }
            set { this.semkr.AutoNegativeWords = value; }
        }

        private void FrmSEMKR_Load(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;

            }

            this.Deactivate += FrmSEMKR_Deactivate;

            // The list is replaced before Init is called, so Init runs with an empty BindingList
            // in place.
            this.semkr.DataSourceList = new BindingList<Entity.AGSEMKR>();
            this.semkr.Init();
        }

        void FrmSEMKR_Deactivate(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;

            }
        }

        public void ReInitAccount()
        {
            this.semkr.ReInitAccount();
        }

        private void FrmSEMKR_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.semkr.CloseThread();
        }

        private void FrmSEMKR_Shown(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;

            }

            // Subscribed here rather than in Load, so activations before the first Shown leave the
            // child hidden.
            this.Activated += FrmSEMKR_Activated;
        }

        void FrmSEMKR_Activated(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
            }
        }
    }
}
