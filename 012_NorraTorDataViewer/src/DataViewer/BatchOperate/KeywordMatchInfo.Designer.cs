namespace NorraTor.DataViewer.DataViewer.BatchOperate {
    internal class KeywordMatchInfo {
        /// <summary>
        /// keywords未匹配上的计划
        /// </summary>
        public System.Collections.Generic.List<SEAPICommons.common.SEKeyword> Keywords_planUnmatched {
            get;
            set;
        } = null;

        /// <summary>
        /// keywords匹配上的计划
        /// </summary>
        public System.Collections.Generic.List<SEAPICommons.common.SEKeyword> Keywords_planMatched {
            get;
            set;
        } = null;

        /// <summary>
        /// keywords未匹配上的组
        /// </summary>
        public System.Collections.Generic.List<SEAPICommons.common.SEKeyword> Keywords_unitUnmatched {
            get;
            set;
        } = null;

        /// <summary>
        /// keywords匹配上的组
        /// </summary>
        public System.Collections.Generic.List<SEAPICommons.common.SEKeyword> Keywords_unitMatched {
            get;
            set;
        } = null;

        /// <summary>
        /// keywords未匹配上的
        /// </summary>
        public System.Collections.Generic.List<SEAPICommons.common.SEKeyword> Keywords_unmatched {
            get;
            set;
        } = null;

        /// <summary>
        /// keywords匹配上的
        /// </summary>
        public System.Collections.Generic.List<SEAPICommons.common.SEKeyword> Keywords_matched {
            get;
            set;
        } = null;

        /// <summary>
        /// 受忽略的词
        /// </summary>
        public System.Collections.Generic.List<SEAPICommons.common.SEKeyword> IgnoredList {
            get;
            set;
        } = null;
    }
}
