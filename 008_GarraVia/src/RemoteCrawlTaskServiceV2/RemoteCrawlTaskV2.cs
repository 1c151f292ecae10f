namespace GarraVia.RemoteCrawlTaskServiceV2 {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum SE_TYPE {
        
        /// <remarks/>
        BAIDU,
        
        /// <remarks/>
        GOOGLE,
        
        /// <remarks/>
        SOGOU,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void GetAllRegionInfoCompletedEventHandler(object sender, GetAllRegionInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void GetCrawlResultByIdsCompletedEventHandler(object sender, GetCrawlResultByIdsCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void GetCrawlResultIdCompletedEventHandler(object sender, GetCrawlResultIdCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void GetCrawlResultCompletedEventHandler(object sender, GetCrawlResultCompletedEventArgs e);
}
