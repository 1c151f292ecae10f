using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A name with a value (and an additional value), e.g. a plan name with its pause state or a report column.
    /// </summary>
    public class NameValuePair
    {
        public object AddtionalValue { get; set; }
        public string Name { get; set; }
        public object Value { get; set; }
    }
}
