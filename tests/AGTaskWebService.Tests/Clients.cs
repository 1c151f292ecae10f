/*
 * Hand-written proxies on SoapHttpClientProtocol. Each public method carries a SoapDocumentMethod
 * attribute giving its SOAPAction, its namespaces and the document/literal wrapped style, then
 * passes its own name and arguments to Call. The framework builds the request, posts it to Url and
 * deserializes the reply into the method's declared return type, so the cast after Call matches.
 * Each client takes its address from a static URL on ServiceFixture. Demo builds the credential
 * object that every method takes as its first argument.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using AGTaskWebService.AccountService;
using AGTaskWebService.entity;

namespace AGTaskWebService.Tests
{
    /// <summary>SOAP clients of 016's three .asmx services, as a web reference would make them.</summary>
    public abstract class SoapClient : SoapHttpClientProtocol
    {
        /// <summary>
        /// The default namespace of an .asmx service. Request and response elements and every
        /// SOAPAction are built on it, so it must match the service's namespace.
        /// </summary>
        public const string NS = "http://tempuri.org/";
        /// <summary>
        /// Timeout is in milliseconds: 120000 is two minutes, above the 100-second default.
        /// </summary>
        protected SoapClient(string url) { Url = url; Timeout = 120000; }
        /// <summary>
        /// Invoke returns the return value followed by any out parameters, so index 0 is the return
        /// value. The name must be the C# method's own, since Invoke finds the method's attribute
        /// by it.
        /// </summary>
        protected object Call(string method, params object[] args) { return Invoke(method, args)[0]; }

        /// <summary>
        /// A new header is built on each call, carrying the demo user's password. AuthHeader is not
        /// declared as a SOAP header here, so it travels as the first element of the request body.
        /// </summary>
        public static AuthHeader Demo() { return new AuthHeader { userid = "demo", password = "demo123", version = "1", systemid = 1 }; }

        /// <summary>Unpacks a GZip + BinaryFormatter result as the desktop client does.</summary>
        public static object Unzip(byte[] data)
        {
            // Disposing the GZip stream also disposes the memory stream beneath it.
            // BinaryFormatter reads the object graph straight from the decompressed bytes, so
            // every type in it must be loadable in the test process.
            using (GZipStream gz = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            {
                return new BinaryFormatter().Deserialize(gz);
            }
        }
    }

    /// <summary>
    /// Names the WSDL binding this proxy maps to, under the same namespace as its methods.
    /// </summary>
    [WebServiceBinding(Name = "AGRuleServiceSoap", Namespace = NS)]
    public class RuleClient : SoapClient
    {
        /// <summary>
        /// The address is read from ServiceFixture.RuleUrl when the client is constructed.
        /// </summary>
        public RuleClient() : base(ServiceFixture.RuleUrl) { }

        /// <summary>
        /// In wrapped style, the request element is named after the method and holds one child per
        /// parameter, named after that parameter. Header and the other parameter names must
        /// therefore match the service's. A byte[] reply arrives as base64 text, which the
        /// framework turns back into bytes.
        /// </summary>
        [SoapDocumentMethod(NS + "GetAllAGSchema", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetAllAGSchema(AuthHeader header) { return (byte[])Call("GetAllAGSchema", header); }

        /// <summary>
        /// The reply is deserialized by XmlSerializer into typed AGSchema objects instead of raw
        /// bytes.
        /// </summary>
        [SoapDocumentMethod(NS + "GetAllSchema", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGSchema[] GetAllSchema(AuthHeader header) { return (AGSchema[])Call("GetAllSchema", header); }

        /// <summary>
        /// The second argument travels as an element named skey, so the service must use that same
        /// name.
        /// </summary>
        [SoapDocumentMethod(NS + "GetAllRule", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGRule[] GetAllRule(AuthHeader header, string skey) { return (AGRule[])Call("GetAllRule", header, skey); }

        [SoapDocumentMethod(NS + "GetAllAGCondition", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetAllAGCondition(AuthHeader header, string rkey) { return (byte[])Call("GetAllAGCondition", header, rkey); }

        [SoapDocumentMethod(NS + "GetAllCondition", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGCondition[] GetAllCondition(AuthHeader header, string rkey) { return (AGCondition[])Call("GetAllCondition", header, rkey); }

        /// <summary>
        /// The add, update and delete calls return the service's int reply as is; the tests decide
        /// what each value means.
        /// </summary>
        [SoapDocumentMethod(NS + "AddAGSchema", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddAGSchema(AuthHeader header, AGSchema agschema) { return (int)Call("AddAGSchema", header, agschema); }

        [SoapDocumentMethod(NS + "UpdateAGSchema", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateAGSchema(AuthHeader header, AGSchema agschema) { return (int)Call("UpdateAGSchema", header, agschema); }

        [SoapDocumentMethod(NS + "DelAGSchema", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int DelAGSchema(AuthHeader header, string skey) { return (int)Call("DelAGSchema", header, skey); }

        [SoapDocumentMethod(NS + "AddAGRule", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddAGRule(AuthHeader header, AGRule agrule) { return (int)Call("AddAGRule", header, agrule); }

        [SoapDocumentMethod(NS + "UpdateAGRule", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateAGRule(AuthHeader header, AGRule agrule) { return (int)Call("UpdateAGRule", header, agrule); }

        [SoapDocumentMethod(NS + "DelAGRule", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int DelAGRule(AuthHeader header, string rkey) { return (int)Call("DelAGRule", header, rkey); }

        [SoapDocumentMethod(NS + "AddAGCondition", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddAGCondition(AuthHeader header, AGCondition agcondition) { return (int)Call("AddAGCondition", header, agcondition); }

        [SoapDocumentMethod(NS + "UpdateAGCondition", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateAGCondition(AuthHeader header, AGCondition agcondition) { return (int)Call("UpdateAGCondition", header, agcondition); }

        [SoapDocumentMethod(NS + "DelAGCondition", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int DelAGCondition(AuthHeader header, string rkey) { return (int)Call("DelAGCondition", header, rkey); }

        /// <summary>
        /// Three values in this order: header, userName, schemaKey.
        /// </summary>
        [SoapDocumentMethod(NS + "DownLoadfileDataZip", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] DownLoadfileDataZip(AuthHeader header, string userName, string schemaKey) { return (byte[])Call("DownLoadfileDataZip", header, userName, schemaKey); }

        /// <summary>
        /// The file content goes out as a single base64 element inside the request body.
        /// </summary>
        [SoapDocumentMethod(NS + "UpLoadfileData", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpLoadfileData(AuthHeader header, byte[] data, string fileName) { return (int)Call("UpLoadfileData", header, data, fileName); }

        /// <summary>
        /// The reply is read as a float because that is the declared return type; an unboxing cast
        /// to any other numeric type would throw.
        /// </summary>
        [SoapDocumentMethod(NS + "GetServiceVer", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public float GetServiceVer(AuthHeader header, string name) { return (float)Call("GetServiceVer", header, name); }

        [SoapDocumentMethod(NS + "GetName", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetName(AuthHeader header, string schemaKey) { return (string)Call("GetName", header, schemaKey); }
    }

    [WebServiceBinding(Name = "AGAuthorityServiceSoap", Namespace = NS)]
    public class AuthorityClient : SoapClient
    {
        /// <summary>
        /// The address is read from ServiceFixture.AuthorityUrl when the client is constructed.
        /// </summary>
        public AuthorityClient() : base(ServiceFixture.AuthorityUrl) { }

        [SoapDocumentMethod(NS + "GetAuthorityLimit", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int GetAuthorityLimit(AuthHeader header, string authorityName) { return (int)Call("GetAuthorityLimit", header, authorityName); }

        [SoapDocumentMethod(NS + "GetAGDomain", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGDomainInfo[] GetAGDomain(AuthHeader header) { return (AGDomainInfo[])Call("GetAGDomain", header); }

        [SoapDocumentMethod(NS + "AddAGDomain", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddAGDomain(AuthHeader header, string url) { return (int)Call("AddAGDomain", header, url); }

        /// <summary>
        /// The whole url array goes out in one request, and the service decides how to treat
        /// duplicates and blanks.
        /// </summary>
        [SoapDocumentMethod(NS + "AddAGDomainBatch", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddAGDomainBatch(AuthHeader header, string[] urls) { return (int)Call("AddAGDomainBatch", header, urls); }

        [SoapDocumentMethod(NS + "UpdateAGDomain", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateAGDomain(AuthHeader header, string id, string url) { return (int)Call("UpdateAGDomain", header, id, url); }

        /// <summary>
        /// ids and urls are parallel arrays sent as two separate elements; pairing them by index is
        /// left to the service.
        /// </summary>
        [SoapDocumentMethod(NS + "UpdateAGDomainBatch", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateAGDomainBatch(AuthHeader header, string[] ids, string[] urls) { return (int)Call("UpdateAGDomainBatch", header, ids, urls); }
    }

    [WebServiceBinding(Name = "TaskServiceSoap", Namespace = NS)]
    public class TaskClient : SoapClient
    {
        /// <summary>
        /// The address is read from ServiceFixture.TaskUrl when the client is constructed.
        /// </summary>
        public TaskClient() : base(ServiceFixture.TaskUrl) { }

        [SoapDocumentMethod(NS + "GetAGTaskGroupData", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGTaskGroup[] GetAGTaskGroupData(AuthHeader header) { return (AGTaskGroup[])Call("GetAGTaskGroupData", header); }

        /// <summary>
        /// taskID is a string here, while the group calls take int ids. Each parameter's type
        /// decides how XmlSerializer writes it, so it must match the service's schema.
        /// </summary>
        [SoapDocumentMethod(NS + "GetAllTaskInfoData", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGTaskInfo GetAllTaskInfoData(AuthHeader header, string taskID) { return (AGTaskInfo)Call("GetAllTaskInfoData", header, taskID); }

        /// <summary>
        /// AddTaskInfo answers with a string, unlike the other add calls, which answer with an int.
        /// </summary>
        [SoapDocumentMethod(NS + "AddTaskInfo", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string AddTaskInfo(AuthHeader header, AGTaskInfo agTaskInfo) { return (string)Call("AddTaskInfo", header, agTaskInfo); }

        [SoapDocumentMethod(NS + "UpdateTaskInfo", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateTaskInfo(AuthHeader header, AGTaskInfo agTaskInfo) { return (int)Call("UpdateTaskInfo", header, agTaskInfo); }

        [SoapDocumentMethod(NS + "AddTaskGroup", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddTaskGroup(AuthHeader header, AGTaskGroup agTaskGroup) { return (int)Call("AddTaskGroup", header, agTaskGroup); }

        [SoapDocumentMethod(NS + "UpdateTaskGroup", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateTaskGroup(AuthHeader header, AGTaskGroup agTaskGroup) { return (int)Call("UpdateTaskGroup", header, agTaskGroup); }

        /// <summary>
        /// id and pause are sent as two int elements.
        /// </summary>
        [SoapDocumentMethod(NS + "UpdateTaskGroupPause", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateTaskGroupPause(AuthHeader header, int id, int pause) { return (int)Call("UpdateTaskGroupPause", header, id, pause); }

        /// <summary>
        /// The group id goes as an int, while taskIDs is a single string rather than an array.
        /// </summary>
        [SoapDocumentMethod(NS + "DelTaskGroup", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int DelTaskGroup(AuthHeader header, int id, string taskIDs) { return (int)Call("DelTaskGroup", header, id, taskIDs); }

        [SoapDocumentMethod(NS + "AddTaskScheduleConfig", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddTaskScheduleConfig(AuthHeader header, AGTaskScheduleConfig agTaskScheduleConfig) { return (int)Call("AddTaskScheduleConfig", header, agTaskScheduleConfig); }

        [SoapDocumentMethod(NS + "UpdateTaskScheduleConfig", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateTaskScheduleConfig(AuthHeader header, AGTaskScheduleConfig agTaskScheduleConfig) { return (int)Call("UpdateTaskScheduleConfig", header, agTaskScheduleConfig); }

        [SoapDocumentMethod(NS + "DelTaskScheduleConfig", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int DelTaskScheduleConfig(AuthHeader header, int id) { return (int)Call("DelTaskScheduleConfig", header, id); }

        [SoapDocumentMethod(NS + "GetAGTaskResultData", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGTaskResult[] GetAGTaskResultData(AuthHeader header, string taskID) { return (AGTaskResult[])Call("GetAGTaskResultData", header, taskID); }

        /// <summary>
        /// The method name goes into the SOAPAction and the request element exactly as written, so
        /// it must match the service's operation name letter for letter.
        /// </summary>
        [SoapDocumentMethod(NS + "ReadRusultFileData", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] ReadRusultFileData(AuthHeader header, string fileName) { return (byte[])Call("ReadRusultFileData", header, fileName); }
    }
}
