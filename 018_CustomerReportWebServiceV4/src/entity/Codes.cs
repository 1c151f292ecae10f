namespace CustomerReportWebServiceV4.entity
{
    // The names under which the services read OperCode's result codes: each derives from OperCode,
    // so every code stands once, there.
    public static partial class Constants
    {
        public class ResponseStatus : OperCode
        {
            public const int FailExceptionDBError = DB_EXCEPTION;
        }

        public class WebServiceErrorCode : OperCode
        {
        }
    }

    public class T_AeWsErrorCode : OperCode
    {
    }

    public class T_AeWsStatus : OperCode
    {
        public const int INVALID_TOKEN_FAILED = FAIL;
    }

    public class WebServiceErrorConst : OperCode
    {
    }

    public class RestResultStatus : OperCode
    {
        public const int apiError = FAIL;
    }

    public class StatusCode : OperCode
    {
        public const int EXCEPTION = FAIL;
    }
}

namespace CustomerReportWebServiceV4.db
{
    using CustomerReportWebServiceV4.entity;

    public class ErrorCode : OperCode
    {
    }

    public class AsyncSearchJobResponse
    {
        public class STATUS : OperCode
        {
            public const int ERROR = FAIL;
        }
    }
}

namespace CustomerReportWebServiceV4
{
    using CustomerReportWebServiceV4.entity;

    // AccountManager and UnitDspManager read the codes as ErrorCode without naming its namespace,
    // UnitDspManager with the nested WebServiceStatus and WSErrorCode: all point at OperCode. In the
    // root namespace it is found before db.ErrorCode by the services that also use db.
    public class ErrorCode : CustomerReportWebServiceV4.db.ErrorCode
    {
        public class WebServiceStatus : OperCode
        {
            public const int PART_SUCCESS = PARTIAL_FAIL;
        }

        public class WSErrorCode : OperCode
        {
            public const int OPERATION_ADD_UNIT_FAIL = ADD_UNIT_FAIL;
            public const int OPERATION_UPDATE_UNIT_FAIL = UPDATE_UNIT_FAIL;
            public const int OPERATION_DEL_UNIT_FAIL = DELETE_UNIT_FAIL;
            public const int OPERATION_GET_UNIT_BY_PLAN_ID_FAIL = GET_UNIT_BY_PLAN_ID_FAIL;
        }
    }
}
