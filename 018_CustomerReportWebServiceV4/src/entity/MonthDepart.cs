/*
 * Holds a date range, a cid, week start and end numbers, a set of name strings and WebSiteName.
 * Each setting is a public property over its own private field, read and written on its own, so
 * the class needs no call order and keeps no derived state between properties.
 */
using System;

namespace CustomerReportWebServiceV4.entity {
    public class MonthDepart {
        /// <summary>
        /// Dates start at DateTime.MinValue and each name field at string.Empty, so those getters
        /// return null only after a caller assigns null.
        /// </summary>
        private DateTime _startDate = DateTime.MinValue;
        private DateTime _endDate = DateTime.MinValue;
        private string _kwsName = string.Empty;
        private string _webKwsName = string.Empty;
        private string _ad3WebKwsName = string.Empty;
        private string _pvName = string.Empty;
        private string _revName = string.Empty;
        private string _adCostName = string.Empty;
        private string _ideaWebRevName = string.Empty;
        private string _searchWordCostAndRevName = string.Empty;
        private string _pvRateName = string.Empty;
        private string _feedName = string.Empty;
        private string _ad3GARevName = string.Empty;
        /// <summary>
        /// cid starts at -1.
        /// </summary>
        private int _cid = -1;
        /// <summary>
        /// weekEnd defaults to 0 and weekStart to 1; nothing here checks them against each other or
        /// any range.
        /// </summary>
        private int _weekEnd = 0;
        private int _weekStart = 1;

        /// <summary>
        /// Every property below passes straight to its backing field with no validation or
        /// conversion, so any value, null included, is stored as given.
        /// </summary>
        public DateTime startDate {
            get {
                return _startDate;
            }

            set {
                _startDate = value;
            }
        }

        public DateTime endDate {
            get {
                return _endDate;
            }

            set {
                _endDate = value;
            }
        }

        public string kwsName {
            get {
                return _kwsName;
            }

            set {
                _kwsName = value;
            }
        }

        public string feedName {
            get {
                return _feedName;
            }

            set {
                _feedName = value;
            }
        }

        public string ad3GARevName {
            get {
                return _ad3GARevName;
            }

            set {
                _ad3GARevName = value;
            }
        }

        public string webKwsName {
            get {
                return _webKwsName;
            }

            set {
                _webKwsName = value;
            }
        }

        /// <summary>
        /// Ad3WebKwsName and SearchWordCostAndRevName are capitalized unlike the other properties;
        /// callers use these names as written.
        /// </summary>
        public string Ad3WebKwsName {
            get {
                return _ad3WebKwsName;
            }

            set {
                _ad3WebKwsName = value;
            }
        }

        public string pvName {
            get {
                return _pvName;
            }

            set {
                _pvName = value;
            }
        }

        public string revName {
            get {
                return _revName;
            }

            set {
                _revName = value;
            }
        }

        public string adCostName {
            get {
                return _adCostName;
            }

            set {
                _adCostName = value;
            }
        }

        public string ideaWebRevName {
            get {
                return _ideaWebRevName;
            }

            set {
                _ideaWebRevName = value;
            }
        }

        public string SearchWordCostAndRevName {
            get {
                return _searchWordCostAndRevName;
            }

            set {
                _searchWordCostAndRevName = value;
            }
        }

        public string pvRateName {
            get {
                return _pvRateName;
            }

            set {
                _pvRateName = value;
            }
        }

        public int cid {
            get {
                return _cid;
            }

            set {
                _cid = value;
            }
        }

        public int weekEnd {
            get {
                return _weekEnd;
            }

            set {
                _weekEnd = value;
            }
        }

        public int weekStart {
            get {
                return _weekStart;
            }

            set {
                _weekStart = value;
            }
        }

        /// <summary>
        /// An auto-property with no initializer, so unlike the other name properties it starts
        /// null.
        /// </summary>
        public string WebSiteName { get; set; }
    }
}
