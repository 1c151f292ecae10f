/*
 * Lists the signed-in user's recorded batch operations for one grain, newest first, and turns the
 * chosen batch's item results into a DataTable for the caller. The caller sets Grain,
 * ISMultiAccount, AccName, IsAllSelect and MediaID before the form loads, because the Load handler
 * reads the history with them only once. Either button reads the chosen history file again and
 * copies the matching batch's items and stored display flags into fields. saveDataToDataTable then
 * picks one Save...DataToDataTable method per grain to fill dt. The dialog returns OK, and the
 * caller reads DataDt, with Export false for the view button and true for the export button.
 */
using System;
using System.Collections.Generic;
using NorraTor.Controls;
using System.Windows.Forms;
using NorraTor.Entity;
using NorraTor.Common;
using System.IO;
using System.Data;
using DevExpress.XtraEditors;
using NorraTor.RENTETIX.Operate;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;

namespace NorraTor.DataViewer.BatchOperate
{
    public partial class FrmRowsData : FrmBase
    {
        /// <summary>
        /// Holds an OperateHistory only while a method reads from it; initDataSource sets it back
        /// to null when done, and each button press creates a fresh one.
        /// </summary>
        private OperateHistory operateHistory = null;
        /// <summary>
        /// Operate time parsed from the focused grid row; a batch is taken only when its DateTime
        /// equals this value exactly.
        /// </summary>
        private DateTime selectedTime = DateTime.MinValue;
        /// <summary>
        /// Grain key, matched case-insensitively against "plan", "unit", "keyword", "keywordbid",
        /// "creative" and "negative" in saveDataToDataTable; it must be set before the form loads.
        /// </summary>
        private string grain = null;
        private string accName = null;
        /// <summary>
        /// Set to false by the view button and true by the export button just before the dialog
        /// returns OK; read through Export.
        /// </summary>
        private bool export;

        /// <summary>
        /// Items of the chosen batch; cleared and refilled on each button press, then turned into
        /// rows of dt.
        /// </summary>
        private List<OperateInfo> selectedData = new List<OperateInfo>();

        /// <summary>
        /// Backing table of the history grid; its fileName column has no grid column but is read by
        /// both buttons to find the history file.
        /// </summary>
        DataTable _dtSource = null;
        /// <summary>
        /// ismultiAccount, isIdStyle and isTracking are first set by the caller and later
        /// overwritten by the flags stored with the chosen batch, so dt's column layout follows
        /// that batch.
        /// </summary>
        private bool ismultiAccount = false;
        private bool isIdStyle = false;
        private bool isTracking = false;
        private bool isSetNegativeChecked = false;
        private bool isAllSelect = false;
        /// <summary>
        /// Passed to ReadHistoryData when the history list is built.
        /// </summary>
        private int mediaID = 0;
        /// <summary>
        /// Result table; it is rebuilt with fresh columns on the first non-null item of each save
        /// pass and left as it was when no item is saved, so it stays null until then.
        /// </summary>
        DataTable dt = null;

        /// <summary>
        /// Stores the media id for the history lookup and sets the caption; the history itself is
        /// read later, in the Load handler.
        /// </summary>
        public FrmRowsData(int mediaId)
        {
            InitializeComponent();
            mediaID = mediaId;
            this.FormText = "获取操作历史";
        }

        /// <summary>
        /// Runs once when the form is shown, so every property that filters the history must
        /// already be set.
        /// </summary>
        private void FrmRowsData_Load(object sender, EventArgs e)
        {
            initDataSource();
        }

        public string Grain
        {
            get { return grain; }
            set { grain = value; }
        }
        public bool ISMultiAccount
        {
            get { return ismultiAccount; }
            set { ismultiAccount = value; }
        }
        public bool ISIdStyle
        {
            get { return isIdStyle; }
            set { isIdStyle = value; }
        }
        public bool ISTracking
        {
            get { return isTracking; }
            set { isTracking = value; }
        }
        public bool IsSetNegativeChecked
        {
            get { return isSetNegativeChecked; }
            set { isSetNegativeChecked = value; }
        }
        public string AccName
        {
            get { return accName; }
            set { accName = value; }
        }

        public bool IsAllSelect
        {
            get { return isAllSelect; }
            set { isAllSelect = value; }
        }

