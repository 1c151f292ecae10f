namespace CustomerReportWebServiceV4.CustomerAttrMgrService
{
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    public delegate void AddCustomerAttribMCompletedEventHandler(object sender, AddCustomerAttribMCompletedEventArgs e);
}
