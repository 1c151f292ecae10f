/*
 * Describes a preview response header together with its two item types: one for per-failure
 * details and one for per-keyword info entries. The header keeps a description, a status, an
 * operation count and time, two quota counters, an array of failures and an array of infos. Four
 * of the integer values have a paired bool flag that records whether the value was set. The
 * setters never change these flags, so filling in a value and marking it set are two separate
 * steps. Every member is a plain stored property with no validation.
 */
namespace SEAPICommons.common.Entity.baiduV3
{
    /// <summary>
    /// ResHeader Preview显示结果
    /// </summary>
    public class ResHeader_preview
    {

        private string descField;

        /// <summary>
        /// Failures starts null rather than as an empty array. A header that was never given
        /// failures holds null, so check before reading Length.
        /// </summary>
        private Failure_preview[] failuresField;

        /// <summary>
        /// Oprs and OprsSpecified are stored separately. Setting Oprs to 5 leaves OprsSpecified
        /// false until it is also set to true, so a reader that checks the flag would treat the
        /// count as absent.
        /// </summary>
        private int oprsField;

        private bool oprsFieldSpecified;

        /// <summary>
        /// Oprtime uses the same value-plus-flag pair as Oprs and starts at 0 with its flag false.
        /// </summary>
        private int oprtimeField;

        private bool oprtimeFieldSpecified;

        /// <summary>
        /// Quota and Rquota are separate counters, each with its own flag, and nothing here relates
        /// one to the other.
        /// </summary>
        private int quotaField;

        private bool quotaFieldSpecified;

        private int rquotaField;

        private bool rquotaFieldSpecified;

        /// <summary>
        /// Status has no Specified flag, so an unset status reads 0, exactly like a status
        /// explicitly set to 0.
        /// </summary>
        private int statusField;
        /// <summary>
        /// infos has no Field suffix, unlike the other backing fields. The Infos property reads and
        /// writes it directly, and it starts null.
        /// </summary>
        private Info_preview[] infos;

        /// <remarks/>
        public string Desc
        {
            get
            {
                return this.descField;
            }
            set
            {
                this.descField = value;
            }
        }

        /// <remarks/>
        public Failure_preview[] Failures
        {
            get
            {
                return this.failuresField;
            }
            set
            {
                this.failuresField = value;
            }
        }

        /// <remarks/>
        public int Oprs
        {
            get
            {
                return this.oprsField;
            }
            set
            {
                this.oprsField = value;
            }
        }

        /// <remarks/>
        public bool OprsSpecified
        {
            get
            {
                return this.oprsFieldSpecified;
            }
            set
            {
                this.oprsFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int Oprtime
        {
            get
            {
                return this.oprtimeField;
            }
            set
            {
                this.oprtimeField = value;
            }
        }

        /// <remarks/>
        public bool OprtimeSpecified
        {
            get
            {
                return this.oprtimeFieldSpecified;
            }
            set
            {
                this.oprtimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int Quota
        {
            get
            {
                return this.quotaField;
            }
            set
            {
                this.quotaField = value;
            }
        }

        /// <remarks/>
        public bool QuotaSpecified
        {
            get
            {
                return this.quotaFieldSpecified;
            }
            set
            {
                this.quotaFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int Rquota
        {
            get
            {
                return this.rquotaField;
            }
            set
            {
                this.rquotaField = value;
            }
        }

        /// <remarks/>
        public bool RquotaSpecified
        {
            get
            {
                return this.rquotaFieldSpecified;
            }
            set
            {
                this.rquotaFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        public Info_preview[] Infos
        {
            get { return infos; }
            set { infos = value; }
        }
    }

    /// <remarks/>
    public class Info_preview
    {

        /// <summary>
        /// The field is private, so only the Keyword property name matters outside this class.
        /// </summary>
        private string keywordField;
        /// <summary>
        /// Data is a free string stored next to Keyword. Neither string is parsed or checked here.
        /// </summary>
        private string dataField;

        /// <remarks/>
        public string Keyword
        {
            get
            {
                return this.keywordField;
            }
            set
            {
                this.keywordField = value;
            }
        }
        
        /// <remarks/>
        public string Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
    }

    /// <remarks/>
    public class Failure_preview
    {

        /// <summary>
        /// Code is an int that defaults to 0, while Message, Position and Content are strings that
        /// default to null. A failure entry holds only what whoever builds it fills in.
        /// </summary>
        private int codeField;

        private string messageField;

        private string positionField;

        private string contentField;

        /// <remarks/>
        public int Code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }

        /// <remarks/>
        public string Message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }

        /// <remarks/>
        public string Position
        {
            get
            {
                return this.positionField;
            }
            set
            {
                this.positionField = value;
            }
        }

        /// <remarks/>
        public string Content
        {
            get
            {
                return this.contentField;
            }
            set
            {
                this.contentField = value;
            }
        }
    }
}
