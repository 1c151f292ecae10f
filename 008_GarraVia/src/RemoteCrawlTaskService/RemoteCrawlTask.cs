namespace GarraVia.RemoteCrawlTaskService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talvazo.cn/")]
    public enum SE_TYPE {
        
        /// <remarks/>
        BAIDU,
        
        /// <remarks/>
        GOOGLE,
        
        /// <remarks/>
        SOGOU,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talvazo.cn/")]
    public enum Agent {
        
        /// <remarks/>
        OTHER,
        
        /// <remarks/>
        BEIJING,
        
        /// <remarks/>
        SHANGHAI,
        
        /// <remarks/>
        GUANGZHOU,
    }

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
