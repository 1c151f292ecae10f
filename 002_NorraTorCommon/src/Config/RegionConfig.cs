/*
 * Reads RegionConfig.xml once, on the first GetInstance call, into per-media maps from region code
 * to name. It then derives name-to-code maps for Baidu and Sogou from the code-keyed ones. A
 * missing file leaves every map empty, and so does a media id absent from the file. A Code or id
 * that isn't an integer makes the constructor throw, so GetInstance throws and the next call tries
 * again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace NorraTor.Common.Config
{
    /// <summary>
    /// Region code to region name, per media (singleton), read from RegionConfig.xml beside the
    /// program: Media elements (id = media id) holding Region elements with Code and Name.
    /// </summary>
    public class RegionConfig
    {
        private static RegionConfig instance = null;
        private static readonly object locker = new object();

        public Dictionary<int, string> BaiduRegionMap_codekey { get; private set; }
        public Dictionary<int, string> QihooRegionMap_codekey { get; private set; }
        public Dictionary<int, string> SogouRegionMap_codekey { get; private set; }

        /// <summary>Region name to code (the account settings page sends codes for the names typed).</summary>
        public Dictionary<string, int> BaiduRegionMap { get; private set; }
        public Dictionary<string, int> SogouRegionMap { get; private set; }

        private RegionConfig()
        {
            Dictionary<int, Dictionary<int, string>> maps = Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegionConfig.xml"));
            BaiduRegionMap_codekey = GetMap(maps, (int)MediaType.Baidu);
            QihooRegionMap_codekey = GetMap(maps, (int)MediaType.Qihoo);
            SogouRegionMap_codekey = GetMap(maps, (int)MediaType.Sogou);
            BaiduRegionMap = ByName(BaiduRegionMap_codekey);
            SogouRegionMap = ByName(SogouRegionMap_codekey);
        }

        public static RegionConfig GetInstance()
        {
            // The outer check skips the lock once the instance exists; the inner one stops two
            // threads that both passed the first check from building it twice.
            if (instance == null)
            {
                lock (locker)
                {
                    if (instance == null) instance = new RegionConfig();
                }
            }
            return instance;
        }

        /// <summary>
        /// A media missing from the file gets an empty map, so lookups find nothing instead of
        /// meeting null.
        /// </summary>
        private static Dictionary<int, string> GetMap(Dictionary<int, Dictionary<int, string>> maps, int mediaId)
        {
            Dictionary<int, string> map;
            return maps.TryGetValue(mediaId, out map) ? map : new Dictionary<int, string>();
        }

        /// <summary>
        /// Inverts a code map; where several codes share one name, the first pair enumerated keeps
        /// it and later ones are dropped.
        /// </summary>
        private static Dictionary<string, int> ByName(Dictionary<int, string> codeMap)
        {
            Dictionary<string, int> map = new Dictionary<string, int>();
            foreach (KeyValuePair<int, string> kv in codeMap)
            {
                if (!map.ContainsKey(kv.Value)) map.Add(kv.Value, kv.Key);
            }
            return map;
        }

        private static Dictionary<int, Dictionary<int, string>> Load(string file)
        {
            Dictionary<int, Dictionary<int, string>> maps = new Dictionary<int, Dictionary<int, string>>();
            if (!File.Exists(file)) return maps;
            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs and external entities that the file references are not
            // fetched.
            doc.XmlResolver = null;
            doc.Load(file);
            foreach (XmlElement media in doc.SelectNodes("/RegionConfig/Media"))
            {
                Dictionary<int, string> map = new Dictionary<int, string>();
                // Region elements at any depth under a Media go into one flat map.
                foreach (XmlElement region in media.SelectNodes(".//Region"))
                {
                    int code = int.Parse(region.GetAttribute("Code"));
                    // A repeated code keeps the first name read.
                    if (!map.ContainsKey(code)) map.Add(code, region.GetAttribute("Name"));
                }
                // A repeated Media id replaces the earlier map with the later one.
                maps[int.Parse(media.GetAttribute("id"))] = map;
            }
            return maps;
        }
    }
}
