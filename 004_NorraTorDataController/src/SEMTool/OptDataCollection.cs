using System.Collections.Generic;

namespace NorraTor.DataController.SEMTool
{
    /// <summary>One row that the optimisation-group page adds to or removes from a group.</summary>
    public class OptData
    {
        /// <summary>The group's id.</summary>
        public int Uid { get; set; }
        /// <summary>The grid row the data came from (1-based).</summary>
        public int LineNo { get; set; }
        /// <summary>The row's cells, in the grid's column order.</summary>
        public List<string> ListK { get; set; }
        /// <summary>The row's unique key (account, plan, unit and keyword/creative).</summary>
        public string Ukey { get; set; }
        /// <summary>"成功", "失败" or "错误" once the row has been sent.</summary>
        public string OpResult { get; set; }
        public string ResultDetail { get; set; }
    }

    /// <summary>The rows of one run of the optimisation-group page.</summary>
    public class OptDataCollection : List<OptData>
    {
    }
}
