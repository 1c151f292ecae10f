using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace NMSAPIV2.CampaignService
{
	[GeneratedCode("System.Web.Services", "2.0.50727.8662")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "CampaignService2SOAP", Namespace = "https://api.baidu.com/sem/nms/v2")]
	public class CampaignService2 : SoapHttpClientProtocol
	{
		private AuthHeader authHeaderValueField;

		private ResHeader resHeaderValueField;

		private SendOrPostCallback addCampaignOperationCompleted;

		private SendOrPostCallback getCampaignByCampaignIdOperationCompleted;

		private SendOrPostCallback getCampaignOperationCompleted;

		private SendOrPostCallback getCampaignIdOperationCompleted;

		private SendOrPostCallback updateCampaignOperationCompleted;

		private bool useDefaultCredentialsSetExplicitly;

		public AuthHeader AuthHeaderValue
		{
			get
			{
				return authHeaderValueField;
			}
			set
			{
				authHeaderValueField = value;
			}
		}

		public ResHeader ResHeaderValue
		{
			get
			{
				return resHeaderValueField;
			}
			set
			{
				resHeaderValueField = value;
			}
		}

		public new string Url
		{
			get
			{
				return base.Url;
			}
			set
			{
				if (IsLocalFileSystemWebService(base.Url) && !useDefaultCredentialsSetExplicitly && !IsLocalFileSystemWebService(value))
				{
					base.UseDefaultCredentials = false;
				}
				base.Url = value;
			}
		}

		public new bool UseDefaultCredentials
		{
			get
			{
				return base.UseDefaultCredentials;
			}
			set
			{
				base.UseDefaultCredentials = value;
				useDefaultCredentialsSetExplicitly = true;
			}
		}

		public CampaignService2()
		{
			Url = global::NMSAPIV2.Properties.Settings.Default.NMSAPIV2_CampaignService_CampaignService2;
			if (IsLocalFileSystemWebService(Url))
			{
				UseDefaultCredentials = true;
				useDefaultCredentialsSetExplicitly = false;
			}
			else
			{
				useDefaultCredentialsSetExplicitly = true;
			}
		}

		protected override WebRequest GetWebRequest(Uri uri)
		{
			WebRequest result = base.GetWebRequest(uri);
			result.Headers.Add("UUID", AuthHeaderValue.clientId);
			return result;
		}

		public event addCampaignCompletedEventHandler addCampaignCompleted;

		public event getCampaignByCampaignIdCompletedEventHandler getCampaignByCampaignIdCompleted;

		public event getCampaignCompletedEventHandler getCampaignCompleted;

		public event getCampaignIdCompletedEventHandler getCampaignIdCompleted;

		public event updateCampaignCompletedEventHandler updateCampaignCompleted;

		[SoapDocumentMethod("https://api.baidu.com/sem/nms/v2/CampaignService2/addCampaign", RequestElementName = "addCampaignRequest", RequestNamespace = "https://api.baidu.com/sem/nms/v2", ResponseNamespace = "https://api.baidu.com/sem/nms/v2", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("AuthHeaderValue")]
		[SoapHeader("ResHeaderValue", Direction = SoapHeaderDirection.Out)]
		public void addCampaign([XmlElement("campaignTypes", Form = XmlSchemaForm.Unqualified)] ref CampaignType[] campaignTypes)
		{
			object[] array = Invoke("addCampaign", new object[1] { campaignTypes });
			campaignTypes = (CampaignType[])array[0];
		}

		public void addCampaignAsync(CampaignType[] campaignTypes)
		{
			addCampaignAsync(campaignTypes, null);
		}

		public void addCampaignAsync(CampaignType[] campaignTypes, object userState)
		{
			if (addCampaignOperationCompleted == null)
			{
				addCampaignOperationCompleted = OnaddCampaignOperationCompleted;
			}
			InvokeAsync("addCampaign", new object[1] { campaignTypes }, addCampaignOperationCompleted, userState);
		}

		private void OnaddCampaignOperationCompleted(object arg)
		{
			if (this.addCampaignCompleted != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
				this.addCampaignCompleted(this, new addCampaignCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
			}
		}

		[SoapDocumentMethod("https://api.baidu.com/sem/nms/v2/CampaignService2/getCampaignByCampaignId", RequestElementName = "getCampaignByCampaignIdRequest", RequestNamespace = "https://api.baidu.com/sem/nms/v2", ResponseNamespace = "https://api.baidu.com/sem/nms/v2", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("ResHeaderValue", Direction = SoapHeaderDirection.Out)]
		[SoapHeader("AuthHeaderValue")]
		[return: XmlElement("campaignTypes", Form = XmlSchemaForm.Unqualified)]
		public CampaignType[] getCampaignByCampaignId([XmlElement("campaignIds", Form = XmlSchemaForm.Unqualified)] long[] campaignIds)
		{
			object[] array = Invoke("getCampaignByCampaignId", new object[1] { campaignIds });
			return (CampaignType[])array[0];
		}

		public void getCampaignByCampaignIdAsync(long[] campaignIds)
		{
			getCampaignByCampaignIdAsync(campaignIds, null);
		}

		public void getCampaignByCampaignIdAsync(long[] campaignIds, object userState)
		{
			if (getCampaignByCampaignIdOperationCompleted == null)
			{
				getCampaignByCampaignIdOperationCompleted = OngetCampaignByCampaignIdOperationCompleted;
			}
			InvokeAsync("getCampaignByCampaignId", new object[1] { campaignIds }, getCampaignByCampaignIdOperationCompleted, userState);
		}

		private void OngetCampaignByCampaignIdOperationCompleted(object arg)
		{
			if (this.getCampaignByCampaignIdCompleted != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
				this.getCampaignByCampaignIdCompleted(this, new getCampaignByCampaignIdCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
			}
		}

		[SoapDocumentMethod("https://api.baidu.com/sem/nms/v2/CampaignService2/getCampaign", RequestElementName = "getCampaignRequest", RequestNamespace = "https://api.baidu.com/sem/nms/v2", ResponseNamespace = "https://api.baidu.com/sem/nms/v2", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("AuthHeaderValue")]
		[SoapHeader("ResHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlElement("campaignTypes", Form = XmlSchemaForm.Unqualified)]
		public CampaignType[] getCampaign()
		{
			object[] array = Invoke("getCampaign", new object[0]);
			return (CampaignType[])array[0];
		}

		public void getCampaignAsync()
		{
			getCampaignAsync(null);
		}

		public void getCampaignAsync(object userState)
		{
			if (getCampaignOperationCompleted == null)
			{
				getCampaignOperationCompleted = OngetCampaignOperationCompleted;
			}
			InvokeAsync("getCampaign", new object[0], getCampaignOperationCompleted, userState);
		}

		private void OngetCampaignOperationCompleted(object arg)
		{
			if (this.getCampaignCompleted != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
				this.getCampaignCompleted(this, new getCampaignCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
			}
		}

		[SoapDocumentMethod("https://api.baidu.com/sem/nms/v2/CampaignService2/getCampaignId", RequestElementName = "getCampaignIdRequest", RequestNamespace = "https://api.baidu.com/sem/nms/v2", ResponseNamespace = "https://api.baidu.com/sem/nms/v2", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("AuthHeaderValue")]
		[SoapHeader("ResHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlElement("campaignIds", Form = XmlSchemaForm.Unqualified)]
		public long[] getCampaignId()
		{
			object[] array = Invoke("getCampaignId", new object[0]);
			return (long[])array[0];
		}

		public void getCampaignIdAsync()
		{
			getCampaignIdAsync(null);
		}

		public void getCampaignIdAsync(object userState)
		{
			if (getCampaignIdOperationCompleted == null)
			{
				getCampaignIdOperationCompleted = OngetCampaignIdOperationCompleted;
			}
			InvokeAsync("getCampaignId", new object[0], getCampaignIdOperationCompleted, userState);
		}

		private void OngetCampaignIdOperationCompleted(object arg)
		{
			if (this.getCampaignIdCompleted != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
				this.getCampaignIdCompleted(this, new getCampaignIdCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
			}
		}

		[SoapDocumentMethod("https://api.baidu.com/sem/nms/v2/CampaignService2/updateCampaign", RequestElementName = "updateCampaignRequest", RequestNamespace = "https://api.baidu.com/sem/nms/v2", ResponseNamespace = "https://api.baidu.com/sem/nms/v2", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("AuthHeaderValue")]
		[SoapHeader("ResHeaderValue", Direction = SoapHeaderDirection.Out)]
		public void updateCampaign([XmlElement("campaignTypes", Form = XmlSchemaForm.Unqualified)] ref CampaignType[] campaignTypes)
		{
			object[] array = Invoke("updateCampaign", new object[1] { campaignTypes });
			campaignTypes = (CampaignType[])array[0];
		}

		public void updateCampaignAsync(CampaignType[] campaignTypes)
		{
			updateCampaignAsync(campaignTypes, null);
		}

		public void updateCampaignAsync(CampaignType[] campaignTypes, object userState)
		{
			if (updateCampaignOperationCompleted == null)
			{
				updateCampaignOperationCompleted = OnupdateCampaignOperationCompleted;
			}
			InvokeAsync("updateCampaign", new object[1] { campaignTypes }, updateCampaignOperationCompleted, userState);
		}

		private void OnupdateCampaignOperationCompleted(object arg)
		{
			if (this.updateCampaignCompleted != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
				this.updateCampaignCompleted(this, new updateCampaignCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
			}
		}

		public new void CancelAsync(object userState)
		{
			base.CancelAsync(userState);
		}

		private bool IsLocalFileSystemWebService(string url)
		{
			if (url == null || url == string.Empty)
			{
				return false;
			}
			Uri uri = new Uri(url);
			if (uri.Port >= 1024 && string.Compare(uri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return true;
			}
			return false;
		}
	}

	[GeneratedCode("System.Xml", "2.0.50727.8662")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[Serializable]
	[XmlType(Namespace = "http://api.baidu.com/sem/common/v2")]
	[XmlRoot(Namespace = "http://api.baidu.com/sem/common/v2", IsNullable = false)]
	public class AuthHeader : SoapHeader
	{
		private string usernameField;

		private string passwordField;

		private string tokenField;

		private string targetField;

		private string accessTokenField;

		private int account_typeField;

		private bool account_typeFieldSpecified;

		private string actionField;

		private string clientIDField;

		public string clientId
		{
			get
			{
				return clientIDField;
			}
			set
			{
				clientIDField = value;
			}
		}

		public string username
		{
			get
			{
				return usernameField;
			}
			set
			{
				usernameField = value;
			}
		}

		public string password
		{
			get
			{
				return passwordField;
			}
			set
			{
				passwordField = value;
			}
		}

		public string token
		{
			get
			{
				return tokenField;
			}
			set
			{
				tokenField = value;
			}
		}

		public string target
		{
			get
			{
				return targetField;
			}
			set
			{
				targetField = value;
			}
		}

		public string accessToken
		{
			get
			{
				return accessTokenField;
			}
			set
			{
				accessTokenField = value;
			}
		}

		public int account_type
		{
			get
			{
				return account_typeField;
			}
			set
			{
				account_typeField = value;
			}
		}

		[XmlIgnore]
		public bool account_typeSpecified
		{
			get
			{
				return account_typeFieldSpecified;
			}
			set
			{
				account_typeFieldSpecified = value;
			}
		}

		public string action
		{
			get
			{
				return actionField;
			}
			set
			{
				actionField = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "2.0.50727.8662")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[Serializable]
	[XmlType(Namespace = "https://api.baidu.com/sem/nms/v2")]
	public class ScheduleType
	{
		private int weekDayField;

		private int startTimeField;

		private int endTimeField;

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public int weekDay
		{
			get
			{
				return weekDayField;
			}
			set
			{
				weekDayField = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public int startTime
		{
			get
			{
				return startTimeField;
			}
			set
			{
				startTimeField = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public int endTime
		{
			get
			{
				return endTimeField;
			}
			set
			{
				endTimeField = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "2.0.50727.8662")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[Serializable]
	[XmlType(Namespace = "https://api.baidu.com/sem/nms/v2")]
	public class CampaignType
	{
		private long campaignIdField;

		private bool campaignIdFieldSpecified;

		private string campaignNameField;

		private int budgetField;

		private bool budgetFieldSpecified;

		private int statusField;

		private bool statusFieldSpecified;

		private DateTime startDateField;

		private bool startDateFieldSpecified;

		private DateTime endDateField;

		private bool endDateFieldSpecified;

		private ScheduleType[] scheduleField;

		private int typeField;

		private bool typeFieldSpecified;

		private bool isDeviceEnabledField;

		private bool isDeviceEnabledFieldSpecified;

		private int deviceField;

		private bool deviceFieldSpecified;

		private bool isOsEnabledField;

		private bool isOsEnabledFieldSpecified;

		private long[] osField;

		private int wirelessBidRatioField;

		private bool wirelessBidRatioFieldSpecified;

		private int reserved1Field;

		private bool reserved1FieldSpecified;

		private int reserved2Field;

		private bool reserved2FieldSpecified;

		private int[] reserved3Field;

		private long reserved4Field;

		private bool reserved4FieldSpecified;

		private long[] reserved5Field;

		private string reserved6Field;

		private string[] reserved7Field;

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public long campaignId
		{
			get
			{
				return campaignIdField;
			}
			set
			{
				campaignIdField = value;
			}
		}

		[XmlIgnore]
		public bool campaignIdSpecified
		{
			get
			{
				return campaignIdFieldSpecified;
			}
			set
			{
				campaignIdFieldSpecified = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string campaignName
		{
			get
			{
				return campaignNameField;
			}
			set
			{
				campaignNameField = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public int budget
		{
			get
			{
				return budgetField;
			}
			set
			{
				budgetField = value;
			}
		}

		[XmlIgnore]
		public bool budgetSpecified
		{
			get
			{
				return budgetFieldSpecified;
			}
			set
			{
				budgetFieldSpecified = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public int status
		{
			get
			{
				return statusField;
			}
			set
			{
				statusField = value;
			}
		}

		[XmlIgnore]
		public bool statusSpecified
		{
			get
			{
				return statusFieldSpecified;
			}
			set
			{
				statusFieldSpecified = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")]
		public DateTime startDate
		{
			get
			{
				return startDateField;
			}
			set
			{
				startDateField = value;
			}
		}

		[XmlIgnore]
		public bool startDateSpecified
		{
			get
			{
				return startDateFieldSpecified;
			}
			set
			{
				startDateFieldSpecified = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")]
		public DateTime endDate
		{
			get
			{
				return endDateField;
			}
			set
			{
				endDateField = value;
			}
		}

		[XmlIgnore]
		public bool endDateSpecified
		{
			get
			{
				return endDateFieldSpecified;
			}
			set
			{
				endDateFieldSpecified = value;
			}
		}

		[XmlElement("schedule", Form = XmlSchemaForm.Unqualified)]
		public ScheduleType[] schedule
		{
			get
			{
				return scheduleField;
			}
			set
			{
				scheduleField = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public int type
		{
			get
			{
				return typeField;
			}
			set
			{
				typeField = value;
			}
		}

		[XmlIgnore]
		public bool typeSpecified
		{
			get
			{
				return typeFieldSpecified;
			}
			set
			{
				typeFieldSpecified = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public bool isDeviceEnabled
		{
			get
			{
				return isDeviceEnabledField;
			}
			set
			{
				isDeviceEnabledField = value;
			}
		}

		[XmlIgnore]
		public bool isDeviceEnabledSpecified
		{
			get
			{
				return isDeviceEnabledFieldSpecified;
			}
			set
			{
				isDeviceEnabledFieldSpecified = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public int device
		{
			get
			{
				return deviceField;
			}
			set
			{
				deviceField = value;
			}
		}

		[XmlIgnore]
		public bool deviceSpecified
		{
			get
			{
				return deviceFieldSpecified;
			}
			set
			{
				deviceFieldSpecified = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public bool isOsEnabled
		{
			get
			{
				return isOsEnabledField;
			}
			set
			{
				isOsEnabledField = value;
			}
		}

		[XmlIgnore]
		public bool isOsEnabledSpecified
		{
			get
			{
				return isOsEnabledFieldSpecified;
			}
			set
			{
				isOsEnabledFieldSpecified = value;
			}
		}

		[XmlElement("os", Form = XmlSchemaForm.Unqualified)]
		public long[] os
		{
			get
			{
				return osField;
			}
			set
			{
				osField = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public int wirelessBidRatio
		{
			get
			{
				return wirelessBidRatioField;
			}
			set
			{
				wirelessBidRatioField = value;
			}
		}

		[XmlIgnore]
		public bool wirelessBidRatioSpecified
		{
			get
			{
				return wirelessBidRatioFieldSpecified;
			}
			set
			{
				wirelessBidRatioFieldSpecified = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public int reserved1
		{
			get
			{
				return reserved1Field;
			}
			set
			{
				reserved1Field = value;
			}
		}

		[XmlIgnore]
		public bool reserved1Specified
		{
			get
			{
				return reserved1FieldSpecified;
			}
			set
			{
				reserved1FieldSpecified = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public int reserved2
		{
			get
			{
				return reserved2Field;
			}
			set
			{
				reserved2Field = value;
			}
		}

		[XmlIgnore]
		public bool reserved2Specified
		{
			get
			{
				return reserved2FieldSpecified;
			}
			set
			{
				reserved2FieldSpecified = value;
			}
		}

		[XmlElement("reserved3", Form = XmlSchemaForm.Unqualified)]
		public int[] reserved3
		{
			get
			{
				return reserved3Field;
			}
			set
			{
				reserved3Field = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public long reserved4
		{
			get
			{
				return reserved4Field;
			}
			set
			{
				reserved4Field = value;
			}
		}

		[XmlIgnore]
		public bool reserved4Specified
		{
			get
			{
				return reserved4FieldSpecified;
			}
			set
			{
				reserved4FieldSpecified = value;
			}
		}

		[XmlElement("reserved5", Form = XmlSchemaForm.Unqualified)]
		public long[] reserved5
		{
			get
			{
				return reserved5Field;
			}
			set
			{
				reserved5Field = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string reserved6
		{
			get
			{
				return reserved6Field;
			}
			set
			{
				reserved6Field = value;
			}
		}

		[XmlElement("reserved7", Form = XmlSchemaForm.Unqualified)]
		public string[] reserved7
		{
			get
			{
				return reserved7Field;
			}
			set
			{
				reserved7Field = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "2.0.50727.8662")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[Serializable]
	[XmlType(Namespace = "http://api.baidu.com/sem/common/v2")]
	public class Failure
	{
		private long codeField;

		private string messageField;

		private string positionField;

		private string contentField;

		public long code
		{
			get
			{
				return codeField;
			}
			set
			{
				codeField = value;
			}
		}

		public string message
		{
			get
			{
				return messageField;
			}
			set
			{
				messageField = value;
			}
		}

		public string position
		{
			get
			{
				return positionField;
			}
			set
			{
				positionField = value;
			}
		}

		public string content
		{
			get
			{
				return contentField;
			}
			set
			{
				contentField = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "2.0.50727.8662")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[Serializable]
	[XmlType(Namespace = "http://api.baidu.com/sem/common/v2")]
	[XmlRoot(Namespace = "http://api.baidu.com/sem/common/v2", IsNullable = false)]
	public class ResHeader : SoapHeader
	{
		private string descField;

		private Failure[] failuresField;

		private int oprsField;

		private bool oprsFieldSpecified;

		private int oprtimeField;

		private bool oprtimeFieldSpecified;

		private int quotaField;

		private bool quotaFieldSpecified;

		private int rquotaField;

		private bool rquotaFieldSpecified;

		private int statusField;

		public string desc
		{
			get
			{
				return descField;
			}
			set
			{
				descField = value;
			}
		}

		[XmlElement("failures")]
		public Failure[] failures
		{
			get
			{
				return failuresField;
			}
			set
			{
				failuresField = value;
			}
		}

		public int oprs
		{
			get
			{
				return oprsField;
			}
			set
			{
				oprsField = value;
			}
		}

		[XmlIgnore]
		public bool oprsSpecified
		{
			get
			{
				return oprsFieldSpecified;
			}
			set
			{
				oprsFieldSpecified = value;
			}
		}

		public int oprtime
		{
			get
			{
				return oprtimeField;
			}
			set
			{
				oprtimeField = value;
			}
		}

		[XmlIgnore]
		public bool oprtimeSpecified
		{
			get
			{
				return oprtimeFieldSpecified;
			}
			set
			{
				oprtimeFieldSpecified = value;
			}
		}

		public int quota
		{
			get
			{
				return quotaField;
			}
			set
			{
				quotaField = value;
			}
		}

		[XmlIgnore]
		public bool quotaSpecified
		{
			get
			{
				return quotaFieldSpecified;
			}
			set
			{
				quotaFieldSpecified = value;
			}
		}

		public int rquota
		{
			get
			{
				return rquotaField;
			}
			set
			{
				rquotaField = value;
			}
		}

		[XmlIgnore]
		public bool rquotaSpecified
		{
			get
			{
				return rquotaFieldSpecified;
			}
			set
			{
				rquotaFieldSpecified = value;
			}
		}

		public int status
		{
			get
			{
				return statusField;
			}
			set
			{
				statusField = value;
			}
		}
	}

	[GeneratedCode("System.Web.Services", "2.0.50727.8662")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public class addCampaignCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public CampaignType[] campaignTypes
		{
			get
			{
				RaiseExceptionIfNecessary();
				return (CampaignType[])results[0];
			}
		}

		internal addCampaignCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
			: base(exception, cancelled, userState)
		{
			this.results = results;
		}
	}
}
