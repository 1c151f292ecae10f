/*
 * Plain data holder for one keyword lookup request, with each value stored in a private field
 * behind a get/set property and no checks on assignment.
 */
using NorraTor.Entity;
using System;

namespace GarraVia.Entity
{
    public class LocalKeywordRequest
    {
        private String keyword;

        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }

        private SearchEngine seType;

        public SearchEngine SeType
        {
            get { return seType; }
            set { seType = value; }
        }

        private Agent agent;

        public Agent Agent
        {
            get { return agent; }
            set { agent = value; }
        }

        private int pageNo;

        public int PageNo
        {
            get { return pageNo; }
            set { pageNo = value; }
        }

        private bool saveLocalYn;

        public bool SaveLocalYn
        {
            get { return saveLocalYn; }
            set { saveLocalYn = value; }
        }
        private RemoteRegion region;

        public RemoteRegion Region
        {
            get { return region; }
            set { region = value; }
        }
    }

    /// <summary>
    /// Pairs a numeric region id with its name.
    /// </summary>
    public class RemoteRegion
    {
        private int regionId;

        public int RegionId
        {
            get { return regionId; }
            set { regionId = value; }
        }

        public string RegionName
        {
            get { return regionName; }
            set { regionName = value; }
        }
        private string regionName;

        /// <summary>
        /// The only constructor needs both values, so a region cannot be created empty; the setters
        /// still allow later changes.
        /// </summary>
        public RemoteRegion(int regionId,string regionName) { 
            this.regionId=regionId; this.regionName=regionName;
        }

    }

}
