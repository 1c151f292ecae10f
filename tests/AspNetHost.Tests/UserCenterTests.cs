using System.Linq;
using System.Threading.Tasks;
using System.Net;
using System.Xml.Linq;
using Xunit;

namespace AspNetHost.Tests
{
    // The user-centre stand-in (stubs/UserCenter, users from its Web.config) served by AspNetHost.
    public class UserCenterTests : IClassFixture<HostFixture>
    {
        static readonly XNamespace Tns = "http://tempuri.org/";
        readonly HostFixture host;

        public UserCenterTests(HostFixture host)
        {
            this.host = host;
        }

        static string Header(string user, string password, string token)
        {
            return "<MySoapHeader xmlns=\"http://tempuri.org/\"><Username>" + user + "</Username>"
                + (password == null ? "" : "<Password>" + password + "</Password>")
                + (token == null ? "" : "<Token>" + token + "</Token>")
                + "<ProductId>1</ProductId></MySoapHeader>";
        }

        static string Value(XDocument doc, string name)
        {
            return doc.Descendants(Tns + name).First().Value;
        }

        string ValidateUser(string user, string password)
        {
            HttpStatusCode status;
            XDocument doc = host.Soap("UserCenter.asmx", "ValidateUser", null,
                "<ah><userName>" + user + "</userName><password>" + password + "</password></ah><systemID>1</systemID>", out status);
            Assert.Equal(HttpStatusCode.OK, status);
            return Value(doc, "statusCode");
        }

        [Fact]
        public void SoapValidateUserWithProduct_ListedUser_SucceedsWithNoEffectiveLicence()
        {
            HttpStatusCode status;
            XDocument doc = host.Soap("UserWebService.asmx", "ValidateUserWithProduct",
                Header("demo", null, "demo-token-0001"), "<productId>1</productId>", out status);

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("SUCCESS", Value(doc, "statusCode"));
            var licences = doc.Descendants(Tns + "CusRoleLicense").ToList();
            Assert.Equal(new[] { "1001", "1002" }, licences.Select(l => l.Element(Tns + "cid").Value));
            Assert.All(licences, l => Assert.Equal("false", l.Descendants(Tns + "effective").Single().Value));
        }

        [Fact]
        public async Task Wsdl_DescribesTheUserWebService()
        {
            XDocument wsdl = XDocument.Parse(await host.Http.GetStringAsync(host.BaseUrl + "UserWebService.asmx?wsdl"));
            XNamespace w = "http://schemas.xmlsoap.org/wsdl/";

            Assert.Equal("http://tempuri.org/", wsdl.Root.Attribute("targetNamespace").Value);
            var ops = wsdl.Root.Element(w + "portType").Elements(w + "operation").Select(o => o.Attribute("name").Value);
            Assert.Equal(new[] { "GetAccessToken", "ValidateUserWithCid", "ValidateUserWithProduct" }, ops.OrderBy(o => o));
        }

        [Fact]
        public void SignIn_ListedUser_Succeeds()
        {
            Assert.Equal("SUCCESS", ValidateUser("alice", "alice123"));
        }

        [Fact]
        public void SignIn_WrongPassword_Fails()
        {
            Assert.Equal("FAIL", ValidateUser("alice", "wrong"));
        }

        [Fact]
        public void SignIn_EmptyUserName_Fails()
        {
            Assert.Equal("FAIL", ValidateUser("", "alice123"));
        }

        [Fact]
        public void ValidateUserWithCid_AnswersPerListedCustomerIds()
        {
            HttpStatusCode status;
            string header = Header("demo", "demo123", null);
            XDocument listed = host.Soap("UserWebService.asmx", "ValidateUserWithCid", header, "<cid>1002</cid>", out status);
            XDocument other = host.Soap("UserWebService.asmx", "ValidateUserWithCid", header, "<cid>1003</cid>", out status);

            Assert.Equal("true", Value(listed, "ValidateResult"));
            Assert.Equal("false", Value(other, "ValidateResult"));
        }

        [Fact]
        public async Task HttpGet_GetAccessToken_ReturnsTheListedToken()
        {
            XDocument doc = XDocument.Parse(await host.Http.GetStringAsync(
                host.BaseUrl + "UserWebService.asmx/GetAccessToken?userName=demo&password=demo123&productId=1"));

            Assert.Equal("SUCCESS", Value(doc, "OperateCode"));
            Assert.Equal("demo-token-0001", Value(doc, "Value"));
        }
    }
}
