/*
 * Shows the current user's accounts in a grid with a check box per row, lets the user narrow the
 * list by media type, by name and by checked state, and hands the checked accounts back through
 * the refreshAcc event. The constructor builds a DataTable once and wraps it in a DataView. All
 * three filter handlers write their own part of a shared three-part RowFilter and rebuild it from
 * filterStr. Confirm copies the checked rows into AllChooseAcc and AllChooseAccid and saves the
 * media boxes. Showing the control again rebuilds the row checks and media boxes from that saved
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Controls;
using NorraTor.Interface;
namespace NorraTor.DataViewer.DataViewer.Graph
{
    public partial class AccountListControl : UserControl
    {
        //客户端给带回选定的账户和帐户ID
        public string allChooseAcc = string.Empty;
        /// <summary>
        /// Account ids of the confirmed rows, joined with ';' in the same order as allChooseAcc.
        /// </summary>
        public string allChooseAccid = string.Empty;
        /// <summary>
        /// Raised by confirm with the joined names, the joined ids and whether every table row was
        /// chosen.
        /// </summary>
        public event RefreshAccountList refreshAcc;
        /// <summary>
        /// Wraps the table from initAccountData. Every loop over it sees only the rows that pass
        /// the current RowFilter.
        /// </summary>
        private DataView dataview = null;
        /// <summary>
        /// Saved media box states in the order baidu, sougou, google, qihoo, shenma. Confirm writes
        /// them and VisibleChanged restores them in that same order.
        /// </summary>
        private bool[] media_checks = new bool[] { true, true, true, true, true };
        /// <summary>
        /// Each part defaults to "true", so with no filters the expression is "(true) and (true)
        /// and (true)" and every row passes.
        /// </summary>
        private string filterStr = "({0}) and ({1}) and ({2})";
        private string checkfilter_str = "true";
        private string typefilter_str = "true";
        private string namefilter_str = "true";
        /// <summary>
        /// The media boxes start checked but disabled in the designer. Each one is enabled only if
        /// at least one row has its type, so an absent media type can't be toggled.
        /// </summary>
        public AccountListControl()
        {
            InitializeComponent();
            DataTable dt = initAccountData();
            foreach (DataRow dr in dt.Rows)
            {
                // "type" is an Int32 column, so ToString gives the plain number, e.g. 1 becomes
                // "1".
                if (dr["type"].ToString().Equals("1"))
                {
                    this.baiduCheckEdit.Enabled = true;
                }
                if (dr["type"].ToString().Equals("3"))
                {
                    this.sougouCheckEdit.Enabled = true;
                }
                if (dr["type"].ToString().Equals("2"))
                {
                    this.googleCheckEdit.Enabled = true;
                }
                if (dr["type"].ToString().Equals("10"))
                {
                    this.qihooCheckEdit.Enabled = true;
                }
            }
            // The view is created after the scan, and the grid is bound to the view rather than
            // the table, so RowFilter changes show up in the grid.
            dataview = new DataView(dt);
            this.gridControl1.DataSource = dataview;
        }

        public string AllChooseAcc
        {
            get { return allChooseAcc; }
            set { allChooseAcc = value; }
        }

        public string AllChooseAccid
        {
            get { return allChooseAccid; }
            set { allChooseAccid = value; }
        }
        /// <summary>
        /// 初始化账户树表
        /// </summary>
        /// <returns></returns>
        private DataTable initAccountData()
        {
            
            DataTable dt = new DataTable();
            dt.Columns.Add("check", Type.GetType("System.Boolean"));
            dt.Columns.Add("icon", Type.GetType("System.Int32"));
            dt.Columns.Add("accid", Type.GetType("System.Int32"));
            dt.Columns.Add("account", Type.GetType("System.String"));
            dt.Columns.Add("type", Type.GetType("System.Int32"));
            
            // Without account info the table keeps its five columns but has no rows, and every
            // media box stays disabled.
            if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo == null) return dt;
            DataRow dr = null;
            List<TalneVan> list = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;

            //看看当前账户列表中是否用百度,搜狗,谷歌.在账户搜索框里也需要添加媒体过滤条件
            int[] mediaOrder ={(int)MediaType.Baidu,(int)MediaType.Sogou,(int)MediaType.Qihoo,(int)MediaType.Google,(int)MediaType.Shenma};
            // The outer loop runs over mediaOrder and the inner loop over the list, so rows are
            // grouped by media in mediaOrder order and keep list order within each group.
            for (int i = 0; i < mediaOrder.Length; i++)
            {
                foreach (TalneVan item in list)
                {
                    // Local accounts are dropped unless UseLocalAccount is set.
                    if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && item.IsLocalAccount)
                        continue;

                    if (item.MediaId == (int)MediaType.Baidu && item.ChannelId == 47)
                        continue;

                    if (item.MediaId == (int)MediaType.Sogou && item.ChannelId == 19)
                        continue;

                    if (item.MediaId == (int)MediaType.Shenma && item.ChannelId == 80)
                        continue;

                    // Rows are matched by SE, while the exclusions above test MediaId. Of the
                    // remaining items, only those with channel 1, 5, 51 or 80 produce a row.
                    if (item.SE == mediaOrder[i])
                    {
                        //由于目前这里的顺序是按百度，搜狗，谷歌的方式进行排序的所以不会出现此方面的问题
                        if (item.ChannelId == 1 ||
                            item.ChannelId == 5 ||
                            item.ChannelId == 51 ||
                            item.ChannelId == 80)
                       {
                            dr = dt.NewRow();
                            // New rows start checked.
                            dr["check"] = true;
                            switch (item.SE)
                            {
                                case (int)MediaType.Baidu: dr["icon"] = 0;
                                    break;
                                case (int)MediaType.Google:
                                    break;
                                case (int)MediaType.Sogou: dr["icon"] = 2;
                                    break;
                                case (int)MediaType.Qihoo: dr["icon"] = 3;
                                    break;
                                case (int)MediaType.Shenma: dr["icon"] = 4;
                                    break;
                            }
                            dr["accid"] = item.Accid;
                            // The display text is "name[channel]". Both the search filter and the
                            // reselection in VisibleChanged match against this exact text.
                            dr["account"] = item.Accname + "[" + item.ChannelName + "]";
                            dr["type"] = item.SE;
                            dt.Rows.Add(dr);
                        }
                    }
                }
            }

            return dt;
        }

        #region 响应
        private void confirmBtn_Click(object sender)
        {
            
            StringBuilder sb = new StringBuilder();
            StringBuilder sbid = new StringBuilder();
            // The loop runs over the view, so checked rows hidden by the current filter are left
            // out of the result.
            foreach (DataRowView dr in dataview)
            {
                if (bool.Parse(dr["check"].ToString()))
                {
                    sb.Append(dr["account"]).Append(";");
                    sbid.Append(dr["accid"]).Append(";");
                }
            }
            // If no visible row is checked, the previous selection is kept unchanged.
            if (sb.Length > 0)
            {
                AllChooseAcc = sb.ToString().TrimEnd(';');
                AllChooseAccid = sbid.ToString().TrimEnd(';');
            }

            this.Visible = false;

            this.media_checks[0] = this.baiduCheckEdit.Checked;
            this.media_checks[1] = this.sougouCheckEdit.Checked;
            this.media_checks[2] = this.googleCheckEdit.Checked;
            this.media_checks[3] = this.qihooCheckEdit.Checked;
            this.media_checks[4] = this.shenmaCheckEdit.Checked;

            // The count comes from splitting the joined names and is compared with all table rows,
            // filtered or not. For example, 3 names against 3 rows gives isAll = true.
            bool isAll = allChooseAcc.Split(';').Length == dataview.Table.Rows.Count;
            if (refreshAcc != null)
            {
                refreshAcc(allChooseAcc, allChooseAccid, isAll);
            }
        }

        private void cancelBtn_Click(object sender)
        {
            this.Visible = false;
        }


        #endregion

        private void showaccCheckedEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.showaccCheckedEdit.Checked)
            {
                this.checkfilter_str = "check = true";
            }
            else
            {
                this.checkfilter_str = "true";
            }
            // For example, with the box on and only types 1 and 3 allowed, the filter becomes
            // "(check = true) and (type = '1' or type = '3') and (true)".
            dataview.RowFilter = string.Format(filterStr, checkfilter_str,typefilter_str,namefilter_str);
        }

        /// <summary>
        /// Shared by all five media boxes. It rebuilds the type filter from their current states
        /// and resets the other two filters.
        /// </summary>
        private void CheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            string typefilter = null;
            if (this.baiduCheckEdit.Checked)
            {
                typefilter += @"type = '1' or ";
            }
            if (this.sougouCheckEdit.Checked)
            {
                typefilter += @"type = '3' or ";
            }
            if (this.googleCheckEdit.Checked)
            {
                typefilter += @"type = '2' or ";
            }
            if (this.qihooCheckEdit.Checked)
            {
                typefilter += @"type = '10' or ";
            }
            if (this.shenmaCheckEdit.Checked)
            {
                typefilter += @"type = '15' or ";
            }
            // Removes the trailing " or " (4 characters), e.g. "type = '1' or type = '3' or "
            // becomes "type = '1' or type = '3'".
            if (!string.IsNullOrEmpty(typefilter))
            {
                judgeVaild();

                typefilter = typefilter.Substring(0, typefilter.Length - 4);
            }
            else
            {
                // With no media box checked, confirm is disabled and this fixed expression is used
                // in place of an empty one.
                this.confirmBtn.Enabled = false;
                typefilter = "type = '4'";
                
            }

            this.typefilter_str = typefilter;
            this.checkfilter_str = "true";
            this.namefilter_str = "true";
            // Unchecking raises showaccCheckedEdit_CheckedChanged if it was checked. The
            // placeholder text set next makes the buffered EditValueChanged clear the name filter.
            this.showaccCheckedEdit.Checked = false;
            this.searchButtonEdit.EditValue = "搜索账户";

            this.searchButtonEdit.ForeColor = System.Drawing.Color.Gray;
            dataview.RowFilter = string.Format(filterStr, checkfilter_str, typefilter_str, namefilter_str);
        }

        private void alllinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DataRowView item in dataview)
            {
                // The string "true" is converted by the Boolean column. Only rows passing the
                // current filter are changed.
                item["check"] = "true";
            }

            // Commits the edits so the rows don't stay in a modified state.
            dataview.Table.AcceptChanges();
        }

        private void revreselinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DataRowView item in dataview)
            {
                // Inverts only the rows visible under the current filter.
                item["check"] = !bool.Parse(item["check"].ToString());
            }

            dataview.Table.AcceptChanges();
        }


        /// <summary>
        /// Maps the cell value's text to a check state. Null counts as checked, and unrecognised
        /// text counts as unchecked. Handled = true makes the editor use this result.
        /// </summary>
        private void checkEdit1_QueryCheckStateByValue(object sender, DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventArgs e)
        {
            string value = "";
            if (e.Value != null)
            {
                value = e.Value.ToString();
            }
            else
            {
                value = "true";
            }
            switch (value.ToLower())
            {
                case "true":
                case "yes":
                case "1":
                    e.CheckState = CheckState.Checked;
                    break;
                case "false":
                case "no":
                case "0":
                    e.CheckState = CheckState.Unchecked;
                    break;
                default:
                    e.CheckState = CheckState.Unchecked;
                    break;
            }

            e.Handled = true;
            // Runs whenever a cell's state is queried, which keeps the confirm button in step with
            // the checks.
            judgeVaild();
        }

        private void checkEdit1_QueryValueByCheckState(object sender, DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventArgs e)
        {
            if (e.CheckState == CheckState.Checked)
            {
                // Writes a real Boolean into the focused row so the "check" column never holds the
                // editor's own value.
                gridView1.SetRowCellValue(gridView1.FocusedRowHandle, "check",true);
            }
            else
            {
                gridView1.SetRowCellValue(gridView1.FocusedRowHandle, "check", false);
            }
        }

        /// <summary>
        /// Enables confirm as soon as one visible row is checked. An empty or fully unchecked view
        /// disables it.
        /// </summary>
        private void judgeVaild()
        {
            foreach (DataRowView drv in dataview)
            {
                if (bool.Parse(drv["check"].ToString()))
                {
                    this.confirmBtn.Enabled = true;
                    return;
                }
            }
            this.confirmBtn.Enabled = false;
        }

        private void searchButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Clearing the text raises EditValueChanged, which clears the name filter and restores
            // the first button.
            this.searchButtonEdit.Text = "";
            this.searchButtonEdit.Properties.Buttons[0].Visible = true;
            this.searchButtonEdit.Properties.Buttons[1].Visible = false;
        }

        private void searchButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The handler runs buffered, 500 ms after the last edit as set in the designer.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            string str = this.searchButtonEdit.Text;
            // The placeholder text counts as an empty search.
            if (str.Trim().Equals("") || str.Equals("搜索账户"))
            {
                this.namefilter_str = "true";
                this.searchButtonEdit.Properties.Buttons[0].Visible = true;
                this.searchButtonEdit.Properties.Buttons[1].Visible = false;
            }
            else
            {
                // Wildcards on both sides make this a contains match, e.g. "abc" becomes "account
                // like '*abc*'". Button 1 is shown while a term is active.
                this.namefilter_str = @"account like '*" + EscapeLikeValue(str.Trim()) + "*'";
                this.searchButtonEdit.Properties.Buttons[0].Visible = false;
                this.searchButtonEdit.Properties.Buttons[1].Visible = true;
            }
            dataview.RowFilter = string.Format(filterStr, checkfilter_str, typefilter_str, namefilter_str);


            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Makes user text literal inside a RowFilter LIKE pattern. Wildcard and bracket characters
        /// are wrapped in brackets and single quotes are doubled, e.g. a*b'c becomes a[*]b''c.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Clears the grey placeholder on focus so typing starts from an empty box.
        /// </summary>
        private void searchButtonEdit_Enter(object sender, EventArgs e)
        {
            if (this.searchButtonEdit.Text == "搜索账户")
            {
                this.searchButtonEdit.Text = "";
                this.searchButtonEdit.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Puts the placeholder back when the box is left empty or whitespace only.
        /// </summary>
        private void searchButtonEdit_Leave(object sender, EventArgs e)
        {
            if (this.searchButtonEdit.Text.Trim().Equals(""))
            {
                this.searchButtonEdit.Text = "搜索账户";
                this.searchButtonEdit.ForeColor = System.Drawing.Color.Gray;
            }
        }

        private void AccountListControl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // With nothing confirmed yet, every row starts checked.
                if (string.IsNullOrEmpty(this.allChooseAcc))
                {
                    foreach (object item in this.dataview.Table.Rows)
                    {
                        DataRow dataRow = (DataRow)item;
                        dataRow["check"] = true;
                    }
                }
                else
                {
                    // Rows are matched by their "name[channel]" display text, not by id.
                    string[] chooses = this.allChooseAcc.Split(';');
                    foreach (object item in this.dataview.Table.Rows)
                    {
                        DataRow dataRow = (DataRow)item;
                        if (chooses.Contains(dataRow["account"].ToString()))
                        {
                            dataRow["check"] = true;
                        }
                        else
                        {
                            dataRow["check"] =false;
                        }
                    }
                }

                // Restoring the saved states raises CheckEdit_CheckedChanged for any box whose
                // value changes, which rebuilds the filter.
                this.baiduCheckEdit.Checked = this.media_checks[0];
                this.sougouCheckEdit.Checked = this.media_checks[1];
                this.googleCheckEdit.Checked = this.media_checks[2];
                this.qihooCheckEdit.Checked = this.media_checks[3];
                this.shenmaCheckEdit.Checked = this.media_checks[4];
                this.searchButtonEdit.Text = "";
                // Clears the search text and then runs the leave logic directly, so the box always
                // shows the placeholder again.
                this.searchButtonEdit_Leave(null,null);
                this.showaccCheckedEdit.Checked = false;
            }
        }


    }
}
