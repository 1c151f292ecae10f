/*
 * Translates between the Shenma engine's numeric status and match-type codes and the application's
 * own codes and labels, and fills the base class's status-code lookup tables. GetAGStatus folds
 * engine status codes into a small set of local codes, TransAGStatus labels those local codes, and
 * GetSEStatus maps a local code back to one chosen engine code. GetAGMatchType, GetSEMatchType,
 * CheckMatchType and TransMatchType_CN do the same for keyword match types, and the string-taking
 * ones accept English and Chinese spellings. Apart from the maps it fills, the class keeps no
 * state.
 */
using SEAPICommons.common;
using System;
using System.Collections.Generic;

namespace SEAPICommons.API.shenma
{
	public class ShenmaAPIInfoService : ShenmaBaseService, IAPIInfoService
	{
		public ShenmaAPIInfoService()
		{
		}

		#region IAPIInfoService Members

		/// <summary>
		/// Reads the number between the first '[' and the first ']', e.g. "keywords[3].name" gives
		/// 3. With either bracket absent it returns -1. If the bracketed text is not an integer,
		/// TryParse sets index to 0, so 0 is returned.
		/// </summary>
		public int GetFailurePosition(string position)
		{
			int index = -1;

			int start = position.IndexOf('[');
			if (start == -1)
				return -1;
			int end = position.IndexOf(']');
			if (end == -1)
				return -1;
			int.TryParse(position.Substring(start + 1, end - start - 1), out index);
			return index;
		}

		/// <summary>
		/// Folds engine codes into local codes: 0 valid, 1 pending review, 2 search-invalid, 4
		/// paused, 5 partly invalid, 6 PC-invalid and 7 mobile-invalid. Any code not listed gives
		/// -1. Several engine codes share one local code, so e.g. 22 and 42 both give 4.
		/// </summary>
		public int GetAGStatus(int status)
		{
			switch (status)
			{
				case 21:  // 创意-无推广计划
				case 31:  // 推广组-无推广计划
				case 41:  // 关键词-无推广计划
				case 51:  // 关键词发现-无推广计划
					return 0;  // -- 有效

				case 44:
					return 2;  // -- 搜索无效

				case 46:
				case 55:
					return 1;  // -- 待审核/审核中

				case 22:  // 创意-暂停推广
				case 23:  // 创意-预算不足
				case 32:  // 推广组-暂停推广
				case 33:  // 推广组-预算不足
				case 42:  // 关键词-暂停推广
				case 52:  // 关键词发现-暂停推广 
					return 4;  // -- 暂停推广

				case 24: // 创意-暂停推广时段
				case 25: // 创意-预算不足
				case 43: // 关键词-暂停推广时段
				case 45: // 关键词-预算不足
				case 47: // 关键词-搜索量筛选
				case 53: // 关键词发现-暂停推广时段
				case 54: // 关键词发现-预算不足
					return 0;  // -- 有效

				case 48:    
					return 5;  // -- 部分无效

				case 49:
					return 6;  // -- PC搜索无效

				case 50:
					return 7;  // -- 移动搜索无效

				default:
					return -1; // -- 未知
			}
		}

		/// <summary>
		/// Labels the local codes produced by GetAGStatus; -1 and any other unlisted value give 未知.
		/// </summary>
		public string TransAGStatus(int status)
		{
			switch (status)
			{
				case 0:
					return "有效";
				case 2:  
					return "搜索无效";
				case 1:
					return "审核中";
				case 4:
					return "暂停推广";
				case 5:
					return "部分无效";
				case 6:
					return "计算机搜索无效";
				case 7: 
					return "移动搜索无效";
				default:
					return "未知";
			}
		}

