namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// Adds no fields, so callers receive only what BaseResponse carries.
    /// </summary>
    public class SetRefreshTokenResponse: BaseResponse
    {
    }
}
