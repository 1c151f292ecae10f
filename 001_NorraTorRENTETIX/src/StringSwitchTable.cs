/*
 * Holds one shared static string-to-integer dictionary, which stays null until assigned.
 */
using System.Collections.Generic;

namespace NorraTor.RENTETIX
{
    internal class StringSwitchTable
    {
        internal static Dictionary<string, int> Map;
    }
}
