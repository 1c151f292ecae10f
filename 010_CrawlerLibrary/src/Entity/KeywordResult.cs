/*
 * Holds one parsed result page: the result count, the page count, the ranked entries and a brand
 * link list. RankInfoComparer orders RankInfo objects for non-generic sorts.
 */
using System.Collections.Generic;
namespace CrawlerLibrary.Entity
{
  using System;
  using System.Collections;

  public class KeywordResult
  {
    private int totalResults;
    private List<BrandLink> brandLinkList;
    private int totalPages;
    private List<RankInfo> rankInfoSet;

    public int TotalPages
    {
      get
      {
        return this.totalPages;
      }
      set
      {
        this.totalPages = value;
      }
    }

    public int TotalResults
    {
      get
      {
        return this.totalResults;
      }
      set
      {
        this.totalResults = value;
      }
    }

    public List<RankInfo> RankInfoSet
    {
      get
      {
        return this.rankInfoSet;
      }
      set
      {
        this.rankInfoSet = value;
      }
    }

    public List<BrandLink> BrandLinkList
    {
      get
      {
        return this.brandLinkList;
      }
      set
      {
        this.brandLinkList = value;
      }
    }
  }

  public class RankInfoComparer : IComparer
  {
    private int sort_type;

    public RankInfoComparer(int i)
    {
      this.sort_type = i;
    }

    int IComparer.Compare(object x, object y)
    {
      // Both arguments are cast directly, so an object of any other type throws.
      RankInfo rankInfo = (RankInfo)x;
      RankInfo rankInfo1 = (RankInfo)y;
      // Sort type 1 orders by rankPosition. Any other value orders by semType, so an ascending
      // sort puts organic entries (0) before ads (3, then 4).
      if (this.sort_type == 1)
      {
        return rankInfo.rankPosition.CompareTo(rankInfo1.rankPosition);
      }
      else
      {
        return rankInfo.semType.CompareTo(rankInfo1.semType);
      }
    }
  }
}
