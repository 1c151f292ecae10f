/*
 * Fills a DataTable supplied by the caller with search-word report rows for each selected account
 * and advances an optional progress bar. GetAGSearchWord chooses a path for each account: a Kudu
 * query, one query per day for report type "5", or one query over the whole range. Every query
 * writes its rows into the shared _ret field. SaveDataToDataTable then turns _ret into table rows
 * and clears it. The DataTable must already have the nine positional columns plus col0, col1, …
 * for the user's custom columns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.RENTETIX;

namespace NorraTor.DataController.Report
{
	public class BaseSearchWord
	{
		private Controls.ProgressBar _progressBar;
		public Controls.ProgressBar ProgressBar
		{
			get { return _progressBar; }
			set { _progressBar = value; }
		}

		/// <summary>
		/// Holds the rows of the most recent query. GetAgSearchWord or GetAgSearchWordForKudu fills
		/// it, and SaveDataToDataTable reads and then clears it, so two fetches must not overlap.
		/// </summary>
		private List<AGReportData> _ret;

		/// <summary>
		/// 获取账户 搜索词 报表
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="accountInfoSelected"></param>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns></returns>
		public DataTable GetAGSearchWord(DataTable dt, List<TalneVan> accountInfoSelected, DateTime startDate, DateTime endDate, string rptType)
		{
			// The day count includes both ends: a start on day 1 and an end on day 3 gives 2 + 1 =
			// 3 days.
			int dayCount = (endDate.Date - startDate.Date).Days + 1;
			int accCount = accountInfoSelected.Count;

			// Type "5" queries day by day, so the bar total is days × accounts, for example 3 × 2
			// = 6 steps; other types count one step per account.
			if (rptType == "5")
				InitAgProgressBar("获取数据", "获取数据", dayCount * accCount);
			else
				InitAgProgressBar("获取数据", "获取数据", accCount);

			for (int i = 0; i < accCount; i++)
			{
				// When the current user's account is marked IsKudu, the Kudu query is used for
				// every report type, including "5", with one step per account.
				if (!UserInfoHelper.GetInstance().Account.IsKudu)
				{
					if (rptType == "5")
					{
						_progressBar.SetProgressBarMsg(string.Format("正在获取账户 {0} 数据", accountInfoSelected[i].Accname));
						this.GetAgSearchWordByDailyReport(dt, accountInfoSelected[i], startDate, dayCount, rptType);
					}
					else
					{
						_progressBar.SetProgressBarMsg(string.Format("正在获取账户 {0} 数据", accountInfoSelected[i].Accname));
						GetAgSearchWord(dt, accountInfoSelected[i], startDate, endDate, rptType);
						_progressBar.AddProgressBarValue(1);
					}
				}
				else
				{
					_progressBar.SetProgressBarMsg(string.Format("正在获取账户 {0} 数据", accountInfoSelected[i].Accname));
					this.GetAgSearchWordForKudu(dt, accountInfoSelected[i], startDate, endDate, rptType);
					_progressBar.AddProgressBarValue(1);
				}
			}
			return dt;
		}



		/// <summary>
		/// The bar starts at 0 with progressBarValue as its maximum. Nothing is set up when no bar
		/// has been assigned.
		/// </summary>
		private void InitAgProgressBar(string progressBarName, string msg, int progressBarValue)
		{
			if (_progressBar != null)
			{
				_progressBar.Init(progressBarName, msg, 0, 0, progressBarValue);
			}
		}

		/// <summary>
		/// Runs one single-day query per day, starting from midnight of startDate, and advances the
		/// bar once per day.
		/// </summary>
		private void GetAgSearchWordByDailyReport(DataTable dt, TalneVan accountInfo, DateTime startDate, int dayCount, string rptType)
		{
			for (int i = 0; i < dayCount; i++)
			{
				DateTime day = startDate.Date.AddDays(i);
				GetAgSearchWord(dt, accountInfo, day, day, rptType);
				_progressBar.AddProgressBarValue(1);
			}
		}

		/// <summary>
		/// A null result adds no rows.
		/// </summary>
		private void GetAgSearchWord(DataTable dt, TalneVan accountInfo, DateTime startDate, DateTime endDate, string rptType)
		{
			DDL.DataReader dataReader = new DDL.DataReader();
			_ret = dataReader.GetAGSearchWordData(getAccidList(accountInfo), startDate, endDate, rptType);
            if (_ret != null)
            {
                SaveDataToDataTable(dt,rptType, accountInfo.Accid);
            }
		}


		private void GetAgSearchWordForKudu(DataTable dt, TalneVan accountInfo, DateTime startDate, DateTime endDate, string rptType)
		{
			DDL.DataReader dataReader = new DDL.DataReader();
			_ret = dataReader.GetAGSearchWordDataForKudu(getAccidList(accountInfo), startDate, endDate, rptType);

            if (_ret != null)
            {
                SaveDataToDataTable(dt, rptType, accountInfo.Accid);
            }
		}

        private void SaveDataToDataTable(DataTable dt, string rptType, int accid)
        {

            // d is the row count before appending, so new row i lands at index d + i.
            int l = _ret.Count;
            int d = dt.Rows.Count;
            for (var i = 0; i < l; i++)
            {
                string timeDiff = GetTimeDiff(rptType, _ret[i].StartDiff, _ret[i].EndDiff);
                string matchTypeDes = _ret[i].MatchTypeDes;
                // These positional values must match the order of dt's first nine columns.
                dt.Rows.Add(timeDiff, GetMediaByAccid(accid), _ret[i].AccName, _ret[i].Des3, _ret[i].Des4, _ret[i].Des5,
                    matchTypeDes, _ret[i].SearchWord, _ret[i].Orev);

                if (UserInfoHelper.GetInstance().Custom.CustomCols != null && UserInfoHelper.GetInstance().Custom.CustomCols.Count > 0)
                {
                    for (int j = 0; j < UserInfoHelper.GetInstance().Custom.CustomCols.Count; j++)
                    {
                        string strCol = "col" + j.ToString();
                        // Custom column j is filled from REV using that column's 1-based RevIndex,
                        // so RevIndex 3 reads REV[2]. Values of zero or below are written as 0.
                        dt.Rows[d + i][strCol] = _ret[i].REV[UserInfoHelper.GetInstance().Custom.CustomCols[j].RevIndex - 1] > 0 ?
                            _ret[i].REV[UserInfoHelper.GetInstance().Custom.CustomCols[j].RevIndex - 1] : 0;
                    }
                }
            }

            // Clearing the field empties it before the next account's query.
            _ret = null;
        }


        /// <summary>
        ///  根据账户ID得到 媒体
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        private string GetMediaByAccid(int accid)
        {
            // Returns null when no account info is loaded. Otherwise it returns the media text of
            // the first account with this Accid, or null if none matches.
            var account = UserInfoHelper.GetInstance().Account;
            if (account == null || account.CurUserAccountInfo == null)
                return null;
            return account.CurUserAccountInfo.Where(accInfo => accInfo.Accid == accid).Select(accInfo => Common.Function.GetMediaCHText(accInfo.MediaId)).FirstOrDefault();
        }
        /// <summary>
        /// 根据账户ID，找到匹配类型
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="matchtype"></param>
        /// <returns></returns>
        private string GetMatchTypeCn(int accid, int matchtype)
        {
            // Converts matchtype to its MATCH_TYPE enum name and translates it for the account's
            // media. The media id is -1 when the account is not found.
            var mediaId = GetMediaIdByAccountId(accid);
            return MatchTypeService.TransMatchType_CN(mediaId, ((FennoRix.Entity.Keyword.MATCH_TYPE)matchtype).ToString());
        }
        /// <summary>
        /// 根据账户ID 得到媒体ID
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        private int GetMediaIdByAccountId(int accid)
        {
            // Returns the MediaId of the first account with this Accid, or -1 when the list is
            // null or nothing matches.
            var accList = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
            if (accList == null) return -1;
            foreach (var accountInfo in accList.Where(accInfo => accInfo.Accid == accid))
            {
                return accountInfo.MediaId;
            }
            return -1;
        }

        /// <summary>
		/// 获取 账户ID数组
		/// </summary>
		/// <param name="accountInfo"></param>
		/// <returns></returns>
		private int[] getAccidList(TalneVan accountInfo)
		{
			// The result always has exactly one element. A null account leaves that element at 0.
			int[] accids = new int[1];
			if (accountInfo != null)
			{
				accids[0] = accountInfo.Accid;
			}
			return accids;
		}

		/// <summary>
		/// 获取 时间区间 字符串
		/// </summary>
		/// <param name="rptType"></param>
		/// <param name="startDiff"></param>
		/// <param name="endDiff"></param>
		/// <returns></returns>
		private static string GetTimeDiff(string rptType, DateTime startDiff, DateTime endDiff)
		{
			string timeDiff;
			// Type "5" shows a single date and type "3" shows the start's year and month. Any
			// other type shows "yyyy/MM/dd至yyyy/MM/dd".
			switch (rptType)
			{
				case "5":
					timeDiff = TransDate(startDiff);
					break;
				case "3":
					timeDiff = startDiff.ToString("yyyy/MM");
					break;
				default:
					timeDiff = TransDate(startDiff) + "至" + TransDate(endDiff);
					break;
			}
			return timeDiff;
		}

		/// <summary>
		/// 日期格式化
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		private static string TransDate(DateTime date)
		{
			// A DateTime.MinValue date prints as "-" instead of a formatted date.
			if (date == DateTime.MinValue) return "-";
			return date.ToString("yyyy/MM/dd");
		}
	}
}
