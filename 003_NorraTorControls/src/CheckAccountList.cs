/*
 * Shows a filtered set of accounts as a flat, checkable DevExpress tree and reports which ones the
 * user ticked. Assigning DataSource keeps unpaused accounts (or all of them, when
 * ShowPausedAccount is set first) from four channel ids. RefreshTreeList then turns them into a
 * DataTable bound to the tree and rebuilds accDic, the Accid-to-account map that CheckedItems and
 * Check rely on. FilterAccount hides nodes by display text and media id, and the two bottom links
 * either check the visible nodes or clear all of them. A second path, RepaintContainer with
 * CheckAll and InverseCheckState, instead fills containerPanel with plain CheckBox or RadioButton
 * controls and uses the media-id-to-image-index maps for their icons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorraTor.Entity;

namespace NorraTor.Controls
{
    public partial class CheckAccountList : UserControl
    {
        /// <summary>
        /// Accounts that passed the DataSource filters; RefreshTreeList and RepaintContainer both
        /// read it, and Check rebuilds the tree from it when the selection mode flips.
        /// </summary>
        private List<TalneVan> _accountInfoList;
        /// <summary>
        /// True for multi-select and false for single-select; Check flips it when asked for the
        /// other mode, and RepaintContainer uses it to choose between CheckBox and RadioButton
        /// controls.
        /// </summary>
        private bool _isCheckOrRadio = true;
        /// <summary>
        /// Read only while DataSource is being assigned, so it must be set before the data for
        /// paused accounts to appear.
        /// </summary>
        private bool _showPausedAccount;
        /// <summary>
        /// Maps Accid to account for the rows currently bound to the tree; it stays null until
        /// DataSource is first assigned, so Check throws before then.
        /// </summary>
        private Dictionary<int, TalneVan> accDic = null;

        public CheckAccountList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否是多选
        /// </summary>
        public bool IsCheckOrRadio
        {
            get { return _isCheckOrRadio; }
            // Storing the flag changes nothing on screen by itself; the tree is not rebuilt here.
            set { _isCheckOrRadio = value; }
        }

        /// <summary>
        /// 显示暂停账户
        /// </summary>
        public bool ShowPausedAccount
        {
            get { return _showPausedAccount; }
            set { _showPausedAccount = value; }
        }

        /// <summary>
        /// 数据源
        /// </summary>
        public List<TalneVan> DataSource
        {
            set
            {
                // A fresh list is built on each assignment, so a null or empty value clears the
                // tree instead of keeping the old accounts.
                _accountInfoList = new List<TalneVan>();

                if (value != null
                    && value.Count > 0)
                {
                    // Paused accounts pass only when ShowPausedAccount is true.
                    foreach (
                        TalneVan accountInfo in
                            value.Where(accountInfo => _showPausedAccount || !accountInfo.IsPaused))
                    {
                        // Only these four channel ids are kept; accounts from any other channel
                        // never reach the tree.
                        if (accountInfo.ChannelId == 1 || accountInfo.ChannelId == 47
                            || accountInfo.ChannelId == 5 || accountInfo.ChannelId == 51)
                        {
                            _accountInfoList.Add(accountInfo);
                        }
                    }
                }

                RefreshTreeList(_accountInfoList);
            }
        }

        private void RefreshTreeList(List<TalneVan> _accountInfoList)
        {
            DataTable dtAccounts = new DataTable();

            dtAccounts.Columns.Add("Media", typeof(int));
            dtAccounts.Columns.Add("Accname");
            dtAccounts.Columns.Add("Pid");
            dtAccounts.Columns.Add("Cid");
            dtAccounts.Columns.Add("Accid", typeof(int));

            accDic = new Dictionary<int, TalneVan>();

            foreach (TalneVan accountInfo in _accountInfoList)
            {
                DataRow dr = dtAccounts.NewRow();
                dr["Media"] = accountInfo.MediaId;
                // Name and channel are joined into a single display text, e.g. "abc" on channel
                // "X" becomes "abc[X]"; FilterAccount searches this combined text, so a channel
                // name also matches.
                dr["Accname"] = accountInfo.Accname + "[" + accountInfo.ChannelName + "]";
                // Every row gets the same parent value -1 in the Pid field the designer binds as
                // the parent, so no account is nested under another and all rows sit in
                // treeList.Nodes, the only level the loops below walk.
                dr["Pid"] = -1;
                dr["Accid"] = accountInfo.Accid;
                dtAccounts.Rows.Add(dr);
                // Dictionary.Add throws ArgumentException if two accounts share an Accid; that
                // happens before the table is bound, leaving the old rows on screen with a partly
                // filled accDic.
                accDic.Add(accountInfo.Accid , accountInfo);
            }

            // Binding a new table replaces all nodes, so any earlier check and visibility state is
            // lost.
            treeList.DataSource = dtAccounts;

            treeList.Refresh();
        }

        public List<TalneVan> CheckedItems
        {
            get
            {
                List<TalneVan> listCheckedItems = new List<TalneVan>();

                // Walks the top-level nodes in display order; hidden nodes still count if checked,
                // since FilterAccount changes only visibility.
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeList.Nodes)
                {
                    if (node.Checked)
                    {
                        int accid = Convert.ToInt32(node.GetValue("Accid"));
                        // The row's Accid is mapped back through accDic to the original account
                        // object.
                        listCheckedItems.Add(accDic[accid]);
                    }
                }

                return listCheckedItems;
            }
        }

        private void RepaintContainer()
        {
            // Nothing is drawn before DataSource has been assigned.
            if (_accountInfoList == null) return;

            int top = 0;

            // Clearing removes every child of containerPanel, treeList included, before the plain
            // controls are added.
            containerPanel.Controls.Clear();

            foreach (TalneVan accountInfo in _accountInfoList)
            {
                //账户编号
                string accountId = accountInfo.Accname;

                if (_isCheckOrRadio)
                {
                    // Link visibility is set inside the loop, so with an empty list the links keep
                    // their previous state.
                    checkAllLink.Visible = true;
                    inverseCheckLink.Visible = true;

                    // Accounts with IsSEAccount or IsUnionAccount set show their Accname, others
                    // show media and channel names; the tooltip always carries Accname.
                    CheckBox checkBox = new CheckBox
                    {
                        AutoSize = true,
                        Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (0)),
                        Name = accountId,
                        TabIndex = top,
                        FlatStyle = FlatStyle.Flat,
                        ImageAlign = ContentAlignment.MiddleLeft,
                        TextAlign = ContentAlignment.MiddleRight,
                        TextImageRelation = TextImageRelation.ImageBeforeText,
                        ImageList = imageList,
                        ImageIndex = GetImageIndexByMediaId(accountInfo.MediaId),
                        Text =
                            (accountInfo.IsSEAccount || accountInfo.IsUnionAccount)
                                ? accountId
                                : accountInfo.MediaName + "-" + accountInfo.ChannelName
                    };
                    // Each control is stacked one row below the previous one: with a height of 23,
                    // the third control (top = 2) sits at y = 49.
                    checkBox.Location = new Point(5, top * checkBox.Height + 3);
                    toolTip.SetToolTip(checkBox, accountId);
                    containerPanel.Controls.Add(checkBox);

                    top++;
                }
                else
                {
                    checkAllLink.Visible = false;
                    inverseCheckLink.Visible = false;

                    RadioButton radioButton = new RadioButton
                    {
                        AutoSize = true,
                        Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (0)),
                        Name = accountId,
                        TabIndex = top,
                        FlatStyle = FlatStyle.Flat,
                        ImageAlign = ContentAlignment.MiddleLeft,
                        TextAlign = ContentAlignment.MiddleRight,
                        TextImageRelation = TextImageRelation.ImageBeforeText,
                        ImageList = imageList,
                        ImageIndex = GetImageIndexByMediaId(accountInfo.MediaId),
                        Text = accountId
                    };
                    radioButton.Location = new Point(5, top * radioButton.Height + 3);
                    toolTip.SetToolTip(radioButton, accountId);
                    containerPanel.Controls.Add(radioButton);

                    top++;
                }
            }

            //如果是多选并且账户只有一个，默认选中该账户
            if (_accountInfoList.Count == 1 && _isCheckOrRadio)
            {
                // CheckAll ticks only CheckBox controls, which are the ones created here because
                // the mode is multi-select.
                CheckAll();
            }
        }

        /// <summary>
        /// Maps a media id to its slot in imageList, and GetMediaIdByImageIndex is its exact
        /// inverse, so both switches must change together. An unknown id gives -1, which leaves the
        /// control without an image.
        /// </summary>
        private int GetImageIndexByMediaId(int mediaId)
        {
            int imageIndex;
            switch (mediaId)
            {
                case 1:
                    imageIndex = 0;
                    break;
                case 2:
                    imageIndex = 1;
                    break;
                case 3:
                    imageIndex = 2;
                    break;
                case 10:
                    imageIndex = 3;
                    break;
                case 9999:
                    imageIndex = 4;
                    break;
                case 6:
                    imageIndex = 5;
                    break;
                case 5:
                    imageIndex = 6;
                    break;
                case 4:
                    imageIndex = 7;
                    break;
                case 11:
                    imageIndex = 8;
                    break;
                case 13:
                    imageIndex = 9;
                    break;
                case 15:
                    imageIndex = 10;
                    break;
                case 12:
                    imageIndex = 11;
                    break;
                case 8:
                    imageIndex = 12;
                    break;
                default:
                    imageIndex = -1;
                    break;
            }
            return imageIndex;
        }

        /// <summary>
        /// Inverse of GetImageIndexByMediaId, e.g. index 3 gives media 10 and media 10 gives index
        /// 3; an unknown index gives -1.
        /// </summary>
        private int GetMediaIdByImageIndex(int imageIndex)
        {
            int mediaId;
            switch (imageIndex)
            {
                case 0:
                    mediaId = 1;
                    break;
                case 1:
                    mediaId = 2;
                    break;
                case 2:
                    mediaId = 3;
                    break;
                case 3:
                    mediaId = 10;
                    break;
                case 4:
                    mediaId = 9999;
                    break;
                case 5:
                    mediaId = 6;
                    break;
                case 6:
                    mediaId = 5;
                    break;
                case 7:
                    mediaId = 4;
                    break;
                case 8:
                    mediaId = 11;
                    break;
                case 9:
                    mediaId = 13;
                    break;
                case 10:
                    mediaId = 15;
                    break;
                case 11:
                    mediaId = 12;
                    break;
                case 12:
                    mediaId = 8;
                    break;
                default:
                    mediaId = -1;
                    break;
            }
            return mediaId;
        }

        /// <summary>
        /// 选中账户
        /// </summary>
        /// <param name="accountInfo">账户信息</param>
        /// <param name="isCheck">是否选中</param>
        /// <param name="isCheckBox">true:多选，false:单选</param>
        public void Check(TalneVan accountInfo, bool isCheck, bool isCheckBox)
        {
            // Accounts that are not in the current tree are ignored; accDic must already exist, so
            // DataSource has to be set first.
            if(!accDic.ContainsKey(accountInfo.Accid))
                return;

            // The four branches cover every pairing of the current mode with isCheckBox: matching
            // pairs only set the node, and mismatched pairs switch the mode first.
            if (_isCheckOrRadio && isCheckBox)
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeList.Nodes)
                {
                    int accid = Convert.ToInt32(node.GetValue("Accid"));
                    if (accountInfo.Accid == accid)
                    {
                        // The loop stops at the first node with a matching Accid.
                        node.Checked = isCheck;
                        break;
                    }
                }
            }
            else if (_isCheckOrRadio && !isCheckBox)
            {
                // Switching to single-select rebuilds the tree, which drops every existing check,
                // so afterwards this call leaves at most the requested account checked.
                _isCheckOrRadio = false;
                RefreshTreeList(_accountInfoList);
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeList.Nodes)
                {
                    int accid = Convert.ToInt32(node.GetValue("Accid"));
                    if (accountInfo.Accid == accid)
                    {
                        node.Checked = isCheck;
                        break;
                    }
                }
            }
            else if (!_isCheckOrRadio && !isCheckBox)
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeList.Nodes)
                {
                    int accid = Convert.ToInt32(node.GetValue("Accid"));
                    if (accountInfo.Accid == accid)
                    {
                        node.Checked = isCheck;
                        break;
                    }
                }
            }
            else if (!_isCheckOrRadio && isCheckBox)
            {
                // Switching back to multi-select rebuilds the tree the same way, clearing all
                // earlier checks before the target node is set.
                _isCheckOrRadio = true;
                RefreshTreeList(_accountInfoList);
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeList.Nodes)
                {
                    int accid = Convert.ToInt32(node.GetValue("Accid"));
                    if (accountInfo.Accid == accid)
                    {
                        node.Checked = isCheck;
                        break;
                    }
                }
            }
        }

        #region 全选

        /// <summary>
        /// 全选
        /// </summary>
        public void CheckAll()
        {
            // Works on the CheckBox controls that RepaintContainer placed in containerPanel, not
            // on tree nodes; disabled boxes and radio buttons are skipped.
            foreach (CheckBox checkBox in from c in containerPanel.Controls.Cast<object>()
                                          select c as CheckBox into cb where cb != null && cb.Enabled select cb)
            {
                checkBox.Checked = true;
            }
        }

        private void CheckAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeList.Nodes)
            {
                // Because each node is cleared first and then checked only if visible, accounts
                // hidden by FilterAccount end up unchecked.
                node.Checked = false;
                if (node.Visible)
                    node.Checked = true;
            }
        }

        private void InverseCheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeList.Nodes)
            {
                // Every top-level node is cleared, hidden ones included.
                node.Checked = false;
            }
        }

        private void InverseCheckState()
        {
            // Unticks the enabled CheckBox controls in containerPanel, the counterpart of
            // CheckAll.
            foreach (CheckBox checkBox in from c in containerPanel.Controls.Cast<object>()
                                          select c as CheckBox into cb where cb != null && cb.Enabled select cb)
            {
                checkBox.Checked = false;
            }
        }
        #endregion

        /// <summary>
        /// Shows a node only when its display text contains filtertext (ordinal and case-sensitive)
        /// and its media id is in medias. An empty filtertext matches every name, an empty medias
        /// list hides every node, and hiding does not uncheck, so CheckedItems can still return
        /// hidden accounts.
        /// </summary>
        public void FilterAccount(string filtertext, List<int> medias)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeList.Nodes)
            {
                // Media was stored as an int in RefreshTreeList, so this conversion gives back the
                // original MediaId.
                int media = Convert.ToInt32(node.GetValue("Media"));
                string accname = node.GetValue("Accname").ToString();

                if (accname.Contains(filtertext) && medias.Contains(media))
                    node.Visible = true;
                else
                    node.Visible = false;
            }
        }
    }
}
