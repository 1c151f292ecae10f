/*
 * Plain data record for a group with an app id, a name, an integer status and creation and update
 * times. Its properties read and write the backing fields directly, with no checks; the dates have
 * no initializer, so they start at DateTime.MinValue.
 */
using System;

namespace DravaVo.Entity
{
    public class GroupItem
    {
        private int groupId;
        private int appId;
        private string groupName;
        private int status;
        private DateTime creatTime;
        private DateTime upDateTime;

        public int GroupId { get => groupId; set => groupId = value; }
        public int AppId { get => appId; set => appId = value; }
        public string GroupName { get => groupName; set => groupName = value; }
        public int Status { get => status; set => status = value; }
        public DateTime CreatTime { get => creatTime; set => creatTime = value; }
        public DateTime UpDateTime { get => upDateTime; set => upDateTime = value; }
    }
}
