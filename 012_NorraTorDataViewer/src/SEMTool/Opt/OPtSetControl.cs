/*
 * A user control that shows one optimization group's parameters in a grid and lets the user add,
 * delete or modify them. Assigning OptGroup stores the caller's list and rebuilds the grid's
 * DataTable from it, stamping every row with the control's current Uid and Uname. Each button
 * handler then changes both the DataTable and that same list, so the caller sees the edits in the
 * list it passed in. Only deletion calls the backend, through baseSEMOptimizing; add and modify
 * change only local state. Uid and Uname should be set before OptGroup, and OptGroup must be
 * non-null before Add is used.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using System.Collections.Generic;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.DataController.SEMTool;

namespace NorraTor.DataViewer.SEMTool.Opt
{
    public partial class OPtSetControl : UserControl
    {
        /// <summary>
        /// 优化组ID
        /// </summary>
        private int uid;
        /// <summary>
        /// Copied into the name column of every row; nothing else reads it.
        /// </summary>
        private string uname = string.Empty;

        //DataSource
        DataTable dt=null;

        /// <summary>
        /// Holds the caller's list itself, so add, delete and modify change the caller's list in
        /// place.
        /// </summary>
        private List<AGOptimizing> optgroup = null;

        private AGOptimizing tempoptgroup = null;

        BaseSEMOptimizing baseSEMOptimizing = new BaseSEMOptimizing();

        public OPtSetControl()
        {
            InitializeComponent();
        }

        public void init()
        {
            getAttrib();
        }

        public List<AGOptimizing> OptGroup
        {
            get { return optgroup; }
            set 
            { 
                optgroup = value;

                // Assigning null stores null but leaves the grid bound to its previous table.
                if (value != null)
                {
                    getAttrib(); 
                } 
            }
        }

        public int Uid
        {
            get { return uid; }
            set { uid = value; }
        }

        public string Uname
        {
            get { return uname; }
            set { uname = value; }
        }

        #region 获取优化组参数 getAttrib()
        /// <summary>
        /// 获取优化组参数,并加载到Gird中
        /// </summary>
        private void getAttrib()
        {
            // When called off the UI thread, the rebuild is queued onto the UI thread and this
            // call returns without waiting for it.
            if (this.InvokeRequired)
                this.BeginInvoke(new GetAttribDelegate(getAttrib));
            else
            {
                // A new table replaces the old one, so rows added or edited earlier are dropped
                // and rebuilt from OptGroup.
                dt = new DataTable();

                dt.Columns.Add("uid", typeof(int));
                dt.Columns.Add("name");
                dt.Columns.Add("par");
                dt.Columns.Add("parvalue");

                if (OptGroup != null)
                {
                    for (int i = 0; i < OptGroup.Count; i++)
                    {
                        // Uid and Uname come from the control, not from the list item; a list of
                        // three items gives three rows with the same uid and name.
                        dt.Rows.Add(new object[] { Uid, Uname, OptGroup[i].ParamName, OptGroup[i].ParamValue });

                        btndel.Enabled = btnmodify.Enabled = OptGroup.Count>0;
                    }
                }

                grid.DataSource = dt;
            }
        }
        #endregion

        #region 优化组参数——添加
        /// <summary>
        /// 优化组参数——添加
        /// </summary>
        /// <param name="sender"></param>
        private void btnAdd_ControlSelected(object sender)
        {
            // The dialog gets only the group id; the row and list entry are added only if it
            // returns OK.
            FrmOptPar frmAddOptPar = new FrmOptPar(Uid);
            tempoptgroup = new AGOptimizing();

            if (frmAddOptPar.ShowDialog() == DialogResult.OK)
            {
                dt.Rows.Add(new object[] { Uid, Uname, frmAddOptPar.ParName, frmAddOptPar.ParValue });
                tempoptgroup.Uid = Uid;
                tempoptgroup.ParamName = frmAddOptPar.ParName;
                tempoptgroup.ParamValue = frmAddOptPar.ParValue;

                OptGroup.Add(tempoptgroup);

                btndel.Enabled = btnmodify.Enabled = dt.Rows.Count > 0;
            }
        }
        #endregion

        #region 优化组参数——删除
        /// <summary>
        /// 优化组参数——删除
        /// </summary>
        /// <param name="sender"></param>
        private void btndel_ControlSelected(object sender)
        {
            DataRow dr = gridView1.GetFocusedDataRow();
            if (dr == null) return;

            // Choosing cancel leaves the table, the list and the backend untouched.
            if (InfoBox.Show(string.Format("确定要删除参数“{0}”吗？", dr["par"].ToString()), "提示", "确定", "取消") == DialogResult.OK)
            {
                int tmpuid = -1;
                if (int.TryParse(dr["uid"].ToString(), out tmpuid))
                {
                    // The backend delete is keyed by the uid, name and value read from the focused
                    // row.
                    int result = baseSEMOptimizing.DelOptAttrib(tmpuid, dr["par"].ToString(), dr["parvalue"].ToString());

                    // Only a return of 100 counts as success; any other code keeps the row and
                    // shows a failure message.
                    if (result == 100)
                    {
                        string optgroupname = dr["par"].ToString();

                        dt.Rows.Remove(dr);

                        Common.Function.SaveLog(new LogData("优化组管理", UserInfoHelper.GetInstance().Account.UserCID, "删除参数" + optgroupname, "删除参数成功！"));
                        InfoBox.Show("删除参数成功！");

                        // List entries are matched by parameter name only, not by value.
                        for (int i = 0; i < OptGroup.Count; i++)
                        {
                            if (OptGroup[i].ParamName == optgroupname)
                            {//从优化组集合中 删除该参数
                                OptGroup.RemoveAt(i);
                            }
                        }

                        btndel.Enabled = btnmodify.Enabled = dt.Rows.Count > 0;
                    }
                    else
                    {
                        InfoBox.Show("删除参数失败！");
                    }
                }
            }
        }
        #endregion

        #region 优化组参数——修改
        /// <summary>
        /// 优化组参数——修改
        /// </summary>
        /// <param name="sender"></param>
        private void btnmodify_ControlSelected(object sender)
        {
            DataRow dr = gridView1.GetFocusedDataRow();
            if (dr == null) return;

            string oldpar = dr["par"].ToString();

            // The dialog is prefilled with the focused row's uid, name and value.
            FrmOptPar frmmodifyOptPar = new FrmOptPar(int.Parse(dr["uid"].ToString()), dr["par"].ToString(), dr["parvalue"].ToString());

            if (frmmodifyOptPar.ShowDialog() == DialogResult.OK)
            {
                dr["par"] = frmmodifyOptPar.ParName;
                dr["parvalue"] = frmmodifyOptPar.ParValue;

                // oldpar is used because dr already holds the new name at this point.
                for (int i = 0; i < OptGroup.Count; i++)
                {
                    if (OptGroup[i].ParamName == oldpar)
                    {
                        OptGroup[i].ParamName = frmmodifyOptPar.ParName;
                        OptGroup[i].ParamValue = frmmodifyOptPar.ParValue;
                    }
                } 
            }
        }
        #endregion

        /// <summary>
        /// Lets getAttrib re-post itself through BeginInvoke.
        /// </summary>
        delegate void GetAttribDelegate();
    }
}
