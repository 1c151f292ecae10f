/*
 * Serializable data object naming one channel type, with an id, the type id, a display name and
 * two timestamps behind plain get/set properties.
 */
using System;

namespace FennoRix.Entity
{
    /// <summary>
    /// 渠道类型类
    /// </summary>
    [Serializable]
    public class ChannelType
    {
        private int id;
        private int channeltpyeid;
        private string channeltypename;
        private DateTime createtime;
        private DateTime updatetime;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// The property keeps the spelling ChannelTpyeId, matching its field; renaming either
        /// changes the member name callers and serializers see.
        /// </summary>
        public int ChannelTpyeId
        {
            get { return channeltpyeid; }
            set { channeltpyeid = value; }
        }

        public string ChannelTypeName
        {
            get { return channeltypename; }
            set { channeltypename = value; }
        }

        public DateTime CreateTime
        {
            get { return createtime; }
            set { createtime = value; }
        }

        public DateTime UpdateTime
        {
            get { return updatetime; }
            set { updatetime = value; }
        }

        /// <summary>
        /// Ids start at -1, the name at null and both timestamps at the current local time.
        /// </summary>
        public ChannelType()
        {
            this.id = -1;
            this.channeltpyeid = -1;
            this.channeltypename = null;
            this.createtime = DateTime.Now;
            this.updatetime = DateTime.Now;
        }
    }	 
}
