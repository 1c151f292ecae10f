using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace NorraTor.DataController.SEMTool
{
    /// <summary>A competitor-site row is to be added at index (rows are counted from 0).</summary>
    public delegate void AddCompeSiteEventHandler(int index);

    /// <summary>The competitor-site row whose tag is index is to be deleted.</summary>
    public delegate void DeleteCompeSiteEventHandler(int index);

    /// <summary>
    /// The competitor-site rows of the rank and brand-steal pages: a panel holding pairs of a
    /// combo (the site) and a small delete panel, both tagged with the row's number; the combos
    /// list the sites of the user's table (columns ID, inputURL).
    /// </summary>
    public class BaseSEMCompeSite
    {
        /// <summary>The highest row tag in the panel (0 when none is tagged).</summary>
        public int GetMaxTag(Control parent)
        {
            int max = 0;
            foreach (Control c in parent.Controls)
            {
                int tag;
                if (c.Tag != null && int.TryParse(c.Tag.ToString(), out tag) && tag > max)
                    max = tag;
            }
            return max;
        }

        /// <summary>
        /// Removes the combo and delete panel tagged index and moves the rows below it up by one
        /// row (the first combo's height + 2).
        /// </summary>
        public void DelCompeSite(Control parent, Control firstCombo, int index)
        {
            int top = -1;
            List<Control> removed = new List<Control>();
            foreach (Control c in parent.Controls)
            {
                if (c.Tag != null && c.Tag.ToString() == index.ToString())
                {
                    removed.Add(c);
                    if (c is ComboBoxEdit) top = c.Top;
                }
            }
            foreach (Control c in removed)
            {
                parent.Controls.Remove(c);
                c.Dispose();
            }
            if (top < 0) return;
            foreach (Control c in parent.Controls)
            {
                if (c.Tag != null && c.Top > top)
                    c.Top -= (firstCombo.Height + 2);
            }
        }

        /// <summary>
        /// The sites of the combos, top to bottom, joined with '|'; blClickAdd is true when some
        /// row is empty (a row was added and not filled in).
        /// </summary>
        public string GetCompeSites(Control parent, ref bool blClickAdd)
        {
            List<ComboBoxEdit> combos = new List<ComboBoxEdit>();
            foreach (Control c in parent.Controls)
            {
                if (c is ComboBoxEdit) combos.Add((ComboBoxEdit)c);
            }
            combos.Sort((a, b) => a.Top.CompareTo(b.Top));
            List<string> sites = new List<string>();
            foreach (ComboBoxEdit cb in combos)
            {
                string site = cb.Text == null ? string.Empty : cb.Text.Trim();
                if (site.Length == 0)
                {
                    blClickAdd = true;
                    continue;
                }
                sites.Add(site);
            }
            return string.Join("|", sites.ToArray());
        }

        /// <summary>
        /// Lays out one row per site: the first site goes in the panel's first combo; each further
        /// site first gets its row through addClick (the page's add button) and then its value.
        /// </summary>
        public void SetCompeSiteControls(Control parent, EventHandler addClick, string[] sites, DataTable dtSites)
        {
            // rows beyond the first, left from an earlier layout, go first
            int maxTag = GetMaxTag(parent);
            ComboBoxEdit first = null;
            foreach (Control c in parent.Controls)
            {
                if (c is ComboBoxEdit && (c.Tag == null || c.Tag.ToString() == "0" || c.Tag.ToString().Length == 0))
                {
                    first = (ComboBoxEdit)c;
                    break;
                }
            }
            for (int tag = maxTag; tag >= 1; tag--)
            {
                bool found = false;
                foreach (Control c in parent.Controls)
                {
                    if (c is ComboBoxEdit && c.Tag != null && c.Tag.ToString() == tag.ToString() && c != first)
                    {
                        found = true;
                        break;
                    }
                }
                if (found) DelCompeSite(parent, first ?? parent, tag);
            }
            if (first == null) return;
            BindComboSite(first, dtSites);
            List<string> list = new List<string>();
            if (sites != null)
            {
                foreach (string s in sites)
                {
                    if (!string.IsNullOrEmpty(s) && s.Trim().Length > 0) list.Add(s.Trim());
                }
            }
            SetCmbSelectedSite(list.Count > 0 ? list[0] : string.Empty, first, dtSites);
            for (int i = 1; i < list.Count; i++)
            {
                addClick(parent, EventArgs.Empty);
                ComboBoxEdit added = null;
                int tag = GetMaxTag(parent);
                foreach (Control c in parent.Controls)
                {
                    if (c is ComboBoxEdit && c.Tag != null && c.Tag.ToString() == tag.ToString())
                        added = (ComboBoxEdit)c;
                }
                if (added != null) SetCmbSelectedSite(list[i], added, dtSites);
            }
        }

        /// <summary>Fills the combo's list with the table's sites (column inputURL).</summary>
        public void BindComboSite(ComboBoxEdit cmb, DataTable dtSites)
        {
            cmb.Properties.Items.Clear();
            if (dtSites == null) return;
            foreach (DataRow dr in dtSites.Rows)
            {
                string url = Convert.ToString(dr["inputURL"]).Trim();
                if (url.Length > 0 && !cmb.Properties.Items.Contains(url))
                    cmb.Properties.Items.Add(url);
            }
        }

        /// <summary>Shows site in the combo, adding it to the table and the list when new.</summary>
        public void SetCmbSelectedSite(string site, ComboBoxEdit cmb, DataTable dtSites)
        {
            site = site == null ? string.Empty : site.Trim();
            if (site.Length > 0 && dtSites != null)
            {
                DataRow[] rows = dtSites.Select(string.Format("inputURL='{0}'", site.Replace("'", "")));
                if (rows.Length == 0)
                {
                    DataRow dr = dtSites.NewRow();
                    dr["ID"] = dtSites.Rows.Count.ToString();
                    dr["inputURL"] = site;
                    dtSites.Rows.Add(dr);
                }
            }
            if (site.Length > 0 && !cmb.Properties.Items.Contains(site))
                cmb.Properties.Items.Add(site);
            cmb.EditValue = site;
        }
    }
}
