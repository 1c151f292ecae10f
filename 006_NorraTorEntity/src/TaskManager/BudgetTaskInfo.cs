using System;
using System.Collections.Generic;

namespace NorraTor.Entity.TaskManager
{
    /// <summary>
    /// A budget task of a customer: the budgets to set and who is told.
    /// </summary>
    public class BudgetTaskInfo
    {
        public int Cid { get; set; }
        public string[] Emails { get; set; }
        public UpdateInfo[] Updateinfos { get; set; }
    }
}
