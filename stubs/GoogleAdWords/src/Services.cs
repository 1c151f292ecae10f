// Stand-in for the Google AdWords API .NET library: the v201402 SOAP services that
// 022_SEAPICommons calls (get and mutate), as SOAP clients of the configured server.
using System;
using System.Net;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using Google.Api.Ads.AdWords.Lib;

namespace Google.Api.Ads.AdWords.v201402
{
    [XmlRoot("RequestHeader", Namespace = "https://adwords.google.com/api/adwords/cm/v201402", IsNullable = false)]
    public class RequestHeader : SoapHeader
    {
        public string clientCustomerId { get; set; }
        public string developerToken { get; set; }
        public string userAgent { get; set; }
    }

    [System.ComponentModel.DesignerCategory("code")]
    [System.Web.Services.WebServiceBinding(Name = "AdWordsSoapBinding", Namespace = "https://adwords.google.com/api/adwords/cm/v201402")]
    public abstract class AdWordsClient : SoapHttpClientProtocol
    {
        private AdWordsUser _user;
        public RequestHeader RequestHeaderValue { get; set; }

        public AdWordsUser User
        {
            get { return _user; }
            set
            {
                _user = value;
                // In this stub the user agent is fixed, and the header is built once, from the
                // config values at the moment User is set. The library takes the user agent from
                // the configuration instead.
                RequestHeaderValue = new RequestHeader { clientCustomerId = value.Config.ClientCustomerId, developerToken = value.Config.DeveloperToken, userAgent = "SEAPICommons" };
            }
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest request = base.GetWebRequest(uri);
            // In this stub a missing or expired token is never renewed, and without one the
            // request goes out with no Authorization header. The library would first obtain an
            // access token from the refresh token through its OAuth2 provider.
            if (_user != null && !string.IsNullOrEmpty(_user.Config.OAuth2AccessToken))
                request.Headers.Add("Authorization", "Bearer " + _user.Config.OAuth2AccessToken);
            return request;
        }

        /// <summary>Invokes the method; an API fault becomes AdWordsApiException carrying the ApiException.</summary>
        protected object Call(string method, object[] args)
        {
            try
            {
                return Invoke(method, args)[0];
            }
            catch (SoapException ex)
            {
                ApiException apiException = null;
                if (ex.Detail != null && ex.Detail.FirstChild != null)
                {
                    try
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(ApiException), new XmlRootAttribute(ex.Detail.FirstChild.LocalName) { Namespace = ex.Detail.FirstChild.NamespaceURI });
                        apiException = (ApiException)ser.Deserialize(new XmlNodeReader(ex.Detail.FirstChild));
                    }
                    catch (InvalidOperationException) { }
                }
                throw new AdWordsApiException(apiException, ex.Message, ex);
            }
        }
    }

    public class CampaignService : AdWordsClient
    {
        [SoapHeader("RequestHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "https://adwords.google.com/api/adwords/cm/v201402", ResponseNamespace = "https://adwords.google.com/api/adwords/cm/v201402", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("rval")]
        public CampaignPage get(Selector serviceSelector) { return (CampaignPage)Call("get", new object[] { serviceSelector }); }

        [SoapHeader("RequestHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "https://adwords.google.com/api/adwords/cm/v201402", ResponseNamespace = "https://adwords.google.com/api/adwords/cm/v201402", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("rval")]
        public CampaignReturnValue mutate([XmlElement("operations")] CampaignOperation[] operations) { return (CampaignReturnValue)Call("mutate", new object[] { operations }); }
    }

    public class BudgetService : AdWordsClient
    {
        [SoapHeader("RequestHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "https://adwords.google.com/api/adwords/cm/v201402", ResponseNamespace = "https://adwords.google.com/api/adwords/cm/v201402", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("rval")]
        public BudgetReturnValue mutate([XmlElement("operations")] BudgetOperation[] operations) { return (BudgetReturnValue)Call("mutate", new object[] { operations }); }
    }

    public class AdGroupService : AdWordsClient
    {
        [SoapHeader("RequestHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "https://adwords.google.com/api/adwords/cm/v201402", ResponseNamespace = "https://adwords.google.com/api/adwords/cm/v201402", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("rval")]
        public AdGroupPage get(Selector serviceSelector) { return (AdGroupPage)Call("get", new object[] { serviceSelector }); }

        [SoapHeader("RequestHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "https://adwords.google.com/api/adwords/cm/v201402", ResponseNamespace = "https://adwords.google.com/api/adwords/cm/v201402", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("rval")]
        public AdGroupReturnValue mutate([XmlElement("operations")] AdGroupOperation[] operations) { return (AdGroupReturnValue)Call("mutate", new object[] { operations }); }
    }

    public class AdGroupAdService : AdWordsClient
    {
        [SoapHeader("RequestHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "https://adwords.google.com/api/adwords/cm/v201402", ResponseNamespace = "https://adwords.google.com/api/adwords/cm/v201402", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("rval")]
        public AdGroupAdPage get(Selector serviceSelector) { return (AdGroupAdPage)Call("get", new object[] { serviceSelector }); }

        [SoapHeader("RequestHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "https://adwords.google.com/api/adwords/cm/v201402", ResponseNamespace = "https://adwords.google.com/api/adwords/cm/v201402", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("rval")]
        public AdGroupAdReturnValue mutate([XmlElement("operations")] AdGroupAdOperation[] operations) { return (AdGroupAdReturnValue)Call("mutate", new object[] { operations }); }
    }

    public class AdGroupCriterionService : AdWordsClient
    {
        [SoapHeader("RequestHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "https://adwords.google.com/api/adwords/cm/v201402", ResponseNamespace = "https://adwords.google.com/api/adwords/cm/v201402", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("rval")]
        public AdGroupCriterionPage get(Selector serviceSelector) { return (AdGroupCriterionPage)Call("get", new object[] { serviceSelector }); }

        [SoapHeader("RequestHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "https://adwords.google.com/api/adwords/cm/v201402", ResponseNamespace = "https://adwords.google.com/api/adwords/cm/v201402", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("rval")]
        public AdGroupCriterionReturnValue mutate([XmlElement("operations")] AdGroupCriterionOperation[] operations) { return (AdGroupCriterionReturnValue)Call("mutate", new object[] { operations }); }
    }

    public class ManagedCustomerService : AdWordsClient
    {
        [SoapHeader("RequestHeaderValue")]
        [SoapDocumentMethod("", RequestNamespace = "https://adwords.google.com/api/adwords/mcm/v201402", ResponseNamespace = "https://adwords.google.com/api/adwords/mcm/v201402", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("rval")]
        public ManagedCustomerPage get(Selector serviceSelector) { return (ManagedCustomerPage)Call("get", new object[] { serviceSelector }); }
    }
}
