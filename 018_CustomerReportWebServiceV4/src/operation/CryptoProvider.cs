/*
 * Static helpers that encrypt and decrypt strings with DES and hash strings with MD5 or SHA1.
 * DesEncode and DesDecode form a pair: the ciphertext travels as Base64 text, and the key and IV
 * are taken as ASCII bytes, which DES needs to be 8 bytes each. The hashes return Base64 for MD5
 * and lowercase hex for SHA1.
 */
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System;

namespace CustomerReportWebServiceV4.operation
{
    public class CryptoProvider
    {
        //DES加密
        public static string DesEncode(string s, string key, string iv)
        {

            byte[] bKey = Encoding.ASCII.GetBytes(key);
            byte[] bIV = Encoding.ASCII.GetBytes(iv);
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                // The provider's defaults apply, which are CBC mode with PKCS7 padding.
                ICryptoTransform des = new DESCryptoServiceProvider().CreateEncryptor(bKey, bIV);
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, des, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {

                        swEncrypt.Write(s);
                        swEncrypt.Flush();
                        // FlushFinalBlock writes the padded last block before the buffer is read;
                        // without it, the output would lack its final block.
                        csEncrypt.FlushFinalBlock();
                        swEncrypt.Flush();

                        // GetBuffer can be longer than the data written, so only Length bytes are
                        // encoded.
                        return Convert.ToBase64String(msEncrypt.GetBuffer(), 0, (int)msEncrypt.Length);

                    }
                }
            }

        }
        //DES解密
        public static string DesDecode(string s, string key, string iv)
        {

            byte[] bKey = Encoding.ASCII.GetBytes(key);
            byte[] bIV = Encoding.ASCII.GetBytes(iv);
            // The input must be Base64 produced by DesEncode with the same key and IV; otherwise
            // FromBase64String or the decryptor throws.
            byte[] byEnc = Convert.FromBase64String(s);
            using (MemoryStream msDecrypt = new MemoryStream(byEnc))
            {
                ICryptoTransform des = new DESCryptoServiceProvider().CreateDecryptor(bKey, bIV);
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, des, CryptoStreamMode.Read))
                {

                    // StreamReader and StreamWriter both default to UTF-8, so the text round-trips
                    // unchanged.
                    StreamReader sr = new StreamReader(csDecrypt);
                    return sr.ReadToEnd();

                }
            }
        }
        //MD5加密
        public static string MD5Encode(string s)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(s);
            // MD5加密.
            var result = new MD5CryptoServiceProvider().ComputeHash(bytes);
            return Convert.ToBase64String(result);

        }

        //SHA1加密
        public  static string SHA1Encode(string s)
        {
            try
            {
                // The input is encoded with Encoding.Default, not UTF-8 as in MD5Encode. Each hash
                // byte becomes two lowercase hex digits, 40 characters in all.
                byte[] strRes = Encoding.Default.GetBytes(s);
                HashAlgorithm iSHA = new SHA1CryptoServiceProvider();
                strRes = iSHA.ComputeHash(strRes);
                StringBuilder EnText = new StringBuilder();
                foreach (byte iByte in strRes)
                {
                    EnText.AppendFormat("{0:x2}", iByte);
                }
                return EnText.ToString();
            }
            catch (Exception)
            {
                // Any failure, such as a null input, returns an empty string instead of throwing.
                return string.Empty;
            }

        }
    }
}
