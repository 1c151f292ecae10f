/*
 * A dialog for choosing which targets to show. On load it builds one checkbox per entry of
 * Targets, labelled from TargetNames at the same index and tagged with the target value. A box
 * starts checked when SelectedTargets already contains that value. On OK, SelectedTargets is
 * replaced by the tags of the checked boxes; Cancel only closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Common;

namespace NorraTor.DataViewer.Graph
{ 
    public partial class frmSetItem : FrmBase
    {
        string[] _targets = null;
        string[] _targetNames = null;
        List<string> _selectedTargets = new List<string>();

        public frmSetItem()
        {
            InitializeComponent();
        }

        public string[] Targets
        {
            get { return _targets; }
            set { _targets = value; }
        }

        public string[] TargetNames
        {
            get { return _targetNames; }
            set { _targetNames = value; }
        }

        public List<string> SelectedTargets
        {
            get { return _selectedTargets; }
            set { _selectedTargets = value; }
        }

        private void frmSetItem_Load(object sender, EventArgs e)
        {
            Font FORM_FONT = new Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        
            int btnTop = 53;

            int maxWidth = this.Width;

            // Targets and TargetNames must be set before the form loads. TargetNames must be at
            // least as long as Targets, otherwise indexing it throws.
            for (int i = 0; i < _targets.Length; i++)  
            {
                System.Windows.Forms.CheckBox cbChecked = new System.Windows.Forms.CheckBox();
                cbChecked.Name = "chk" + i.ToString();
                cbChecked.Text = _targetNames[i];  
                cbChecked.Tag = _targets[i];
                cbChecked.Font = FORM_FONT;

                // Checkboxes go three per row, 138 px apart across and 27 px down, starting at
                // (22, 53). For example, i = 4 gives column 1, row 1, at (160, 80).
                cbChecked.Location = new System.Drawing.Point(22 + (i % 3 * 138), 53 + ((int)Math.Floor((double)(i / 3)) * 27));
                cbChecked.Size = new System.Drawing.Size(120, 23);

                btnTop = cbChecked.Top;

                // The form width only grows, up to the right edge of the widest checkbox.
                if (maxWidth < (cbChecked.Left + cbChecked.Width))
                {
                    maxWidth = cbChecked.Left + cbChecked.Width;
                }

                cbChecked.Checked = _selectedTargets.Contains(_targets[i]);

                this.Controls.Add(cbChecked);
            }
          
            // The height follows the last row so the bottom-anchored buttons sit below it. With no
            // targets, btnTop stays 53.
            this.Height = btnTop + 41 + 66;
            this.Width = maxWidth;
        }
    

        private void btnCancel_ControlSelected(object sender)
        {
            base.Close();
        }

        private void btnOk_ControlSelected(object sender)
        {
            // A new list is built, so a list passed in through SelectedTargets is not modified.
            _selectedTargets = new List<string>();

            foreach (Control c in this.Controls)
            {
                if (c is CheckBox)
                {
                    if (((CheckBox)c).Checked)
                    {
                        _selectedTargets.Add(c.Tag.ToString());
                    }
                }
            }

            // Setting DialogResult closes the form when it was shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
