namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// Base of the AGWebSerivceResponseOf* answers: a return code and its messages, as the client reads them.
    /// </summary>
    public class AGWebSerivceResponse
    {
        public AGWebReturnCode RetCode { get; set; }

        public string RetMessage { get; set; }

        public string ErrorMessage { get; set; }
    }

    public enum AGWebReturnCode
    {
        Success,
        Fail
    }
}
