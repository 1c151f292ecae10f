/*
 * Holds shared lookup tables as public static fields.
 */
using System.Collections.Generic;

namespace FennoRix.Util
{
   public class Const
    {
       /// <summary>
       /// Each row is {label, code}, and codes are strings that are not in numeric order, so
       /// finding a label by code means scanning the rows and comparing column 1.
       /// </summary>
       public static string[,] matchtypes = new string[9, 2]{ {"完全匹配", "1"}, 
                                                            {"广泛匹配", "2"}, 
                                                            { "短语匹配", "3" }, 
                                                            { "短语-同义包含", "31" }, 
                                                            { "短语-精确包含", "32" }, 
                                                            { "短语-核心包含", "33" }, 
                                                            { "Google内容联盟组", "91" }, 
                                                            { "Google内容联盟网站", "4" }, 
                                                            { "硬广", "99" } };


       /// <summary>
       /// Maps integer status codes to labels; -2 and 102 share one label, so a label alone does
       /// not identify its code.
       /// </summary>
       public static Dictionary<int, string> statusName = new Dictionary<int, string>
       {
           { -1, "已删除"},
           { 0, "已取消" },
           { 1, "排队中" },
           { 2, "处理中" },
           { 100, " 成功结束" },
           { 101, "成功结束，但是有警告信息" },
           { 102, "失败结束"},
           { -2, "失败结束"},
       };
    }
}
