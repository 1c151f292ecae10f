/*
 * Shows a modal 7×24 grid in which each cell marks one hour of one weekday as running or paused,
 * and converts it to and from a text of paused hour ranges. When the form is first shown,
 * FrmSchedule_Shown builds the hour header row, the weekday header column and the cell grid in
 * that order, then Init reads InitString to set each cell's image. Cell state lives only in each
 * label's Appearance.ImageIndex, and lcArray, lcWeekArray and lcTimeArray are the shared handles
 * through which the click handlers and GetSchedule read or change it. Clicks on cells, headers and
 * the quick-select labels change cells and then recompute the matching row and column headers,
 * which show their pressed image when every cell in that row or column is running. Confirming runs
 * GetSchedule, stores the result in Schedule and sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using NorraTor.Function;

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    /// <summary>
    /// 推广时段管理界面
    /// </summary>
    public partial class FrmSchedule : Form
    {
        /// <summary>
        /// Index into img_pauseStatus for a running cell; Init, GetSchedule and the handlers
        /// compare or set cell ImageIndex against this and SCHEDULE_PAUSE_IMAGE_INDEX, so the two
        /// images must stay at positions 0 and 1.
        /// </summary>
        private const int SCHEDULE_UNPAUSE_IMAGE_INDEX = 0;//启用
        private const int SCHEDULE_PAUSE_IMAGE_INDEX = 1;//暂停

        /// <summary>
        /// Cell grid indexed [day, hour], with day 0 being 周一 and hours 0 to 23; filled by
        /// fillLabels and read by the handlers and GetSchedule.
        /// </summary>
        LabelControl[,] lcArray = null;
        /// <summary>
        /// Weekday header labels, index 0 to 6; image index d is the pressed picture shown when all
        /// 24 hours of day d run, and d + 7 is the normal one.
        /// </summary>
        LabelControl[] lcWeekArray = null;
        /// <summary>
        /// Hour header labels, index 0 to 23; image index h is the pressed picture shown when all
        /// seven days run at hour h, and h + 24 is the normal one.
        /// </summary>
        LabelControl[] lcTimeArray = null;
        /// <summary>
        /// Created once in FrmSchedule_Shown, so every cell label gets the same delegate attached.
        /// </summary>
        private EventHandler mouseClickHandler;//标签单击事件
        private EventHandler weekClickHandler;
        private EventHandler dateLabelClickHandler;

        /// <summary>
        /// 由百度推广时段初始化而来 其格式如下：周几**开始小时**结束小时##周几**开始小时**结束小时##周几**开始小时**结束小时，
        /// 窗口根据此字符串初始化时段列表
        /// </summary>
        public string InitString
        {
            // Each range lists paused hours of one day, with the end hour exclusive; GetSchedule
            // writes the same form, so its output can be passed back in here.
            get;
            set;
        }

        public FrmSchedule()
        {
            InitializeComponent();
            // Building waits for Shown, so Init reads InitString as the caller set it between
            // construction and display.
            this.Shown += new EventHandler(FrmSchedule_Shown);
          
        }

        private Dictionary<int, List<int>> unique_unPauseDic = null;


        void FrmSchedule_Shown(object sender, EventArgs e)
        {
            // The arrays must exist before the fill methods store labels into them.
            lcArray = new LabelControl[7, 24];
            lcWeekArray = new LabelControl[7];
            lcTimeArray = new LabelControl[24];

            pnl_date.BorderStyle = BorderStyles.NoBorder;
            pnl_week.BorderStyle = BorderStyles.NoBorder;
            panelControl8.BorderStyle = BorderStyles.NoBorder;

            // The handlers are created before the fill calls because getCustomLabel and
            // getCustomDateLabel attach these fields; adding a still-null delegate with += would
            // leave the labels with no click handling.
            this.mouseClickHandler = new EventHandler(labelControl_MouseClick);
            this.weekClickHandler = new EventHandler(lb_week_Click);
            this.dateLabelClickHandler = new EventHandler(lc_Click);
            // Order matters: the three fill methods populate lcTimeArray, lcWeekArray and lcArray,
            // and Init then indexes all three.
            fillTimeLabels();
            fillWeekPanel();
            fillLabels(panelControl8);
            //解析字符串赋值
            Init();
        }

        /// <summary>
        /// Maps a weekday name from InitString to 1..7 (周一 = 1, 周日 = 7); any other text gives -1,
        /// which makes Init's array write fail for a non-empty range and lands in its catch.
        /// </summary>
        private int GetWeekIndex(string weekDes)
        {
            int weekIndex = -1;
            switch (weekDes)
            {
                case "周一":
                    weekIndex = 1;
                    break;
                case "周二":
                    weekIndex = 2;
                    break;
                case "周三":
                    weekIndex = 3;
                    break;
                case "周四":
                    weekIndex = 4;
                    break;
                case "周五":
                    weekIndex = 5;
                    break;
                case "周六":
                    weekIndex = 6;
                    break;
                case "周日":
                    weekIndex = 7;
                    break;
            }
            return weekIndex;
        }
        //解析字符串
        private void Init()
        {
            // Turns InitString into a [day, hour] matrix where 0 is running and 1 is paused, then
            // copies it onto the cells and headers. A null InitString skips everything, leaving
            // every cell in the paused state getCustomLabel gave it; an empty string or 全部时段 shows
            // every cell running. Any parse or range error is logged, and the cells keep their
            // prior images because the matrix is applied only after all entries parse.
            try
            {
                //图片索引   0--启用  1--暂停


                if (InitString != null)
                {

                    int[,] imageIndexArray = new int[7, 24];

                    for (int i = 0; i < 7; i++)
                    {
                        for (int j = 0; j < 24; j++)
                        {
                            imageIndexArray[i, j] = 0;//默认全部启用
                        }
                    }
                    //不为空
                    if (!string.IsNullOrEmpty(InitString) && InitString != "全部时段")
                    {
                        // Split uses the characters of "##" as separators, so each '#' splits and
                        // RemoveEmptyEntries drops the empty piece between the pair; '*' works the
                        // same way below. Example: 周一**0**3##周二**22**24 gives 周一**0**3 and
                        // 周二**22**24, and the first then gives 周一, 0 and 3.
                        string[] timeModel = InitString.Split("##".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (timeModel != null)
                        {
                            foreach (var timeItem in timeModel)
                            {
                                string[] timeArray = timeItem.Split("**".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                int weeks = Convert.ToInt32(GetWeekIndex(timeArray[0]));
                                int beginHour = Convert.ToInt32(timeArray[1]);
                                // Ranges are half-open: begin 0 and end 3 pause hours 0, 1 and 2,
                                // and end may be 24 but no more. The row is weeks - 1, so 周一 fills
                                // row 0.
                                int endHour = Convert.ToInt32(timeArray[2]);

                                //将该周的时间设为1
                                for (int i = beginHour; i < endHour; i++)
                                {
                                    imageIndexArray[weeks - 1, i] = 1;
                                }
                            }
                        }
                    }

                    for (int i = 0; i < 7; i++)
                    {
                        for (int j = 0; j < 24; j++)
                        {
                            lcArray[i, j].Appearance.ImageIndex = imageIndexArray[i, j];
                        }
                    }
                    //周  
                    for (int i = 0; i < 7; i++)
                    {
                        // Headers are only raised to pressed here; a row or column with a pause
                        // keeps the normal image set when its label was created.
                        int countUnPause = 0;
                        for (int j = 0; j < 24; j++)
                        {
                            if (lcArray[i, j].Appearance.ImageIndex == SCHEDULE_UNPAUSE_IMAGE_INDEX)
                                countUnPause += 1;
                        }
                        if (countUnPause == 24)//该周全部启用
                            lcWeekArray[i].Appearance.ImageIndex = i;
                    }
                    //时间
                    for (int i = 0; i < 24; i++)
                    {
                        // Same count per hour column across the seven days.
                        int countUnPause = 0;
                        for (int j = 0; j < 7; j++)
                        {
                            if (lcArray[j, i].Appearance.ImageIndex == SCHEDULE_UNPAUSE_IMAGE_INDEX)
                                countUnPause += 1;
                        }
                        if (countUnPause == 7)//该小时全部启用
                            lcTimeArray[i].Appearance.ImageIndex = i;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

        }

        #region 7*24矩阵label动态创建

        /// <summary>
        /// Builds one grid cell that starts paused and is wired to labelControl_MouseClick through
        /// mouseClickHandler; the caller sets its Tag and array slot.
        /// </summary>
        private LabelControl getCustomLabel(int x, int y, int width, int height)
        {
            LabelControl lc = new LabelControl();
            lc.AutoSizeMode = LabelAutoSizeMode.None;
            lc.BorderStyle = BorderStyles.NoBorder;
            lc.Location = new Point(x, y);
            lc.Margin = new Padding(3, 4, 3, 4);
            lc.Size = new Size(width, height);
            lc.Cursor = Cursors.Hand;
            lc.Appearance.ImageList = img_pauseStatus;
            lc.Appearance.ImageIndex = SCHEDULE_PAUSE_IMAGE_INDEX;
            lc.Click += this.mouseClickHandler;
            return lc;
        }

        private void fillLabels(PanelControl panelControl)
        {
            // Cell width and height are the panel size divided by 24 and by 7, rounded up. For the
            // 582×204 panel, width is (582 + 23) / 24 = 25 and height is (204 + 6) / 7 = 30.
            int width = (panelControl.Width + 24 - 1) / 24;
            int height = (panelControl.Height + 1 * 7 - 1) / 7;

            for (int i = 0; i < 24; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    // Each step advances by size minus one, so neighbouring cells overlap by one
                    // pixel and share an edge. With width 25, x = i * 24 + 1, giving 1, 25, 49 and
                    // so on up to 553 for hour 23.
                    int x = i * width - i + 1;
                    int y = j * height - j + 1;
                    LabelControl lc = getCustomLabel(x, y, width, height);
                    // Tag holds "day|hour", e.g. "2|5" for 周三 at hour 5, and is parsed back by
                    // changeWeekStatus and changedateStatus.
                    lc.Tag = string.Concat(j, "|", i);
                    lcArray[j, i] = lc;
                    panelControl.Controls.Add(lc);
                }
            }
        }

        #endregion

        #region 周Panel动态创建
        /// <summary>
        /// Weekday header for row y. Its Name, week_1 to week_7, is how lb_week_Click finds the
        /// row, and it starts on image 7 + y, the non-pressed picture for that day.
        /// </summary>
        private LabelControl getWeekLabel(int y, int width, int height)
        {
            LabelControl lb = new LabelControl();
            lb.Name = "week_" + (y + 1).ToString();
            lb.Appearance.ImageList = img_week;
            lb.Appearance.ImageIndex = 7 + y;
            lb.AutoSizeMode = LabelAutoSizeMode.None;
            lb.Size = new Size(width, height);
            lb.Location = new Point(0, y * height);
            lb.Cursor = Cursors.Hand;
            lb.Click += new EventHandler(lb_week_Click);//标签单击事件
            return lb;

        }
        private void fillWeekPanel()
        {
            int width = pnl_week.Width;
            int pnlH = pnl_week.Height;
            // Integer division: 204 / 7 = 29 px per header, so the seven labels cover 203 px.
            int height = pnlH / 7;
            for (int i = 0; i < 7; i++)
            {
                DevExpress.XtraEditors.LabelControl lc = getWeekLabel(i, width, height);
                lcWeekArray[i] = lc;
                this.pnl_week.Controls.Add(lc);
            }
        }
        #endregion

        #region 小时面板

        private void fillTimeLabels()
        {
            int panelWidth = pnl_date.Width;
            int panelHeight = pnl_date.Height;

            // Integer division: 582 / 24 = 24 px per hour header, so the 24 headers span 576 px.
            int width = panelWidth / 24;

            for (int j = 0; j < 24; j++)
            {
                LabelControl lc = getCustomDateLabel(j, width, panelHeight);
                lcTimeArray[j] = lc;
                pnl_date.Controls.Add(lc);
            }
        }

        /// <summary>
        /// Hour header x starts on image x + 24, the non-pressed picture; Tag holds the plain hour
        /// number that lc_Click reads back.
        /// </summary>
        private LabelControl getCustomDateLabel(int x, int width, int height)
        {
            LabelControl lc = new LabelControl();
            lc.Appearance.ImageList = this.img_hour;
            lc.Appearance.ImageIndex = x + 24;
            lc.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            lc.AutoSizeMode = LabelAutoSizeMode.None;
            lc.Margin = new Padding(3, 4, 3, 4);
            lc.Size = new Size(width, height);
            lc.Location = new Point(x * width, 0);
            lc.Cursor = Cursors.Hand;
            lc.Click += dateLabelClickHandler;
            lc.Tag = x;
            return lc;
        }
        #endregion


        #region 事件

        /// <summary>
        /// Flips one cell between paused and running, then refreshes its row's weekday header and
        /// its column's hour header.
        /// </summary>
        private void labelControl_MouseClick(object sender, EventArgs e)
        {
            LabelControl lbClicked = sender as LabelControl;
            if (lbClicked.Appearance.ImageIndex == SCHEDULE_PAUSE_IMAGE_INDEX)
                lbClicked.Appearance.ImageIndex = SCHEDULE_UNPAUSE_IMAGE_INDEX;
            else
                lbClicked.Appearance.ImageIndex = SCHEDULE_PAUSE_IMAGE_INDEX;
            changeWeekStatus(lbClicked);
            changedateStatus(lbClicked);

        }

        /// <summary>
        /// Recomputes the weekday header for the cell's row. A paused cell forces the normal image
        /// at once, while a running cell sets the pressed image only if all 24 cells of the row now
        /// run. Example: with cell "2|5" running and the rest of row 2 running, the header gets
        /// image 2.
        /// </summary>
        private void changeWeekStatus(LabelControl lc)
        {
            string[] arry = lc.Tag.ToString().Split(new char[] { '|' });
            int week;//周
            int.TryParse(arry[0], out week);
            int hour;//小时
            int.TryParse(arry[1], out hour);

            if (lc.Appearance.ImageIndex == SCHEDULE_PAUSE_IMAGE_INDEX)
                lcWeekArray[week].Appearance.ImageIndex = week + 7;
            else
            {
                int countUnPause = 0;
                for (int i = 0; i < 24; i++)//有投放
                {
                    if (lcArray[week, i].Appearance.ImageIndex == SCHEDULE_UNPAUSE_IMAGE_INDEX)
                    {
                        countUnPause += 1;
                    }
                }
                if (countUnPause == 24)
                    lcWeekArray[week].Appearance.ImageIndex = week;
                else
                    lcWeekArray[week].Appearance.ImageIndex = week + 7;
            }
        }

        /// <summary>
        /// Same as changeWeekStatus but for the column: it checks the seven cells at the hour taken
        /// from the Tag and picks image hour or hour + 24.
        /// </summary>
        private void changedateStatus(LabelControl lc)
        {
            string[] arry = lc.Tag.ToString().Split(new char[] { '|' });

            int hour;//小时
            int.TryParse(arry[1], out hour);

            if (lc.Appearance.ImageIndex == SCHEDULE_PAUSE_IMAGE_INDEX)
                lcTimeArray[hour].Appearance.ImageIndex = hour + 24;
            else
            {
                int countUnPause = 0;
                for (int i = 0; i < 7; i++)//有投放
                {
                    if (lcArray[i, hour].Appearance.ImageIndex == SCHEDULE_UNPAUSE_IMAGE_INDEX)
                    {
                        countUnPause += 1;
                    }
                }
                if (countUnPause == 7)
                    lcTimeArray[hour].Appearance.ImageIndex = hour;
                else
                    lcTimeArray[hour].Appearance.ImageIndex = hour + 24;
            } 
        }

        /// <summary>
        /// Toggles a whole weekday row. If any of its 24 cells is paused the whole row is set
        /// running, otherwise the whole row is paused; the hour headers are kept in step in the
        /// same loop.
        /// </summary>
        private void lb_week_Click(object sender, EventArgs e)
        {
            LabelControl lc = sender as LabelControl;


            int lbWeek = 0;
            // Maps the Name set by getWeekLabel back to a row index; an unmatched name falls back
            // to row 0.
            switch (lc.Name.Trim().ToLower())
            {
                case "week_1":
                    lbWeek = 0;
                    break;
                case "week_2":
                    lbWeek = 1;
                    break;
                case "week_3":
                    lbWeek = 2;
                    break;
                case "week_4":
                    lbWeek = 3;
                    break;
                case "week_5":
                    lbWeek = 4;
                    break;
                case "week_6":
                    lbWeek = 5;
                    break;
                case "week_7":
                    lbWeek = 6;
                    break;
            }
            int pauseCount = 0, unpauseCount = 0;


            for (int i = 0; i < 24; i++)//有暂停
            {
                if (lcArray[lbWeek, i].Appearance.ImageIndex == SCHEDULE_PAUSE_IMAGE_INDEX)
                {
                    pauseCount += 1;
                }
                else
                    unpauseCount += 1;
            }
            if (pauseCount > 0)
            {
                for (int i = 0; i < 24; i++)//每一列时间设置为启用
                {
                    lcArray[lbWeek, i].Appearance.ImageIndex = SCHEDULE_UNPAUSE_IMAGE_INDEX;
                    //该小时内是否有非暂停的天数
                    int unPauseCount = 0;
                    // The cell in this column was just set running, so the column is full only if
                    // the other six days already ran at this hour; otherwise the header is left as
                    // it is.
                    for (int j = 0; j < 7; j++)
                    {
                        if (lcArray[j, i].Appearance.ImageIndex == SCHEDULE_UNPAUSE_IMAGE_INDEX)//非暂停
                        {
                            unPauseCount += 1;
                        }
                    }
                    if (unPauseCount == 7)
                        lcTimeArray[i].Appearance.ImageIndex = i;
                }
                lc.Appearance.ImageIndex = lbWeek;
            }
            else
            {
                for (int i = 0; i < 24; i++)//每一列时间设置为暂停
                {
                    lcArray[lbWeek, i].Appearance.ImageIndex = SCHEDULE_PAUSE_IMAGE_INDEX;
                    // With one cell of each column now paused, no column can be full, so every
                    // hour header goes back to its normal image.
                    lcTimeArray[i].Appearance.ImageIndex = i + 24;
                }
                lc.Appearance.ImageIndex = lbWeek + 7;
            }
        }

        /// <summary>
        /// Column version of lb_week_Click: it enables the seven cells at this hour if any is
        /// paused, otherwise pauses them, and updates the weekday headers to match.
        /// </summary>
        private void lc_Click(object sender, EventArgs e)
        {
            LabelControl lc = sender as LabelControl;
            int hour = 0;
            int.TryParse(lc.Tag.ToString(), out hour);


            int pauseCount = 0, unpauseCounnt = 0;
            for (int i = 0; i < 7; i++)//有暂停
            {
                if (lcArray[i, hour].Appearance.ImageIndex == SCHEDULE_PAUSE_IMAGE_INDEX)
                {
                    pauseCount += 1;
                }
                else
                    unpauseCounnt += 1;
            }
            if (pauseCount > 0)
            {
                for (int i = 0; i < 7; i++)
                {
                    lcArray[i, hour].Appearance.ImageIndex = SCHEDULE_UNPAUSE_IMAGE_INDEX;

                    //该周内是否有非暂停的小时
                    int unPauseCount = 0;
                    for (int j = 0; j < 24; j++)
                    {
                        if (lcArray[i, j].Appearance.ImageIndex == SCHEDULE_UNPAUSE_IMAGE_INDEX)
                        {
                            unPauseCount += 1;
                        }
                    }
                    if (unPauseCount == 24)
                        lcWeekArray[i].Appearance.ImageIndex = i;
                }
                lc.Appearance.ImageIndex = hour;
            }
            else
            {
                for (int i = 0; i < 7; i++)
                {
                    lcArray[i, hour].Appearance.ImageIndex = SCHEDULE_PAUSE_IMAGE_INDEX;
                    // Each row now has a paused hour, so every weekday header drops to its normal
                    // image.
                    lcWeekArray[i].Appearance.ImageIndex = i + 7;
                }
                lc.Appearance.ImageIndex = hour + 24;
            }
        }

        /// <summary>
        /// Each cell is set and its headers are recomputed in one pass. A row header reaches its
        /// final state at hour 23 and a column header at day 6, since those are the last cells
        /// visited in each.
        /// </summary>
        private void lb_allUnpause_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 24; j++)
                {
                    lcArray[i, j].Appearance.ImageIndex = SCHEDULE_UNPAUSE_IMAGE_INDEX;
                    changedateStatus(lcArray[i, j]);
                    changeWeekStatus(lcArray[i, j]);
                }
            }
        }

        /// <summary>
        /// Pauses every cell; the header checks then put every header on its normal image.
        /// </summary>
        private void lb_allPause_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 24; j++)
                {
                    lcArray[i, j].Appearance.ImageIndex = SCHEDULE_PAUSE_IMAGE_INDEX;
                    changedateStatus(lcArray[i, j]);
                    changeWeekStatus(lcArray[i, j]);
                }
            }
        }

        /// <summary>
        /// Rows 0 to 4 (周一 to 周五) run for all hours and rows 5 and 6 are paused; every hour header
        /// ends normal because each column contains paused weekend cells.
        /// </summary>
        private void lb_workday_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 24; j++)
                {
                    if (i < 5)//工作日启用
                    {
                        lcArray[i, j].Appearance.ImageIndex = SCHEDULE_UNPAUSE_IMAGE_INDEX;
                    }
                    else//周六、周日暂停
                    {
                        lcArray[i, j].Appearance.ImageIndex = SCHEDULE_PAUSE_IMAGE_INDEX;
                    }
                    changedateStatus(lcArray[i, j]);
                    changeWeekStatus(lcArray[i, j]);
                }
            }
        }

        /// <summary>
        /// Mirror of lb_workday_Click: only rows 5 and 6 (周六, 周日) run, so weekday headers 5 and 6
        /// end pressed and all hour headers end normal.
        /// </summary>
        private void lb_holiday_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 24; j++)
                {
                    if (i < 5)//工作日暂停
                    {
                        lcArray[i, j].Appearance.ImageIndex = SCHEDULE_PAUSE_IMAGE_INDEX;
                    }
                    else//周六、周日启用
                    {
                        lcArray[i, j].Appearance.ImageIndex = SCHEDULE_UNPAUSE_IMAGE_INDEX;
                    }
                    changedateStatus(lcArray[i, j]);
                    changeWeekStatus(lcArray[i, j]);
                }
            }
        }

        /// <summary>
        /// Builds the paused-range text into Schedule before setting DialogResult, which closes a
        /// form shown with ShowDialog and leaves Schedule for the caller to read.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            Schedule = GetSchedule();
            this.DialogResult = DialogResult.OK;
        }
        #endregion


        /// <summary>
        /// “周几**开始小时**结束小时##周几**开始小时**结束小时##周几**开始小时**结束小时”
        /// </summary>
        public string Schedule { get; set; }

        private List<int> getHourList()
        {
            List<int> hourIndexList = new List<int>();
            for (int i = 0; i < 24; i++)
            {
                hourIndexList.Add(i);
            }
            return hourIndexList;
        }

        /// <summary>
        /// 获取一个完全暂停的字典
        /// </summary>
        /// <returns></returns>
        private Dictionary<int, List<int>> getAllPausedDic()
        {
            // Starts every day key 1 to 7 with all hours 0 to 23 listed as paused. GetSchedule
            // removes the running hours, so each list stays in ascending order.
            Dictionary<int, List<int>> pauseDic = new Dictionary<int, List<int>>
            {
                { 1, getHourList() },
                { 2, getHourList() },
                { 3, getHourList() },
                { 4, getHourList() },
                { 5, getHourList() },
                { 6, getHourList() },
                { 7, getHourList() }
            };
            return pauseDic;
        }

        //获取时间段（拼接字符串）
        /// <summary>
        /// “周几**开始小时**结束小时##周几**开始小时**结束小时##周几**开始小时**结束小时”
        /// </summary>
        /// <returns></returns>
        private string GetSchedule()
        {
            string schedule = string.Empty;

            //获取每一周暂停的小时
            //返回给json的时间段
            Dictionary<int, List<int>> scheduleTimeWeekDic = getAllPausedDic();

            // Removes each running hour from its day's list, leaving the sorted paused hours; row
            // j maps to day key j + 1, matching GetWeekIndex.
            for (int j = 0; j < 7; j++)//周一到周日
            {
                int weekindex = j + 1;
                for (int i = 0; i < 24; i++)//小时
                {
                    if (lcArray[j, i].Appearance.ImageIndex == SCHEDULE_UNPAUSE_IMAGE_INDEX)//第一张图启用
                    {
                        scheduleTimeWeekDic[weekindex].Remove(i);
                    }
                }
            }
            string model = "{0}**{1}**{2}";

            foreach (int weekIndex in scheduleTimeWeekDic.Keys)
            {
                List<int> list = scheduleTimeWeekDic[weekIndex];
                int total = list.Count;//暂停时间数量

                // A day with no paused hour writes nothing, so a fully running grid yields an
                // empty string, which Init reads back as all running.
                if (total == 0)//该周全部启用
                {
                    continue;
                }

                // begin and end are positions in the list, not hours; they mark the current run of
                // consecutive paused hours.
                int begin = 0;//开始小时
                int end = 0;//结束小时
                // Example for day 1 with paused hours [0, 1, 2, 5, 6, 23]. At i = 2, the gap
                // between 2 and 5 ends the run, so 周一**0**3 is written and begin = end = 3. At i =
                // 4, the run 5, 6 gives 周一**5**7, and the last item gives 周一**23**24. The joined
                // result is 周一**0**3##周一**5**7##周一**23**24.
                for (int i = 0; i < total; i++)
                {
                    string week = GetWeekDes(weekIndex);
                    if (i != total - 1)//不是最后一个
                    {
                        if (list[i] == list[i + 1] - 1)//下一个小时暂停
                            end = i + 1;
                        else//下一个小时投放
                        {
                            // The end is written as the last paused hour + 1, the half-open form
                            // Init expects; "##" is added only once schedule already holds text.
                            schedule += string.IsNullOrEmpty(schedule) ? string.Format(model, week, list[begin], list[end] + 1) : "##" + string.Format(model, week, list[begin], list[end] + 1);
                            begin = i + 1;
                            end = i + 1;
                        }
                    }
                    else
                    {
                        // The last item always closes the open run; a list holding only hour h
                        // writes h and h + 1.
                        schedule += string.IsNullOrEmpty(schedule) ? string.Format(model, week, list[begin], list[end] + 1) : "##" + string.Format(model, week, list[begin], list[end] + 1);
                    }
                }
            }

            return schedule;
        }

        /// <summary>
        /// 根据周下表获取描述
        /// </summary>
        /// <param name="week"></param>
        /// <returns></returns>
        private string GetWeekDes(int week)
        {
            // Inverse of GetWeekIndex; a key outside 1 to 7 gives an empty name.
            string des = "";
            switch (week)
            {
                case 1:
                    des = "周一";
                    break;
                case 2:
                    des = "周二";
                    break;
                case 3:
                    des = "周三";
                    break;
                case 4:
                    des = "周四";
                    break;
                case 5:
                    des = "周五";
                    break;
                case 6:
                    des = "周六";
                    break;
                case 7:
                    des = "周日";
                    break;
            }
            return des;
        }

        /// <summary>
        /// Closes without assigning Schedule, so it keeps whatever value it had.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