        public int MediaID
        {
            get { return mediaID; }
            set { mediaID = value; }
        }

        /// <summary>
        /// Table filled by the last button press; null if no batch has produced a row yet.
        /// </summary>
        public DataTable DataDt
        {
            get { return dt; }
        }

        public bool Export
        {
            get { return export; }
        }

        /// <summary>
        /// Keeps a batch only when it has a real time and both counts, belongs to the signed-in
        /// user and has this form's grain. User ids and grain types are compared after lowering
        /// case and trimming, so " Plan" matches "plan".
        /// </summary>
        private bool containsThisHistory(BatchData rd)
        {
            if (rd.DateTime != DateTime.MinValue && !string.IsNullOrEmpty(rd.AllCount) && !string.IsNullOrEmpty(rd.SucceedCount))
                return rd.UserID.ToLower().Trim() == UserInfoHelper.GetInstance().Account.AuthHeader.UserID.ToLower().Trim()
                     && rd.GrainType.ToLower().Trim() == grain.ToLower().Trim();
            return false;
        }

        /// <summary>
        /// Builds the four-column backing table, adds one row per batch that passes the checks, and
        /// binds a view sorted newest first. Only operateTime is typed DateTime, so the sort is
        /// chronological; the counts and file name are stored as strings.
        /// </summary>
        private void initDataSource()
        {
            _dtSource = new DataTable();
            _dtSource.Columns.Add("operateTime", typeof(DateTime));
            _dtSource.Columns.Add("successRecords");
            _dtSource.Columns.Add("allRecords");
            _dtSource.Columns.Add("fileName");

            operateHistory = new OperateHistory();
            // The caller's grain, account mode, media id, account name and select-all flag decide
            // which history is read.
            operateHistory.ReadHistoryData(grain, ismultiAccount, mediaID, accName, isAllSelect);
            if(operateHistory.BatchCollection != null)
            {
                foreach (BatchData batch in operateHistory.BatchCollection)
                {
                    // Null batches and batches without a grain type or file name are dropped
                    // before containsThisHistory runs.
                    if (batch != null && !string.IsNullOrEmpty(batch.GrainType) && !string.IsNullOrEmpty(batch.FileName) && containsThisHistory(batch))
                    {
                        _dtSource.Rows.Add(new object[] { batch.DateTime, batch.SucceedCount, batch.AllCount, batch.FileName });
                    }
                }
            }
            

            DataView dw = new DataView(_dtSource);
            dw.Sort = "operateTime desc";
            gridBatchHistory.DataSource = dw;
            // The reader is released after binding; the buttons read the history file again by
            // name.
            operateHistory = null;
        }

        /// <summary>
        /// Sends each selected item to the save method for the grain. num starts at 0, so the first
        /// saved item creates dt and its columns, and each later item only adds a row. For three
        /// items, the first call builds the columns and sets num to 1, and dt ends with three rows.
        /// An unknown grain adds nothing and leaves dt unchanged.
        /// </summary>
        private void saveDataToDataTable()
        {
            int num = 0;
            foreach(OperateInfo info in selectedData)
            {
                if (grain.ToLower() == "plan")
                {
                    SavePlanDataToDataTable(info,ismultiAccount, ref num);
                }
                else if (grain.ToLower() == "unit")
                {
                    SaveUnitDataToDataTable(info, ismultiAccount, ref num);
                }
                else if (grain.ToLower() == "keyword")
                {
                    SaveKeywordDataToDataTable(info, ismultiAccount, ref num);
                }
                else if (grain.ToLower() == "keywordbid")
                {
                    SaveKeywordBidDataToDataTable(info, ismultiAccount, ref num);
                }
                else if (grain.ToLower() == "creative")
                {
                    SaveCreativeDataToDataTable(info, ismultiAccount, isIdStyle, ref num);
                }
                else if (grain.ToLower() == "negative")
                {
                    SaveNegativeDataToDataTable(info, ismultiAccount, isTracking, ref num);
                }
            }
        }
        /// <summary>
        /// Maps device codes 0 and 1 to their labels; any other code gives null.
        /// </summary>
        private string GetDeviceDes(int code) {
            string des = null;
            if (code == 0) des = "计算机";
            else if (code == 1) des = "移动端";
            return des;
        }
        /// <summary>
        /// Maps exactly "open" and "close", case-sensitive, to their labels; anything else, null
        /// included, gives null.
        /// </summary>
        private string GetDes2(string des1) {
            string des = null;
            if (des1 == "open") des = "开启";
            else if (des1 == "close") des = "关闭";
            return des;
        }

