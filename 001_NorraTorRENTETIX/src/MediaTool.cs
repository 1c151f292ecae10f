/*
 * Converts values between display text and the codes each media uses, for Shenma ad platform OS,
 * Baidu device preference and region targeting. TransToCode and TransToDes dispatch first on the
 * media ID and then on a type string, and return -1 or an empty string for any media or type they
 * do not handle. GetRegionTargets splits a region list on several separators and maps each name
 * through RegionConfig. Shenma is handled separately because its map goes from string to string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorraTor.Common.Config;
using NorraTor.Function;
using NorraTor.Common;
using NorraTor.Entity;
using SearchEngine = NorraTor.Common.MediaType;

namespace NorraTor.RENTETIX
{
    /// <summary>
    /// 用来fill模版，使用AG的转换规则
    /// </summary>
    public class MediaTool
    {

        /// <summary>
        /// Only the "adplatformos" type has descriptions; any other type yields an empty string.
        /// </summary>
        public static string TransToSmDes(int code, string type)
        {
            if (type == "adplatformos")
            {
                return GetAdplatFormDes(code);
            }
            return "";
        }

        private static string GetAdplatFormDes(int code)
        {
            //1为ios,2为android,3为iOS、android,4为其他,5为iOS、其他,6为android、其他,7为全部。

            String str = "";
            // Codes outside 1 to 7 fall through to an empty string.
            switch (code)
            {
                case 1:
                    str = "ios";
                    break;
                case 2:
                    str = "android";
                    break;
                case 3:
                    str = "ios,android";
                    break;
                case 4:
                    str = "其他";
                    break;
                case 5:
                    str = "ios,其他";
                    break;
                case 6:
                    str = "android,其他";
                    break;
                case 7:
                    str = "全部";
                    break;
            }
            return str;
        }

        internal static int TransToSmCode(string des, string type)
        {
            // Input is lower-cased first, so "iOS,Android" becomes "ios,android" and maps to 3;
            // both orders of a pair are accepted, and every text GetAdplatFormDes produces maps
            // back to its code. A null des throws here.
            des = des.ToLower();
            if (type == "adplatformos")
            {
                if (des == "ios") return 1;
                if (des == "android") return 2;
                if (des == "其他") return 4;
                if (des == "全部") return 7;

                if (des == "ios,android" || des == "android,ios") return 3;
                if (des == "其他,android" || des == "android,其他") return 6;
                if (des == "ios,其他" || des == "其他,ios") return 5;
            }
            // Unknown text, or a type other than adplatformos, gives -1.
            return -1;
        }

        public static int TransToCode(int mediaId, string des, string type)
        {
            if (mediaId == (int)SearchEngine.Sm)
            {
                return TransToSmCode(des, type);
            }
            else if (mediaId == (int)SearchEngine.Baidu)
            {
                return TransToBaiduCode(des, type);
            }
            return -1;
        }

        private static int TransToBaiduCode(string des, string type)
        {
            // Exact, case-sensitive comparison that inverts GetBaiduDevicePreferenceDes; anything
            // else gives -1.
            if (type == "devicepreference")
            {
                if (des == "整合型")
                {
                    return 0;
                }

                if (des == "移动设备优先")
                {
                    return 1;
                }
            }
            return -1;
        }


        public static string[] GetRegionTargets(int mediaId, string regionStr, int[] accRegions)
        {
            if (mediaId == (int)SearchEngine.Sm)
            {
                return GetSmRegionTargets(regionStr);
            }
            else
            {
                return _GetRegionTargets(mediaId, regionStr, accRegions);
            }
        }

        private static string[] GetSmRegionTargets(string regionStr)
        {
            // Empty pieces are dropped, so "A,,B" yields "A" and "B".
            string[] regionArray = regionStr.Split(new char[] { ',', '|', '，', '、', ';' }, StringSplitOptions.RemoveEmptyEntries);
            RegionConfig regionCfg = RegionConfig.GetInstance();
            List<string> listRegion = new List<string>();
            string[] regions = null;

            try
            {
                // Both special values are matched against the whole input, so they apply only when
                // given alone.
                if (regionStr == "使用账户地域")
                {
                    listRegion.Add("使用账户地域");
                }
                else if (regionStr == "全部地域")
                {
                    // For the all-regions input, the text returned differs from the text given.
                    listRegion.Add("所有地域");
                }
                else
                {
                    Dictionary<string, string> dRegionMap = null;
                    dRegionMap = regionCfg.ShenmaRegionMap;

                    if (regionArray != null)
                    {
                        foreach (string r in regionArray)
                        {
                            // A piece that is a map key contributes its mapped value, and a piece
                            // that is already a mapped value is kept as it is; a piece that is
                            // both adds two entries, and one that is neither is dropped silently.
                            if (dRegionMap.ContainsKey(r))
                            {
                                listRegion.Add(dRegionMap[r].ToString());
                            }

                            if (dRegionMap.ContainsValue(r))
                            {
                                listRegion.Add(r);
                            }
                        }
                    }
                }

                if (listRegion != null)
                {
                    regions = listRegion.ToArray();
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged, and null is returned instead of a partial list.
                CLLog.Error(ex.Message, ex);
            }
            
            return regions;

        }

        private static string[] _GetRegionTargets(int mediaId, string regionTarget, int[] accRegions)
        {
            // Unlike the Shenma path, empty pieces are kept here; they simply find no map entry.
            string[] regionArray = regionTarget.Split(',', '|', '，', '、', ';');
            RegionConfig regionCfg = RegionConfig.GetInstance();
            List<string> listRegion = new List<string>();
            string[] regions = null;
            try
            {
                if (regionTarget == "使用账户地域")
                {
                    // Account-region input yields null rather than an empty array.
                    listRegion = null;
                }
                else if (regionTarget == "全部地域")
                {
                    // Baidu, Sogou and Qihoo each get one fixed code string; any other media gets
                    // an empty array.
                    if (mediaId == (int)SearchEngine.Baidu)
                        listRegion.Add("9999999");
                    else if (mediaId == (int)SearchEngine.Sogou)
                        listRegion.Add("0001");
                    else if (mediaId == (int)SearchEngine.Qihoo)
                        listRegion.Add("0");
                }
                else
                {
                    Dictionary<string, int> dRegionMap = null;
                    if (mediaId == (int)SearchEngine.Baidu)
                    {
                        dRegionMap = regionCfg.BaiduRegionMap;
                    }
                    else if (mediaId == (int)SearchEngine.Sogou)
                    {
                        dRegionMap = regionCfg.SogouRegionMap;
                    }
                    else if (mediaId == (int)SearchEngine.Qihoo)
                    {
                        dRegionMap = regionCfg.QihooRegionMap;
                    }

                    if (regionArray != null)
                    {
                        foreach (string r in regionArray)
                        {
                            // Codes are converted to strings, and names missing from the media's
                            // map are skipped, so "X|Y" with only X mapped gives one element.
                            if (dRegionMap.ContainsKey(r))
                                listRegion.Add(dRegionMap[r].ToString());
                        }
                    }
                }


                if (listRegion != null)
                {
                    regions = listRegion.ToArray();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the method returns null.
                CLLog.Error(ex.Message, ex);
            }
            return regions;
        }

        public static string TransToDes(int mediaId,string type, int code)
        {
            // Only Baidu has descriptions here; other media get String.Empty.
            if (mediaId == (int)SearchEngine.Baidu)
            {
                return TransToBaiduDes(type, code);
            }
            
            return String.Empty;
        }

        private static string TransToBaiduDes(string type, int code)
        {
            if (type == "devicepreference")
            {
                return GetBaiduDevicePreferenceDes(code);
            }
            return String.Empty;
        }

        private static string GetBaiduDevicePreferenceDes(int code)
        {
            // Codes other than 0 and 1 give an empty string.
            if (code == 0)
            {
                return "整合型";
            }
            else if (code == 1)
            {
                return "移动设备优先";
            }
            return "";
        }
    }
}
