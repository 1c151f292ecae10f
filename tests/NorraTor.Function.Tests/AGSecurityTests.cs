/*
 * Checks AGSecurity by a round trip. Encrypt's output must be a decimal count followed by
 * dot-separated two-character groups drawn from a–t, 0–4 and x, and Decrypt with the passphrase
 * must give back the original text, including non-ASCII characters. A second test replaces the
 * leading count with 99 and expects Decrypt to return null.
 */
using NorraTor.Function;
using Xunit;

namespace NorraTor.Function.Tests
{
    public class AGSecurityTests
    {
        // The key that AGSecurity.Encrypt derives its 3DES key from, as the code ships it.
        private const string Passphrase = "ENCRYPTION_PASSPHRASE_PLACEHOLDER";

        [Fact]
        public void Encrypt_RoundTripsThroughDecrypt()
        {
            string encrypted = AGSecurity.Encrypt("user01/密码");

            Assert.Matches(@"^\d+(\.[a-t0-4x]{2})+$", encrypted);
            Assert.Equal("user01/密码", new AGSecurity().Decrypt(encrypted, Passphrase));
        }

        [Fact]
        public void Decrypt_RejectsACountThatDoesNotMatch()
        {
            string encrypted = AGSecurity.Encrypt("abc");
            string tampered = "99" + encrypted.Substring(encrypted.IndexOf('.'));

            Assert.Null(new AGSecurity().Decrypt(tampered, Passphrase));
        }
    }
}