        /// <summary>
        /// Ids 0, 1, 2, 4 and 5 have labels; any other id, such as 3, falls back to the id-0 label.
        /// </summary>
        private string GetMarketingTarget(int p)
        {
            string type = "网站链接";
            switch (p)
            {
                case 0: type = "网站链接"; break;
                case 1: type = "应用推广"; break;
                case 2: type = "门店推广"; break;
                case 4: type = "电商店铺推广"; break;
                case 5: type = "商品目录"; break;
                default: break;
            }
            return type;
        }

        /// <summary>
        /// Ids 0, 14 and 6 have labels; any other id falls back to the id-0 label.
        /// </summary>
        private string GetAdTypeDes(int p)
        {
            string type = "普通计划";
            switch (p)
            {
                case 0: type = "普通计划"; break;
                case 14: type = "商品计划"; break;
                case 6: type = "网址定向计划"; break;
                default: break;
            }
            return type;
        }

        /// <summary>
        /// Adds one plan row to dt, first creating dt with the plan columns when num is 0 and then
        /// setting num to 1. The item is read as a PlanInfo. A null item is skipped without
        /// touching num, so the next non-null item still builds the table. The id, written as "id-"
        /// plus the id, sits near the front in ID style and last otherwise.
        /// </summary>
        private void SavePlanDataToDataTable(OperateInfo info, bool ismultiAccount, ref int num)
        {
            if (info == null)
                return;

            DataRow dw = null;

            PlanInfo plan = info as PlanInfo;

            if (num == 0)
            {
                dt = new DataTable();
                if (ismultiAccount)
                {
                    dt.Columns.Add("媒体");
                    dt.Columns.Add("账户");
                }
                if (isIdStyle)
                {
                    dt.Columns.Add("计划ID");
                }
                dt.Columns.Add("计划");
                dt.Columns.Add("每日预算");
                dt.Columns.Add("计划状态");
                dt.Columns.Add("创意展现方式");
                dt.Columns.Add("移动出价比例");
                dt.Columns.Add("设备类型");
                dt.Columns.Add("推广时段");
                dt.Columns.Add("推广地域");
                dt.Columns.Add("搜索意图(360)");
                dt.Columns.Add("计划拓展字段(360)");
                dt.Columns.Add("营销目标类型");
                dt.Columns.Add("投放广告类型");
                dt.Columns.Add("分时段出价(360)");
                dt.Columns.Add("出价系数(360)");
                dt.Columns.Add("移动优质流量时段投放(360)");
                dt.Columns.Add("溢价系数(360)");
                // A column added with an empty name gets a default name from the DataTable and is
                // never written, so it stays blank in every row.
                dt.Columns.Add("");
                dt.Columns.Add("执行结果");
                dt.Columns.Add("详细信息");
                if (!isIdStyle)
                {
                    dt.Columns.Add("计划ID");
                }
                ++num;
            }
            dw = dt.NewRow(); 
            string type1 = "";
            string type2 = "";
            if (this.ismultiAccount)
            {
                dw["媒体"] = this.GetMediaName(plan.MediaID);
                dw["账户"] = plan.AccName;
            }
            if (isIdStyle)
            {
                dw["计划ID"] = "id-" + plan.ID;
            }
            dw["计划"] = plan.Name;
            dw["每日预算"] = plan.Budget;
            dw["计划状态"] = plan.Pause;
            dw["创意展现方式"] = plan.ShowProbStr;
            dw["移动出价比例"] = plan.PriceRatioStr;
            dw["推广时段"] = plan.Schedule;
            dw["推广地域"] = plan.RegionTarget;
            dw["设备类型"] = GetDeviceDes(plan.Device);
            dw["搜索意图(360)"] = GetDes2(plan.SearchIntention);
            dw["计划拓展字段(360)"] = GetDes2(plan.Biyi);
            // Marketing target and ad type are filled only for this one media type; other media
            // get empty strings.
            if (plan.MediaID == (int)MediaType.Baidu)
            {
                type1 = GetMarketingTarget(plan.MarketingTargetId);
                type2 = GetAdTypeDes(plan.AdType);
            }
            dw["营销目标类型"] = type1;
            dw["投放广告类型"] = type2;
            // These switch columns show a label only when the matching Specified flag is set, 1
            // meaning open and any other value closed; otherwise they are empty. The premium is
            // likewise shown only when its switch is specified.
            dw["分时段出价(360)"] = plan.HasServiceRatioSpecified ? (1 == plan.HasServiceRatio ? "开启" : "关闭") : "";
            dw["出价系数(360)"] = plan.PlanServiceRatio;
            dw["移动优质流量时段投放(360)"] = plan.MobilehqSwitchSpecified ? (1 == plan.Mobilehq_switch ? "开启" : "关闭") : "";
            dw["溢价系数(360)"] = plan.MobilehqSwitchSpecified ? plan.Mobilehq_premium.ToString() : "";
            dw["执行结果"] = info.OperateResult;
            dw["详细信息"] = info.OperateMsg;
            if (!isIdStyle)
            {
                dw["计划ID"] = "id-" + plan.ID;
            }
            dt.Rows.Add(dw);
        }

