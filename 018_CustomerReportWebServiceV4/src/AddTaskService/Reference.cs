namespace CustomerReportWebServiceV4.AddTaskService
{
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.7.3056.0")]
    public delegate void AddBaiDuBizAppCompletedEventHandler(object sender, AddBaiDuBizAppCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.7.3056.0")]
    public delegate void AddBizAppCompletedEventHandler(object sender, AddBizAppCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.7.3056.0")]
    public delegate void AddBizAppDailyAssistantCompletedEventHandler(object sender, AddBizAppDailyAssistantCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.7.3056.0")]
    public delegate void AddNewAccidCompletedEventHandler(object sender, AddNewAccidCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.7.3056.0")]
    public delegate void AddNewAccidKuduCompletedEventHandler(object sender, AddNewAccidKuduCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.7.3056.0")]
    public delegate void AddNewCidCompletedEventHandler(object sender, AddNewCidCompletedEventArgs e);
}
