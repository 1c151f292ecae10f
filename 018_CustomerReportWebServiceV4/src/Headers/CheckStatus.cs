/*
 * Records a validation outcome as a success flag plus an error message, and callers can set both
 * freely.
 */
namespace CustomerReportWebServiceV4.Headers
{
    public class CheckStatus
    {
        private string errorMessage = string.Empty;
        /// <summary>
        /// Starts false, so a status that is never marked successful reads as failed.
        /// </summary>
        private bool validateResult = false;

        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }
            set
            {
                this.errorMessage = value;
            }
        }

        public bool ValidateResult
        {
            get
            {
                return this.validateResult;
            }
            set
            {
                this.validateResult = value;
            }
        }
    }
}