		/// <summary>
		/// Reverse of GetAGStatus, returning one representative engine code per local code. For
		/// every local code GetAGStatus can return except -1, a round trip gives the same local
		/// code but not always the same engine code: 22 → 4 → 42. Both 1 and -1 give 55, so -1
		/// comes back as 1. Any unlisted value, including 3, gives 41.
		/// </summary>
		public int GetSEStatus(int agStatus)
		{
			switch (agStatus)
			{
				case 0:
					return 41; // -- at SE is: 41 关键词-无推广计划
				case 2:
					return 44; // -- 搜索无效
				case 1:
					return 55; // -- 待审核
				case 4:
					return 42; // -- 暂停推广
				case 5:
					return 48; // -- 部分无效
				case 6:
					return 49; // -- 计算机搜索无效
				case 7:
					return 50; // -- 移动搜索无效
				case -1:
					return 55; // -- 审核中
				default:
					return 41; // -- 关键词-无推广计划
			}
		}

		/// <summary>
		/// Engine match codes to local names: 0 EXACT, 2 BROAD, and 1, 8, 9 PHRASE-1, PHRASE-2,
		/// PHRASE-3; anything else falls back to EXACT. GetSEMatchType turns each of these five
		/// names back into the same code.
		/// </summary>
		public string GetAGMatchType(int seMatchType, int phraseType)
		{
			switch (seMatchType)
			{
				case 0:
					return "EXACT";
				case 2:
					return "BROAD";
				case 1:
					return "PHRASE-1";
				case 8:  
					return "PHRASE-2";
				case 9: 
					return "PHRASE-3";
				default:
					return "EXACT";
			}
		}

		public int GetSEMatchType(string agMatchType, out int phraseType)
		{
			// phraseType is set to -1 here and never changed, so callers get the match type only
			// from the return value.
			phraseType = -1;
			if (!string.IsNullOrEmpty(agMatchType))
			{
				// Trimming and upper-casing make the English spellings case-insensitive; ToUpper
				// leaves the Chinese spellings as they are.
				agMatchType = agMatchType.Trim().ToUpper();
				if (agMatchType == "EXACT" || agMatchType == "EXACTMATCH" || agMatchType == "精确" || agMatchType == "精确匹配")
				{
					return 0;
				}
				else if (agMatchType == "ABROAD" || agMatchType == "ABROADMATCH" || agMatchType == "BROAD" || agMatchType == "BROADMATCH" || agMatchType == "广泛" || agMatchType == "广泛匹配")
				{
					return 2;
				}
				else if (agMatchType == "PHRASE" || agMatchType == "PHRASEMATCH" || agMatchType == "短语" || agMatchType == "短语匹配")
				{
					return 1;
				}
				else if (agMatchType == "PHRASE-1" || agMatchType == "CORE_INCLUDE" || agMatchType == "短语-核心包含" || agMatchType == "高级短语核心包含"|| agMatchType == "核心包含")
				{
					return 1;
				}
				else if (agMatchType == "PHRASE-2" || agMatchType == "SYNONYMS_INCLUDE" || agMatchType == "短语-同义包含" || agMatchType == "高级短语同义包含" || agMatchType == "同义包含"|| agMatchType =="短语")
				{
					// 短语 is also listed in the plain PHRASE branch above. That branch is tested
					// first, so 短语 returns 1 and never reaches this 8; reordering the branches
					// would change that.
					return 8;
				}
				else if (agMatchType == "PHRASE-3" || agMatchType == "EXACT_INCLUDE" || agMatchType == "短语-精确包含" || agMatchType == "高级短语精确包含" || agMatchType == "精确包含")
				{
					return 9; 
				}
			}
			// Null, empty and unrecognised names all fall back to 0, the EXACT code, so this
			// method never reports bad input; CheckMatchType is the separate validity test.
			return 0;
		}

