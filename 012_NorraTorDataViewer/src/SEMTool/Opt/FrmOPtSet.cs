/*
 * Shows the parameters of one optimization group in a grid and lets the user add, edit or delete
 * them. The constructor stores the group name and ID. On load, getAttrib fetches the group's
 * parameters from BaseSEMOptimizing and builds a DataTable that is bound to the grid, with fixed
 * link text in the edit and delete columns. Add and edit open FrmOptPar and write the name and
 * value it returns into the table. Delete calls the backend first and removes the row only when
 * the backend reports success.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorraTor.DataController.SEMTool;
using NorraTor.Common;
using NorraTor.Entity;
using System.Data;
namespace NorraTor.DataViewer.SEMTool.Opt
{
    public partial class FrmOPtSet : FrmBase
    {//优化组参数管理
        BaseSEMOptimizing baseSEMOptimizing = new BaseSEMOptimizing();
        /// <summary>
        /// 优化组名称
        /// </summary>
        string OptName = string.Empty;
        /// <summary>
        /// 优化组ID
        /// </summary>
        int uid = 0;
        /// <summary>
        /// 参数表格
        /// </summary>
        DataTable dt = null;
        /// <summary>
        /// 优化组参数管理
        /// </summary>
        /// <param name="name">优化组名称</param>
        /// <param name="uid">优化组ID</param>
        public FrmOPtSet(string name, int uid)
        {
            InitializeComponent();
            this.OptName = name;
            this.uid = uid;
        }

        private void FrmOPtSet_Load(object sender, EventArgs e)
        {
            getAttrib();
        }
        /// <summary>
        /// 获得参数列表
        /// </summary>
        private void getAttrib()
        {
            AGOptimizing[] attribdata = baseSEMOptimizing.GetOptAttribData(uid);
            dt = new DataTable();
            // These column names must match the FieldName values of the grid columns, or the bound
            // cells stay blank.
            dt.Columns.Add("uid", typeof(int));
            dt.Columns.Add("name");
            dt.Columns.Add("par");
            dt.Columns.Add("parvalue");
            dt.Columns.Add("update");
            dt.Columns.Add("del");
            for (int i = 0; i < attribdata.Length; i++)
            {
                dt.Rows.Add(new object[] { uid, OptName, attribdata[i].ParamName, attribdata[i].ParamValue, "修改", "删除" });
            }
            // Marks the loaded rows as Unchanged, so rows added or edited later can be told apart
            // by their RowState.
            this.dt.AcceptChanges();
            grid.DataSource = dt;
        }
        /// <summary>
        /// 添加优化组参数
        /// </summary>
        private void btnAdd_ControlSelected(object sender)
        {
            FrmOptPar frmOptPar = new FrmOptPar(uid);
            if (frmOptPar.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // dt is created in the Load handler, so this handler relies on Load having run
                // first.
                dt.Rows.Add(new object[] { uid, OptName, frmOptPar.ParName, frmOptPar.ParValue, "修改", "删除" });
            }
        }
        /// <summary>
        /// 删除优化组参数
        /// </summary>
        private void linkDel_Click(object sender, EventArgs e)
        {
            DataRow row = gridView1.GetFocusedDataRow();
            if (InfoBox.Show(string.Format("确定要删除参数“{0}”吗？", row["par"].ToString()), "提示", "确定", "取消") == DialogResult.OK)
            {
                int Uoplog = baseSEMOptimizing.DelOptAttrib(uid, row["par"].ToString(), row["parvalue"].ToString());
                // Only a return of 100 counts as success. Any other value leaves the row in place
                // and shows no message.
                if (Uoplog == 100)
                {
                    // The name is read before Remove because a row that has been removed from its
                    // table no longer gives access to its values.
                    string parName = row["par"].ToString();
                    dt.Rows.Remove(row);
                    Common.Function.SaveLog(new LogData("优化组管理", UserInfoHelper.GetInstance().Account.UserCID, "删除参数" + parName, "删除参数成功！"));
                    InfoBox.Show("删除参数成功！");
                }
            }
        }
        /// <summary>
        ///修改优化组参数
        /// </summary>
        private void linkUpdate_Click(object sender, EventArgs e)
        {
            DataRow dr = gridView1.GetFocusedDataRow();
            FrmOptPar frmOptPar = new FrmOptPar(int.Parse(dr["uid"].ToString()), dr["par"].ToString(), dr["parvalue"].ToString());
            if (frmOptPar.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                dr["par"] = frmOptPar.ParName;
                dr["parvalue"] = frmOptPar.ParValue;
            }
        }
    }
}
