/*
 * Identifies scheduler objects such as job details, task configs, tasks and triggers. KeyTypeDef
 * holds the integer type codes; SchedKey pairs a type with a name, app id, group id, calendar id
 * and a KeyStr. GenSchedKey builds the KeyStr: a task gets a fresh GUID on each call, while other
 * types get an MD5 hash of type, name, app, group and calendar ids.
 */
using DravaVo.Util;

namespace DravaVo {
    public class KeyTypeDef {
        public const int UNKNOWN = -1;
        public const int JOB_DETAIL = 1;
        public const int TASK_CONF = 2;
        public const int TASK = 3;
        public const int TRIGGER = 4;
    }

    public class SchedKey {
        //KeyType: JobDetail=1, TaskConf=2, Task=3, Trigger=4
        private int keyType = SchedConst.INT_DEFAULT;
        //KeyStr
        private string keyStr = null;
        //Name
        private string name = null;
        //GroupId
        private int groupId;
        //AppId
        private int appId;
        //CalendarId
        private int cid = SchedConst.INT_DEFAULT;

        public int KeyType {
            get { return keyType; }
            set { keyType = value; }
        }

        public string KeyStr {
            get { return keyStr; }
            set { keyStr = value; }
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }

        public int GroupId {
            get { return groupId; }
            set { groupId = value; }
        }

        public int AppId {
            get { return appId; }
            set { appId = value; }
        }

        public int Cid {
            get { return cid; }
            set { cid = value; }
        }

        /// <summary>
        /// Leaves keyType and cid at SchedConst.INT_DEFAULT, strings null and app and group ids 0.
        /// </summary>
        public SchedKey() {
        }

        public SchedKey(int keyType, string keystr, string name, int appid, int groupid, int cid) {
            this.name = name;
            this.appId = appid;
            this.groupId = groupid;
            this.cid = cid;
            this.keyType = keyType;
            this.keyStr = keystr;
        }

        /// <summary>
        /// Calendar id defaults to 0 here, not to SchedConst.INT_DEFAULT as with the field and the
        /// empty constructor.
        /// </summary>
        public SchedKey(int keyType, string keystr, string name, int appid, int groupid)
            : this(keyType, keystr, name, appid, groupid, 0) {
        }

        public static SchedKey GenSchedKey(int keyType, string name, int appid, int groupid, int cid) {
            string hashstr = null;
            if (keyType == KeyTypeDef.TASK) {
                hashstr = SchedUtility.GetGUID();
            }
            else {
                // Example: type 2, name "a", app 5, group 7, cid 0 hashes the string "2_a_5_7_0".
                hashstr = SchedUtility.GetMd5Hash(keyType + "_" + name + "_" + appid + "_" + groupid + "_" + cid);
            }
            return new SchedKey(keyType, hashstr, name, appid, groupid, cid);
        }
        public static SchedKey GenSchedKey(int keyType, string name, int appid, int groupid) {
            return GenSchedKey(keyType, name, appid, groupid,0);
        }

        /// <summary>
        /// Puts cid second, an order unlike the hashed string, and appends KeyStr at the end.
        /// </summary>
        public override string ToString() {
            return "KEY=" + keyType + "_" + cid + "_" + name + "_" + appId + "_" + groupId + "_" + keyStr;
        }
    }
}