        /// <summary>
        /// Returns the display name for a known MediaType value and an empty string for any other
        /// id.
        /// </summary>
        private string GetMediaName(int mediaId)
        {
            string returnStr = "";
            if (mediaId == (int)MediaType.Baidu)
                returnStr = "百度";
            else if (mediaId == (int)MediaType.Google)
                returnStr = "谷歌";
            else if (mediaId == (int)MediaType.Sogou)
                returnStr = "搜狗";
            else if (mediaId == (int)MediaType.Qihoo)
                returnStr = "360";
            else if (mediaId == (int)MediaType.Shenma)
                returnStr = "神马";
            return returnStr;
        }

        /// <summary>
        /// Adds one unit row. In ID style the unit id takes the plan column's place near the front;
        /// otherwise the plan name comes first and the unit id is appended last.
        /// </summary>
        private void SaveUnitDataToDataTable(OperateInfo info, bool ismultiAccount, ref int num)
        {
            if (info == null)
                return;

            DataRow dw = null;

            UnitInfo unitInfo = info as UnitInfo;


            if (num == 0)
            {
                dt = new DataTable();
                if (ismultiAccount)
                {
                    dt.Columns.Add("媒体");
                    dt.Columns.Add("账户");
                }
                if (!isIdStyle)
                {
                    dt.Columns.Add("计划");
                }
                else {
                    dt.Columns.Add("单元ID");
                }
                dt.Columns.Add("单元");
                dt.Columns.Add("单元状态");
                dt.Columns.Add("最高出价");
                dt.Columns.Add("");
                dt.Columns.Add("执行结果");
                dt.Columns.Add("详细信息");
                if (!isIdStyle)
                {
                    dt.Columns.Add("单元ID");
                }
                ++num;
            }
            dw = dt.NewRow();
            if (this.ismultiAccount)
            {
                dw["媒体"] = this.GetMediaName(unitInfo.MediaID);
                dw["账户"] = unitInfo.AccName;
            }
            if (!isIdStyle)
            {
                dw["计划"] = unitInfo.PlanName;
            }
            else
            {
                dw["单元ID"] = "id-" + unitInfo.ID;
            }
            dw["单元"] = unitInfo.Name;
            dw["单元状态"] = unitInfo.Pause;
            dw["最高出价"] = unitInfo.MaxPrice;
            dw["执行结果"] = info.OperateResult;
            dw["详细信息"] = info.OperateMsg;
            if (!isIdStyle)
            {
                dw["单元ID"] = "id-" + unitInfo.ID;
            }
            dt.Rows.Add(dw);
        }

