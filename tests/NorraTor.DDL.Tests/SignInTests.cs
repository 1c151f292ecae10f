/*
 * Calls DataReader's sign-in methods for the user listed in the user centre. The plain sign-in
 * succeeds and lists customer 1001 with no effective licence, and a wrong password fails in both
 * the five- and four-argument forms. The SMB sign-in returns licences for customers 1001 and 1002,
 * none of them effective.
 */
using System.Linq;
using NorraTor.Entity;
using Xunit;

namespace NorraTor.DDL.Tests
{
    // Sign-in: DataReader -> the user centre (stubs/UserCenter) in the host. It grants no licence,
    // and the client's licence merge keeps every licence ineffective.
    [Collection("services")]
    public class SignInTests
    {
        /// <summary>
        /// Taking the fixture, though it is unused, makes xUnit start the services before these
        /// tests run.
        /// </summary>
        public SignInTests(ServiceFixture fx) { }

        [Fact]
        public void ListedUser_SignsIn_WithoutAnEffectiveLicence()
        {
            LoginStatus status = new DataReader().AGUserValid("demo", "demo123", 1, "1.0", 1);

            Assert.Equal(StatusCode.SUCCESS, status.StatusCode);
            Assert.Contains(status.CusRoleLicensList, l => l.Cid == 1001);
            Assert.All(status.CusRoleLicensList, l => Assert.False(l.LicenseInfo.Effective));
        }

        [Fact]
        public void WrongPassword_IsRefused()
        {
            Assert.Equal(StatusCode.FAIL, new DataReader().AGUserValid("demo", "nope", 1, "1.0", 1).StatusCode);
            Assert.Equal(StatusCode.FAIL, new DataReader().AGUserValid("demo", "nope", 1, "1.0").StatusCode);
        }

        [Fact]
        public void SmbSignIn_MergesTheProductsLicences_NoneEffective()
        {
            LoginStatus status = new DataReader().AGSmbUserValid("demo", "demo123", 1, "1.0");

            Assert.Equal(StatusCode.SUCCESS, status.StatusCode);
            // Sorted first, so only the set of customer ids counts, not the order the service
            // returns them in.
            Assert.Equal(new[] { 1001, 1002 }, status.SmbLicensList.Select(l => l.Cid).OrderBy(c => c).ToArray());
            Assert.All(status.CusRoleLicensList, l => Assert.False(l.LicenseInfo.Effective));
        }
    }
}
