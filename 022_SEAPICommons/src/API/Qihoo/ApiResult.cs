/*
 * Base shape for the result classes here, holding a failures array that every derived result
 * inherits and that stays null until assigned.
 */
#region

using System;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class ApiResult
    {
        public Failure[] failures { get; set; }
    }
}
