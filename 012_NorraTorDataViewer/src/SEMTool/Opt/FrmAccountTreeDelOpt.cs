/*
 * Shows a checkable three-level tree built from caller-supplied dictionaries and hands back the
 * checked bottom-level nodes. The caller must fill AccnameList, PlanDictionary and UnitDictionary
 * before the form loads, because Load calls getTree, which reads them. treeView_AfterCheck copies
 * each check change down to all descendants and up through the ancestors. Pressing import makes
 * getAllNodes walk the tree into a new ListNode list, and the dialog returns OK, so the caller
 * reads ListNode afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Controls;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;

namespace NorraTor.DataViewer.SEMTool.Opt
{
    public class FrmAccountTreeDelOpt : FrmBase
    {
        private ImgButton btncancel;
        private ImgButton btnimport;
        private TreeList treeView;
        private IContainer components = null;

        /// <summary>
        /// The import button replaces this with a new list of the checked level-2 nodes each time
        /// it is pressed.
        /// </summary>
        private List<TreeListNode> listnode = null;
        public List<TreeListNode> ListNode
        {
            get
            {
                return listnode;
            }
            set
            {
                listnode = value;
            }
        }
        public string flag = "del";
        /// <summary>
        /// Maps an int, stored in the hidden second column of each root node, to the names that
        /// become top-level nodes.
        /// </summary>
        private Dictionary<int, List<string>> accnamelist = null;
        public Dictionary<int, List<string>> AccnameList
        {
            get
            {
                return accnamelist;
            }
            set
            {
                accnamelist = value;
            }
        }

        /// <summary>
        /// Keys are '~'-separated. A plan joins an account when part 0 equals the account's int key
        /// as text and part 1 equals its name. The values are the display text.
        /// </summary>
        private Dictionary<string, string> plandictionary = null;
        public Dictionary<string, string> PlanDictionary
        {
            get
            {
                return plandictionary;
            }
            set
            {
                plandictionary = value;
            }
        }
        /// <summary>
        /// A unit joins a plan when its first three '~' parts, joined again, equal the plan's whole
        /// key. The values are the display text.
        /// </summary>
        private Dictionary<string, string> unitdictionary = null;
        public Dictionary<string, string> UnitDictionary
        {
            get
            {
                return unitdictionary;
            }
            set
            {
                unitdictionary = value;
            }
        }
        private Dictionary<string, List<string>> kwdlist = null;
        public Dictionary<string, List<string>> KwdList
        {
            get
            {
                return kwdlist;
            }
            set
            {
                kwdlist = value;
            }
        }
        private Dictionary<string, List<string>> creavlist = null;
        public Dictionary<string, List<string>> CreavList
        {
            get
            {
                return creavlist;
            }
            set
            {
                creavlist = value;
            }
        }
        public FrmAccountTreeDelOpt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each account name under each int key becomes a root node, with its matching plans as
        /// children and matching units as grandchildren. The check handler is detached while nodes
        /// are appended, so building cannot trigger check propagation, and it is attached again at
        /// the end. InitializeComponent attached it first, so it stays attached exactly once.
        /// </summary>
        private void getTree()
        {
            TreeListColumn col1 = treeView.Columns.Add();
            col1.Caption = "账户树";
            col1.FieldName = "col";
            col1.Name = "col";
            col1.Visible = true;

            TreeListColumn col2 = treeView.Columns.Add();
            col2.Caption = "媒体";
            col2.FieldName = "Media";
            col2.Name = "media";
            col2.Visible = false;

            treeView.AfterCheckNode -= new DevExpress.XtraTreeList.NodeEventHandler(this.treeView_AfterCheck);
            foreach (int a in this.AccnameList.Keys)
            {
                foreach (string i in this.AccnameList[a])
                {
                    TreeListNode nodeacc = this.treeView.AppendNode(new object[] { i, a }, -1, -1, -1, -1);
                    nodeacc.Tag = i;
                    foreach (string j in this.PlanDictionary.Keys)
                    {
                        string[] planKeyParts = j.Split('~');
                        // Example: account 'acc' under key 3 matches plan key '3~acc~p1', because
                        // GetDisplayText(1) renders the int 3 as '3' for the comparison. A key
                        // with fewer than two parts makes planKeyParts[1] throw.
                        if (planKeyParts[1] == nodeacc.Tag.ToString() && planKeyParts[0] == nodeacc.GetDisplayText(1))
                        {
                            TreeListNode nodeplan = this.treeView.AppendNode(new object[] { PlanDictionary[j] }, nodeacc);
                            nodeplan.Tag = j;
                            foreach (string k in this.UnitDictionary.Keys)
                            {
                                string[] unitKeyParts = k.Split('~');
                                // Unit key '3~acc~p1~u9' rebuilds to '3~acc~p1' and so falls under
                                // that plan. A plan key with more than three parts can never match
                                // a unit. Unit keys need at least three parts.
                                if (unitKeyParts[0] + "~" + unitKeyParts[1] + "~" + unitKeyParts[2] == nodeplan.Tag.ToString())
                                {
                                    TreeListNode nodeunit = this.treeView.AppendNode(new object[] { UnitDictionary[k] }, nodeplan);
                                    nodeunit.Tag = k;
                                }
                            }
                        }
                    }
                }
            }
            this.treeView.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeView_AfterCheck);
        }

        private void treeView_AfterCheck(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // Detached so the Checked assignments made below do not re-enter this handler for
            // every node they touch.
            treeView.AfterCheckNode -= new DevExpress.XtraTreeList.NodeEventHandler(this.treeView_AfterCheck);
            SelectChildNode(e.Node, e.Node.Checked);
            SelectParentNode(e.Node, e.Node.Checked);
            treeView.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeView_AfterCheck);
        }
        /// <summary>
        /// Sets every descendant, depth-first, to the clicked node's state.
        /// </summary>
        private void SelectChildNode(TreeListNode node, bool isChecked)
        {
            if (node == null)
                return;
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = isChecked;
                SelectChildNode(node.Nodes[i], node.Nodes[i].Checked);
            }
        }

        /// <summary>
        /// Walks up to the root. A parent becomes checked only when all its children now share the
        /// checked state; a mix, or all unchecked, leaves it unchecked. Example: with three
        /// children and two already checked, checking the third counts 3 of 3 and checks the
        /// parent. Unchecking any child unchecks every ancestor.
        /// </summary>
        private void SelectParentNode(TreeListNode node, bool isChecked)
        {
            if (node.ParentNode == null)
                return;
            int i = 0;
            for (int j = 0; j < node.ParentNode.Nodes.Count; j++)
            {
                if (node.ParentNode.Nodes[j].Checked == isChecked)
                {
                    i++;
                }
            }
            if (i == node.ParentNode.Nodes.Count)
            {
                node.ParentNode.Checked = isChecked;
            }
            else
            {
                node.ParentNode.Checked = false;
            }
            SelectParentNode(node.ParentNode, node.ParentNode.Checked);
        }

        /// <summary>
        /// Adds checked level-2 nodes to listnode, which must already exist. Only levels 0 and 1
        /// are descended, so unchecked level-2 nodes and anything deeper are never collected.
        /// </summary>
        private void getAllNodes(TreeListNode node)
        {
            if (node == null)
                return;
            if (node.Level == 2 && node.Checked)
            {
                listnode.Add(node);
            }
            else if (node.Level < 2)
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    getAllNodes(node.Nodes[i]);
                }
            }
        }
        private void FrmAccountTree_Load(object sender, EventArgs e)
        {
            getTree();
        }

        private void btnimport_ControlSelected(object sender)
        {
            // A fresh list on each press keeps repeated imports from piling up nodes. Setting
            // DialogResult then ends the modal dialog with OK.
            listnode = new List<TreeListNode>();
            foreach (TreeListNode item in this.treeView.Nodes)
            {
                getAllNodes(item);
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btncancel_ControlSelected(object sender)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmAccountTreeDelOpt));
            this.btncancel = new ImgButton();
            this.btnimport = new ImgButton();
            this.treeView = new TreeList();
            ((ISupportInitialize)(this.treeView)).BeginInit();
            this.SuspendLayout();
            // 
            // btncancel
            // 
            this.btncancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btncancel.BackColor = Color.Transparent;
            this.btncancel.BodyImage = (Image)resources.GetObject("btncancel.BodyImage");
            this.btncancel.BodyImage_Move = (Image)resources.GetObject("btncancel.BodyImage_Move");
            this.btncancel.BodyImage_Selected = (Image)resources.GetObject("btncancel.BodyImage_Selected");
            this.btncancel.ControlSize = new Size(87, 26);
            this.btncancel.LeftImage = null;
            this.btncancel.LeftImage_Move = null;
            this.btncancel.LeftImage_Selected = null;
            this.btncancel.Location = new Point(141, 377);
            this.btncancel.MainFont = new Font("微软雅黑", 9.75F);
            this.btncancel.MainForeColor = SystemColors.ControlText;
            this.btncancel.MainForeColor_Selected = Color.Black;
            this.btncancel.MainText = "取消";
            this.btncancel.MainTextAlignment = ContentAlignment.MiddleCenter;
            this.btncancel.MainTextPaddingLeft = 0;
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new Size(87, 26);
            this.btncancel.TabIndex = 147;
            this.btncancel.ThisControlSelected = false;
            this.btncancel.ControlSelected += new ControlSelectedEventHandler(this.btncancel_ControlSelected);
            // 
            // btnimport
            // 
            this.btnimport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnimport.BackColor = Color.Transparent;
            this.btnimport.BodyImage = (Image)resources.GetObject("btnimport.BodyImage");
            this.btnimport.BodyImage_Move = (Image)resources.GetObject("btnimport.BodyImage_Move");
            this.btnimport.BodyImage_Selected = (Image)resources.GetObject("btnimport.BodyImage_Selected");
            this.btnimport.ControlSize = new Size(87, 26);
            this.btnimport.LeftImage = null;
            this.btnimport.LeftImage_Move = null;
            this.btnimport.LeftImage_Selected = null;
            this.btnimport.Location = new Point(53, 377);
            this.btnimport.MainFont = new Font("微软雅黑", 9.75F);
            this.btnimport.MainForeColor = SystemColors.ControlText;
            this.btnimport.MainForeColor_Selected = Color.Black;
            this.btnimport.MainText = "导入";
            this.btnimport.MainTextAlignment = ContentAlignment.MiddleCenter;
            this.btnimport.MainTextPaddingLeft = 0;
            this.btnimport.Name = "btnimport";
            this.btnimport.Size = new Size(87, 26);
            this.btnimport.TabIndex = 146;
            this.btnimport.ThisControlSelected = false;
            this.btnimport.ControlSelected += new ControlSelectedEventHandler(this.btnimport_ControlSelected);
            // 
            // treeView
            // 
            this.treeView.AccessibleRole = AccessibleRole.None;
            this.treeView.Location = new Point(10, 35);
            this.treeView.Name = "treeView";
            this.treeView.OptionsBehavior.Editable = false;
            this.treeView.OptionsView.ShowCheckBoxes = true;
            this.treeView.OptionsView.ShowColumns = false;
            this.treeView.OptionsView.ShowHorzLines = false;
            this.treeView.OptionsView.ShowIndicator = false;
            this.treeView.Size = new Size(259, 336);
            this.treeView.TabIndex = 148;
            this.treeView.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeView_AfterCheck);
            // 
            // FrmAccountTreeDelOpt
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(280, 436);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnimport);
            this.FormText = "账户树";
            this.Name = "FrmAccountTreeDelOpt";
            this.Text = "账户树";
            this.Load += new EventHandler(this.FrmAccountTree_Load);
            this.Controls.SetChildIndex(this.btnimport, 0);
            this.Controls.SetChildIndex(this.btncancel, 0);
            this.Controls.SetChildIndex(this.treeView, 0);
            ((ISupportInitialize)(this.treeView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
