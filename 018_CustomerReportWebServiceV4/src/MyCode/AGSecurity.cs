/*
 * Converts strings to a printable cipher form and back. A password is stretched by
 * PasswordDeriveBytes, with no salt, into a 24-byte Triple DES key and then an 8-byte IV. Encrypt
 * writes a decimal byte count followed by one '.'-prefixed character pair per cipher byte.
 * Decrypt(string, string) checks that layout, rebuilds the bytes and decrypts them. Each call
 * builds its own key and streams, and only the static cmap table is shared.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Web;

namespace CustomerReportWebServiceV4.MyCode
{
    public class AGSecurity
    {
        public AGSecurity()
        { }
        /// <summary>
        /// A byte b is written as cmap[b / 26] then cmap[b % 26], so the first character only uses
        /// indexes 0 to 9 (255 / 26 = 9). Reordering this table breaks decoding of any string made
        /// with the old order.
        /// </summary>
        static char[] cmap = { 'a','b','c','d','e','f','o','p','q','r','s','t','0','1','2','x','4','3','g','h','i','j','k','l','m','n' };
        /// <summary>
        /// Reverse lookup by linear search in cmap; a character not in the table yields 0, so it is
        /// read as the first entry.
        /// </summary>
        private byte GetMapping(char gc)
        {
            for (byte i = 0; i < 26; i++)
            {
                if (cmap[i] == gc)
                    return i;
            }
            return 0;
        }
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="encryptStr">待加密字符串</param>
        /// <param name="input">密钥</param>
        /// <returns></returns>
        public string Encrypt(string encryptStr, string input)
        {
            // Key and IV must be drawn in this order from one instance, since each GetBytes call
            // continues the derived stream; the Decrypt methods repeat the same order to get the
            // same pair.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(input, null);
            byte[] key = pdb.GetBytes(24);
            byte[] ini = pdb.GetBytes(8);

            System.Text.Encoding encoding = new System.Text.ASCIIEncoding();
            TripleDESCryptoServiceProvider dsp = new TripleDESCryptoServiceProvider();
            //创建加密器
            ICryptoTransform transform = dsp.CreateEncryptor(key, ini);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write);
            byte[] bytes = encoding.GetBytes(encryptStr);
            //写入加密流
            cs.Write(bytes, 0, bytes.Length);
            // Writes the padded last block, so the cipher length is always a multiple of 8; an
            // empty string still yields one block, encoded as "8" and eight pairs.
            cs.FlushFinalBlock();
            ms.Position = 0;
            byte[] encryptBytes = new byte[ms.Length];
            // The buffer is read before cs.Close, because closing the CryptoStream also closes
            // this MemoryStream.
            ms.Read(encryptBytes, 0, (int)ms.Length);
            cs.Close();

            string encryptedStr = encryptBytes.Length.ToString();
            for (int i = 0; i < encryptBytes.Length; i++)
            {
                // Example: byte 100 gives 100 / 26 = 3 and 100 % 26 = 22, so it is written as
                // ".dk".
                encryptedStr += String.Format(".{0}{1}", cmap[encryptBytes[i] / 26], cmap[encryptBytes[i] % 26]);
            }
            return encryptedStr;            
        }
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="input">密钥</param>
        /// <returns></returns>
        public string Encrypt(string input)
        {
            // The single argument is both the password for key and IV and the plaintext, so the
            // output depends only on that string; the format matches the two-argument overload.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(input, null);
            byte[] key = pdb.GetBytes(24);
            byte[] ini = pdb.GetBytes(8);
            System.Text.Encoding encoding = new System.Text.ASCIIEncoding();
            TripleDESCryptoServiceProvider dsp = new TripleDESCryptoServiceProvider();
            //创建加密器
            ICryptoTransform transform = dsp.CreateEncryptor(key, ini);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write);
            byte[] bytes = encoding.GetBytes(input);
            //写入加密流
            cs.Write(bytes, 0, bytes.Length);
            cs.FlushFinalBlock();
            ms.Position = 0;
            byte[] encryptBytes = new byte[ms.Length];
            ms.Read(encryptBytes, 0, (int)ms.Length);
            cs.Close();

            string encryptedStr = encryptBytes.Length.ToString();
            for (int i = 0; i < encryptBytes.Length; i++)
            {
                encryptedStr += String.Format(".{0}{1}", cmap[encryptBytes[i] / 26], cmap[encryptBytes[i] % 26]);
            }
            return encryptedStr;
        }
        /// <summary>
        ///  解密
        /// </summary>
        /// <param name="encryptedBytes">待解密字节流</param>
        /// <param name="input">密钥</param>
        /// <returns></returns>
        public string Decrypt(byte[] encryptedBytes, string input)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(input, null);
            byte[] key = pdb.GetBytes(24);
            byte[] ini = pdb.GetBytes(8);
            // Decodes the plaintext as UTF-8, whereas the string overload decodes as ASCII.
            System.Text.Encoding encoding = new System.Text.UTF8Encoding();

            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            //创建解密器
            ICryptoTransform decryptor = des.CreateDecryptor(key, ini);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write);
            //写入解密流
            cs.Write(encryptedBytes, 0, encryptedBytes.Length);
            // A wrong key or altered bytes usually make this throw a CryptographicException for
            // bad padding, and it is not caught here.
            cs.FlushFinalBlock();
            ms.Position = 0;
            byte[] decryptedBytes = new byte[ms.Length];
            ms.Read(decryptedBytes, 0, (int)ms.Length);
            cs.Close();
            return encoding.GetString(decryptedBytes);
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="encryptedStr">待解密字符串</param>
        /// <param name="input">密钥</param>
        /// <returns></returns>
        public string Decrypt(string encryptedStr, string input)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(input, null);
            byte[] key = pdb.GetBytes(24);
            byte[] ini = pdb.GetBytes(8);

            byte[] encryptedBytes;
            int encryptedLen;
            // Returns null when nothing remains after splitting, when the count is not an integer,
            // or when it differs from the number of pairs: "2.dk.ab" passes, "3.dk.ab" does not.
            String[] strParts = encryptedStr.Split(new Char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if (strParts.Length == 0 || !int.TryParse(strParts[0], out encryptedLen) || encryptedLen != strParts.Length - 1)
                return null;
            else
            {
                encryptedBytes = new byte[encryptedLen];
                for (int i = 0; i < encryptedLen; i++ )
                {
                    if (strParts[i + 1].Length != 2)
                        return null;
                    // first * 26 + second is cast to byte unchecked, so pairs the encoder never
                    // makes will wrap: index 25 twice gives 675, stored as 163.
                    encryptedBytes[i] = (byte)(GetMapping(strParts[i + 1][0]) * 26 + GetMapping(strParts[i + 1][1]));
                }
                System.Text.Encoding encoding = new System.Text.ASCIIEncoding();
                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                //创建解密器
                ICryptoTransform decryptor = des.CreateDecryptor(key, ini);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write);
                //写入解密流
                cs.Write(encryptedBytes, 0, encryptedBytes.Length);
                cs.FlushFinalBlock();
                ms.Position = 0;
                byte[] decryptedBytes = new byte[ms.Length];
                ms.Read(decryptedBytes, 0, (int)ms.Length);
                cs.Close();
                return encoding.GetString(decryptedBytes);
            }
        }
    }
}
