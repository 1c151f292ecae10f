using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using NorraTor.Entity.TaskManager;
using NorraTor.Common;

namespace NorraTor.DataController.TaskManager
{
    /// <summary>
    /// 任务配置XML文件类
    /// </summary>
    public class TaskConfigWithXml
    {
        /// <summary>
        /// Shared document replaced by SaveAGTaskToXml and by both readers; GetXmlElementByID reads
        /// it, so the load must come before that lookup.
        /// </summary>
        private static XmlDocument taskXml = null;
        private static string downloadFileServerURL = "http://203.0.113.10:2093/DownLoad.aspx";
        /// <summary>
        /// 获取媒介名称
        /// </summary>
        /// <param name="mediaId"></param>
        /// <returns></returns>
        private static string GetMediaName(int mediaId)
        {
            // Unmatched ids keep this initial value because the switch has no default branch.
            string mediaName = "";

            // Mirror of GetMediaId: ids 1, 3 and 10 map to the same three strings GetMediaId
            // recognises, so the media attribute round-trips; for example, Mediaid 10 is written
            // as "360" and read back as 10.
            switch (mediaId)
            {
                case 1:
                    mediaName = "百度";
                    break;

                case 3:
                    mediaName = "搜狗";
                    break;

                case 10:
                    mediaName = "360";
                    break;
            }

            return mediaName;
        }
        /// <summary>
        /// 将AGTask任务信息保存到XML文件
        /// </summary>
        /// <param name="agTask"></param>
        /// <param name="fileName"></param>
        public static string SaveAGTaskToXml(AGTask agTask, string fileName)
        {
            // A null task or empty name writes nothing and hands back the argument unchanged,
            // which is not a full path like the normal return.
            if (agTask == null || string.IsNullOrEmpty(fileName))
                return fileName;

            if (!System.IO.Directory.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task"))
                System.IO.Directory.CreateDirectory(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task");

            if (!System.IO.Directory.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload"))
                System.IO.Directory.CreateDirectory(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload");

            if (!System.IO.File.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload\\" + fileName))
                System.IO.File.Delete(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload\\" + fileName);

            // fileName is appended as given, so it must be a bare name and not a path.
            string filePath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload\\" + fileName;

            // Replaces the shared document, discarding anything a previous call loaded.
            taskXml = new XmlDocument();

            #region 增加头信息

            XmlDeclaration xmldecl;
            // The declaration carries utf-8 encoding and standalone="yes".
            xmldecl = (XmlDeclaration)taskXml.CreateNode(XmlNodeType.XmlDeclaration, "xml", String.Empty);
            xmldecl.Standalone = "yes";
            xmldecl.Encoding = "utf-8";
            taskXml.AppendChild(xmldecl);

            #endregion 增加头信息

            // The root is created in namespace URI "Task", and the xmlns attribute matches it.
            // GetXmlElementByID("Task") later finds it by that namespace URI.
            XmlElement subElement = (XmlElement)taskXml.CreateNode(XmlNodeType.Element, "Task", "Task");
            subElement.SetAttribute("xmlns", "Task");
            subElement.SetAttribute("TaskName", agTask.TaskName);
            // Cid comes from the currently logged-in account, not from agTask, so a reader gets
            // the saving user's id.
            subElement.SetAttribute("Cid", UserInfoHelper.GetInstance().Account.UserCID.ToString());
            // bool.ToString gives "True" or "False", which bool.TryParse in GetAGReportFromXml
            // accepts.
            subElement.SetAttribute("Pause", agTask.Pause.ToString());
            subElement.SetAttribute("SendEmail", agTask.SendEmail.ToString());
            subElement.SetAttribute("EmailAddress", agTask.EmailAddress);
            taskXml.AppendChild(subElement);

            #region 生成每个任务范围的节点

            // With a null scope list, the saved file has a Task root with no Data children.
            if (agTask.TaskScope != null)
            {
                foreach (AGTaskScope taskTemp in agTask.TaskScope)
                {
                    XmlElement element = taskXml.CreateElement("Data");

                    // GrainName codes 1 to 5 stand for Account, Plan, Unit, Keyword and Idea, and
                    // GetAGReportFromXml's switch uses the same codes. Each level also writes the
                    // names of its parent levels, for example Unit writes Account, Plan and Unit.
                    // A grain outside these five still appends a Data element that has no
                    // attributes.
                    if (taskTemp.Grain == GrainLevel.Account)
                    {
                        element.SetAttribute("GrainName", "1");
                        element.SetAttribute("Account", taskTemp.AccName);
                        element.SetAttribute("media", GetMediaName(taskTemp.Mediaid));
                    }
                    else if (taskTemp.Grain == GrainLevel.Plan)
                    {
                        element.SetAttribute("GrainName", "2");
                        element.SetAttribute("Account", taskTemp.AccName);
                        element.SetAttribute("Plan", taskTemp.PlanName);
                        element.SetAttribute("media", GetMediaName(taskTemp.Mediaid));
                    }
                    else if (taskTemp.Grain == GrainLevel.Unit)
                    {
                        element.SetAttribute("GrainName", "3");
                        element.SetAttribute("Account", taskTemp.AccName);
                        element.SetAttribute("Plan", taskTemp.PlanName);
                        element.SetAttribute("Unit", taskTemp.UnitName);
                        element.SetAttribute("media", GetMediaName(taskTemp.Mediaid));
                    }
                    else if (taskTemp.Grain == GrainLevel.Keyword)
                    {
                        element.SetAttribute("GrainName", "4");
                        element.SetAttribute("Account", taskTemp.AccName);
                        element.SetAttribute("Plan", taskTemp.PlanName);
                        element.SetAttribute("Unit", taskTemp.UnitName);
                        element.SetAttribute("Keyword", taskTemp.Keyword);
                        element.SetAttribute("MatchType", taskTemp.MatchType);
                        element.SetAttribute("media", GetMediaName(taskTemp.Mediaid));
                    }
                    else if (taskTemp.Grain == GrainLevel.Idea)
                    {
                        // The Idea level writes no Keyword or MatchType; the reader's case 5 reads
                        // only the attributes written here.
                        element.SetAttribute("GrainName", "5");
                        element.SetAttribute("Account", taskTemp.AccName);
                        element.SetAttribute("Plan", taskTemp.PlanName);
                        element.SetAttribute("Unit", taskTemp.UnitName);
                        element.SetAttribute("IdeaID", taskTemp.IdeaId.ToString());
                        element.SetAttribute("Idea", taskTemp.IdeaTitle);
                        element.SetAttribute("Description1", taskTemp.Des1);
                        element.SetAttribute("Description2", taskTemp.Des2);
                        element.SetAttribute("DestinationUrl", taskTemp.Url);
                        element.SetAttribute("media", GetMediaName(taskTemp.Mediaid));
                    }

                    // Data elements are appended in the scope list's order, and the reader
                    // rebuilds the list in that order.
                    subElement.AppendChild(element);
                }
            }

            #endregion 生成每个任务范围的节点

            // Save writes the document to filePath, replacing any existing file of that name.
            taskXml.Save(filePath);

            return filePath;
        }

        #region 保存排名任务到XML
        /// <summary>
        /// 保存排名任务到XML
        /// </summary>
        /// <param name="rankMonitor"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string SaveRankMonitorToXml(GarraViaTask rankMonitor, string fileName)
        {
            // Same guard as SaveAGTaskToXml: invalid input returns the bare fileName and writes no
            // file.
            if (rankMonitor == null || string.IsNullOrEmpty(fileName))
                return fileName;
            if (!System.IO.Directory.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task"))
                System.IO.Directory.CreateDirectory(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task");
            if (!System.IO.Directory.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload"))
                System.IO.Directory.CreateDirectory(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload");
            if (!System.IO.File.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload\\" + fileName))
                System.IO.File.Delete(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload\\" + fileName);
            string filePath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload\\" + fileName;//任务保存路径
            int cid = rankMonitor.Cid;
            string competitorDomains = rankMonitor.CompetitorDomains;
            string emails = rankMonitor.EmailAddress;
            string ourDomain = rankMonitor.OurDomain;
            int pageCount = rankMonitor.PageCount;
            string[] se = rankMonitor.SE;
            string taskName = rankMonitor.TaskName;
            string userName = rankMonitor.UserName;
            // Only the Keyword text of each scope is written; its other fields are not saved.
            List<AGTaskScope> keyword = rankMonitor.TaskScope;
            //创建一个DOM结构对象
            XmlDocument doc = new XmlDocument();
            //添加XML文档头部声明，如<?xml version="1.0" encoding="UTF-8"
            XmlDeclaration xd = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            //添加到DOM结构中
            doc.AppendChild(xd);
            //创建根节点并添加到DOM结构中
            XmlElement root = doc.CreateElement("RankMonitor");
            // The root has no namespace, which lets GetGarraViaTaskFromXml find it with
            // SelectSingleNode("RankMonitor").
            doc.AppendChild(root);
            //将要插入的节点插入根节点
            XmlNode xnew = doc.SelectSingleNode("RankMonitor");
            //插入节点
            if (keyword != null)
            {
                // Each scope becomes a <keyword> element whose text is the keyword, appended in
                // list order.
                for (int i = 0; i < keyword.Count; i++)
                {
                    string key = keyword[i].Keyword;
                    // The variable root is reused for each child element, which is why the
                    // attributes below are set through doc.DocumentElement.
                    root = doc.CreateElement("keyword");//创建插入节点的名称
                    root.InnerText = key;//插入节点的值
                    xnew.AppendChild(root);
                }
            }
            //给根节点添加属性
            XmlElement rm = doc.DocumentElement;
            // These attribute names are the ones GetGarraViaTaskFromXml reads; every one except
            // device is read without a presence check.
            rm.SetAttribute("regionCode", rankMonitor.RegionCode.ToString());
            rm.SetAttribute("regionName", rankMonitor.RegionName);
            rm.SetAttribute("ourDomain", ourDomain);
            rm.SetAttribute("competitorDomains", competitorDomains);
            rm.SetAttribute("pageCount", pageCount.ToString());
            // Engines are stored as one comma-joined string that the reader splits back into an
            // array.
            rm.SetAttribute("se", getSE(se));
            rm.SetAttribute("emails", emails);
            rm.SetAttribute("taskName", taskName);
            rm.SetAttribute("userName", userName);
            // SendEmail.ToString gives "True" or "False", and the reader compares the lower-cased
            // value with "true".
            rm.SetAttribute("sendEmailYn", rankMonitor.SendEmail.ToString());
            // The reader treats device as optional, so files without it still load.
            rm.SetAttribute("device", rankMonitor.Device.ToString());

            // Any existing file at the path is removed before saving.
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            doc.Save(filePath);

            return filePath;
        }

        /// <summary>
        /// Joins the engine codes with commas. For example, {"1","3"} builds "1,3," and becomes
        /// "1,3" after the trailing comma is removed.
        /// </summary>
        private static string getSE(string[] seArray)
        {
            // A null array is stored as "1", so the reader gets an array holding only "1".
            if (seArray == null)
                return "1";
            string se = string.Empty;
            foreach (string s in seArray)
            {
                se += s + ",";
            }
            // The guard is needed for an empty array, where se is still empty and Remove(-1) would
            // throw.
            if (se.Length > 0)
            {
                se = se.Remove(se.Length - 1);
            }
            return se;
        }
        #endregion 保存排名任务到XML


        #region 读取排名任务
        /// <summary>
        /// 读取排名任务
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static GarraViaTask GetGarraViaTaskFromXml(string fileName)
        {
            // A missing file returns null instead of an empty task.
            if (!System.IO.File.Exists(fileName))
                return null;

            // Replaces the shared document with the loaded file.
            taskXml = new XmlDocument();
            taskXml.Load(fileName);

            // Every attribute below except device is read directly. A missing one makes
            // Attributes[name] null, and .Value then throws, which leaves the file undeleted.
            XmlNode node = taskXml.SelectSingleNode("RankMonitor");
            GarraViaTask rankmonitor = new GarraViaTask();
            int pageCountInt = 0;
            // A non-numeric pageCount leaves 0 instead of throwing.
            int.TryParse(node.Attributes["pageCount"].Value, out pageCountInt);
            rankmonitor.PageCount = pageCountInt;
            // The task type is always Rank for files read here, whatever the file contains.
            rankmonitor.TaskType = AGTask.groupid.Rank;
            rankmonitor.OurDomain = node.Attributes["ourDomain"].Value.Trim();
            rankmonitor.CompetitorDomains = node.Attributes["competitorDomains"].Value.Trim();
            // "1,3" becomes {"1","3"}; an empty attribute gives a one-element array holding an
            // empty string.
            rankmonitor.SE = node.Attributes["se"].Value.Trim().Split(',');
            // Unlike pageCount, a non-numeric regionCode makes Convert.ToInt32 throw a
            // FormatException.
            rankmonitor.RegionCode = Convert.ToInt32(node.Attributes["regionCode"].Value.Trim());
            rankmonitor.RegionName = node.Attributes["regionName"].Value;
            rankmonitor.TaskName = node.Attributes["taskName"].Value.Trim();
            rankmonitor.UserName = node.Attributes["userName"].Value.Trim();
            rankmonitor.EmailAddress = node.Attributes["emails"].Value.Trim();
            // The scan over the attributes makes device optional; when it is absent, Device keeps
            // its default.
            foreach (XmlAttribute attr in node.Attributes)
            {
                if (attr.Name == "device")
                {
                    rankmonitor.Device = Convert.ToInt32(node.Attributes["device"].Value.Trim());
                    break;
                }
            }
            // The writer's "True" lower-cases to "true"; any other value, or an empty one, gives
            // false.
            string sendEmailYn = node.Attributes["sendEmailYn"].Value.Trim();
            if (!string.IsNullOrEmpty(sendEmailYn))
            {
                if (sendEmailYn.ToLower() == "true")
                    rankmonitor.SendEmail = true;
                else
                    rankmonitor.SendEmail = false;
            }
            else
            {
                rankmonitor.SendEmail = false;
            }

            List<AGTaskScope> taskList = new List<AGTaskScope>();
            XmlNodeList nodeList = node.ChildNodes;

            AGTaskScope keywordItem = null;
            // Only children named "keyword", in any letter case, become scopes; all of them get
            // Grain Keyword and carry just the trimmed text.
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode kNode = nodeList[i];
                if (kNode.Name.ToLower() == "keyword")
                {
                    keywordItem = new AGTaskScope();
                    keywordItem.Grain = GrainLevel.Keyword;
                    keywordItem.Keyword = kNode.InnerText.Trim();
                    taskList.Add(keywordItem);
                }
            }

            // The file is deleted only after every field has been read; an exception earlier
            // leaves it on disk.
            System.IO.File.Delete(fileName);
            rankmonitor.TaskScope = taskList;
            return rankmonitor;
        }
        #endregion 读取排名任务

        #region 读取数据任务
        /// <summary>
        /// 读取数据任务
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static AGTask GetAGReportFromXml(string fileName)
        {
            // A missing file returns null.
            if (!System.IO.File.Exists(fileName))
                return null;

            AGTask taskTable = new AGTask();
            // The file must be loaded into the shared document before GetXmlElementByID searches
            // it.
            taskXml = new XmlDocument();
            taskXml.Load(fileName);

            // When no element has namespace "Task", the method returns an AGTask with default
            // values and still deletes the file.
            XmlElement element = GetXmlElementByID("Task");
            if (element != null)
            {
                int cid = -1;
                bool isPause = false;
                bool isSendMail = false;

                // TryParse writes 0 on failure, so a bad Cid ends as 0, not the -1 set above.
                int.TryParse(element.Attributes["Cid"].Value, out cid);
                taskTable.Cid = cid;
                taskTable.TaskName = element.Attributes["TaskName"].Value;
                bool.TryParse(element.Attributes["Pause"].Value, out isPause);
                taskTable.Pause = isPause;
                // The task type follows the Pause flag: true selects PauseMediaReport, false
                // selects MediaReport.
                taskTable.TaskType = isPause ? AGTask.groupid.PauseMediaReport : AGTask.groupid.MediaReport;
                bool.TryParse(element.Attributes["SendEmail"].Value, out isSendMail);
                taskTable.SendEmail = isSendMail;
                taskTable.EmailAddress = element.Attributes["EmailAddress"].Value;

                // TaskScope is set only when the root has child nodes; otherwise it keeps AGTask's
                // default.
                XmlNodeList taskNodeList = element.ChildNodes;
                if (taskNodeList != null && taskNodeList.Count > 0)
                {
                    // grainLevel lives outside the loop. A Data element without GrainName reuses
                    // the previous element's level, or 0 for the first one, and 0 matches no case.
                    long ideaId = -1;
                    int grainLevel = 0;
                    List<AGTaskScope> list = new List<AGTaskScope>();
                    for (int i = 0; i < element.ChildNodes.Count; i++)
                    {
                        XmlNode node = element.ChildNodes[i];

                        // The element name is compared case-insensitively, and non-Data children
                        // are skipped.
                        if (node.Name.ToUpper() == ("Data").ToUpper())
                        {
                            AGTaskScope task = new AGTaskScope();

                            // Account, media and GrainName are checked with HasAttribute; the
                            // level-specific attributes in the switch are not checked.
                            if (((XmlElement)node).HasAttribute("GrainName"))
                            {
                                int.TryParse(node.Attributes["GrainName"].Value, out grainLevel);
                            }

                            if (((XmlElement)node).HasAttribute("Account"))
                            {
                                task.AccName = node.Attributes["Account"].Value;
                            }

                            if (((XmlElement)node).HasAttribute("media"))
                            {
                                // An unknown media name gives -1 from GetMediaId.
                                task.Mediaid = GetMediaId(node.Attributes["media"].Value);
                            }

                            // The codes mirror SaveAGTaskToXml. A missing Plan, Unit or other
                            // level attribute makes .Value throw.
                            switch (grainLevel)
                            {
                                case 1:
                                    task.Grain = GrainLevel.Account;
                                    break;

                                case 2:
                                    task.Grain = GrainLevel.Plan;
                                    task.PlanName = node.Attributes["Plan"].Value;
                                    break;

                                case 3:
                                    task.Grain = GrainLevel.Unit;
                                    task.PlanName = node.Attributes["Plan"].Value;
                                    task.UnitName = node.Attributes["Unit"].Value;
                                    break;

                                case 4:
                                    task.Grain = GrainLevel.Keyword;
                                    task.PlanName = node.Attributes["Plan"].Value;
                                    task.UnitName = node.Attributes["Unit"].Value;
                                    task.Keyword = node.Attributes["Keyword"].Value;
                                    task.MatchType = node.Attributes["MatchType"].Value;
                                    break;

                                case 5:
                                    task.Grain = GrainLevel.Idea;
                                    // A non-numeric IdeaID parses to 0; TryParse overwrites ideaId
                                    // on every call, so no value carries over from an earlier
                                    // element.
                                    long.TryParse(node.Attributes["IdeaID"].Value, out ideaId);
                                    task.IdeaId = ideaId;
                                    task.PlanName = node.Attributes["Plan"].Value;
                                    task.UnitName = node.Attributes["Unit"].Value;
                                    task.IdeaTitle = node.Attributes["Idea"].Value;
                                    task.Des1 = node.Attributes["Description1"].Value;
                                    task.Des2 = node.Attributes["Description2"].Value;
                                    task.Url = node.Attributes["DestinationUrl"].Value;
                                    break;
                            }

                            // A scope is added even when its level matched no case, leaving Grain
                            // at its default.
                            list.Add(task);
                        }
                    }

                    taskTable.TaskScope = list;
                }
            }

            // The file is removed after a successful read, including when no Task element was
            // found.
            System.IO.File.Delete(fileName);
            return taskTable;
        }

        /// <summary>
        /// 获取XML结点
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private static XmlElement GetXmlElementByID(string ID)
        {
            // The "*" wildcard with a namespace URI matches elements of any name in that
            // namespace, so ID is a namespace URI, not an id attribute. The search runs over
            // whatever taskXml currently holds.
            XmlNodeList nodesList = taskXml.GetElementsByTagName("*", ID);

            if (nodesList != null && nodesList.Count > 0)
            {
                // Only the first match in document order is returned.
                if (nodesList[0].NodeType == XmlNodeType.Element)
                    return nodesList[0] as XmlElement;
            }

            return null;
        }
        /// <summary>
        /// 获取媒介Id
        /// </summary>
        /// <param name="medianame"></param>
        /// <returns></returns>
        private static int GetMediaId(string medianame)
        {
            // Names are matched exactly and are case-sensitive; any other name gives -1.
            int media = -1;
            switch (medianame)
            {
                case "百度":
                    media = 1;
                    break;

                case "搜狗":
                    media = 3;
                    break;

                case "360":
                    media = 10;
                    break;
            }

            return media;
        }

        #endregion 读取数据任务
    }
}
