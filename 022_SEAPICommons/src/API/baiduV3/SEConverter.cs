// Copies folders and monitored words between Baidu's v3 FolderService objects and the SE objects
// of SEAPICommons (written from BaiduV3FolderService, its only caller). Null in gives null out.
using System;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using BaiduAPIV3.FolderServiceV3;

namespace SEAPICommons.API.baiduV3
{
    /// <summary>
    /// Stateless converter between the Baidu v3 FolderService types and the SE entity types. Each
    /// method allocates a new array of the input's length and a new object per element, copying
    /// fields one to one, so the result shares no array with the input.
    /// </summary>
    public class SEConverter
    {
        /// <summary>
        /// Only FolderId and FolderName are copied. An empty input gives an empty array. A null
        /// element inside the input throws NullReferenceException when its fields are read.
        /// </summary>
        public Folder[] Folder2BaiduGroup(SEFolder[] folders)
        {
            if (folders == null) return null;
            Folder[] result = new Folder[folders.Length];
            for (int i = 0; i < folders.Length; i++)
            {
                result[i] = new Folder();
                result[i].folderId = folders[i].FolderId;
                result[i].folderName = folders[i].FolderName;
            }
            return result;
        }

        /// <summary>
        /// Mirrors Folder2BaiduGroup over the same two fields, so a folder sent one way and back
        /// keeps its id and name.
        /// </summary>
        public SEFolder[] Folder2SEGroup(Folder[] folders)
        {
            if (folders == null) return null;
            SEFolder[] result = new SEFolder[folders.Length];
            for (int i = 0; i < folders.Length; i++)
            {
                result[i] = new SEFolder();
                result[i].FolderId = folders[i].folderId;
                result[i].FolderName = folders[i].folderName;
            }
            return result;
        }

        /// <summary>
        /// Copies MonitorId, FolderId, Id and Type unchanged. Type keeps its number as it stands,
        /// with no translation between numbering schemes.
        /// </summary>
        public Monitor[] Monitor2BaiduGroup(SEMonitor[] monitors)
        {
            if (monitors == null) return null;
            Monitor[] result = new Monitor[monitors.Length];
            for (int i = 0; i < monitors.Length; i++)
            {
                result[i] = new Monitor();
                result[i].monitorId = monitors[i].MonitorId;
                result[i].folderId = monitors[i].FolderId;
                result[i].id = monitors[i].Id;
                result[i].type = monitors[i].Type;
            }
            return result;
        }

        /// <summary>
        /// The reverse of Monitor2BaiduGroup over the same four fields. FolderMonitor2SEGroup
        /// reuses it for nested monitor lists.
        /// </summary>
        public SEMonitor[] Monitor2SEGroup(Monitor[] monitors)
        {
            if (monitors == null) return null;
            SEMonitor[] result = new SEMonitor[monitors.Length];
            for (int i = 0; i < monitors.Length; i++)
            {
                result[i] = new SEMonitor();
                result[i].MonitorId = monitors[i].monitorId;
                result[i].FolderId = monitors[i].folderId;
                result[i].Id = monitors[i].id;
                result[i].Type = monitors[i].type;
            }
            return result;
        }

        public SEFolderMonitor[] FolderMonitor2SEGroup(FolderMonitor[] folderMonitors)
        {
            if (folderMonitors == null) return null;
            SEFolderMonitor[] result = new SEFolderMonitor[folderMonitors.Length];
            for (int i = 0; i < folderMonitors.Length; i++)
            {
                result[i] = new SEFolderMonitor();
                result[i].FolderId = folderMonitors[i].folderId;
                // The nested array goes through Monitor2SEGroup, so a folder whose monitors are
                // null gets null Monitors rather than an empty array.
                result[i].Monitors = Monitor2SEGroup(folderMonitors[i].monitors);
            }
            return result;
        }

        /// <summary>
        /// Each KeywordMonitor becomes one SEKeywordMonitor at the same index, carrying only the
        /// keyword, monitor and folder ids.
        /// </summary>
        public SEKeywordMonitor[] KeywordMonitor2SEGroup(KeywordMonitor[] keywordMonitors)
        {
            if (keywordMonitors == null) return null;
            SEKeywordMonitor[] result = new SEKeywordMonitor[keywordMonitors.Length];
            for (int i = 0; i < keywordMonitors.Length; i++)
            {
                result[i] = new SEKeywordMonitor();
                result[i].KeywordId = keywordMonitors[i].keywordId;
                result[i].MonitorId = keywordMonitors[i].monitorId;
                result[i].FolderId = keywordMonitors[i].folderId;
            }
            return result;
        }
    }
}
