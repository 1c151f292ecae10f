/*
 * Describes one failure with a numeric code, a message and an optional description, and turns it
 * into one tab-separated line for display.
 */
#region

using System;

#endregion

namespace SEAPICommons.API.Qihoo
{
    [Serializable]
    internal class Failure
    {
        public int code { get; set; }
        public string message { get; set; }
        public string description { get; set; }

        public override string ToString()
        {
            // For example, code 5, message "bad" and an empty description give
            // "code:5\tmessage:bad\t"; the description text is appended only when it is non-empty.
            return "code:" + code + "\tmessage:" + message + "\t" +
                   (string.IsNullOrEmpty(description) ? string.Empty : "description" + description);
        }
    }
}