		/// <summary>
		/// 检查MatchType是否合法
		/// </summary>
		/// <param name="matchType"></param>
		/// <returns></returns>
		public bool CheckMatchType(string matchType)
		{
			// Matches against the fixed list after trimming and upper-casing; null or empty input
			// returns false.
			if (!string.IsNullOrEmpty(matchType))
			{
				matchType = matchType.Trim().ToUpper();
				if (matchType == "EXACT" || matchType == "EXACTMATCH" || matchType == "精确" || matchType == "精确匹配" 
					||matchType == "PHRASE" || matchType == "PHRASEMATCH" || matchType == "短语" || matchType == "短语匹配" 
					||matchType == "SYNONYMS_INCLUDE" || matchType == "PHRASE-1" || matchType == "EXACT_INCLUDE" || matchType == "PHRASE-2" || matchType == "CORE_INCLUDE" || matchType == "PHRASE-3" 
					|| matchType == "短语-同义包含" || matchType == "短语-精确包含" || matchType == "短语-核心包含" 
					|| matchType == "ABROAD" || matchType == "ABROADMATCH" || matchType == "BROAD" || matchType == "BROADMATCH" || matchType == "广泛" || matchType == "广泛匹配")
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 对终端返回匹配方式的中文
		/// </summary>
		/// <param name="agMatchType"></param>
		/// <returns></returns>
		public string TransMatchType_CN(string agMatchType)
		{
			// Only the six canonical names get their own label. Every other input, including null,
			// empty and spellings such as BROADMATCH or 广泛, gets 精确.
			if (!string.IsNullOrEmpty(agMatchType))
			{
				agMatchType = agMatchType.Trim().ToUpper();
				switch (agMatchType)
				{
					case "EXACT":
						return "精确";
					case "PHRASE":
						return "短语";
					case "BROAD":
						return "广泛";
					case "PHRASE-1":
						return "短语-核心包含";
					case "PHRASE-2":
						return "短语-同义包含";
					case "PHRASE-3":
						return "短语-精确包含";
					default:
						return "精确";
				}
			}
			return "精确";
		}

		#endregion IAPIInfoService Members

		#region basictypehandle

		/// <summary>
		/// Creates an empty map only when none exists; no messages are registered in it.
		/// </summary>
		protected override void InitMessageMap()
		{
			if (_messageMap == null)
			{
				_messageMap = new Dictionary<string, string>();
			}
		}

		/// <summary>
		/// Fills the plan-status lookup once, keyed by the status code as a string. The null check
		/// makes later calls leave the existing map alone, which also keeps Dictionary.Add from
		/// throwing on keys that are already present.
		/// </summary>
		protected override void InitPlanStatusMap()
		{
			if (_planStatusMap == null)
			{
				_planStatusMap = new Dictionary<string, string>();
				_planStatusMap.Add("0", "计划暂停");     //状态code为0时不支持修改
				_planStatusMap.Add("1", "推广账户预算不足");  //状态code为0时不支持修改
				_planStatusMap.Add("2", "推广计划预算不足");  //状态code为2时支持修改
				_planStatusMap.Add("3", "暂停时段");
				_planStatusMap.Add("4", "推广中");
			}
		}

		/// <summary>
		/// Same once-only pattern for ad-group unit status codes 0 to 2.
		/// </summary>
		protected override void InitUnitStatusMap()
		{
			if (_unitStatusMap == null)
			{
				_unitStatusMap = new Dictionary<string, string>();
				_unitStatusMap.Add("0", "暂停推广");  //状态code为0时不支持修改
				_unitStatusMap.Add("1", "所属推广计划暂停");  //状态code为1时支持修改
				_unitStatusMap.Add("2", "推广中");            //状态code为2时支持修改
			}
		}

		/// <summary>
		/// Keyword status codes run from 0 to 7, with 7 meaning in promotion.
		/// </summary>
		protected override void InitKeywordStatusMap()
		{
			if (_keywordStatusMap == null)
			{
				_keywordStatusMap = new Dictionary<string, string>();
				_keywordStatusMap.Add("0", "暂停推广");    //状态code为1或2时用户可执行修改状态为暂停推广的操作
				_keywordStatusMap.Add("1", "审核中");       //不支持用户修改
				_keywordStatusMap.Add("2", "不宜推广");   //状态code为1或2或6时用户可执行修改状态为暂停推广的操作
				_keywordStatusMap.Add("3", "所属推广计划暂停");     //不支持用户修改
				_keywordStatusMap.Add("4", "所属推广单元暂停"); //不支持用户修改
				_keywordStatusMap.Add("5", "出价过低");       //状态code为1或2时用户可执行修改状态为暂停推广的操作
				_keywordStatusMap.Add("6", "搜索量过低");  //状态code为1或2时用户可执行修改状态为暂停推广的操作
				_keywordStatusMap.Add("7", "推广中");
			}
		}

		/// <summary>
		/// Creative status codes run from 0 to 5, with 5 meaning in promotion.
		/// </summary>
		protected override void InitCreativeStatusMap()
		{
			if (_creativeStatusMap == null)
			{
				_creativeStatusMap = new Dictionary<string, string>();
				_creativeStatusMap.Add("0", "暂停推广");    //状态code为2或3时用户可执行修改状态为暂停推广的操作
				_creativeStatusMap.Add("1", "审核中");       //不支持用户修改
				_creativeStatusMap.Add("2", "不宜推广");   //状态code为2或3时用户可执行修改状态为暂停推广的操作
				_creativeStatusMap.Add("3", "所属推广计划暂停");      //状态code为2或3时用户可执行修改状态为暂停推广的操作
				_creativeStatusMap.Add("4", "所属推广单元暂停");  //状态code为2或3时用户可执行修改状态为暂停推广的操作
				_creativeStatusMap.Add("5", "推广中");
			}
		}

		/// <summary>
		/// Sublink, phone and app status maps below share the same four codes: 0 paused, 1 under
		/// review, 2 unsuitable, 3 in promotion.
		/// </summary>
		protected override void InitSublinkStatusMap()
		{
			if (_sublinkStatusMap == null)
			{
				_sublinkStatusMap = new Dictionary<string, string>();
				_sublinkStatusMap.Add("0", "暂停推广");    //状态code为1或2时用户可执行修改状态为暂停推广的操作
				_sublinkStatusMap.Add("1", "审核中");       //不支持用户修改
				_sublinkStatusMap.Add("2", "不宜推广");   //状态code为1或2时用户可执行修改状态为暂停推广的操作
				_sublinkStatusMap.Add("3", "推广中");
			}
		}

		protected override void InitPhoneStatusMap()
		{
			if (_phoneStatusMap == null)
			{
				_phoneStatusMap = new Dictionary<string, string>();
				_phoneStatusMap.Add("0", "暂停推广");    //状态code为1或2时用户可执行修改状态为暂停推广的操作
				_phoneStatusMap.Add("1", "审核中");       //不支持用户修改
				_phoneStatusMap.Add("2", "不宜推广");   //状态code为1或2时用户可执行修改状态为暂停推广的操作
				_phoneStatusMap.Add("3", "推广中");
			}
		}

		protected override void InitAppStatusMap()
		{
			if (_appStatusMap == null)
			{
				_appStatusMap = new Dictionary<string, string>();
				_appStatusMap.Add("0", "暂停推广");    //状态code为1或2时用户可执行修改状态为暂停推广的操作
				_appStatusMap.Add("1", "审核中");       //不支持用户修改
				_appStatusMap.Add("2", "不宜推广");   //状态code为1或2时用户可执行修改状态为暂停推广的操作
				_appStatusMap.Add("3", "推广中");
			}
		}

		/// <summary>
		/// Returns an empty string for any input; the matching Init method below leaves its map
		/// untouched.
		/// </summary>
		public string GetPCQualityReason(string pcQuality, string sePCReasonCode)
		{
			return string.Empty;
		}

		protected override void InitPCQualityReasonMap()
		{
		}

		/// <summary>
		/// Returns an empty string for any input, like the PC variant above.
		/// </summary>
		public string GetMobileQualityReason(string mobileQuality, string seMobileReasonCode)
		{
			return string.Empty;
		}

		protected override void InitMobileQualityReasonMap()
		{
		}

		#endregion basictypehandle
	}
}
