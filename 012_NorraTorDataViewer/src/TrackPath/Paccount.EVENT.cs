/*
 * A pick-list dialog that writes the chosen item into the diagram shape currently selected in a
 * TrackPathControl. A caller opens it through one of the ShowDialog overloads, which store the
 * control and list type before the modal loop starts. Once the form is shown, a background thread
 * posts initListBoxItems back to the UI thread, which fills the list either with filtered accounts
 * (type "acc") or with custom items. Confirming or double-clicking updates the selected shape's
 * label, tooltip and tag, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NorraTor.Common;
using Crainiate.ERM4;

namespace NorraTor.DataViewer.TrackPath
{
    public partial class Paccount_event : FrmBase
    {
        private TrackPathControl control;
        private DataTable dtTable = null;
        private string type;
        private string value;
        private string accName;

        public Paccount_event()
        {
            InitializeComponent();
        }

        private void click_btn_cancel(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The control must be stored before the modal loop, because the double-click handler reads
        /// its Model and SelectedShapeKey.
        /// </summary>
        public void ShowDialog(TrackPathControl control)
        {
            this.control = control;
            this.ShowDialog();
        }
        /// <summary>
        /// When type is "acc" the account list is shown; any other type, including null, falls
        /// through to the custom-item list.
        /// </summary>
        public void ShowDialog(TrackPathControl control,string type,string value)
        {
            this.type = type;
            this.value = value;
            ShowDialog(control);
        }

        private void dbclick_listItems(object sender, EventArgs e)
        {
            int index= listItem_Container.SelectedIndex;
            Elements elements = control.Model.SelectedShapes();
            
            // The selection from SelectedShapes is only used to check that some shape is selected;
            // the shape that actually gets changed is looked up by SelectedShapeKey.
            if(elements!=null && elements.Count>0 && index >= 0 && listItem_Container.SelectedItem != null){
                Shape shape = (Shape)((Diagram)control.Model).Shapes[control.SelectedShapeKey];

                string tag;

                if ("acc".Equals(type))
                {
                    // SelectedValue is the "value" column, which holds the bare account name
                    // without its media tag.
                    string text = listItem_Container.SelectedValue.ToString();
                    // Needs the existing Tag to contain a '|'. For example, "abc|账户|abc" gives
                    // "账户", so the label becomes "账户:\n" followed by the new name.
                    tag = shape.Tag.ToString().Split('|')[1];
                    shape.Label.Text = tag + ":\n" + text;
                    shape.Tooltip = "账户：" + text;
                    shape.Tag = text + "|账户|" + text;
                }
                else
                {
                    // GetItemText returns the "label" column (Ename), not the Eid stored as the
                    // value.
                    string text = listItem_Container.GetItemText(listItem_Container.SelectedItem);
                    shape.Label.Text = text;
                    shape.Tooltip = "转化项目：" + text;
                    shape.Tag = "|转化项目|" + text;
                }
            }
            // The form closes even when nothing was selected or changed.
            this.Close();
        }

        private void click_btn_confirm(object sender, EventArgs e)
        {
            // Confirm follows exactly the same path as a double-click.
            dbclick_listItems(sender, e);
        }

        private void initListBoxItems()
        {
            // Both buttons are disabled and the progress panel is shown while the list is filled.
            enableControls(false);
            dtTable = null;
            if ("acc".Equals(type))
            {
                dtTable = new DataTable();
                dtTable.Columns.Add("value");
                dtTable.Columns.Add("label");

                // Only Baidu, Google, Sogou, Qihoo and Shenma accounts are kept, and local
                // accounts are kept only when local accounts are in use. Three specific media and
                // channel pairs are also skipped.
                foreach (NorraTor.Entity.TalneVan item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    if (item.SE!=(int)MediaType.Baidu
                        && item.SE!=(int)MediaType.Google
                        && item.SE!=(int)MediaType.Sogou
                        && item.SE!=(int)MediaType.Qihoo
                        && item.SE!=(int)MediaType.Shenma)
                    {
                        continue;
                    }

                    if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && item.IsLocalAccount)
                    {
                        continue; 
                    }

                    if (item.ChannelId == 47 && item.MediaId == (int)MediaType.Baidu)
                    {
                        continue;
                    }

                    if (item.MediaId == (int)MediaType.Sogou && item.ChannelId == 19)
                    {
                        continue;
                    }
                    if (item.MediaId == (int)MediaType.Shenma && item.ChannelId == 80)
                        continue;
                    string tag = NorraTor.Common.Function.GetMediaTag(item.MediaId);
                    dtTable.Rows.Add(item.Accname, tag + item.Accname);
                }
                listItem_Container.DataSource = dtTable;
                listItem_Container.DisplayMember = "label";
                listItem_Container.ValueMember = "value";
            }
            else
            {
                dtTable = new DataTable();
                dtTable.Columns.Add("value");
                dtTable.Columns.Add("label");

                List<Entity.AGNewRevDetailDef> dtCustoms = UserInfoHelper.GetInstance().Custom.EidCols;
                for (int i = 0; i < dtCustoms.Count; i++)
                {
                    dtTable.Rows.Add(dtCustoms[i].Eid, dtCustoms[i].Ename);
                }
                listItem_Container.DataSource = dtTable;
                listItem_Container.DisplayMember = "label";
                listItem_Container.ValueMember = "value";
            }
            // With three rows, for example, this shows "共3条".
            itemCnt.Text = "共" + dtTable.Rows.Count.ToString() + "条";
            enableControls(true);
        }

        private void Paccount_event_Shown(object sender, EventArgs e)
        {
            // The list is filled after the form is shown, through a background thread that hands
            // the work back to the UI thread, so the form can appear before the data loads.
            System.Threading.Thread backgroundThreadA
                = new System.Threading.Thread(threadInitListBox) { IsBackground = true };
            backgroundThreadA.Start();
        }

        private void threadInitListBox()
        {
            // BeginInvoke queues the fill on the UI thread, where the controls can be touched;
            // this worker thread ends right after posting.
            this.BeginInvoke(new MethodInvoker(initListBoxItems));
        }

        private void enableControls(bool enable)
        {
            btn_cancel.Enabled = enable;
            btn_confirm.Enabled = enable;
            if (enable) progressImage.Visible = false;
            else progressImage.Visible = true;
        }


    }
}
