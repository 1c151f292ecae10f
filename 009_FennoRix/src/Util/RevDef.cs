namespace FennoRix.Util
{
    /// <summary>
    /// A revenue item (AGUsers.RevConfig row of type 2): index, event, name and formula.
    /// </summary>
    public class RevDef
    {
        public int revIndex;
        public int eid;
        public string name;
        public string cal;
        public string evtName;
        public string valtype;
        public int type;
        public string pname;
    }

    /// <summary>
    /// An event parameter (AGUsers.RevConfig row of type 1).
    /// </summary>
    public class RevDetailDef
    {
        public int paramIndex;
        public string pname;
        public int eid;
        public string valtype;
        public int type;
        public string name;
        public string evtName;
    }

    /// <summary>
    /// A revenue item with the event parameter that its formula sums.
    /// </summary>
    public class RevItem
    {
        public string cal;
        public string revItemParm;
        public int eid;
        public string revItemName;
        public string evtName;
        public string parmName;
        public string parm;
    }
}
