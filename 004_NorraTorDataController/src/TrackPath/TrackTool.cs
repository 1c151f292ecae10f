using System;
using System.Collections.Generic;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.DataController.Report;

namespace NorraTor.DataController.TrackPath
{
    /// <summary>
    /// Path analysis over the tracking (conversion) events the client holds: the diagram's shapes
    /// become paths, and the events are counted along each path.
    /// </summary>
    public class TrackTool
    {
        /// <summary>Kind of a diagram shape, read from the type word in its Tag ("account|type|value").</summary>
        public static string getPathTypeByShape(Crainiate.ERM4.Shape shape)
        {
            if (shape.StencilItem != null && shape.StencilItem.Key.Equals("Circle"))
                return "eid";
            string[] parts = (shape.Tag == null ? "" : shape.Tag.ToString()).Split('|');
            string type = parts.Length > 1 ? parts[1] : "";
            switch (type)
            {
                case "账户": return "acc";
                case "计划": return "plan";
                case "单元": return "unit";
                case "关键词": return "kw";
                case "转化项目": return "eid";
                default: return type;
            }
        }

        /// <summary>Every path from start to a node with no further links, each as a chain of TrackItems.</summary>
        public static List<TrackItem> generateAllPathsByStart(DNode start)
        {
            List<TrackItem> paths = new List<TrackItem>();
            List<DNode> trail = new List<DNode>();
            walk(start, trail, paths);
            return paths;
        }

        private static void walk(DNode node, List<DNode> trail, List<TrackItem> paths)
        {
            // a node already on the trail would loop: the path ends before it
            if (trail.Contains(node))
            {
                paths.Add(toItems(trail));
                return;
            }
            trail.Add(node);
            if (node.NextNodes.Count == 0)
                paths.Add(toItems(trail));
            else
                foreach (DNode next in node.NextNodes)
                    walk(next, trail, paths);
            trail.RemoveAt(trail.Count - 1);
        }

        private static TrackItem toItems(List<DNode> trail)
        {
            TrackItem head = null;
            for (int i = trail.Count - 1; i >= 0; i--)
            {
                head = new TrackItem { ShapeKey = trail[i].ShapeKey, Type = trail[i].Type, Value = trail[i].Value, AccName = trail[i].AccName, NextItem = head };
            }
            return head;
        }

        /// <summary>Days back from today for a range value of the page: "7d", "14d", "1m", "2m".</summary>
        public static DateTime getStartDate(string timeLength, DateTime endDate)
        {
            int n = int.Parse(timeLength.Substring(0, timeLength.Length - 1));
            return timeLength.EndsWith("m") ? endDate.AddMonths(-n) : endDate.AddDays(-n);
        }

        /// <summary>The tracking events (with their click routes) of the named conversion items in the range.</summary>
        public static List<AGTrackingEvt> getAGTrackingEvts(string timeLength, HashSet<string> enames)
        {
            List<int> eids = new List<int>();
            foreach (AGNewRevDetailDef def in UserInfoHelper.GetInstance().Custom.EidCols)
                if (enames.Contains(def.Ename))
                    eids.Add(def.Eid);
            DateTime endDate = DateTime.Today;
            List<AGTrackingEvt> list = new BaseTrackingEvent().GetTrackingEventData(getStartDate(timeLength, endDate), endDate, eids.ToArray());
            return list ?? new List<AGTrackingEvt>();
        }

        /// <summary>The events of the conversion item the path ends on (its "eid" step).</summary>
        public static List<AGTrackingEvt> getAGTrackingEvtsByEname(List<AGTrackingEvt> evts, TrackItem path)
        {
            for (TrackItem cur = path; cur != null; cur = cur.NextItem)
            {
                if ("eid".Equals(cur.Type))
                {
                    int indirect;
                    return getSpecifiedAGTrackingEvts(evts, cur, out indirect);
                }
            }
            return new List<AGTrackingEvt>();
        }

        /// <summary>
        /// The events that passed through the step: the converting click itself matches (direct) or
        /// an earlier click of its route does (indirect, counted in indirectCnt).
        /// </summary>
        public static List<AGTrackingEvt> getSpecifiedAGTrackingEvts(List<AGTrackingEvt> evts, TrackItem item, out int indirectCnt)
        {
            indirectCnt = 0;
            List<AGTrackingEvt> result = new List<AGTrackingEvt>();
            if ("eid".Equals(item.Type))
            {
                int eid = eidOfName(item.Value);
                foreach (AGTrackingEvt evt in evts)
                    if (evt.EvenTid == eid)
                        result.Add(evt);
                return result;
            }
            foreach (AGTrackingEvt evt in evts)
            {
                if (matches(item, evt.AccName, evt.Des3, evt.Des4, evt.Des5))
                {
                    result.Add(evt);
                    continue;
                }
                if (evt.ClickLevelList == null) continue;
                foreach (ClickLevel level in evt.ClickLevelList)
                {
                    bool found = false;
                    if (level.LevelClickList != null)
                        foreach (LevelClick click in level.LevelClickList)
                            if (matches(item, click.AccName, click.Des3, click.Des4, click.Des5)) { found = true; break; }
                    if (found)
                    {
                        result.Add(evt);
                        indirectCnt++;
                        break;
                    }
                }
            }
            return result;
        }

        private static int eidOfName(string ename)
        {
            foreach (AGNewRevDetailDef def in UserInfoHelper.GetInstance().Custom.EidCols)
                if (def.Ename == ename)
                    return def.Eid;
            return -1;
        }

        // account name, plan (des3), unit (des4) and keyword (des5) of a click
        private static bool matches(TrackItem item, string accName, string plan, string unit, string keyword)
        {
            if (!string.IsNullOrEmpty(item.AccName) && item.AccName != accName) return false;
            switch (item.Type)
            {
                case "acc": return item.Value == accName;
                case "plan": return item.Value == plan;
                case "unit": return item.Value == unit;
                case "kw": return item.Value == keyword;
                default: return false;
            }
        }
    }
}
