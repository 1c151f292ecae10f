/*
 * Plain data holders for revenue and click level records. Numeric fields start at -1, strings at
 * null and dates at DateTime.MinValue. Three classes are marked [Serializable] for .NET
 * serialization. The other four are protobuf-net contracts, where each ProtoMember number is the
 * field's identity on the wire.
 */
using System;
using System.Collections.Generic;
using System.Web;
using FennoRix.Entity;
using ProtoBuf;

namespace CustomerReportWebServiceV4.entity
{
    [Serializable]
    public class NewRevDetailDef
    {
        /// <summary>
        /// Each of the four evtp slots is paired with the valtype slot of the same number.
        /// </summary>
        public Int32 eid = -1;
        public string ename = null;
        public string evtp1 = null;
        public string evtp2 = null;
        public string evtp3 = null;
        public string evtp4 = null;
        public String valtype1 = null;
        public String valtype2 = null;
        public String valtype3 = null;
        public String valtype4 = null;
    }

    [Serializable]
    public class RevLevelDataRes
    {
        public Int32 cid = -1;
        public DateTime startdiff = DateTime.MinValue;
        public DateTime enddiff = DateTime.MinValue;
        public string src3 = null;
        public string uname = null;
        public Int32 uid = -1;

        /// <summary>
        /// Starts null, not empty, so a reader must check it before iterating.
        /// </summary>
        public List<LevelRev> LevelRevList = null;
    }

    [Serializable]
    public class LevelRev
    {
        /// <summary>
        /// Starts null, not as an empty array.
        /// </summary>
        public Double[] rev = null;
        public Double orev = -1;

        public Int32 level = -1;
    }

    /// <summary>
    /// Groups a list of LevelClick records under one rkey.
    /// </summary>
    [ProtoContract]
    public class ClickLevelDataRes
    {
        /// <summary>
        /// IsRequired makes protobuf-net write a member even when it holds its default value.
        /// Renumbering any member breaks data already serialized with these numbers.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public string rkey = null;
        [ProtoMember(2, IsRequired = true)]
        public List<LevelClick> LevelClicklist = new List<LevelClick>() ;
    }

    /// <summary>
    /// Same layout as ClickLevelDataRes, but its list holds LevelClickV1.
    /// </summary>
    [ProtoContract]
    public class ClickLevelDataResV1
    {
        [ProtoMember(1, IsRequired = true)]
        public string rkey = null;
        [ProtoMember(2, IsRequired = true)]

        public List<LevelClickV1> LevelClicklist = new List<LevelClickV1>();
    }

    [ProtoContract]
    public class LevelClick
    {
        [ProtoMember(1, IsRequired = true)]
        public int accid = -1;

        [ProtoMember(2, IsRequired = true)]
        public int level = -1;

        [ProtoMember(3, IsRequired = true)]
        public string des1 = null;

        [ProtoMember(4, IsRequired = true)]
        public string des2 = null;

        [ProtoMember(5, IsRequired = true)]
        public string des3 = null;

        [ProtoMember(6, IsRequired = true)]
        public string media = null;

        [ProtoMember(7, IsRequired = true)]
        public string channel = null;

         [ProtoMember(8, IsRequired = true)]
        public Int32 matchtype = -1;

        [ProtoMember(9, IsRequired = true)]
        public DateTime indatetime = DateTime.MinValue;

        [ProtoMember(10, IsRequired = true)]
        public string refurl = null;

        [ProtoMember(11, IsRequired = true)]
        public string ukey = null;

        [ProtoMember(12, IsRequired = true)]
        public string src3 = null;

        [ProtoMember(13, IsRequired = true)]
        public string seachword = null;

        /// <summary>
        /// Tag 14 is an Int32 here but a string in LevelClickV1.
        /// </summary>
        [ProtoMember(14, IsRequired = true)]
        public Int32 ideaid = -1;

        [ProtoMember(15, IsRequired = true)]
        public Int32 uid = -1;
        /// <summary>
        /// 优化组名称
        /// </summary>
        [ProtoMember(16, IsRequired = true)]
        public string uname = null;

        [ProtoMember(17, IsRequired = true)]
        public string accname = null;
    }

    /// <summary>
    /// Field for field, this matches LevelClick except for tag 14. That tag holds ideaid as a
    /// string starting empty, so data written by one class does not read cleanly into the other.
    /// </summary>
    [ProtoContract]
    public class LevelClickV1
    {
        [ProtoMember(1, IsRequired = true)]
        public int accid = -1;

        [ProtoMember(2, IsRequired = true)]
        public int level = -1;

        [ProtoMember(3, IsRequired = true)]
        public string des1 = null;

        [ProtoMember(4, IsRequired = true)]
        public string des2 = null;

        [ProtoMember(5, IsRequired = true)]
        public string des3 = null;

        [ProtoMember(6, IsRequired = true)]
        public string media = null;

        [ProtoMember(7, IsRequired = true)]
        public string channel = null;

        [ProtoMember(8, IsRequired = true)]
        public Int32 matchtype = -1;

        [ProtoMember(9, IsRequired = true)]
        public DateTime indatetime = DateTime.MinValue;

        [ProtoMember(10, IsRequired = true)]
        public string refurl = null;

        [ProtoMember(11, IsRequired = true)]
        public string ukey = null;

        [ProtoMember(12, IsRequired = true)]
        public string src3 = null;

        [ProtoMember(13, IsRequired = true)]
        public string seachword = null;

        [ProtoMember(14, IsRequired = true)]
        public string ideaid = string.Empty;

        [ProtoMember(15, IsRequired = true)]
        public Int32 uid = -1;
        /// <summary>
        /// 优化组名称
        /// </summary>
        [ProtoMember(16, IsRequired = true)]
        public string uname = null;

        [ProtoMember(17, IsRequired = true)]
        public string accname = null;
    }
}
