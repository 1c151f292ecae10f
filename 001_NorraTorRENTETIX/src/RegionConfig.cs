using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace NorraTor.RENTETIX
{
    /// <summary>
    /// Region name to engine code, per media, that MediaTool reads to fill region targets. The
    /// client's RegionConfig (012) can't be referenced from here (012 references 001), and 002's
    /// NorraTor.Common.Config.RegionConfig keys its maps by code; this reads the same
    /// RegionConfig.xml that 002 ships beside the program (Media id, Region Code and Name) keyed by
    /// name. Shenma (media 15) gives the engine's region name as Code.
    /// </summary>
    internal class RegionConfig
    {
        private static RegionConfig instance = null;
        private static readonly object locker = new object();

        public Dictionary<string, int> BaiduRegionMap { get; private set; }
        public Dictionary<string, int> SogouRegionMap { get; private set; }
        public Dictionary<string, int> QihooRegionMap { get; private set; }
        public Dictionary<string, string> ShenmaRegionMap { get; private set; }

        private RegionConfig()
        {
            Dictionary<int, Dictionary<string, string>> maps = Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegionConfig.xml"));
            BaiduRegionMap = ToCodes(GetMap(maps, 1));
            SogouRegionMap = ToCodes(GetMap(maps, 3));
            QihooRegionMap = ToCodes(GetMap(maps, 10));
            ShenmaRegionMap = GetMap(maps, 15);
        }

        public static RegionConfig GetInstance()
        {
            lock (locker)
            {
                if (instance == null) instance = new RegionConfig();
            }
            return instance;
        }

        private static Dictionary<string, string> GetMap(Dictionary<int, Dictionary<string, string>> maps, int mediaId)
        {
            Dictionary<string, string> map;
            return maps.TryGetValue(mediaId, out map) ? map : new Dictionary<string, string>();
        }

        private static Dictionary<string, int> ToCodes(Dictionary<string, string> map)
        {
            Dictionary<string, int> codes = new Dictionary<string, int>();
            foreach (KeyValuePair<string, string> p in map)
            {
                codes[p.Key] = int.Parse(p.Value);
            }
            return codes;
        }

        private static Dictionary<int, Dictionary<string, string>> Load(string file)
        {
            Dictionary<int, Dictionary<string, string>> maps = new Dictionary<int, Dictionary<string, string>>();
            if (!File.Exists(file)) return maps;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            foreach (XmlElement media in doc.SelectNodes("/RegionConfig/Media"))
            {
                Dictionary<string, string> map = new Dictionary<string, string>();
                foreach (XmlElement region in media.SelectNodes(".//Region"))
                {
                    string name = region.GetAttribute("Name");
                    if (!map.ContainsKey(name)) map.Add(name, region.GetAttribute("Code"));
                }
                maps[int.Parse(media.GetAttribute("id"))] = map;
            }
            return maps;
        }
    }
}
