using System;

namespace NorraTor.Entity
{
    /// <summary>
    /// Channel lookup row linking a channel ID to its media and channel type, the same codes
    /// TalneVan uses.
    /// </summary>
    public class AGChannel
    {
        public AGChannel()
        { }

        /// <summary>
        /// Auto-increment row key, not the channel ID used in account rules.
        /// </summary>
        private int idField;

        /// <summary>
        /// 自增ID
        /// ID		
        /// </summary>
        public int Id
        {
            set { idField = value; }
            get { return idField; }
        }

        private int channelIdField;

        /// <summary>
        /// 处理目标类型ID
        /// (搜索1, 展现2, 泛搜索3)
        /// </summary>
        public int ChannelId
        {
            set { channelIdField = value; }
            get { return channelIdField; }
        }

        private int mediaIdField;

        /// <summary>
        /// 媒体ID
        /// (百度为1，谷歌为2，搜狗为3，淘宝为4，诺亚为15，腾讯为5，360为10，网盟为12，奇虎预留为14，当搜索推广平台没有提供媒体ID的时候使用这个)
        /// </summary>
        public int MediaId
        {
            set { mediaIdField = value; }
            get { return mediaIdField; }
        }

        private string channelNameField;
        /// <summary>
        /// 处理目标类型名称(搜索, 展现, 泛搜索)
        /// </summary>
        public string ChannelName
        {
            get
            {
                return this.channelNameField;
            }
            set
            {
                this.channelNameField = value;
            }
        }

        /// <summary>
        /// Type 1 is search and 3 is union, the values TalneVan checks in IsSEAccount and
        /// IsUnionAccount.
        /// </summary>
        private int channelTypeIdField;
        /// <summary>
        /// 媒介类型
        /// (搜索:1,门户:2, 网盟:3)
        /// </summary>
        public int ChannelTypeId
        {
            get
            {
                return this.channelTypeIdField;
            }
            set
            {
                this.channelTypeIdField = value;
            }
        }

        private DateTime createTimeField;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get
            {
                return this.createTimeField;
            }
            set
            {
                this.createTimeField = value;
            }
        }

        private DateTime updateTimeField;
        /// <summary>
        /// 数据更新时间
        /// </summary>
        public DateTime UpdateTime
        {
            get
            {
                return this.updateTimeField;
            }
            set
            {
                this.updateTimeField = value;
            }
        }
    }
}
