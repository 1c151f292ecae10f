/*
 * Carries one negative keyword with the account, plan and unit names it sits under, its match
 * type, a unit-level flag and a media ID. It inherits the result, message and count fields of
 * OperateInfo, so the same object also reports how its import or change went. Text fields start as
 * empty strings rather than null, the flag starts false and MediaID starts at 0.
 */
namespace NorraTor.Entity
{
    /// <summary>
    /// 否定关键词信息
    /// </summary>
    public class NegativeInfo:OperateInfo
    {
        private string id = string.Empty;
        /// <summary>
        /// 否定关键词ID
        /// </summary>
        public string ID
        {
            set
            {
                this.id = value;
            }
            get
            {
                return this.id;
            }
        }

        private string accName = string.Empty;
        /// <summary>
        /// 账户名称
        /// </summary>
        public string AccName
        {
            set
            {
                this.accName = value;
            }
            get
            {
                return this.accName;
            }
        }

        private string planName = string.Empty;
        /// <summary>
        /// 计划名称
        /// </summary>
        public string PlanName
        {
            set
            {
                this.planName = value;
            }
            get
            {
                return this.planName;
            }
        }

        private string unitName = string.Empty;
        /// <summary>
        /// 单元名称
        /// </summary>
        public string UnitName
        {
            set
            {
                this.unitName = value;
            }
            get
            {
                return this.unitName;
            }
        }

        private string negativeWord = string.Empty;
        /// <summary>
        /// 否定关键词
        /// </summary>
        public string NegativeWord
        {
            set
            {
                this.negativeWord = value;
            }
            get
            {
                return this.negativeWord;
            }
        }

        /// <summary>
        /// The match type is text here, not the 0 to 3 integer used by AGDescription.MatchType, so
        /// converting between the two needs a mapping.
        /// </summary>
        private string negativeWordMatchType = string.Empty;
        /// <summary>
        /// 否定关键词匹配方式
        /// </summary>
        public string NegativeWordMatchType
        {
            set
            {
                this.negativeWordMatchType = value;
            }
            get
            {
                return this.negativeWordMatchType;
            }
        }

        /// <summary>
        /// False covers both a never-set flag and a cancelled one, so this field alone cannot tell
        /// those two cases apart.
        /// </summary>
        private bool isSetNegativeForUnit = false;
        /// <summary>
        /// 是否为设置否定词取反：true为设置过，false为没有或者取消
        /// </summary>
        public bool IsSetNegativeForUnit
        {
            get
            {
                return isSetNegativeForUnit;
            }
            set
            {
                isSetNegativeForUnit = value;
            }
        }

        //媒体ID
        private int mediaID = 0 ;
        /// <summary>
        /// 0 is not among the media codes listed elsewhere in these entities, so a zero MediaID
        /// means no media was assigned.
        /// </summary>
        public int MediaID
        {
            set
            {
                this.mediaID = value ;
            }
            get
            {
                return this.mediaID; 
            }
        }
    }
}
