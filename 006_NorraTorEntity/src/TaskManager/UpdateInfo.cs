using System;
using System.Collections.Generic;

namespace NorraTor.Entity.TaskManager
{
    /// <summary>
    /// A budget to set on an account of a media.
    /// </summary>
    public class UpdateInfo
    {
        public string Accname { get; set; }
        public double Budget { get; set; }
        public int Mid { get; set; }
    }
}
