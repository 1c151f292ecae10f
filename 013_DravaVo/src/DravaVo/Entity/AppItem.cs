/*
 * Plain data holder for an application record: an integer id, a name, and creation and update
 * timestamps, each behind a get/set property with no validation.
 */
using System;
using DravaVo.Entity;

namespace DravaVo.Entity
{
public class AppItem {
        private int appId;
        private string appName;
        private DateTime creatTime;
        private DateTime upDateTime;
        public int AppId {
            get { return appId; }
            set { appId = value; }
        }
        public string AppName {
            get { return appName; }
            set { appName = value; }
        }
        public DateTime CreatTime {
            get { return creatTime; }
            set { creatTime = value; }
        }
        public DateTime UpDateTime {
            get { return upDateTime; }
            set { upDateTime = value; }
        }
}
}
