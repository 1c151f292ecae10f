/*
 * Checks CryptoProvider.DesDecode against tokens encrypted with DES, where key and IV are the same
 * eight bytes derived from the current year and month, so the derived key changes from month to
 * month. A string that is not valid Base64 gives null instead of throwing.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using SEAPICommons.common;
using Xunit;

namespace SEAPICommons.Tests
{
    public class TokenTests
    {
        /// <summary>Encodes as 018's AccountManager does: DES, key = IV = Base64(MD5("SEMCLIENT" + yyyyMM))[0..8].</summary>
        private static string EncodeAs018(string plain)
        {
            // MD5 gives 16 bytes, Base64 turns them into 24 characters, and the first 8 of those
            // become the key as 8 ASCII bytes, the 64 bits DES takes.
            string key = Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes("SEMCLIENT" + DateTime.Now.ToString("yyyyMM")))).Substring(0, 8);
            byte[] k = Encoding.ASCII.GetBytes(key);
            using (MemoryStream ms = new MemoryStream())
            {
                // The same bytes serve as key and IV.
                using (CryptoStream cs = new CryptoStream(ms, new DESCryptoServiceProvider().CreateEncryptor(k, k), CryptoStreamMode.Write))
                using (StreamWriter w = new StreamWriter(cs))
                {
                    w.Write(plain);
                }
                // Read only after both usings have closed, so the writer and the CryptoStream have
                // flushed the final padded block into ms.
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        [Fact]
        public void DecodesTokenEncodedByTheCallers()
        {
            Assert.Equal("abc-token-123", CryptoProvider.DesDecode(EncodeAs018("abc-token-123")));
        }

        [Fact]
        public void UndecodableTokenGivesNull()
        {
            Assert.Null(CryptoProvider.DesDecode("not base64!"));
        }
    }
}
