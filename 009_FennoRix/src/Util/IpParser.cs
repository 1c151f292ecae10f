/*
 * Turns a dotted IPv4 string into a 32-bit number and scans the cached ranges for the first one
 * that contains it. The range list is read once, on the first lookup that reaches the scan, under
 * a lock, and kept for the life of the process. Later edits to the file or setting are not seen. A
 * non-IPv4 input returns before the file is touched.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;

namespace FennoRix
{
    /// <summary>
    /// Resolves a visitor IPv4 address to three region ids (country, province, city) from the IP
    /// range file named by the appSetting "IpRegionFile": one range a line,
    /// "startIP,endIP,region1,region2,region3". Addresses outside every range, and every address
    /// when no file is set, resolve to 0, 0, 0.
    /// </summary>
    public static class IpParser
    {
        private static List<long[]> ranges;
        private static readonly object sync = new object();

        public static void GetRegionID(string ip, out int region1, out int region2, out int region3)
        {
            // The outputs are set first so that every early return leaves them at 0.
            region1 = 0;
            region2 = 0;
            region3 = 0;
            long value = ToNumber(ip);
            if (value < 0)
            {
                return;
            }
            // A linear scan with inclusive bounds. When ranges overlap, the earliest line in the
            // file wins.
            foreach (long[] r in Ranges())
            {
                if (value >= r[0] && value <= r[1])
                {
                    region1 = (int)r[2];
                    region2 = (int)r[3];
                    region3 = (int)r[4];
                    return;
                }
            }
        }

        private static List<long[]> Ranges()
        {
            lock (sync)
            {
                // Because loading is lazy, a missing file or unset path caches an empty list and
                // is never retried.
                if (ranges == null)
                {
                    List<long[]> list = new List<long[]>();
                    string file = ConfigurationManager.AppSettings["IpRegionFile"];
                    if (!string.IsNullOrEmpty(file) && File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            string[] f = line.Split(',');
                            // Lines with fewer than five fields or unparsable bounds are skipped.
                            // The region fields are not checked: a non-numeric one throws
                            // FormatException from long.Parse, and ranges stays null, so the next
                            // lookup reads the file again.
                            if (f.Length < 5 || ToNumber(f[0].Trim()) < 0 || ToNumber(f[1].Trim()) < 0)
                            {
                                continue;
                            }
                            list.Add(new long[] { ToNumber(f[0].Trim()), ToNumber(f[1].Trim()),
                                long.Parse(f[2].Trim()), long.Parse(f[3].Trim()), long.Parse(f[4].Trim()) });
                        }
                    }
                    // Assigned only after the whole file has parsed.
                    ranges = list;
                }
                return ranges;
            }
        }

        private static long ToNumber(string ip)
        {
            IPAddress address;
            if (string.IsNullOrEmpty(ip) || !IPAddress.TryParse(ip, out address)
                || address.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
            {
                // -1 means "not IPv4". Every valid address maps to a value of 0 or more because it
                // fits in 32 bits of a long.
                return -1;
            }
            byte[] b = address.GetAddressBytes();
            return ((long)b[0] << 24) | ((long)b[1] << 16) | ((long)b[2] << 8) | b[3];
        }
    }
}