        /// <summary>
        /// Adds one keyword row. In ID style the keyword id replaces the plan and unit columns;
        /// otherwise it is appended last. The PC and mobile result messages come from OperateMsg
        /// and OperateMsg1 through Common.Function.TransKWResultMsg.
        /// </summary>
        private void SaveKeywordDataToDataTable(OperateInfo info, bool ismultiAccount, ref int num)
        {
            if (info == null)
                return;

            DataRow dw = null;

            KeyWordInfo keyword = info as KeyWordInfo;

            if (num == 0)
            {
                dt = new DataTable();
                if (ismultiAccount)
                {
                    dt.Columns.Add("媒体");
                    dt.Columns.Add("账户");
                }
                if (!isIdStyle)
                {
                    dt.Columns.Add("计划");
                    dt.Columns.Add("单元");
                }
                else {
                    dt.Columns.Add("关键词ID");
                }
                dt.Columns.Add("关键词");
                dt.Columns.Add("匹配方式");
                dt.Columns.Add("出价");
                dt.Columns.Add("原始URL-PC端");
                dt.Columns.Add("原始URL-移动端");
                dt.Columns.Add("标签(百度)");
                dt.Columns.Add("小程序url(百度)");
                dt.Columns.Add("关键词状态");
                dt.Columns.Add("deeplink(百度)");
                // These six unnamed columns get default names and are never written, so they stay
                // blank.
                dt.Columns.Add("");
                dt.Columns.Add("");
                dt.Columns.Add("");
                dt.Columns.Add("");
                dt.Columns.Add("");
                dt.Columns.Add("");
                dt.Columns.Add("执行结果");
                dt.Columns.Add("详细信息PC端");
                dt.Columns.Add("详细信息移动端");
                if (!isIdStyle)
                {
                    dt.Columns.Add("关键词ID");
                }
                ++num;
            }
            dw = dt.NewRow();
            if (this.ismultiAccount)
            {
                dw["媒体"] = this.GetMediaName(keyword.MediaID);
                dw["账户"] = keyword.AccName;
            }
            if (!isIdStyle)
            {
                dw["计划"] = keyword.PlanName;
                dw["单元"] = keyword.UnitName;
            }
            else
            {
                dw["关键词ID"] = "id-" + keyword.ID; ;
            }
            dw["关键词"] = keyword.Name;
            dw["匹配方式"] = keyword.MatchType;
            dw["出价"] = keyword.Price;
            dw["原始URL-PC端"] = keyword.RealURL;
            dw["原始URL-移动端"] = keyword.MobileURL;
            dw["标签(百度)"] = keyword.TabsShow;
            dw["小程序url(百度)"] = keyword.MiniProgramUrl;
            dw["关键词状态"] = keyword.Pause;
            dw["deeplink(百度)"] = keyword.DeepLink;
            dw["执行结果"] = info.OperateResult;
            dw["详细信息PC端"] = Common.Function.TransKWResultMsg(info.OperateMsg);
            dw["详细信息移动端"] = Common.Function.TransKWResultMsg(info.OperateMsg1);
            if (!isIdStyle)
            {
                dw["关键词ID"] = "id-" + keyword.ID; ;
            }
            dt.Rows.Add(dw);
        }

        /// <summary>
        /// Adds one bid-change row with no ID-style layout and no id column. The bid column takes
        /// Bid, while the last two columns hold OldPrice and Price.
        /// </summary>
        private void SaveKeywordBidDataToDataTable(OperateInfo info, bool ismultiAccount, ref int num)
        {
            if (info == null)
                return;

            DataRow dw = null;

            KeyWordInfo keyword = info as KeyWordInfo;
            if (num == 0)
            {
                dt = new DataTable();
                if (ismultiAccount)
                {
                    dt.Columns.Add("媒体");
                    dt.Columns.Add("账户");
                }
                dt.Columns.Add("计划");
                dt.Columns.Add("单元");
                dt.Columns.Add("关键词");
                dt.Columns.Add("匹配方式");
                dt.Columns.Add("出价");
                dt.Columns.Add("");
                dt.Columns.Add("执行结果");
                dt.Columns.Add("详细信息");

                dt.Columns.Add("原出价");
                dt.Columns.Add("现出价");
                ++num;
            }
            dw = dt.NewRow();
            if (this.ismultiAccount)
            {
                dw["媒体"] = this.GetMediaName(keyword.MediaID);
                dw["账户"] = keyword.AccName;
            }
            dw["计划"] = keyword.PlanName;
            dw["单元"] = keyword.UnitName;
            dw["关键词"] = keyword.Name;
            dw["匹配方式"] = keyword.MatchType;
            dw["出价"] = keyword.Bid;
            dw["执行结果"] = info.OperateResult;
            dw["详细信息"] = info.OperateMsg;

            dw["原出价"] = keyword.OldPrice;
            dw["现出价"] = keyword.Price;
            dt.Rows.Add(dw);
        }

