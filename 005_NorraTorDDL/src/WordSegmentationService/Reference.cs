// Client proxy of 019's WordsegmentationWebservice.asmx (019_MongoDBWebService), generated with `wsdl -fields -n:NorraTor.DDL.WordSegmentationService` from the service description
// and trimmed to the methods and types that the data sources call.
namespace NorraTor.DDL.WordSegmentationService {
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System;
    
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WordsegmentationWebserviceSoap", Namespace="http://tempuri.org/")]
    public partial class WordsegmentationWebservice : System.Web.Services.Protocols.SoapHttpClientProtocol {
        

        /// <remarks/>
        public WordsegmentationWebservice() {
            this.Url = "http://127.0.0.1:8019/WordsegmentationWebservice.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTokenizedWordByMode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Segmention[] GetTokenizedWordByMode(AuthHeader ah, string keyword, int mode, bool singleword, string[] wordtype) {
            object[] results = this.Invoke("GetTokenizedWordByMode", new object[] {
                        ah,
                        keyword,
                        mode,
                        singleword,
                        wordtype});
            return ((Segmention[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTokenizedWordsByMode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfSegmention")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)]
        public Segmention[][] GetTokenizedWordsByMode(AuthHeader ah, string[] keyword, int mode, bool singleword, string[] wordtype) {
            object[] results = this.Invoke("GetTokenizedWordsByMode", new object[] {
                        ah,
                        keyword,
                        mode,
                        singleword,
                        wordtype});
            return ((Segmention[][])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetKeywordsByModeOrderLimit", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BaiduSearchKeyword[] GetKeywordsByModeOrderLimit(AuthHeader ah, string[] words, int mode, int limit, int orderby) {
            object[] results = this.Invoke("GetKeywordsByModeOrderLimit", new object[] {
                        ah,
                        words,
                        mode,
                        limit,
                        orderby});
            return ((BaiduSearchKeyword[])(results[0]));
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class BaiduSearchKeyword {
        
        /// <remarks/>
        public int SRCID;
        
        /// <remarks/>
        public string rawQuery;
        
        /// <remarks/>
        public System.DateTime dateline;
        
        /// <remarks/>
        public string query;
        
        /// <remarks/>
        public string[] words;
        
        /// <remarks/>
        public int pv;
        
        /// <remarks/>
        public int epv;
        
        /// <remarks/>
        public int imp;
        
        /// <remarks/>
        public int click;
        
        /// <remarks/>
        public double charge;
        
        /// <remarks/>
        public int hour;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Segmention {
        
        /// <remarks/>
        public string keyword;
        
        /// <remarks/>
        public WORD_TYPE wordtype;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum WORD_TYPE {
        
        /// <remarks/>
        POS_UNK,
        
        /// <remarks/>
        POS_A_M,
        
        /// <remarks/>
        POS_A_NR,
        
        /// <remarks/>
        POS_A_NS,
        
        /// <remarks/>
        POS_A_NT,
        
        /// <remarks/>
        POS_A_NX,
        
        /// <remarks/>
        POS_A_NZ,
        
        /// <remarks/>
        POS_A_Q,
        
        /// <remarks/>
        POS_D_A,
        
        /// <remarks/>
        POS_D_B,
        
        /// <remarks/>
        POS_D_C,
        
        /// <remarks/>
        POS_D_D,
        
        /// <remarks/>
        POS_D_E,
        
        /// <remarks/>
        POS_D_F,
        
        /// <remarks/>
        POS_D_H,
        
        /// <remarks/>
        POS_D_I,
        
        /// <remarks/>
        POS_D_K,
        
        /// <remarks/>
        POS_D_L,
        
        /// <remarks/>
        POS_D_MQ,
        
        /// <remarks/>
        POS_D_N,
        
        /// <remarks/>
        POS_D_O,
        
        /// <remarks/>
        POS_D_P,
        
        /// <remarks/>
        POS_D_R,
        
        /// <remarks/>
        POS_D_S,
        
        /// <remarks/>
        POS_D_T,
        
        /// <remarks/>
        POS_D_U,
        
        /// <remarks/>
        POS_D_V,
        
        /// <remarks/>
        POS_D_W,
        
        /// <remarks/>
        POS_D_X,
        
        /// <remarks/>
        POS_D_Y,
        
        /// <remarks/>
        POS_D_Z,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AuthHeader {
        
        /// <remarks/>
        public string userName;
        
        /// <remarks/>
        public string password;
    }
}
