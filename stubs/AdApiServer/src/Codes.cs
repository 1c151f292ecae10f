// The code tables that the stand-in's network-ads CodeService serves (see Server.cs): regions
// (provinces, with a few of their cities) and site categories, as (id, name, parent id).
using System;

namespace AdApiServer
{
    public static class Codes
    {
        public static readonly Tuple<int, string, int>[] Regions =
        {
            Tuple.Create(1, "北京", 0), Tuple.Create(2, "上海", 0), Tuple.Create(3, "天津", 0), Tuple.Create(4, "广东", 0),
            Tuple.Create(5, "浙江", 0), Tuple.Create(6, "江苏", 0), Tuple.Create(7, "四川", 0), Tuple.Create(8, "湖北", 0),
            Tuple.Create(401, "广州", 4), Tuple.Create(402, "深圳", 4), Tuple.Create(501, "杭州", 5), Tuple.Create(601, "南京", 6),
            Tuple.Create(701, "成都", 7), Tuple.Create(801, "武汉", 8),
        };

        public static readonly Tuple<int, string, int>[] Categories =
        {
            Tuple.Create(1, "新闻资讯", 0), Tuple.Create(2, "影视娱乐", 0), Tuple.Create(3, "游戏", 0), Tuple.Create(4, "购物", 0),
            Tuple.Create(101, "综合新闻", 1), Tuple.Create(201, "电影", 2), Tuple.Create(301, "网络游戏", 3), Tuple.Create(401, "综合商城", 4),
        };
    }
}
