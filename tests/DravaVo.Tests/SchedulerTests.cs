/*
 * Tests the scheduler helpers without a database. Cron strings built by CronHelper are parsed back
 * into a description. Triggers made by TriggerFactory are asked for their next fire time under
 * each misfire rule. Scheduling keys are checked as MD5 hashes of their fields, and task
 * parameters are checked as placeholder expansions. Trigger results are measured from the fixed
 * instant Fixed, except in the ignore-misfire test, which works relative to the current clock.
 */
using System;
using DravaVo;
using DravaVo.Entity;
using DravaVo.Util;
using Xunit;

public class CronTests
{
    [Fact]
    public void BuiltCronStringIsDescribed()
    {
        // Minute 30, hour 8 and weekdays 2 and 6 fill a six-field string of seconds, minutes,
        // hours, day of month, month and day of week, with ? leaving the day of month open.
        string cron = CronHelper.BuildWeekCronString("30", "8", "2,6");
        Assert.Equal("0 30 8 ? * 2,6", cron);
        CronDescripton d = CronHelper.CronToCronDescription(cron);
        Assert.Equal(CronTriggerType.Weekly, d.Type);
        Assert.Equal(new[] { 30 }, d.Minutes);
        Assert.Equal(new[] { 8 }, d.Hours);
        // Weekday 2 maps to Monday and 6 to Friday, so the numbering has Sunday as 1.
        Assert.Equal(new[] { DayOfWeek.Monday, DayOfWeek.Friday }, d.Week.ToArray());
        Assert.Empty(d.Day);
    }

    [Fact]
    public void InvalidCronStringGivesTheParserMessage()
    {
        // Minute 75 lies outside 0 to 59. Instead of the cron string, the builder returns some
        // other non-empty text, which the test checks only for presence.
        string result = CronHelper.BuildDayCronString("75", "8");
        Assert.NotEqual("0 75 8 * * ?", result);
        Assert.False(string.IsNullOrEmpty(result));
    }
}

public class TriggerTests
{
    /// <summary>
    /// The instant is 10:00 in the morning, after that day's 8:30 daily firing.
    /// </summary>
    private static readonly DateTime Fixed = new DateTime(2026, 3, 2, 10, 0, 0);

    [Fact]
    public void CronTriggerGivesNextFireTimes()
    {
        ITrigger t = TriggerFactory.Create(new TriggerItem
        {
            Type = TriggerType.CRON,
            Cronexp = CronHelper.BuildDayCronString("30", "8"),
            Misfireinstruction = MisfireInstructionType.FIRE_ALL,
            PrevFireTime = Fixed,
            EndTime = DateTime.MaxValue,
        });
        // 8:30 has already passed at 10:00, so the first time after Fixed is 8:30 the next day.
        Assert.Equal(new DateTime(2026, 3, 3, 8, 30, 0), t.GetFireTimeAfter(Fixed));
        // FIRE_ALL takes the first time after the last run, even when it has passed.
        Assert.Equal(new DateTime(2026, 3, 3, 8, 30, 0), t.GetNextFireTimeByMisFireInstruction());
    }

    [Fact]
    public void CronTriggerIgnoringMisfiresSkipsToTheFuture()
    {
        // Hourly at minute 0, last fired two days ago, so many firings were missed.
        ITrigger t = TriggerFactory.Create(new TriggerItem
        {
            Type = TriggerType.CRON,
            Cronexp = CronHelper.BuildHourCronString("0"),
            Misfireinstruction = MisfireInstructionType.IGNORE,
            PrevFireTime = DateTime.Now.AddDays(-2),
            EndTime = DateTime.MaxValue,
        });
        DateTime next = t.GetNextFireTimeByMisFireInstruction();
        // IGNORE skips the missed hours and picks the next top of the hour after now, at most one
        // hour ahead.
        Assert.True(next > DateTime.Now && next <= DateTime.Now.AddHours(1));
    }