        /// <summary>
        /// The isIdStyle parameter hides the field; saveDataToDataTable passes the field, so both
        /// agree. In ID style the creative id replaces the plan and unit columns; otherwise it is
        /// appended last. The result message goes through Common.Function.TransCrtResultMsg.
        /// </summary>
        private void SaveCreativeDataToDataTable(OperateInfo info, bool ismultiAccount, bool isIdStyle, ref int num)
        {
            if (info == null)
                return;

            DataRow dw = null;

            CreativeInfo creative = info as CreativeInfo;

            if (num == 0)
            {
                dt = new DataTable();
                if (ismultiAccount)
                {
                    dt.Columns.Add("媒体");
                    dt.Columns.Add("账户");
                }
                if (isIdStyle)
                {
                    dt.Columns.Add("创意ID");
                }
                else 
                {
                    dt.Columns.Add("计划");
                    dt.Columns.Add("单元");
                }
                dt.Columns.Add("创意标题");
                dt.Columns.Add("创意描述第一行");
                dt.Columns.Add("创意描述第二行");
                dt.Columns.Add("访问URL-PC端");
                dt.Columns.Add("显示URL-PC端");
                dt.Columns.Add("访问URL-移动端");
                dt.Columns.Add("显示URL-移动端");
                dt.Columns.Add("创意状态");
                dt.Columns.Add("设备偏好");
                dt.Columns.Add("deeplink(百度)");
                dt.Columns.Add("");
                dt.Columns.Add("执行结果");
                dt.Columns.Add("详细信息");
                if (!isIdStyle)
                {
                    dt.Columns.Add("创意ID");
                }
                ++num;
            }
            dw = dt.NewRow();
            if (ismultiAccount)
            {
                dw["媒体"] = this.GetMediaName(creative.MediaID);
                dw["账户"] = creative.AccName; ;
            }
            if (isIdStyle)
            {
                dw["创意ID"] = "id-" + creative.ID;
            }
            else 
            {
                dw["计划"] = creative.PlanName;
                dw["单元"] = creative.UnitName;
            }
            dw["创意标题"] = creative.Name;
            dw["创意描述第一行"] = creative.Description1;
            dw["创意描述第二行"] = creative.Description2;
            dw["访问URL-PC端"] = creative.DestinationUrl;
            dw["显示URL-PC端"] = creative.DisplayUrl;
            dw["访问URL-移动端"] = creative.MobileDestinationUrl;
            dw["显示URL-移动端"] = creative.MobileDisplayUrl;
            dw["创意状态"] = creative.Pause;
            dw["设备偏好"] = creative.DevicePreference;
            dw["deeplink(百度)"] = creative.DeepLink;
            dw["执行结果"] = info.OperateResult;
            dw["详细信息"] = Common.Function.TransCrtResultMsg(info.OperateMsg);
            if (!isIdStyle)
            {
                dw["创意ID"] = "id-" + creative.ID;
            }

            dt.Rows.Add(dw);
        }
        /// <summary>
        /// Adds one negative-word row with no id column. isTracking adds a unit column right after
        /// the plan column, and the unit cell is written only in that case.
        /// </summary>
        private void SaveNegativeDataToDataTable(OperateInfo info, bool ismultiAccount, bool isTracking, ref int num)
        {
            if (info == null)
                return;

            DataRow dw = null;

            NegativeInfo neg = info as NegativeInfo;

            if (num == 0)
            {
                dt = new DataTable();
                if (ismultiAccount)
                {
                    dt.Columns.Add("媒体");
                    dt.Columns.Add("账户");
                }
                dt.Columns.Add("计划");
                if (isTracking)
                {
                    dt.Columns.Add("单元");
                }
                dt.Columns.Add("否定词");
                dt.Columns.Add("否定词匹配方式");
                dt.Columns.Add("");
                dt.Columns.Add("执行结果");
                dt.Columns.Add("详细信息");
                ++num;
            }
            dw = dt.NewRow();
            if (ismultiAccount)
            {
                dw["媒体"] = this.GetMediaName(neg.MediaID);
                dw["账户"] = neg.AccName;
            }
            if (isTracking)
            {
                dw["单元"] = neg.UnitName;
            }
            dw["计划"] = neg.PlanName;
            dw["否定词"] = neg.NegativeWord;
            dw["否定词匹配方式"] = neg.NegativeWordMatchType;
            dw["执行结果"] = info.OperateResult;
            dw["详细信息"] = info.OperateMsg;
            dt.Rows.Add(dw);
        }

