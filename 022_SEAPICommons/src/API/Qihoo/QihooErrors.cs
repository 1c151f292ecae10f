/*
 * Declares serializable types for a failures list: ApiResult holds Failure entries, each with a
 * code, message and optional description that ToString joins with tabs.
 */
using System;
using Newtonsoft.Json;

namespace SEAPICommons.API.qihoo
{
    [Serializable]
    class ApiResult
    {
        public Failure[] failures { get; set; }
    }

    [Serializable]
    class Failure
    {
        public int code { get; set; }
        public string message { get; set; }
        public string description { get; set; }

        public override string ToString()
        {
            return "code:" + code + "\tmessage:" + message + "\t" + (string.IsNullOrEmpty(description) ? string.Empty : "description" + description);
        }
    }
}
