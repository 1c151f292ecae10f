/*
 * Holds one medium row as a plain serializable value object: get/set properties over private
 * fields, with no database access of its own.
 */
using System;

namespace FennoRix.Entity
{
    /// <summary>
    /// An advertising medium (AD_MEDIA.Media row).
    /// </summary>
    [Serializable]
    public class Media
    {
        /// <summary>
        /// Starts at -1 rather than 0 until a row or caller sets it.
        /// </summary>
        private int id = -1;
        private int mediaid;
        private string medianame;
        private DateTime createtime;
        private DateTime updatetime;

        public int Id { get { return id; } set { id = value; } }
        public int MediaId { get { return mediaid; } set { mediaid = value; } }
        public string MediaName { get { return medianame; } set { medianame = value; } }
        public DateTime CreateTime { get { return createtime; } set { createtime = value; } }
        public DateTime UpdateTime { get { return updatetime; } set { updatetime = value; } }

        public Media() { }

    }
}
