/*
 * Hosts the SEMSousuoWuxiao control in a borderless form. The child is hidden on Load before Init
 * and on every deactivation, and shown once the form first appears and on each later activation.
 * ReInitAccount and ResetCompeSites pass straight through to the control.
 */
using System;
using System.Windows.Forms;

namespace NorraTor.DataViewer
{
    public partial class FrmSEMSousuoWuxiao : Form
    {
        public FrmSEMSousuoWuxiao()
        {
            InitializeComponent();
        }

        private void FrmSEMSousuoWuxiao_Load(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;

            }

            // Init runs with the child hidden, so nothing of it is drawn until Shown makes it
            // visible.
            this.semSousuoWuxiao.Init();

            this.Deactivate += FrmSEMSousuoWuxiao_Deactivate;
        }
        /// <summary>
        /// 重置账号
        /// </summary>
        public void ReInitAccount()
        {
            this.semSousuoWuxiao.ReInitAccount();
        }

        public void ResetCompeSites(Boolean reset)
        {
            semSousuoWuxiao.ResetCompeSites(reset);
        }

        private void FrmSEMSousuoWuxiao_Shown(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
                
            }

            // Shown fires once per form, so this subscription is added only once.
            this.Activated += FrmSEMSousuoWuxiao_Activated;
        }

        void FrmSEMSousuoWuxiao_Activated(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
                
            }
        }

        void FrmSEMSousuoWuxiao_Deactivate(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;

            }
        }
    }
}
