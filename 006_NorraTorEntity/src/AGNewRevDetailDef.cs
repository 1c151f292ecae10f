/*
 * Defines one event for the new attribution detail: a numeric ID, a name, four event-type slots
 * and four value-type slots. The slots are numbered fields rather than collections, so they are
 * read by position. Nothing here ties an Evtp slot to the ValType slot with the same number, and
 * every text field starts as null.
 */
namespace NorraTor.Entity
{
    /// <summary>
    /// 新归因明细定义实体
    /// </summary>
    public class AGNewRevDetailDef
    {
        #region 属性定义
        /// <summary>
        /// Eid is the only numeric field. An unset Eid reads 0, while unset text fields read null.
        /// </summary>
        private int eid;
        /// <summary>
        /// 事件ID
        /// </summary>
        public int Eid 
        { 
            set { this.eid = value; }
            get { return this.eid; }
        }

        private string ename;
        /// <summary>
        /// 事件名
        /// </summary>
        public string Ename 
        {
            set { this.ename = value; }
            get { return this.ename; }
        }

        /// <summary>
        /// Evtp1 to Evtp4 carry the same description, so their meaning comes from position alone.
        /// Any of them may be left null.
        /// </summary>
        private string evtp1;
        /// <summary>
        /// 事件类型,页面
        /// </summary>
        public string Evtp1 
        {
            set { this.evtp1 = value; }
            get { return this.evtp1; }
        }

         private string evtp2;
        /// <summary>
        /// 事件类型,页面
        /// </summary>
        public string Evtp2 
        {
            set { this.evtp2 = value; }
            get { return this.evtp2; }
        }

        private string evtp3;
        /// <summary>
        /// 事件类型,页面
        /// </summary>
        public string Evtp3 
        {
            set { this.evtp3 = value; }
            get { return this.evtp3; }
        }

        private string evtp4;
        /// <summary>
        /// 事件类型,页面
        /// </summary>
        public string Evtp4 
        {
            set { this.evtp4 = value; }
            get { return this.evtp4; }
        }

        /// <summary>
        /// ValType1 to ValType4 are plain strings, and no set of allowed value types is defined or
        /// checked here.
        /// </summary>
        private string valtype1;
        /// <summary>
        /// 事件值类型
        /// </summary>
        public string ValType1 
        {
            set { this.valtype1 = value; }
            get { return this.valtype1; }
        }

        private string valtype2;
        /// <summary>
        /// 事件值类型
        /// </summary>
        public string ValType2 
        {
            set { this.valtype2 = value; }
            get { return this.valtype2; }
        }

        private string valtype3;
        /// <summary>
        /// 事件值类型
        /// </summary>
        public string ValType3 
        {
            set { this.valtype3 = value; }
            get { return this.valtype3; }
        }

        private string valtype4;
        /// <summary>
        /// 事件值类型
        /// </summary>
        public string ValType4 
        {
            set { this.valtype4 = value; }
            get { return this.valtype4; }
        }
        #endregion
    }
}
