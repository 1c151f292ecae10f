/*
 * Serializable data object for one advertising channel, linking a channel id to a media id and a
 * channel type id, with plain get/set properties and no checks.
 */
using System;

namespace FennoRix.Entity
{
    /// <summary>
    /// 推广渠道类
    /// </summary>
    [Serializable]
    public class Channel
    {
        private int id;
        private int channelid;
        private int mediaid;
        private string channelname;
        private int channeltypeid;
        private DateTime createtime;
        private DateTime updatetime;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int ChannelId
        {
            get { return channelid; }
            set { channelid = value; }
        }

        public int MediaId
        {
            get { return mediaid; }
            set { mediaid = value; }
        }

        public string ChannelName
        {
            get { return channelname; }
            set { channelname = value; }
        }

        public int ChannelTypeId
        {
            get { return channeltypeid; }
            set { channeltypeid = value; }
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
        /// Ids start at -1 and the name at null, but unlike Account the two timestamps start at the
        /// current local time; DateTime.Now is read twice, so createtime and updatetime can differ
        /// by a small amount.
        /// </summary>
        public Channel()
        {
            this.id = -1;
            this.channelid = -1;
            this.mediaid = -1;
            this.channelname = null;
            this.channeltypeid = -1;
            this.createtime = DateTime.Now;
            this.updatetime = DateTime.Now;
        }
    }
}
