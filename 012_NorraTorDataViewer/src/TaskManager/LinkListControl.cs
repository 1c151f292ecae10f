/*
 * Scrollable panel that shows one clickable link per task in a bound list and reports
 * double-clicked tasks to its owner. Assigning TaskInfoList rebuilds the links: old task links are
 * removed and disposed, then new ones are stacked 18 pixels apart from the top. Each link carries
 * its task in Tag and turns blue on hover or double-click. A double-click also raises TaskSelected
 * with that task.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NorraTor.DataController.TaskManager;
using NorraTor.Controls;
using NorraTor.Entity.TaskManager;
using NorraTor.Common;

namespace NorraTor.DataViewer.TaskManager
{
    public partial class LinkListControl : UserControl
    {
        /// <summary>
        /// Raised from link_DoubleClick with the task stored in the clicked link's Tag.
        /// </summary>
        public event TaskSelectedEventHandler TaskSelected;

        private BindingList<AGTaskListClass> taskInfoList = null;

        public LinkListControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only assigning the property rebuilds the links; later adds or removes on the same
        /// BindingList are not shown, because ListChanged is not handled.
        /// </summary>
        public BindingList<AGTaskListClass> TaskInfoList
        {
            get { return taskInfoList; }
            set 
            {
                taskInfoList = value;
                SetDataSource();   
            }
        }

        /// <summary>
        /// Removes and disposes the existing task links, then adds one link per task in the list.
        /// </summary>
        private void SetDataSource()
        {
            // Walks backwards so that RemoveAt does not shift controls still to be visited; only
            // LinkLabels tagged with a task are removed, and other child controls stay.
            for (int j = this.Controls.Count - 1; j >= 0; j--)
            {
                Control old = this.Controls[j];
                if (old is LinkLabel && old.Tag is AGTaskListClass)
                {
                    this.Controls.RemoveAt(j);
                    old.Dispose();
                }
            }

            if (taskInfoList != null)
            {
                Control[] cs = new Control[taskInfoList.Count];
                int yMax=1;
                
                for (int i = 0; i < taskInfoList.Count; i++)
                {                    
                    // Links sit 18 pixels apart starting at y = 1; e.g. the third task (i = 2)
                    // goes to y = 37.
                    cs[i] = AddLink(taskInfoList[i], 3, yMax + i * 18);
                }
                // All links are added in one AddRange call after they are built.
                this.Controls.AddRange(cs);
            }
        }

        private LinkLabel AddLink(AGTaskListClass task, int x, int y)
        {
            LinkLabel link = new LinkLabel();
            link.AutoSize = true;
            link.Cursor = Cursors.Hand;
            link.LinkBehavior = LinkBehavior.HoverUnderline;
            link.Location = new System.Drawing.Point(x, y);
            link.Name = "linkLabel" + task.TaskKey;
            link.Font = new Font("微软雅黑", 11F);
            link.LinkColor = Color.Black;
            link.VisitedLinkColor = Color.FromArgb(72, 137, 239);
            link.TabIndex = 0;
            link.TabStop = true;
            link.Text = task.Name;
            
            // The double-click handler passes this task on to TaskSelected.
            link.Tag = task;
            link.DoubleClick += new System.EventHandler(this.link_DoubleClick);
            link.MouseEnter += new System.EventHandler(this.link_MouseEnter); 
            link.MouseLeave += new System.EventHandler(this.link_MouseLeave); 

            return link;
        }

        private void link_MouseEnter(object sender, EventArgs e)
        {
            LinkLabel link = sender as LinkLabel;
            link.LinkColor = Color.FromArgb(72, 137, 239);
        }

        /// <summary>
        /// Resets to black even after a double-click has turned the link blue.
        /// </summary>
        private void link_MouseLeave(object sender, EventArgs e)
        {
            LinkLabel link = sender as LinkLabel;
            link.LinkColor = Color.Black;
        }

        /// <summary>
        /// Marks the link visited and colours it blue, then raises TaskSelected with the tagged
        /// task.
        /// </summary>
        private void link_DoubleClick(object sender, EventArgs e)
        {
            LinkLabel link = sender as LinkLabel;
            link.LinkVisited = true;
            link.LinkColor = Color.FromArgb(72, 137, 239);

            if (link.Tag != null)
            {
                TaskSelected(link.Tag as AGTaskListClass);
            }
        }

    }
}
