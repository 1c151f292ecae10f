/*
 * Defines a response that carries one customer record, and the CustomerInfo record itself.
 * CustomerInfo is a set of backing fields, each exposed through a same-named lower-case property
 * that stores and returns the value with no checks. The response's CustomerInfo starts null, so a
 * caller building it must create and assign a CustomerInfo before setting any of its properties.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class GetCustomerByCidResponse:BaseResponse
    {
        /// <summary>
        /// Null by default, unlike the list payloads of the other responses, so readers must check
        /// it before reading any property.
        /// </summary>
        public CustomerInfo CustomerInfo  = null;
    }

    /// <summary>
    /// A plain data holder with no constructor logic. Every field takes its language default, so
    /// ints start at 0, strings and the array at null, and DateTimes at DateTime.MinValue.
    /// </summary>
    public class CustomerInfo
    {
        #region Fields

        /// <summary>
        /// The array is stored by reference, so changes the caller makes to it after assignment
        /// show through the property.
        /// </summary>
        private string[] updateLogField;

        /// <summary>
        /// cidField starts at 0, not the -1 used by the other entities here, so an unset record
        /// reads as cid 0.
        /// </summary>
        private int cidField;

        private string contactaddressField;

        private string addressField;

        private string companyField;

        private string urlField;

        private string cnameField;

        private string contactField;

        private string companytypeField;

        private string domainField;

        private string telephoneField;

        private string emailField;

        /// <summary>
        /// Both times default to DateTime.MinValue, since nothing assigns them at construction.
        /// </summary>
        private System.DateTime updatetimeField;

        private System.DateTime createtimeField;

        /// <summary>
        /// agent, status, modifier and deleteflag are raw ints with no range checks, and their
        /// default is 0.
        /// </summary>
        private int agentField;

        private int statusField;

        private int modifierField;

        private int deleteflagField;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the same array instance that was set, not a copy.
        /// </summary>
        public string[] updateLog
        {
            get
            {
                return updateLogField;
            }
            set
            {
                updateLogField = value;
            }
        }

        /// <summary>
        /// The properties mirror their fields one to one. None of them validates, trims or
        /// converts, so whatever is set is returned unchanged.
        /// </summary>
        public int cid
        {
            get
            {
                return cidField;
            }
            set
            {
                cidField = value;
            }
        }

        public string contactaddress
        {
            get
            {
                return contactaddressField;
            }
            set
            {
                contactaddressField = value;
            }
        }

        public string address
        {
            get
            {
                return addressField;
            }
            set
            {
                addressField = value;
            }
        }

        public string company
        {
            get
            {
                return companyField;
            }
            set
            {
                companyField = value;
            }
        }

        public string url
        {
            get
            {
                return urlField;
            }
            set
            {
                urlField = value;
            }
        }

        public string cname
        {
            get
            {
                return cnameField;
            }
            set
            {
                cnameField = value;
            }
        }

        public string contact
        {
            get
            {
                return contactField;
            }
            set
            {
                contactField = value;
            }
        }

        public string companytype
        {
            get
            {
                return companytypeField;
            }
            set
            {
                companytypeField = value;
            }
        }

        public string domain
        {
            get
            {
                return domainField;
            }
            set
            {
                domainField = value;
            }
        }

        public string telephone
        {
            get
            {
                return telephoneField;
            }
            set
            {
                telephoneField = value;
            }
        }

        public string email
        {
            get
            {
                return emailField;
            }
            set
            {
                emailField = value;
            }
        }

        public System.DateTime updatetime
        {
            get
            {
                return updatetimeField;
            }
            set
            {
                updatetimeField = value;
            }
        }

        public System.DateTime createtime
        {
            get
            {
                return createtimeField;
            }
            set
            {
                createtimeField = value;
            }
        }

        public int agent
        {
            get
            {
                return agentField;
            }
            set
            {
                agentField = value;
            }
        }

        public int status
        {
            get
            {
                return statusField;
            }
            set
            {
                statusField = value;
            }
        }

        public int modifier
        {
            get
            {
                return modifierField;
            }
            set
            {
                modifierField = value;
            }
        }

        /// <summary>
        /// deleteflag is only stored here; nothing in this class filters or hides records by it.
        /// </summary>
        public int deleteflag
        {
            get
            {
                return deleteflagField;
            }
            set
            {
                deleteflagField = value;
            }
        }
        #endregion
    }
}
