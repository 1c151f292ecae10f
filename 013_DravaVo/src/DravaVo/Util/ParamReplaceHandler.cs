/*
 * Expands placeholders in a task's ParamsStr: runs of spaces collapse to one, then each {name} or
 * {name(n)} is replaced using the task's key or TargetTime.
 */
using System;
using System.Text.RegularExpressions;
using DravaVo.Entity;

namespace DravaVo.Util
{
    public class ParamReplaceHandler
    {
        private TaskItem task = null;

        public ParamReplaceHandler(TaskItem task)
        {
            this.task = task;
        }

        public string Replace()
        {
            if (task.ParamsStr == null) return null;

            string newStr = task.ParamsStr;
            newStr = Regex.Replace(newStr, "[ ]+", " ");

            // 处理时间，eg:{today}
            newStr = Regex.Replace(newStr, @"\{([\w]+)(\(([+|-]?[\d]+)\))?\}", new MatchEvaluator(ReplaceMatchedValue));
            return newStr;
        }

        private string ReplaceMatchedValue(Match m)
        {
            string realValue = "";
            if (m.Groups.Count > 3)// eg: {today(1)}
            {
                string key = m.Groups[1].ToString();

                string value = "";
                if (key == "cid")
                {
                    value = task.TaskKey.Cid.ToString();
                }
                else if (key == "today")
                {
                    int daysAdd = 0;
                    // Group 3 holds the signed offset in {today(n)}; with no offset it is empty,
                    // TryParse fails and daysAdd stays 0. For example, {today(-1)} gives the day
                    // before TargetTime as yyyy-MM-dd.
                    int.TryParse(m.Groups[3].ToString(), out daysAdd);
                    DateTime time = task.TargetTime;
                    time = time.AddDays(daysAdd);
                    value = time.ToString(SchedUtility.DATE_FORMAT);
                }
                else if (key == "tkey")
                {
                    value = task.TaskKey.KeyStr;
                }

                // 替换
                realValue = value;
            }

            // Names other than cid, today and tkey leave value empty, so those placeholders are
            // removed from the string.
            return realValue;
        }
    }

}
