/*
 * Calls the authority service over SOAP with the demo header. Random domain names keep each run's
 * rows apart from rows stored earlier, so results can be picked out by url.
 */
using System;
using System.Linq;
using AGTaskWebService.entity;
using Xunit;

namespace AGTaskWebService.Tests
{
    /// <summary>J5 and J6 through AGAuthorityService.asmx in the ASP.NET host.</summary>
    [Collection("services")]
    public class AuthorityServiceTests
    {
        readonly AuthorityClient client = new AuthorityClient();

        public AuthorityServiceTests(ServiceFixture fx) { }

        /// <summary>
        /// A GUID's "N" form is 32 hex digits; the first 10 are kept and the .example.com suffix is
        /// added.
        /// </summary>
        static string Domain() { return Guid.NewGuid().ToString("N").Substring(0, 10) + ".example.com"; }

        [Fact]
        public void J5_AuthorityLimitDefaultsToFive()
        {
            string name = "diagram" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal(5, client.GetAuthorityLimit(SoapClient.Demo(), name));
            // The same unknown name padded with spaces also gives 5.
            Assert.Equal(5, client.GetAuthorityLimit(SoapClient.Demo(), " " + name + " "));
        }

        [Fact]
        public void J6_DomainAddListUpdate()
        {
            string d1 = Domain();
            Assert.Equal(1, client.AddAGDomain(SoapClient.Demo(), d1));
            // Single fails unless exactly one listed domain has the new url.
            AGDomainInfo added = client.GetAGDomain(SoapClient.Demo()).Single(d => d.url == d1);

            string d2 = Domain();
            Assert.Equal(1, client.UpdateAGDomain(SoapClient.Demo(), added.id, d2));
            Assert.Contains(client.GetAGDomain(SoapClient.Demo()), d => d.id == added.id && d.url == d2);
        }

        [Fact]
        public void J6_DomainBatchAddAndUpdate()
        {
            string a = Domain(), b = Domain();
            // a appears twice and a blank entry is included. The call still returns 1, and a is
            // listed only once.
            Assert.Equal(1, client.AddAGDomainBatch(SoapClient.Demo(), new[] { a, b, a, " " }));
            AGDomainInfo[] listed = client.GetAGDomain(SoapClient.Demo());
            Assert.Single(listed, d => d.url == a);
            string idA = listed.Single(d => d.url == a).id, idB = listed.Single(d => d.url == b).id;

            string a2 = Domain(), b2 = Domain();
            Assert.Equal(1, client.UpdateAGDomainBatch(SoapClient.Demo(), new[] { idA, idB }, new[] { a2, b2 }));
            listed = client.GetAGDomain(SoapClient.Demo());
            Assert.Contains(listed, d => d.id == idA && d.url == a2);
            Assert.Contains(listed, d => d.id == idB && d.url == b2);

            // One id against two urls gives -3, and so does a batch holding only a blank url.
            Assert.Equal(-3, client.UpdateAGDomainBatch(SoapClient.Demo(), new[] { idA }, new[] { a2, b2 }));
            Assert.Equal(-3, client.AddAGDomainBatch(SoapClient.Demo(), new[] { " " }));
        }
    }
}
