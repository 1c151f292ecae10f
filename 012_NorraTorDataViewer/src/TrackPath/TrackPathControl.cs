/*
 * Lets the user build a left-to-right path diagram on a 4×4 grid of slots, where account, plan,
 * unit and keyword nodes lead to conversion-item nodes, and then runs a conversion analysis over
 * that diagram on a worker thread. Palette drops and later drags are snapped to the nearest slot
 * centre. Conversion items are held to the rightmost column, and other nodes are kept out of it;
 * shapeOccupied and the two location grids hold this shared layout state. A new line passes
 * through line_created, model_ElementMouseUp and validateLine. lineDictionary, keyed
 * "startKey-endKey", is rebuilt from the model after changes so the line checks see the lines
 * actually drawn. Rectangle-stencil shapes act as text labels that follow their owner node, and
 * the layout and line rules skip them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Crainiate.ERM4;
using Crainiate.ERM4.Editing;
using Crainiate.ERM4.Flowcharting;
using Crainiate.ERM4.Flowcharting.Charting;
using DevExpress.XtraEditors;
using NorraTor.Controls;
using NorraTor.Entity;
using NorraTor.DataController;
using NorraTor.DataController.TrackPath;
using System.Threading;
using NorraTor.Function;

namespace NorraTor.DataViewer.TrackPath
{
    /// <summary>
    /// 数据流向控制面板
    /// </summary>
    public partial class TrackPathControl : BaseOperationControl
    {
        /// <summary>
        /// Worker that runs doAnalysis; it is kept in a field so CloseThread can abort it.
        /// </summary>
        private Thread workThread;
        /// <summary>
        /// Slot centres of the current grid, indexed [row, column]: X depends only on the column
        /// and Y only on the row.
        /// </summary>
        public PointF[,] location = new PointF[4, 4];

        /// <summary>
        /// Slot centres as they were before the last resize. relocationShapes matches shapes
        /// against these to find the slot each one sat in, then copies location over them.
        /// </summary>
        public PointF[,] originalLocation = new PointF[4, 4];
        /// <summary>
        /// Marks which [row, column] slot holds a node. refreshShapeOccupied rebuilds it, and mouse
        /// down clears the dragged shapes' entries so their own old slot does not block the drop.
        /// </summary>
        private bool[,] shapeOccupied = new bool[4, 4];

        /// <summary>
        /// Snapshot of the shape keys after the last insert or remove; shape_created compares
        /// against it to find the shape just added.
        /// </summary>
        public IList shapeKeyList;
        /// <summary>
        /// Set by relocationShape when every row of the chosen column is taken; model1_DragDrop
        /// then removes the new shape.
        /// </summary>
        private bool shapeFullYn = false;
        private Size originalModelSize;

        /// <summary>
        /// Key of the node last placed by shape_created; model1_DragDrop removes it again if its
        /// column was full.
        /// </summary>
        private string newShapeKey = "";
        private string newLineKey = "";
        /// <summary>
        /// These handlers are kept in fields so the same delegate instances can be detached and
        /// attached again, as line_created, model_ElementMouseUp and doAnalysis do.
        /// </summary>
        private ElementsEventHandler lineCreatedHandler;
        private ElementsEventHandler lineRemovedHandler;
        private ElementsEventHandler shapeRemovedHandler;
        private EventHandler elementEnterEventHandler;
        /// <summary>
        /// Line just drawn by the user, held between line_created and model_ElementMouseUp, which
        /// replaces it with a styled Link under the same key.
        /// </summary>
        private Line newLine = null;
        /// <summary>
        /// Line keys known before the latest insert; line_created takes the new line to be the
        /// first key not in this list.
        /// </summary>
        private IList preKeys;
        /// <summary>
        /// True from line_created until model_ElementMouseUp has handled the pending line. While
        /// set, validateLine rejects a pair that already exists and model_ElementsRemoved skips its
        /// rebuild.
        /// </summary>
        private bool newLineYn = false;
        /// <summary>
        /// Maps "startKey-endKey" to the key of the first line found for that pair; lines with a
        /// loose end are not entered.
        /// </summary>
        public Dictionary<string, string> lineDictionary;


        public TrackPathControl()
        {
            this.InitializeComponent();

            lineDictionary = new Dictionary<string, string>();

            // The grid is first laid out from the diagram size; model1_Resize later recomputes it
            // from the control's own width and height.
            int pwidth, pheight;
            pwidth = model1.DiagramSize.Width;
            pheight = model1.DiagramSize.Height;

            location = new PointF[4, 4];
            originalLocation = new PointF[4, 4];

            newShapeKey = "";
            newLineKey = "";
            newLine = null;
            preKeys = new ArrayList();
            newLineYn = false;
            progressImage.Visible = false;
            lineCreatedHandler = new ElementsEventHandler(line_created);
            lineRemovedHandler = new ElementsEventHandler(model_ElementsRemoved);
            elementEnterEventHandler = new EventHandler(model1_ElementEnter);
            shapeRemovedHandler = new ElementsEventHandler(shape_Removed);
            // Each slot centre sits an eighth of the size in, plus a quarter per step, all in
            // integer division. With the designer's 888×513 diagram, the columns fall at X 111,
            // 333, 555 and 777, and the rows at Y 64, 192, 320 and 448.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    location[i, j] = new PointF(pwidth / 8 + j * (pwidth / 4), pheight / 8 + i * (pheight / 4));
                    originalLocation[i, j] = new PointF(pwidth / 8 + j * (pwidth / 4), pheight / 8 + i * (pheight / 4));
                }
            }

            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    shapeOccupied[i, j] = false;
                }
            }

            shapeKeyList = new ArrayList();
            shapeFullYn = false;
            originalModelSize = this.model1.Size;

            // Shape inserts and removes keep shapeKeyList, occupancy and lineDictionary in step,
            // while line inserts and removes drive the new-line workflow.
            model1.Shapes.InsertElement += new ElementsEventHandler(shape_created);
            model1.Shapes.RemoveElement += shapeRemovedHandler;
            model1.Lines.InsertElement += lineCreatedHandler;
            model1.Lines.RemoveElement += lineRemovedHandler;
            model1.ElementEnter += elementEnterEventHandler;


            // Copy, cut and paste are turned off. The model starts in Edit mode with the drag
            // button pushed and the link button released.
            model1.Runtime.Copy = false;
            model1.Runtime.Paste = false;
            model1.Runtime.Cut = false;
            model1.Runtime.InteractiveMode = InteractiveMode.Edit;
            btnAddLine.Pushed = false;
            btnNormal.Pushed = true;

            // The palette is relabelled before use, and the time-range box gets its items and
            // default.
            this.LoadPalette();
            this.LoadInitialValues();
            
            this.label3.Text = "小贴士：1）两个节点不能同时指向一个节点（除了转化项目）！2）箭头不能从右往左拉！";

        }

        /// <summary>
        /// 页面控制事件
        /// </summary>
        private void Control_load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 装载工具条中的数据,该工具条用于管理数据流向图中的模型.
        /// </summary>
        private void LoadPalette()
        {

            // Drop is enabled only while the stencil is added and relabelled, and it is turned off
            // again at the end.
            palette1.AllowDrop = true;

            DiagramModelBasicStencil stencil =
                new DiagramModelBasicStencil(Crainiate.ERM4.Component.Instance.GetStencil(typeof(BasicStencil)));
            this.palette1.AddStencil(stencil);
            palette1.Tabs.CurrentTab.Name = "";
            palette1.Tabs.CurrentTab = palette1.Tabs[0];

            // The first four RoundedRectangle shapes met in palette key order are named account,
            // plan, unit and keyword, in that order; any later ones keep their stencil name. The
            // Circle becomes the conversion item. initShapLabel later copies this label text into
            // a node's Tag, and popupOptions reads the type back from there.
            int roundcount = 0;
            foreach (string key in palette1.Shapes.Keys)
            {
                //标注 “转化项目”、“账户”、“计划”、“单元”、“关键词”
                Shape shape = palette1.Shapes[key];
                if (shape.Label.Text.Equals("Circle"))
                    shape.Label.Text = "转化项目";
                if (shape.Label.Text.Equals("RoundedRectangle"))
                {
                    if (roundcount == 0)
                    {
                        shape.Label.Text = "账户";
                    }
                    else if (roundcount == 1)
                    {
                        shape.Label.Text = "计划";
                    }
                    else if (roundcount == 2)
                    {
                        shape.Label.Text = "单元";
                    }
                    else if (roundcount == 3)
                    {
                        shape.Label.Text = "关键词";
                    }
                    roundcount++;
                }
            }
            palette1.AllowDrop = false;
            palette1.Refresh();
        }

        /// <summary>
        /// 初始化变量,给时间范围控件赋初始值
        /// </summary>
        private void LoadInitialValues()
        {
            // Each item's value ("7d", "14d", "1m", "2m") is what doAnalysis passes on through
            // time_length.Value. Index 0, seven days, is the default.
            time_length.Properties.Items.Clear();
            time_length.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("过去7天", "7d", 0));
            time_length.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("过去14天", "14d", 0));
            time_length.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("过去1个月", "1m", 0));
            time_length.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("过去2个月", "2m", 0));
            time_length.SelectedIndex = 0;
        }

        /// <summary>
        /// 针对数据流向图规划区域的resize事件进行相应的处理.
        /// </summary>
        private void model1_Resize(object sender, EventArgs e)
        {
            // The grid is recalculated from the control's width and height after
            // DiagramTool.resizeChart, and a zero width or height leaves grid and shapes alone.
            // For example, a width of 667 gives columns at 83, 249, 415 and 581 (667/8 = 83, 667/4
            // = 166).
            int iwidth = model1.Width;
            int iheight = model1.Height;

            DiagramTool.resizeChart(sender, e, model1);

            if (iwidth != 0 && iheight != 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        location[i, j] = new PointF(iwidth / 8 + j * (iwidth / 4), iheight / 8 + i * (iheight / 4));
                    }
                }
                // relocationShapes moves shapes from their old slot centres to these new ones,
                // then makes the new grid the reference for the next resize.
                relocationShapes();
            }
        }

        /// <summary>
        /// 控件拖拽事件
        /// </summary>
        private void palette1_ElementMouseDown(object sender, MouseEventArgs e)
        {
            // The palette shape is copied rather than dragged itself, so the palette keeps its
            // item. The copy is tripled in size, kept between 32 and 320 pixels, and stripped of
            // its image before the drag starts.
            if (sender is Element)
            {
                Shape _palateShape = (Shape)sender;
                Shape shape = new Shape(_palateShape);
                shape.MinimumSize = new Size(32, 32);
                shape.MaximumSize = new Size(320, 320);
                shape.Scale(3.0f, 3.0f, 0.0f, 0.0f, false);
                shape.Image = null;
                palette1.DoDragDrop(shape, DragDropEffects.All);
            }
        }

        /// <summary>
        /// 拖拽控件到指定区域时的事件
        /// </summary>
        private void dragShape(Shape shape)
        {
            // The shape's centre is snapped to the nearest slot centre. With the 888×513 grid, a
            // centre at (340, 200) goes to row 1, column 1, at (333, 192).
            double xr = shape.Location.X + shape.Width / 2;
            double yr = shape.Location.Y + shape.Height / 2;
            int xi = 0;
            int yi = 0;
            double diff = 100000;
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    double diff1 = Math.Sqrt((xr - location[i, j].X) * (xr - location[i, j].X) + (yr - location[i, j].Y) * (yr - location[i, j].Y));
                    if (diff1 < diff)
                    {
                        diff = diff1;
                        xi = i;
                        yi = j;
                    }
                }
            }

            shape.Location = new PointF(location[xi, yi].X - shape.Width / 2, location[xi, yi].Y - shape.Height / 2);

            // After snapping, any joined line whose start now sits in a column right of its end
            // sends the shape back to its mouse-down place from originalLocations. One such line
            // is enough, so the loop stops there.
            Elements links = model1.Lines;
            foreach (string key in links.Keys)
            {
                Link ln = (Link)links[key];
                Shape start = ln.Start.Shape;
                Shape end = ln.End.Shape;
                if ((start != null) && (end != null) && (start.Key.Equals(shape.Key) || end.Key.Equals(shape.Key)))
                {
                    int xstart;
                    int ystart;
                    int xend;
                    int yend;
                    outXYFromShape(start, out xstart, out ystart);
                    outXYFromShape(end, out xend, out yend);
                    // outXYFromShape returns the row first and the column second, so ystart and
                    // yend are columns.
                    if (ystart > yend)
                    {
                        shape.Location = new PointF(originalLocations[shape.Key].X, originalLocations[shape.Key].Y);
                        break;
                    }
                }
            }
            // This runs even after a move back, so the label ends up under the shape's final
            // place.
            DiagramTool.labelFollowShape(shape, this);
        }

        /// <summary>
        /// 鼠标弹起事件
        /// </summary>
        private void model1_ElementMouseUp(object sender, MouseEventArgs e)
        {
            // Only a left-button release on a shape moves nodes, and label shapes are skipped
            // throughout.
            if (sender is Shape && e.Button == MouseButtons.Left)
            {
                // Shapes recorded at mouse down but no longer selected get their slot marked taken
                // again before the target slots are checked.
                resetSelectedAttributes();

                Elements shapes = model1.SelectedShapes();
                bool invalidShapeSelected = false;
                foreach (Object k in shapes.Keys)
                {
                    string selectedkey = (string)k;
                    Shape selectedShape = (Shape)shapes[selectedkey];
                    if (!selectedShape.StencilItem.Key.Equals("Rectangle"))
                    {
                        int xi, yi;
                        outXYFromShape(selectedShape, out xi, out yi);
                        // The move is refused as a whole if any node lands on a taken slot, a
                        // RoundedRectangle lands in column 3, or a Circle lands outside column 3.
                        // In that case every selected node returns to its mouse-down place.
                        if (shapeOccupied[xi, yi] || ((selectedShape.StencilItem.Key.Equals("RoundedRectangle")) && (yi == 3)) || ((selectedShape.StencilItem.Key.Equals("Circle")) && (yi != 3)))
                        {
                            invalidShapeSelected = true;
                            break;
                        }
                    }
                }

                if (invalidShapeSelected)
                {
                    selectedBackToOriginLoc();
                }
                else
                {
                    // Otherwise each selected node is snapped on its own, and it may still be sent
                    // back by the line-direction check in dragShape.
                    foreach (Object k in shapes.Keys)
                    {
                        string selectedkey = (string)k;
                        Shape selectedShape = (Shape)shapes[selectedkey];
                        if (!selectedShape.StencilItem.Key.Equals("Rectangle"))
                            dragShape(selectedShape);
                    }
                }
                // Occupancy is rebuilt from the final positions, which also marks again the slots
                // freed at mouse down.
                refreshShapeOccupied();
            }

            // A dragged line end is rechecked against the same rules as a new line. Any rejected
            // line is removed, and the dictionary is rebuilt so that line no longer counts.
            if (sender is Link)
            {
                Link ln = (Link)sender;
                // The pair is looked up before the rebuild, to tell whether the dragged line now
                // joins a pair that was not known before.
                bool newPair = (ln.Start.Shape != null) && (ln.End.Shape != null) && !lineDictionary.ContainsKey(ln.Start.Shape.Key + "-" + ln.End.Shape.Key);
                // Rebuilt so the lookups below match the lines actually present after the
                // drag of a line end.
                reConstructLineDictionary();
                if ((ln.Start.Shape != null) && (ln.End.Shape != null))
                {
                    Shape start = ln.Start.Shape;
                    Shape end = ln.End.Shape;
                    bool invalidNewLine = false;
                    // For a pair not seen before, the dictionary entry for this pair is dropped
                    // first so validateLine does not count the line it is judging as an existing
                    // one. The rebuild afterwards restores the entry.
                    if (newPair && (!start.StencilItem.Key.Equals("Rectangle")) && (!end.StencilItem.Key.Equals("Rectangle")))
                    {
                        lineDictionary.Remove(start.Key + "-" + end.Key);
                        invalidNewLine = !validateLine(start, end);
                        reConstructLineDictionary();
                    }
                    if (invalidNewLine)
                    {
                        model1.Lines.Remove(ln.Key);
                        reConstructLineDictionary();
                    }
                    else if ((start == null) || (end == null) || (start.StencilItem.Key == "Rectangle") || (end.StencilItem.Key == "Rectangle"))
                    {
                        model1.Lines.Remove(ln.Key);
                        reConstructLineDictionary();
                    }
                    else if (checkReturnCircuit(start.Key, end.Key))
                    {
                        InfoBox.Show("路径中不能存在回路！");
                        model1.Lines.Remove(ln.Key);
                        reConstructLineDictionary();
                    }
                    else if (start.Location.X > end.Location.X)
                    {
                        InfoBox.Show("不能从右往左连接关联图形！");
                        model1.Lines.Remove(ln.Key);
                        reConstructLineDictionary();
                    }
                    else
                    {
                        // A pair may hold one line. When exactly two lines now join the same start
                        // and end, the moved one is removed.
                        if (lineDictionary.Keys.Contains(start.Key + "-" + end.Key))
                        {
                            int sCount = 0;
                            Elements links = Model.Lines;
                            foreach (Object o in links.Keys)
                            {
                                string key = (string)o;
                                Link tmpLink = links[key] as Link;
                                if ((tmpLink.Start.Shape != null) && (tmpLink.End.Shape != null) && (tmpLink.Start.Shape.Key == start.Key) && (tmpLink.End.Shape.Key == end.Key))
                                {
                                    sCount++;
                                }
                            }
                            if (sCount == 2)
                            {
                                model1.Lines.Remove(ln.Key);
                                reConstructLineDictionary();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 控件enter事件，在相应的图层上设置相应的鼠标样式
        /// </summary>
        private void model1_ElementEnter(object sender, EventArgs e)
        {
            // Labels show the default cursor. Nodes show a cross in link mode and a move cursor in
            // drag mode.
            if (sender is Shape)
            {
                Shape shape = (Shape)sender;
                if (shape.StencilItem.Key.Equals("Rectangle"))
                {
                    shape.Cursor = Cursors.Default;
                }
                else
                {

                    if (btnAddLine.Pushed)
                    {
                        shape.Cursor = Cursors.Cross;
                    }
                    else if (btnNormal.Pushed)
                    {
                        shape.Cursor = Cursors.SizeAll;
                    }
                }
            }
        }

        /// <summary>
        /// shape控件创建事件创建事件
        /// </summary>
        private void shape_created(object sender, EventArgs e)
        {
            // sender is the model's shape collection. The first non-label key missing from the
            // last snapshot is taken as the new node, so at most one node is set up per event.
            Elements shapes = (Elements)sender;
            foreach (string key in shapes.Keys)
            {
                if (!shapeKeyList.Contains(key) && !((Shape)shapes[key]).StencilItem.Key.Equals("Rectangle"))
                {
                    Shape shape = (Shape)shapes[key];
                    // New nodes get a fixed width of 100, a taller body and no scaling, so nodes
                    // placed here share one width when slots are compared by exact corner
                    // position.
                    shape.Width = 100;
                    shape.Height = shape.Height + 10;
                    shape.AllowScale = false;
                    shape.BackColor = Color.AliceBlue;
                    shape.DrawShadow = false;
                    initShapLabel(shape);
                    // Placement fails when the column is full; shapeFullYn is then left set for
                    // model1_DragDrop.
                    relocationShape(shape);
                    newShapeKey = key;
                    // Dropping a node also switches the toolbar back to drag mode.
                    btnAddLine.Pushed = false;
                    btnNormal.Pushed = true;
                    model1.Runtime.InteractiveMode = InteractiveMode.Edit;
                    break;
                }

            }
            // The snapshot covers every key, labels included, so no shape is taken as new in a
            // later event.
            shapeKeyList = new ArrayList(shapes.Keys);
            refreshShapeOccupied();
        }

        /// <summary>
        /// shape控件删除事件，删除shape关联的label
        /// </summary>
        private void shape_Removed(object sender, EventArgs e)
        {
            // After DiagramTool.delAfShape runs, the key snapshot and lineDictionary are rebuilt
            // from the shapes and lines that remain.
            DiagramTool.delAfShape(this);
            Elements shapes = model1.Shapes;
            shapeKeyList = new ArrayList(shapes.Keys);
            reConstructLineDictionary();
        }

        /// <summary>
        /// Reports whether another shape already sits at slot (x, y). It compares that shape's
        /// top-left corner exactly with the corner this shape would have there, so it matches only
        /// shapes of the same size snapped to that slot; the shape itself is ignored.
        /// </summary>
        private bool shapeOccupiedYn(int x, int y, Shape shape)
        {
            bool occupiedYn = false;
            float locationX = location[x, y].X - shape.Width / 2;
            float locationY = location[x, y].Y - shape.Height / 2;
            Elements shapes = model1.Shapes;
            foreach (string key in shapes.Keys)
            {
                Shape existed = (Shape)shapes[key];
                if (existed.Location.X == locationX && existed.Location.Y == locationY && !existed.Key.Equals(shape.Key))
                {
                    occupiedYn = true;
                    break;
                }
            }
            return occupiedYn;
        }

        /// <summary>
        /// Reports whether this shape sits exactly centred on slot (x, y) of the given grid;
        /// relocationShapes passes originalLocation to find a shape's slot before a resize.
        /// </summary>
        public bool shapeOccupiedYn(int x, int y, Shape shape, PointF[,] location)
        {
            bool occupiedYn = false;
            float locationX = location[x, y].X - shape.Width / 2;
            float locationY = location[x, y].Y - shape.Height / 2;

            if (shape.Location.X == locationX && shape.Location.Y == locationY)
            {
                occupiedYn = true;
            }

            return occupiedYn;
        }

        /// <summary>
        /// 控件位置调整
        /// </summary>
        private void relocationShape(Shape shape)
        {
            shapeFullYn = false;
            int existCount = 0;
            double xr = shape.Location.X + shape.Width / 2;
            double yr = shape.Location.Y + shape.Height / 2;
            int xi = 0;
            int yi = 0;
            double diff = 10000;

            // A conversion item always goes to column 3, while other nodes take the nearest of
            // columns 0 to 2 and never land in the conversion column. The nearest row found here
            // is not used afterwards.
            if (shape.StencilItem.Key.Equals("Circle"))
            {
                yi = 3;
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        double diff1 = Math.Sqrt((xr - location[i, j].X) * (xr - location[i, j].X) + (yr - location[i, j].Y) * (yr - location[i, j].Y));
                        if (diff1 < diff)
                        {
                            diff = diff1;
                            xi = i;
                            yi = j;
                        }
                    }
                }
            }

            // The chosen column is filled from the top, and the first free row wins whatever row
            // was nearest. For example, with rows 0 and 1 taken, the shape goes to row 2 and
            // existCount ends at 2.
            for (int i = 0; i < 4; i++)
            {
                if (!shapeOccupiedYn(i, yi, shape))
                {
                    shape.Location = new PointF(location[i, yi].X - shape.Width / 2, location[i, yi].Y - shape.Height / 2);
                    break;
                }
                else
                {
                    existCount++;
                }
            }

            // When all four rows are taken, the shape stays where it was dropped and shapeFullYn
            // is set.
            if (existCount == 4)
            {
                shapeFullYn = true;
            }
        }

        /// <summary>
        /// 依照模型图大小，全部控件位置调整
        /// </summary>
        private void relocationShapes()
        {
            Elements shapes = model1.Shapes;

            // Each node that sits exactly on an old slot centre moves to the same [row, column] of
            // the new grid; a node off every old centre stays put.
            foreach (Object o in shapes.Keys)
            {
                string k = (string)o;
                Shape shape = (Shape)shapes[k];
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if ((!shape.StencilItem.Key.Equals("Rectangle")))
                        {
                            if (shapeOccupiedYn(i, j, shape, originalLocation))
                                shape.Location = new PointF(location[i, j].X - shape.Width / 2, location[i, j].Y - shape.Height / 2);
                        }
                    }
                }
            }

            // Labels, whose Tag starts with "label" and whose second '|' field is the owner key,
            // are then centred below their owner at DiagramTool.LabelVoffset. This runs after all
            // owners have moved.
            foreach (Object o in shapes.Keys)
            {
                string k = (string)o;
                Shape shape = (Shape)shapes[k];
                if (shape.StencilItem.Key.Equals("Rectangle") && (((string)(shape.Tag)).Split(new char[] { '|' })[0].Equals("label")))
                {
                    Shape ownerShape = (Shape)shapes[((string)(shape.Tag)).Split(new char[] { '|' })[1]];
                    shape.Location = new PointF(ownerShape.Location.X + ownerShape.Size.Width / 2 - shape.Size.Width / 2, ownerShape.Location.Y + ownerShape.Size.Height + DiagramTool.LabelVoffset);
                }
            }

            // The new grid becomes the reference for the next resize.
            originalModelSize = model1.Size;
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    originalLocation[i, j] = new PointF(location[i, j].X, location[i, j].Y);
                }
            }
        }

        /// <summary>
        /// 初始化label
        /// </summary>
        private void initShapLabel(Shape shape)
        {
            if (shape == null)
                return;
            // The palette text is kept as the middle field of Tag, as "|type|", leaving an empty
            // third field for the chosen value. checkShapeValues blocks analysis while that field
            // is empty, and popupOptions chooses its dialog from the middle field.
            string k = shape.Label.Text;
            shape.Tag = "|" + k + "|";
            shape.Label = new TextLabel("请双击选择" + k);
        }

        /// <summary>
        /// Mouse-down positions of the selected nodes, and of the pressed shape, keyed by shape
        /// key; a refused move uses them to undo.
        /// </summary>
        public Dictionary<string, PointF> originalLocations = new Dictionary<string, PointF>();

        /// <summary>
        /// 模型图中控件的鼠标按下事件
        /// </summary>
        private void model1_ElementMouseDown(object sender, MouseEventArgs e)
        {
            if (sender is Shape)
            {
                // Each selected node has its position recorded and its slot freed, so a group move
                // can reuse the slots its own members leave.
                Elements shapes = model1.SelectedShapes();
                originalLocations.Clear();
                foreach (string k in shapes.Keys)
                {
                    Shape selectedshape = (Shape)shapes[k];
                    if (!selectedshape.StencilItem.Key.Equals("Rectangle"))
                    {
                        originalLocations.Add(k, selectedshape.Location);
                        int xi, yi;
                        outXYFromShape(selectedshape, out xi, out yi);
                        shapeOccupied[xi, yi] = false;
                    }
                }
                // The pressed shape is recorded even when it is not in the selection.
                if (!originalLocations.Keys.Contains(((Shape)sender).Key))
                    originalLocations.Add(((Shape)sender).Key, ((Shape)sender).Location);

                // The pressed node's position and key also go into OriginalLocation and
                // SelectedShapeKey; the double-click handler opens the dialog for
                // SelectedShapeKey.
                if ((sender is Shape) && (!((Shape)sender).StencilItem.Key.Equals("Rectangle")))
                {
                    Shape gotLastShape = (Shape)sender;

                    int xi, yi;
                    outXYFromShape(gotLastShape, out xi, out yi);
                    shapeOccupied[xi, yi] = false;

                    PointF _tmpPoint = new PointF(gotLastShape.Location.X, gotLastShape.Location.Y);
                    OriginalLocation = _tmpPoint;
                    SelectedShapeKey = ((Shape)sender).Key;
                }
            }
        }

        /// <summary>
        /// Shapes recorded at mouse down that are no longer selected count as not moved: their slot
        /// is marked taken again and their record is dropped. Shapes no longer in the model are
        /// skipped and keep their record.
        /// </summary>
        private void resetSelectedAttributes()
        {
            Elements selectShapes = model1.SelectedShapes();
            List<string> unSelectedGuids = new List<string>();
            foreach (string key in originalLocations.Keys)
            {
                string guid = key;
                if (!selectShapes.Contains(guid))
                {
                    unSelectedGuids.Add(guid);
                }
            }

            for (int i = 0; i < unSelectedGuids.Count; i++)
            {
                string cGuid = unSelectedGuids[i];
                if (model1.Shapes.Contains(cGuid))
                {
                    int xi, yi;
                    outXYFromShape((Shape)model1.Shapes[cGuid], out xi, out yi);
                    shapeOccupied[xi, yi] = true;
                    originalLocations.Remove(cGuid);
                }
            }
        }

        /// <summary>
        /// 拖拽结束事件，删除放置区域外的控件
        /// </summary>
        private void model1_DragDrop(object sender, DragEventArgs e)
        {
            // On a palette drop, if relocationShape found the column full, the node just created
            // is removed again.
            if ((newShapeKey != null) && (!"".Equals(newShapeKey)))
            {
                if (shapeFullYn == true)
                {
                    model1.Shapes.Remove(newShapeKey);
                }
            }
        }

        /// <summary>
        /// 是否连接线按钮事件
        /// </summary>
        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // The two toggle buttons act as a pair: drag mode uses Edit and link mode uses Link.
            // Clicking btnNormal always leaves it pushed.
            if (e.Button == btnNormal)
            {
                btnAddLine.Pushed = false;
                btnNormal.Pushed = true;
                model1.Runtime.InteractiveMode = InteractiveMode.Edit;
            }
            else if (e.Button == btnAddLine)
            {
                // btnNormal takes the opposite of btnAddLine's state. The mode is reset to Edit,
                // and Link is chosen only while btnAddLine is pushed.
                btnNormal.Pushed = !btnAddLine.Pushed;
                model1.Runtime.InteractiveMode = InteractiveMode.Edit;
                if (btnAddLine.Pushed)
                    model1.Runtime.InteractiveMode = InteractiveMode.Link;
            }
        }

        /// <summary>
        /// line控件创建事件
        /// </summary>
        private void line_created(object sender, EventArgs e)
        {
            // The handler detaches itself so the replacement Link added in model_ElementMouseUp
            // does not start a second new-line cycle; model_ElementMouseUp attaches it again.
            model1.Lines.InsertElement -= lineCreatedHandler;
            Elements lines = model1.Lines;

            foreach (string key in lines.Keys)
            {
                Line ln = (Line)lines[key];
                // The new line is the first key missing from preKeys, and the snapshot is retaken
                // afterwards.
                if (!preKeys.Contains(key))
                {
                    newLineKey = key;
                    newLine = (Line)lines[key];
                    break;
                }
            }

            preKeys = new ArrayList(lines.Keys);
            // Judging the line is left to model_ElementMouseUp on the next mouse release over the
            // model.
            newLineYn = true;
        }

        /// <summary>
        /// 模型图鼠标弹起事件，处理新建的连接线
        /// </summary>
        private void model_ElementMouseUp(object sender, MouseEventArgs e)
        {
            if (newLineYn)
            {
                Elements links = model1.Lines;
                Line ln = newLine;
                Shape start = ln.Start.Shape;
                Shape end = ln.End.Shape;
                Link link = null;

                // The drawn line is always removed. When it is valid, a new Link between the same
                // shapes is added under the same key, with an empty label, a border half a unit
                // wider and no shadow. Because newLineYn is still set during the removal,
                // model_ElementsRemoved does not rebuild.
                links.Remove(newLineKey);
                // A line with a loose end, or one ending on a label, is dropped without a message.
                if ((start != null) && (end != null) && (!end.StencilItem.Key.Equals("Rectangle")) && (validateLine(start, end)))
                {
                    link = new Link(ln.Start.Shape, ln.End.Shape);
                    link.Label = new TextLabel("");
                    link.BorderWidth += 0.5f;
                    link.DrawShadow = false;
                    // lineDictionary is updated here directly, since no handler rebuilds it on a
                    // line insert.
                    lineDictionary.Add(start.Key + "-" + end.Key, newLineKey);
                    links.Add(newLineKey, link);
                }
                else
                {
                    link = null;
                    preKeys = new ArrayList(model1.Lines.Keys);
                }
                // Clearing the pending state and attaching the insert handler again prepares for
                // the next line.
                newLineYn = false;
                newLine = null;
                newLineKey = "";
                model1.Lines.InsertElement += lineCreatedHandler;
            }
        }

        /// <summary>
        /// 验证连接线是否可用
        /// </summary>
        private bool validateLine(Shape start, Shape end)
        {
            // The checks run in order, and the first failure decides. The existing-pair and
            // reverse-pair cases fail silently, while the others show a message. For example, with
            // A→B drawn, a new B→A passes the early checks when nothing points at A yet, then
            // fails lineExsitYn.
            bool validateYn = true;
            if (start.StencilItem.Key.Equals("Circle"))
            {
                validateYn = false;
                InfoBox.Show("箭头起始点不能是\"转化项目\"！");
            }
            else if (newLineYn && (lineDictionary.Keys.Contains(start.Key + "-" + end.Key)))
            {
                validateYn = false;
            }
            else if (endLineExsitYn(end.Key) && !end.StencilItem.Key.Equals("Circle"))
            {
                validateYn = false;
                InfoBox.Show("不可以有两个或两个以上的箭头同时指向一个节点（除转化项目）！");
            }
            else if (lineExsitYn(start.Key, end.Key))
            {
                validateYn = false;
            }
            else if (!directionCorrectYn(start.Location, end.Location))
            {
                validateYn = false;
                InfoBox.Show("不能从右往左连接关联图形！");
            }
            else if (!checkOnlyOneLineToEvent(start.Key, end.Key))
            {
                validateYn = false;
                InfoBox.Show("不能同时连接两个或两个以上转化项目！");
            }
            return validateYn;
        }


        /// <summary>
        /// 连接线删除事件
        /// </summary>
        private void model_ElementsRemoved(Object sender, ElementsEventArgs e)
        {
            // While a new line is pending, its own removal in model_ElementMouseUp must not reset
            // preKeys or the dictionary.
            if (!newLineYn)
            {
                preKeys = new ArrayList(model1.Lines.Keys);
                reConstructLineDictionary();
            }
        }

        /// <summary>
        /// 重建连接线字典
        /// </summary>
        private void reConstructLineDictionary()
        {
            // Only the first line per pair is entered, so duplicate lines never make Add throw.
            // For example, two lines A→B keyed L1 and L2 give a single entry "A-B" → L1 when L1 is
            // met first.
            lineDictionary.Clear();
            Elements links = model1.Lines;
            foreach (string key in links.Keys)
            {
                Line ln = (Line)links[key];
                if ((ln.Start.Shape != null) && (ln.End.Shape != null) && (!lineDictionary.ContainsKey(ln.Start.Shape.Key + "-" + ln.End.Shape.Key)))
                {
                    lineDictionary.Add(ln.Start.Shape.Key + "-" + ln.End.Shape.Key, key);
                }
            }
        }

        /// <summary>
        /// 确定是否连接关联图形线条是正确的，如果一个控件具有多个指向它的关联线条，就认为是不正确的
        /// </summary>
        private bool endLineExsitYn(string shapeKey)
        {
            Elements links = model1.Lines;
            bool includeKey = false;
            // The search reads dictionary keys, not the lines. Each "start-end" key is split on
            // '-', and its second piece is compared with the shape key.
            foreach (string k in lineDictionary.Keys)
            {
                string[] keyArray = k.Split("-".ToCharArray());
                if (keyArray[1].Equals(shapeKey))
                {
                    includeKey = true;
                    break;
                }
            }

            return includeKey;
        }

        /// <summary>
        /// 检查是否已经有想要的连线存在
        /// </summary>
        private bool lineExsitYn(string startKey, string endKey)
        {
            Elements links = model1.Lines;
            bool includeKey = false;
            // A pair counts as existing in either direction, so A→B blocks both a second A→B and a
            // B→A.
            foreach (string k in lineDictionary.Keys)
            {
                string _tartKey = k.Split("-".ToCharArray())[0];
                string _endKey = k.Split("-".ToCharArray())[1];

                if (_tartKey.Equals(endKey) && _endKey.Equals(startKey))
                {
                    includeKey = true;
                    break;
                }
                else if (_tartKey.Equals(startKey) && _endKey.Equals(endKey))
                {
                    includeKey = true;
                    break;
                }

            }

            return includeKey;
        }

        private bool directionCorrectYn(PointF start, PointF end)
        {
            // Equal X passes; only a start lying strictly right of the end fails.
            bool directionCorrectYn = true;
            if (start.X > end.X)
                directionCorrectYn = false;
            return directionCorrectYn;
        }

        private void popupOptions(Shape shape)
        {
            // The current selection is cleared so only the given shape stays selected, and its key
            // becomes SelectedShapeKey.
            Elements ss = model1.SelectedShapes();
            
            ArrayList Keys=new ArrayList(ss.Keys);
            for (int i = 0; i < Keys.Count; i++)
            {
                model1.Shapes[(string)Keys[i]].Selected = false;
            }
            shape.Selected = true;
            SelectedShapeKey = shape.Key;

            // Conversion items open the account/event dialog titled as a conversion item, with no
            // extra arguments. Other nodes choose their dialog by the type in the middle Tag
            // field, and the account type opens the same dialog with "acc".
            if (shape.StencilItem.Key.Equals("Circle"))
            {
                Paccount_event paccount_event = new Paccount_event();

                paccount_event.Text = "转化项目";
                paccount_event.StartPosition = FormStartPosition.CenterParent;
                paccount_event.ShowDialog(this, null, null);
            }
            else
            {
                // A type that matches none of the four names opens no dialog.
                string k = ((string)(shape.Tag)).Split(new char[] { '|' })[1];
                if ("计划".Equals(k))
                {
                    Pplan pplan= new Pplan();
                    pplan.StartPosition = FormStartPosition.CenterParent; 
                    pplan.ShowDialog(this);
                    pplan.Dispose();
                }
                else if ("单元".Equals(k))
                {
                    Punit punit = new Punit();
                    punit.StartPosition = FormStartPosition.CenterParent; 
                    punit.ShowDialog(this);
                    punit.Dispose();
                }
                else if ("关键词".Equals(k))
                {
                    Pkeyword pkeyword = new Pkeyword();
                    pkeyword.StartPosition = FormStartPosition.CenterParent; 
                    pkeyword.ShowDialog(this);
                    pkeyword.Dispose();
                }
                else if ("账户".Equals(k))
                {
                    Paccount_event paccount = new Paccount_event();
                    paccount.StartPosition = FormStartPosition.CenterParent;
                    paccount.Text = "账户";
                    paccount.ShowDialog(this, "acc", null);
                    paccount.Dispose();
                }
            }
        }

        /// <summary>
        /// 控制控件
        /// </summary>
        private void enableControls(bool enable)
        {
            // While disabled, the progress panel is shown and the palette, model, toolbar, range
            // box and both buttons are locked. doAnalysis calls this through Invoke because it
            // runs off the UI thread.
            if (enable)
            {
                progressImage.Visible = false;
            }
            else
            {
                progressImage.Visible = true;
            }

            this.palette1.Enabled = enable;
            this.model1.Enabled = enable;
            this.toolBar1.Enabled = enable;
            this.time_length.Enabled = enable;
            this.btn_analyze.Enabled = enable;
            this.btnReset.Enabled = enable;
        }

        /// <summary>
        /// Progress text for the fetch stage, set through Invoke from doAnalysis.
        /// </summary>
        private void showGetDatas()
        {
            label2.Text = "正在获取数据";
        }

        /// <summary>
        /// Progress text for the calculation stage, set through Invoke from doAnalysis.
        /// </summary>
        private void showCalculateDatas()
        {
            label2.Text = "正在分析数据";
        }

        /// <summary>
        /// 检查线条是否满足要求
        /// </summary>
        private bool checkLinesCorrectYn()
        {
            // An empty model fails without a message. Otherwise the checks run in order and only
            // the first failure is shown.
            Elements shapes = model1.Shapes;
            Elements lines = model1.Lines;

            if (shapes.Count == 0)
                return false;
            bool checkResult = true;
            if (DiagramTool.isLinePointNullYn(model1))
            {
                InfoBox.Show("每一条线的两端必须得有图形！");
                checkResult = false;
            }
            else if (DiagramTool.existLineYn(model1))
            {
                InfoBox.Show("请用连接线，关联图形！");
                checkResult = false;
            }
            else if (DiagramTool.checkEventNullable(this))
            {
                InfoBox.Show("请选择转化项目！");
                checkResult = false;
            }
            else if (!checkShapeValues())
            {
                InfoBox.Show("有些数据为空，请填完再进行分析！");
                checkResult = false;
            }
            else if (!checkEventCorrectYn())
            {
                InfoBox.Show("无转化项目或者没有连接图形到转化项目！");
                checkResult = false;
            }

            return checkResult;
        }

        /// <summary>
        /// Returns true as soon as any line ends on a Circle node; line starts are not examined.
        /// </summary>
        private bool checkEventCorrectYn()
        {
            Elements shapes = model1.Shapes;
            Elements lines = model1.Lines;

            bool result = false;
            foreach (string key in shapes.Keys)
            {
                Shape shape = (Shape)shapes[key];
                if (shape.StencilItem.Key.Equals("Circle"))
                {
                    foreach (string lineKey in lines.Keys)
                    {
                        Link ln = (Link)lines[lineKey];
                        Shape start = ln.Start.Shape;
                        Shape end = ln.End.Shape;
                        if (end.Key == key)
                            return true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 分析方法
        /// </summary>
        private void doAnalysis()
        {
            try
            {
                // The shape insert and remove handlers are detached for the run, so shape changes
                // made during the analysis, such as those in removeAllLabels, bypass shape_created
                // and shape_Removed.
                model1.Shapes.InsertElement -= shape_created;
                model1.Shapes.RemoveElement -= shapeRemovedHandler;

                Action<bool> action = enableControls;
                this.Invoke(action, false);
                reConstructLineDictionary();
                // Each node returned here is a starting point. Every path from it whose last item
                // has Type "eid" is measured against the events fetched for the chosen range and
                // the names from DiagramTool.enameSet.
                List<DNode> AllNodes = DiagramTool.constructRelationsFromStart(model1);
                removeAllLabels();

                int nodeLen = AllNodes.Count;
                if (nodeLen > 0)
                {
                    this.Invoke(new Action(showGetDatas));
                    List<AGTrackingEvt> evtDatas = TrackTool.getAGTrackingEvts(time_length.Value.ToString(),DiagramTool.enameSet(this));
                    this.Invoke(new Action(showCalculateDatas));
                    for (int i = 0; i < nodeLen; i++)
                    {
                        List<TrackItem> All = TrackTool.generateAllPathsByStart(AllNodes[i]);
                        for (int j = 0; j < All.Count; j++)
                        {
                            TrackItem end = All[j];
                            // This empty-body loop walks to the last item of the path.
                            for (; end.NextItem != null; end = end.NextItem) ;
                            if (end.Type.Equals("eid"))
                            {
                                List<AGTrackingEvt> selectedEvts = TrackTool.getAGTrackingEvtsByEname(evtDatas, All[j]);
                                // The statistics step runs on the UI thread through Invoke, one
                                // path at a time.
                                this.Invoke(new Action<TrackItem, List<AGTrackingEvt>, TrackPathControl>(DiagramTool.calTransStatistics), All[j], selectedEvts, this);
                            }
                        }
                    }
                    evtDatas.Clear();
                }

                this.btnAddLine.Pushed = false;
                this.btnNormal.Pushed = true;
                this.model1.Runtime.InteractiveMode = InteractiveMode.Edit;
                Action<bool> action1 = enableControls;
                this.Invoke(action1, true);
                label2.Text = "正在获取数据";

                // The handlers are attached again only after a run that finishes.
                model1.Shapes.RemoveElement += shapeRemovedHandler;
                model1.Shapes.InsertElement += new ElementsEventHandler(shape_created);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                // A ThreadAbortException raised by CloseThread leaves handlers and controls as
                // they are. For any other failure, each handler is detached before it is attached,
                // which leaves exactly one of each wherever the failure came from; the controls
                // are then re-enabled on the UI thread and the failure is reported.
                if (!(e is ThreadAbortException))
                {
                    model1.Shapes.RemoveElement -= shapeRemovedHandler;
                    model1.Shapes.InsertElement -= shape_created;
                    model1.Shapes.RemoveElement += shapeRemovedHandler;
                    model1.Shapes.InsertElement += new ElementsEventHandler(shape_created);
                    this.Invoke(new Action(() =>
                    {
                        enableControls(true);
                        label2.Text = "正在获取数据";
                        InfoBox.Show("分析数据失败！");
                    }));
                }
            }
        }

        /// <summary>
        /// 检查是否只有一个关联图到转化项目
        /// </summary>
        private bool checkOnlyOneLineToEvent(string start, string end)
        {
            bool checkOnlyOneLineToEvent = true;
            bool eventDataExist = false;
            string existEvent = "";
            Elements links = this.model1.Lines;
            Elements shapes = this.model1.Shapes;
            // The first "eid" item found on any path from the start node is the conversion item
            // that chain already reaches. If none is reached, the line is allowed.
            DNode startNode = DiagramTool.constructRelationShipFromShape(start, this.model1);
            List<TrackItem> evkds = TrackTool.generateAllPathsByStart(startNode);
            for (int i = 0; i < evkds.Count; i++)
            {
                for (TrackItem cur = evkds[i]; cur != null; cur = cur.NextItem)
                {
                    if ("eid".Equals(cur.Type))
                    {
                        existEvent = cur.ShapeKey;
                        eventDataExist = true;
                        break;
                    }
                }
                if (eventDataExist)
                    break;
            }

            if (eventDataExist)
            {
                Shape endShape = (Shape)shapes[end];
                // A line straight into a different conversion item is refused.
                if (endShape.StencilItem.Key.Equals("Circle") && !end.Equals(existEvent))
                {
                    checkOnlyOneLineToEvent = false;
                }
                else
                {
                    // Otherwise the end's own paths are searched the same way, and the line is
                    // refused when they reach a conversion item other than the start's. For
                    // example, if A already leads to E1 and B leads to E2, then A→B would join E1
                    // and E2 and is refused.
                    DNode endNode = DiagramTool.constructRelationShipFromShape(end, this.model1);
                    List<TrackItem> evkds1 = TrackTool.generateAllPathsByStart(endNode);
                    eventDataExist = false;
                    string existEvent1 = "";
                    for (int i = 0; i < evkds1.Count; i++)
                    {
                        for (TrackItem cur = evkds1[i]; cur != null; cur = cur.NextItem)
                        {
                            if ("eid".Equals(cur.Type))
                            {
                                existEvent1 = cur.ShapeKey;
                                eventDataExist = true;
                                break;
                            }
                        }
                        if (eventDataExist)
                            break;
                    }
                    if (eventDataExist && !existEvent.Equals(existEvent1))
                        checkOnlyOneLineToEvent = false;
                }
            }

            return checkOnlyOneLineToEvent;
        }

        /// <summary>
        /// 重置
        /// </summary>
        private void btnReset_ControlSelected()
        {
            // On confirmation, all shapes, lines and line-tracking state are cleared; the slot
            // grid itself is kept.
            if (InfoBox.Show("确实要重置吗？", "提示", "是", "否") == System.Windows.Forms.DialogResult.OK)
            {
                model1.Shapes.Clear();
                model1.Lines.Clear();

                shapeKeyList.Clear();
                preKeys.Clear();
                lineDictionary.Clear();
                shapeFullYn = false;
                newShapeKey = "";
                newLineKey = "";
                newLine = null;
                newLineYn = false;
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            btnReset_ControlSelected();
        }

        /// <summary>
        /// 分析之前先清空控件的标签
        /// </summary>
        private void removeAllLabels()
        {
            Elements shapes = model1.Shapes;
            Elements lines = model1.Lines;

            List<String> keyTobeRemove = new List<string>();
            foreach (Object o in shapes.Keys)
            {
                string key = (string)o;
                Shape shape = (Shape)shapes[key];
                if ((shape.StencilItem.Key.Equals("Rectangle")) && (((string)(shape.Tag)).Split(new char[] { '|' })[0].Equals("label")))
                {
                    keyTobeRemove.Add(key);
                }
            }
            for (int ck = 0; ck < keyTobeRemove.Count; ck++)
            {
                shapes.Remove(keyTobeRemove[ck]);
            }

            foreach (Object k in lines.Keys)
            {
                string key = (string)k;
                Link link = (Link)lines[key];
                link.Label.Text = "";
            }
        }

        public void CloseThread()
        {
            // The abort raises ThreadAbortException inside doAnalysis, whose handler then skips
            // restoring controls and handlers.
            if (workThread != null)
            {
                workThread.Abort();
            }
        }

        private void btn_analyze_Click(object sender, EventArgs e)
        {
            // The diagram is checked on the UI thread first. The analysis then runs on a
            // background thread, which does not keep the process alive on exit.
            if (checkLinesCorrectYn())
            {
                workThread = new Thread(new ThreadStart(doAnalysis));
                workThread.IsBackground = true;
                 workThread.Start();
            }
        }

        /// <summary>
        /// Returns the slot nearest the shape's centre by straight-line distance over all 16 slots,
        /// as row (xi) then column (yi); a tie keeps the earlier slot in row order. With the
        /// 888×513 grid, a centre at (550, 440) gives row 3, column 2.
        /// </summary>
        private void outXYFromShape(Shape shape, out int xi, out int yi)
        {
            double xr = shape.Location.X + shape.Width / 2;
            double yr = shape.Location.Y + shape.Height / 2;
            int xii = 0, yii = 0;
            double diff = 100000;
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    double diff1 = Math.Sqrt((xr - location[i, j].X) * (xr - location[i, j].X) + (yr - location[i, j].Y) * (yr - location[i, j].Y));
                    if (diff1 < diff)
                    {
                        diff = diff1;
                        xii = i;
                        yii = j;
                    }
                }
            }
            xi = xii;
            yi = yii;
        }

        /// <summary>
        /// 鼠标拖动选中图形复原
        /// </summary>
        private void selectedBackToOriginLoc()
        {
            // Each selected node goes back to its mouse-down place; resetSelectedAttributes has
            // already dropped unselected shapes from originalLocations.
            Elements shapes = model1.SelectedShapes();
            foreach (string k in shapes.Keys)
            {
                Shape selectedshape = (Shape)shapes[k];
                if (!selectedshape.StencilItem.Key.Equals("Rectangle"))
                {
                    selectedshape.Location = new PointF(originalLocations[k].X, originalLocations[k].Y);
                }
            }
        }

        private void refreshShapeOccupied()
        {
            // Occupancy is rebuilt from scratch, and each node marks the slot nearest its centre
            // by the same search as outXYFromShape. A node that sits off every slot still marks
            // one, and two nodes near the same slot both mark it.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    shapeOccupied[i, j] = false;
                }
            }
            Elements shapes = model1.Shapes;
            foreach (string k in shapes.Keys)
            {
                Shape shape = (Shape)shapes[k];
                if (!shape.StencilItem.Key.Equals("Rectangle"))
                {

                    double xr = shape.Location.X + shape.Width / 2;
                    double yr = shape.Location.Y + shape.Height / 2;
                    double diff = 100000;
                    int xi = 0, yi = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            double diff1 = Math.Sqrt((xr - location[i, j].X) * (xr - location[i, j].X) + (yr - location[i, j].Y) * (yr - location[i, j].Y));
                            if (diff1 < diff)
                            {
                                diff = diff1;
                                xi = i;
                                yi = j;
                            }
                        }
                    }
                    shapeOccupied[xi, yi] = true;
                }
            }
        }

        private void model1_ElementDoubleClick(object sender, EventArgs e)
        {
            // The dialog opens for SelectedShapeKey, the node pressed at mouse down, rather than
            // for sender.
            if ((sender is Shape) && !((Shape)sender).StencilItem.Key.Equals("Rectangle"))
                popupOptions((Shape)model1.Shapes[SelectedShapeKey]);
        }

        /// <summary>
        /// 验证是否事件类型为null
        /// </summary>
        private bool checkShapeValues()
        {
            // A node's Tag starts as "|type|", which splits into "", the type and "". An empty
            // third field means no value has been chosen yet and stops the analysis; label shapes
            // are skipped.
            Elements shapes = model1.Shapes;
            foreach (string k in shapes.Keys)
            {
                Shape n = shapes[k] as Shape;

                if (!n.StencilItem.Key.Equals("Rectangle"))
                {
                    string value = ((string)(n.Tag)).Split(new char[] { '|' })[2];
                    if (string.IsNullOrEmpty(value))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// With more than one shape selected, the check is skipped and returns true. Otherwise any
        /// line whose start lies right of its end makes it false.
        /// </summary>
        private bool checkLineDirectionCorrectYn()
        {
            if (model1.SelectedShapes().Count > 1)
                return true;

            Elements links = model1.Lines;
            bool toRight = true;
            foreach (string k in links.Keys)
            {
                Shape start = ((Link)links[k]).Start.Shape;
                Shape end = ((Link)links[k]).End.Shape;
                if (start.Location.X > end.Location.X)
                {
                    toRight = false;
                    break;
                }
            }
            return toRight;
        }

        /// <summary>
        /// 检查是否存在回路
        /// </summary>
        private bool checkReturnCircuit(string startKey, string endKey)
        {
            // A new line from start to end closes a loop when start is already reachable from end;
            // the first item of each path is end itself and is skipped. For example, with A→B and
            // B→C drawn, a new C→A finds C on the path from A and is refused.
            string shapeKey = endKey;
            string sk = startKey;

            bool hasCircle = false;
            DNode relationShip = DiagramTool.constructRelationShipFromShape(shapeKey, model1);
            List<TrackItem> items = TrackTool.generateAllPathsByStart(relationShip);
            for (int i = 0; i < items.Count; i++)
            {
                for (TrackItem cur = items[i].NextItem; cur != null; cur = cur.NextItem)
                {
                    if (cur.ShapeKey.Equals(sk))
                    {
                        hasCircle = true;
                        break;
                    }
                }
            }
            return hasCircle;
        }

        /// <summary>
        /// The move cursor shows over palette items. It resets to the default when leaving an item
        /// or when entering the control's background.
        /// </summary>
        private void palette1_ElementEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.SizeAll;
        }

        private void TrackPathControl_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void palette1_ElementLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
    }


}
