/*
 * Holds a lookup row naming a media source: its own row Id, the MediaId code shared with the other
 * entities, its display name, and create and update times. Each property is a full get/set over a
 * backing field, so the object is a plain carrier whose unset values are 0, null and
 * DateTime.MinValue.
 */
using System;

namespace NorraTor.Entity
{
    public class AGMedia
    {
        public AGMedia()
        {     
        }

        private int idField;
        /// <summary>
        /// 自增ID
        /// Id
        /// </summary>
        public int Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <summary>
        /// Other entities in this document store this code, not Id, so a lookup from them matches
        /// on MediaId.
        /// </summary>
        private int mediaIdField;
        /// <summary>
        /// 媒体ID
        /// (百度为1，谷歌为2，搜狗为3，淘宝为4，诺亚为15，腾讯为5，360为10，网盟为12，奇虎预留为14，当搜索推广平台没有提供媒体ID的时候使用这个)
        /// </summary>
        public int MediaId
        {
            get
            {
                return this.mediaIdField;
            }
            set
            {
                this.mediaIdField = value;
            }
        }

        private string meidaNameField;
        /// <summary>
        ///媒体名称
        /// </summary>
        public string MeidaName
        {
            get
            {
                return this.meidaNameField;
            }
            set
            {
                this.meidaNameField = value;
            }
        }

        /// <summary>
        /// Both times read DateTime.MinValue until set, and nothing here fills them in.
        /// </summary>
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
