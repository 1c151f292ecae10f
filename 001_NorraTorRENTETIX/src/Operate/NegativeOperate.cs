/*
 * Applies a batch of negative-word rows in two passes. The first pass walks the input rows, lets
 * Check mark incomplete ones, and sorts the rest into groups keyed by account, plan and, for
 * units, unit. The second pass makes one read and one update call per group. Each update object is
 * built new from the looked-up id plus the two word lists that Apply computes from the current
 * lists and the group's rows. Results are written back onto the input row objects themselves, and
 * the whole list then goes to AnalyseResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorraTor.Entity;
using NorraTor.Function;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace NorraTor.RENTETIX.Operate
{
    /// <summary>
    /// Batch add or removal of negative words (NegativeInfo rows of 012's NegativeOperateControl)
    /// on plans or on units. Rows of one plan (or unit) are applied together: its current word
    /// lists are read through the account's API, the rows' words added or removed (an exact match
    /// type, "精确…", goes to the exact list, any other to the phrase list) and the plan or unit
    /// updated. Each row gets 成功, 错误 (the API refused) or 忽略 (the row is incomplete), with its
    /// message; the counts are in the returned OperateInfo, whose OperateResult is 错误 only when
    /// the batch broke off.
    /// </summary>
    public class NegativeOperate : BaseOperate
    {
        public OperateInfo UpdatePlan(List<OperateInfo> rows, bool isAdd)
        {
            return Update(rows, isAdd, false);
        }

        public OperateInfo UpdateUnit(List<OperateInfo> rows, bool isAdd)
        {
            return Update(rows, isAdd, true);
        }

        private OperateInfo Update(List<OperateInfo> rows, bool isAdd, bool forUnit)
        {
            OperateInfo operInfo = new OperateInfo();
            // Maps a key to the rows of one target; each key gets one API read and one update.
            Dictionary<string, List<NegativeInfo>> groups = new Dictionary<string, List<NegativeInfo>>();
            try
            {
                foreach (NegativeInfo row in rows.OfType<NegativeInfo>())
                {
                    // A row that already carries a result is left out of grouping and keeps that
                    // result.
                    if (!string.IsNullOrEmpty(row.OperateResult)) continue;
                    // Check sets a failing row to 忽略 with its reasons; GetErrorMsg's text for that
                    // row is also appended to the batch message.
                    if (!Check(row, forUnit))
                    {
                        operInfo.OperateMsg += GetErrorMsg(row);
                        continue;
                    }
                    // Tab-joined key: for plans, media 1, account acc and plan P give
                    // "1\tacc\tP\t" with an empty unit part, so every row of that plan lands in
                    // one group.
                    string key = row.MediaID + "\t" + row.AccName + "\t" + row.PlanName + "\t" + (forUnit ? row.UnitName : string.Empty);
                    if (!groups.ContainsKey(key)) groups.Add(key, new List<NegativeInfo>());
                    groups[key].Add(row);
                }
                foreach (List<NegativeInfo> group in groups.Values)
                {
                    // The first row stands for the whole group, since by the key all rows share
                    // its media, account, plan and unit.
                    NegativeInfo first = group[0];
                    // Check already got a non-null API for this media and account.
                    AGAPI api = AGAPICache.GetAPIPro(first.MediaID, first.AccName);
                    OperResult result;
                    if (!forUnit)
                    {
                        // Looks the plan up by name and uses only the first plan returned; a null
                        // or empty answer fails every row of the group.
                        SEPlan[] plans = api.clService.GetPlanByName(new string[] { first.PlanName });
                        if (plans == null || plans.Length == 0 || plans[0] == null)
                        {
                            SetResult(group, ResultConstant.Error, "计划不存在");
                            continue;
                        }
                        // Only the id, the name and the two word lists are set, each with its
                        // Specified flag, so the update is built from these fields alone.
                        SEPlan plan = new SEPlan();
                        plan.PlanId = plans[0].PlanId;
                        plan.PlanIdSpecified = true;
                        plan.PlanName = first.PlanName;
                        // Both lists are recomputed from the current ones even when the group
                        // touches only one; the other goes back unchanged.
                        plan.NegativeWords = Apply(plans[0].NegativeWords, group, isAdd, false);
                        plan.NegativeWordsSpecified = true;
                        plan.ExactNegativeWords = Apply(plans[0].ExactNegativeWords, group, isAdd, true);
                        plan.ExactNegativeWordsSpecified = true;
                        result = api.clService.UpdatePlan(new SEPlan[] { plan });
                    }
                    else
                    {
                        // The unit is found by plan name and unit name; a null answer fails the
                        // whole group.
                        SEUnit current = api.clService.GetUnitByUnitName(first.PlanName, first.UnitName);
                        if (current == null)
                        {
                            SetResult(group, ResultConstant.Error, "单元不存在");
                            continue;
                        }
                        SEUnit unit = new SEUnit();
                        unit.UnitId = current.UnitId;
                        unit.UnitIdSpecified = true;
                        unit.PlanId = current.PlanId;
                        unit.PlanName = first.PlanName;
                        unit.UnitName = first.UnitName;
                        unit.NegativeWords = Apply(current.NegativeWords, group, isAdd, false);
                        unit.NegativeWordsSpecified = true;
                        unit.ExactNegativeWords = Apply(current.ExactNegativeWords, group, isAdd, true);
                        unit.ExactNegativeWordsSpecified = true;
                        result = api.clService.UpdateUnit(new SEUnit[] { unit });
                    }
                    // Only SUCCESS counts; PARTIAL_FAIL or FAIL marks every row of the group 错误
                    // with the API's message.
                    if (result != null && result.Code == AGSTATUS.SUCCESS)
                    {
                        SetResult(group, ResultConstant.Success, string.Empty);
                    }
                    else
                    {
                        SetResult(group, ResultConstant.Error, result == null ? "更新否定词失败" : result.Message);
                    }
                }
                // Receives the full input list, so rows skipped or already filled before grouping
                // are included along with the grouped ones.
                AnalyseResult(operInfo, rows);
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining groups; their rows keep an empty result, and
                // the batch itself is marked 错误.
                CLLog.Error("否定词操作时发生错误！", ex);
                operInfo.OperateResult = ResultConstant.Error;
                operInfo.OperateMsg += "否定词操作时发生错误！错误原因：\r\n" + ex.Message;
            }
            return operInfo;
        }

        /// <summary>
        /// Collects every problem instead of stopping at the first: with no plan and no word, the
        /// message becomes "计划不能为空，否定词不能为空" once the trailing separator is trimmed.
        /// </summary>
        private static bool Check(NegativeInfo row, bool forUnit)
        {
            string errMsg = string.Empty;
            string accErr = string.Empty;
            // The ref overload reports why no API is available for the media and account, and that
            // reason opens the message.
            if (AGAPICache.GetAPIPro(row.MediaID, row.AccName, ref accErr) == null)
            {
                errMsg += accErr + "，";
            }
            if (string.IsNullOrEmpty(row.PlanName))
            {
                errMsg += "计划不能为空，";
            }
            if (forUnit && string.IsNullOrEmpty(row.UnitName))
            {
                errMsg += "单元不能为空，";
            }
            if (string.IsNullOrEmpty(row.NegativeWord))
            {
                errMsg += "否定词不能为空，";
            }
            if (string.IsNullOrEmpty(errMsg)) return true;
            row.OperateResult = ResultConstant.Skip;
            row.OperateMsg = errMsg.TrimEnd('，');
            return false;
        }

        /// <summary>
        /// Returns a new array built from a copy of the current words, or from an empty list when
        /// they are null. Only rows whose exactness matches the list being built touch it: a match
        /// type containing 精确 anywhere counts as exact, while an empty or any other type counts as
        /// phrase.
        /// </summary>
        private static string[] Apply(string[] words, List<NegativeInfo> group, bool isAdd, bool exact)
        {
            List<string> list = words == null ? new List<string>() : new List<string>(words);
            foreach (NegativeInfo row in group)
            {
                bool rowExact = !string.IsNullOrEmpty(row.NegativeWordMatchType) && row.NegativeWordMatchType.Contains("精确");
                if (rowExact != exact) continue;
                // Adding skips words already present, so current [a, b] with rows adding b and c
                // gives [a, b, c]. Remove drops only the first occurrence, and removing an absent
                // word changes nothing, yet the row still ends as 成功 if the update succeeds.
                if (isAdd && !list.Contains(row.NegativeWord)) list.Add(row.NegativeWord);
                if (!isAdd) list.Remove(row.NegativeWord);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Overwrites the result and message of every row in the group alike.
        /// </summary>
        private static void SetResult(List<NegativeInfo> group, string result, string msg)
        {
            foreach (NegativeInfo row in group)
            {
                row.OperateResult = result;
                row.OperateMsg = msg;
            }
        }
    }
}
