/*
 * Puts the SEMRank control in a borderless form and exposes its competitor-domain table, login
 * fields, agent fields and search-engine type list as pass-through properties. Load hides the
 * child and calls Init, then wires deactivation hiding and the control's add and delete
 * competitor-site events. Shown makes the child visible and hooks activation to show it again.
 * Account reset, site reset and the two Do...Event methods delegate straight to the control.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NorraTor.DataController.SEMTool;

namespace NorraTor.DataViewer
{
    public partial class FrmSEMRank : Form
    {
        #region 事件
        /// <summary>
        /// 添加竞争域名事件
        /// </summary>
        public event AddCompeSiteEventHandler AddSiteEvent;
        /// <summary>
        /// 删除竞争域名事件
        /// </summary>
        public event DeleteCompeSiteEventHandler DelSiteEvent;
        #endregion

        #region 属性

        /// <summary>
        /// The form keeps no field of its own; the table lives only in the control.
        /// </summary>
        public System.Data.DataTable DtcompeSite
        {
            get
            {
                return this.semRank.DtDomains;
            }
            set { this.semRank.DtDomains = value; }
        }

        public string Password {
            get { return this.semRank.Password; }
            set { this.semRank.Password = value; }
        }

        public string Username {
            get { return this.semRank.Username; }
            set { this.semRank.Username = value; }
        }

        public string AgentIP {
            get { return this.semRank.AgentIP; }
            set { this.semRank.AgentIP = value; }
        }

        public string Agentname {
            get { return this.semRank.AgentName; }
            set { this.semRank.AgentName = value; }
        }

        public List<int> SeTypeList {
            get { return this.semRank.SeTypeList; }
            set { this.semRank.SeTypeList = value; }
        }

        #endregion
        public FrmSEMRank()
        {
            InitializeComponent();
        }

        private void FrmSEMRank_Load(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;

            }

            // Init runs while the child is hidden and before the handlers below are attached, so
            // events raised during Init are not forwarded here.
            this.semRank.Init();

            this.Deactivate += FrmSEMRank_Deactivate;


            // Each handler hands the received index straight back to the control's matching
            // Do...Event method.
            this.semRank.AddCompeSite += semRank_AddCompeSite;
            this.semRank.DeleteCompeSite += semRank_DeleteCompeSite;
        }

        void FrmSEMRank_Deactivate(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;

            }
        }

        void semRank_DeleteCompeSite(int index)
        {
            this.semRank.DoDeleteCompeSiteEvent(index);
        }

        void semRank_AddCompeSite(int index)
        {
            this.semRank.DoAddCompeSiteEvent(index);
        }

        public void ReInitAccount()
        {
            this.semRank.ReInitAccount();
        }

        /// <summary>
        /// The flag is passed through unchanged; its meaning lies in the control.
        /// </summary>
        public void ResetCompeSites(Boolean reset)
        {
            this.semRank.ResetCompeSites(reset);
        }

        /// <summary>
        /// 触发添加竞争域名事件
        /// </summary>
        /// <param name="index">索引</param>
        public void DoAddCompeSiteEvent(int index)
        {
            // Makes the same call as the AddCompeSite handler, exposed for code outside the form.
            semRank.DoAddCompeSiteEvent(index);
        }

        /// <summary>
        /// 触发删除竞争域名事件
        /// </summary>
        /// <param name="index">索引</param>
        public void DoDeleteCompeSiteEvent(int index)
        {
            // Makes the same call as the DeleteCompeSite handler, exposed for code outside the
            // form.
            semRank.DoDeleteCompeSiteEvent(index);
        }

        private void FrmSEMRank_Shown(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
                
            }

            // Hooked only after the first Shown, so activation before that leaves the child hidden
            // from Load.
            this.Activated += FrmSEMRank_Activated;
        }

        void FrmSEMRank_Activated(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
            
            }
        }
    }
}