        /// <summary>
        /// Loads the focused batch's items into dt for viewing and returns OK with Export false.
        /// The history file is read again because the list read in initDataSource was dropped after
        /// binding.
        /// </summary>
        private void btnOK_ControlSelected(object sender)
        {
            if (_dtSource == null || _dtSource.Rows.Count == 0)
                this.Close();
            DataRow focusedRow = gridView1.GetFocusedDataRow();
            if (focusedRow == null)
                InfoBox.Show("未选择任何信息！");
            else
            {
                // The time goes through its string form and back before being compared with each
                // batch's DateTime by exact equality.
                selectedTime = DateTime.Parse(focusedRow["operateTime"].ToString());
                selectedData.Clear();
                // The file key is the part after the last underscore, without its extension:
                // "a_b_17.dat" gives "17", and a name with no underscore is used whole.
                string[] tempstr = focusedRow["fileName"].ToString().Split('_');
                operateHistory = new OperateHistory();
                operateHistory.ReadData(Path.GetFileNameWithoutExtension( tempstr[tempstr.Length-1]));
                if(operateHistory.BatchCollection!=null)
                {
                    foreach (BatchData batch in operateHistory.BatchCollection)
                    {
                        // Grain is compared as it stands here, case-sensitive, unlike in
                        // containsThisHistory; only the first matching batch is used.
                        if (batch.GrainType == this.Grain && batch.DateTime == selectedTime)
                        {
                            // The batch's stored account and layout flags replace the caller's, so
                            // the table columns match how that batch was recorded.
                            accName = batch.UserAccount;
                            ismultiAccount = batch.IsMultiAccount;
                            isIdStyle = batch.IsIDStyle;
                            isTracking = batch.IsTracking;
                            foreach (OperateInfo info in batch.OperInfoList)
                            {
                                selectedData.Add(info);
                            }
                            break;
                        }
                    }
                }
                // If no batch matched, selectedData is empty and dt keeps its earlier value.
                saveDataToDataTable();
                export = false;
                // Setting DialogResult closes a form shown with ShowDialog and hands OK to the
                // caller.
                DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// Same steps as btnOK_ControlSelected, but it sets Export to true so the caller can tell
        /// an export request from a view.
        /// </summary>
        private void btnExport_ControlSelected(object sender)
        {
            if (_dtSource == null || _dtSource.Rows.Count == 0)
                this.Close();
            DataRow focusedRow = gridView1.GetFocusedDataRow();
            if (focusedRow == null)
                InfoBox.Show("未选择任何信息！");
            else
            {
                selectedTime = DateTime.Parse(focusedRow["operateTime"].ToString());
                selectedData.Clear();
                string[] tempstr = focusedRow["fileName"].ToString().Split('_');
                operateHistory = new OperateHistory();
                operateHistory.ReadData(Path.GetFileNameWithoutExtension(tempstr[tempstr.Length - 1]));
                if (operateHistory.BatchCollection != null)
                {
                    foreach (BatchData batch in operateHistory.BatchCollection)
                    {
                        if (batch.GrainType == this.Grain && batch.DateTime == selectedTime)
                        {
                            accName = batch.UserAccount;
                            ismultiAccount = batch.IsMultiAccount;
                            isIdStyle = batch.IsIDStyle;
                            isTracking = batch.IsTracking;
                            foreach (OperateInfo info in batch.OperInfoList)
                            {
                                selectedData.Add(info);
                            }
                            break;
                        }
                    }
                }
                saveDataToDataTable();
                export = true;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