    [Fact]
    public void CronTriggerPastItsEndStops()
    {
        ITrigger t = TriggerFactory.Create(new TriggerItem
        {
            Type = TriggerType.CRON,
            Cronexp = CronHelper.BuildDayCronString("30", "8"),
            Misfireinstruction = MisfireInstructionType.FIRE_ALL,
            PrevFireTime = Fixed,
            EndTime = Fixed.AddHours(1),
        });
        // The next 8:30 after Fixed lies beyond the end time of 11:00 the same day, so the trigger
        // answers the STOP_DATETIME marker.
        Assert.Equal(SchedConst.STOP_DATETIME, t.GetNextFireTimeByMisFireInstruction());
    }

    [Fact]
    public void SimpleTriggerFiresOnceAtItsStart()
    {
        ITrigger t = TriggerFactory.Create(new TriggerItem
        {
            Type = TriggerType.SIMPLE,
            StartTime = Fixed,
            EndTime = Fixed.AddDays(1),
            Misfireinstruction = (int)Misfireinstruction.SMART_POLICY,
        });
        // A simple trigger that has never fired answers its start time. Once PrevFireTime is set
        // it has no further time and answers NULL_DATETIME.
        Assert.Equal(Fixed, t.GetNextFireTimeByMisFireInstruction());
        t.PrevFireTime = Fixed.AddMinutes(1);
        Assert.Equal(SchedConst.NULL_DATETIME, t.GetNextFireTimeByMisFireInstruction());
        // Type 9 matches no trigger type, and the factory returns null for it.
        Assert.Null(TriggerFactory.Create(new TriggerItem { Type = 9 }));
    }

    [Fact]
    public void TriggersOrderByNextFireTime()
    {
        ITrigger a = TriggerFactory.Create(new TriggerItem { Type = TriggerType.CRON, NextFireTime = Fixed });
        // b is a clone, and moving its NextFireTime an hour later leaves a unchanged. The
        // comparison orders the earlier trigger first.
        ITrigger b = (ITrigger)a.Clone();
        b.NextFireTime = Fixed.AddHours(1);
        Assert.True(a.CompareTo(b) < 0);
        Assert.Equal(Fixed, a.NextFireTime);
    }
}

public class KeyAndParamTests
{
    [Fact]
    public void SchedKeyIsMd5OfItsFields()
    {
        SchedKey k = SchedKey.GenSchedKey(KeyTypeDef.TRIGGER, "daily", 3, 7, 42);
        // The key text joins the type (4 for TRIGGER), the name and the three numbers with
        // underscores. KeyStr is the 32-character hex MD5 of that text, so equal fields give equal
        // keys.
        Assert.Equal(SchedUtility.GetMd5Hash("4_daily_3_7_42"), k.KeyStr);
        Assert.Equal(32, k.KeyStr.Length);
        Assert.Equal(k.KeyStr, SchedKey.GenSchedKey(KeyTypeDef.TRIGGER, "daily", 3, 7, 42).KeyStr);
        // Two task keys built from the same four fields differ, so this overload does not derive
        // its key from its arguments alone.
        Assert.NotEqual(SchedKey.GenSchedKey(KeyTypeDef.TASK, "t", 3, 7).KeyStr,
                        SchedKey.GenSchedKey(KeyTypeDef.TASK, "t", 3, 7).KeyStr);
    }

    [Fact]
    public void ParamsAreExpanded()
    {
        var task = new TaskItem
        {
            TaskKey = new SchedKey(KeyTypeDef.TASK, "abc", "n", 1, 1, 42),
            TargetTime = new DateTime(2026, 3, 1),
            ParamsStr = "-d {today(-1)}  -c {cid} -k {tkey} -t {today} -x {other}",
        };
        // {today(-1)} becomes TargetTime minus one day and {today} becomes TargetTime itself, both
        // as yyyy-MM-dd. {cid} takes 42 and {tkey} takes "abc" from the key, and the unknown
        // {other} becomes empty. The double space after the first value collapses to one.
        Assert.Equal("-d 2026-02-28 -c 42 -k abc -t 2026-03-01 -x ", new ParamReplaceHandler(task).Replace());
        // A task with no key and no parameter string expands to null.
        Assert.Null(new ParamReplaceHandler(new TaskItem()).Replace());
    }
}
