/*
 * Lets the user view and edit three text templates kept in the current user's config under integer
 * keys 1, 3 and 10. The Load handler and the reset link copy the stored values into the three
 * boxes. The default link fills in built-in templates. Only the apply link writes edits back to
 * the config.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NorraTor.Common;
using NorraTor.Entity;
namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    public partial class MysteryFrm : FrmBase
    {
        #region Private Field
        /// <summary>
        /// Filled from the user config by InitGeneralSign; the apply handler both compares against
        /// it and writes through it.
        /// </summary>
        private Dictionary<int, string> generalstring;
        #endregion

        #region Constructor
        public MysteryFrm()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handler
        private void MysteryFrm_Load(object sender, EventArgs e)
        {
            InitGeneralSign();
        }

        private void InitGeneralSign()
        {
            generalstring = UserInfoHelper.GetInstance().Custom.UserConfig.GeneralSignList;
            
            // Keys other than 1, 3 and 10 are ignored, and a missing key leaves that box's current
            // text unchanged.
            foreach (KeyValuePair<int, string> pair in generalstring)
            {
                switch (pair.Key)
                {
                    case 1: signB.Text = pair.Value;break;
                    case 3: signS.Text = pair.Value; break;
                    case 10: sign3.Text = pair.Value; break;
                    default: break;
                }
            }
        }
        private void MysteryFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        private void applyLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {            
            // The indexers need keys 1, 3 and 10 to exist, and the config is reassigned only when
            // at least one box differs from its stored value.
            if (signB.Text != generalstring[1] || signS.Text != generalstring[3] || sign3.Text != generalstring[10])
            {
                generalstring[1] = signB.Text;
                generalstring[3] = signS.Text;
                generalstring[10] = sign3.Text;
                UserInfoHelper.GetInstance().Custom.UserConfig.GeneralSignList = generalstring;    
            }
            
        }

        private void resetLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            InitGeneralSign();
        }

        /// <summary>
        /// These three query-string templates with braced placeholders only fill the boxes; nothing
        /// is stored until apply is clicked.
        /// </summary>
        private void defaultLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            signB.Text = "src=Baidu&medium=PPC&Nerwork={mediatype}&kw={keywordid}&ad={creative}&mt={matchtype}&ap={adposition}&site={placement}";
            signS.Text = "src=sogou&kw={keywordid}&ad={creative}";
            sign3.Text = "src=360&kw={keywordid}&plid={planid}&grid={groupid}&ad={creativeid}";
        }
        #endregion
    }
}
