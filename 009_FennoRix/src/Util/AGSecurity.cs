/*
 * Turns text into a dotted string of letters and digits and back, using TripleDES with a key and
 * IV derived from a password string. Encrypt writes each ciphertext byte as two cmap characters
 * after a byte count. Decrypt(string, string) parses that form back to bytes through GetMapping
 * and then decrypts. Both directions derive the key and IV the same way, so the same password
 * yields the same pair.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace FennoRix.Util
{
    public class AGSecurity
    {
        #region io.cs
        //加密时的映射表
        private static char[] cmap =new char[]
        {
            'a','b','c','d','e','f','o','p','q','r','s','t','0','1','2','x','4','3','g','h','i','j','k','l','m','n'
        };


        public AGSecurity()
        {
        }

        /// <summary>
        /// Reverse lookup of cmap that returns the index of gc; a character not in the table yields
        /// 0, the same as 'a'.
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
        /// Encrypts encryptStr, read as ASCII, under a key derived from input and returns
        /// "count.xx.xx..."; five ASCII characters fill one padded 8-byte block, giving "8" and
        /// eight two-character groups.
        /// </summary>
        public string Encrypt(string encryptStr,string input)
        {
            // The key must be taken before the IV, because both come from one running output of
            // pdb; the decrypt methods ask in the same order and get the same values.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(input, null);
            byte[] key = pdb.GetBytes(24);
            byte[] iv = pdb.GetBytes(8);

            Encoding encoding = new ASCIIEncoding();
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            
            ICryptoTransform encryptTransform = des.CreateEncryptor(key, iv);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, encryptTransform, CryptoStreamMode.Write);
            byte[] buffer = encoding.GetBytes(encryptStr);
            cs.Write(buffer, 0, buffer.Length);
            cs.FlushFinalBlock();

            // FlushFinalBlock has written the padded last block, so the stream is rewound and read
            // whole before cs is closed.
            ms.Position = 0;
            byte[] enbyte = new byte[ms.Length];
            ms.Read(enbyte,0,(int)ms.Length );
            cs.Close();

            string result=enbyte.Length.ToString();
            for (int i = 0; i < enbyte.Length; i++)
			{
			    // Byte 200 gives 200 / 26 = 7 and 200 % 26 = 18, so cmap[7] and cmap[18] append
			    // ".pg".
			    result+=string.Format(".{0}{1}",cmap[enbyte[i]/26],cmap[enbyte[i]%26]);
			}


            return result;
        }
        /// <summary>
        /// Same steps as the two-argument Encrypt, but input is both the password and the text
        /// encrypted.
        /// </summary>
        public string Encrypt(string input)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(input, null);
            byte[] key = pdb.GetBytes(24);
            byte[] iv = pdb.GetBytes(8);

            Encoding encoding = new ASCIIEncoding();
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

            ICryptoTransform encryptTransform = des.CreateEncryptor(key, iv);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, encryptTransform, CryptoStreamMode.Write);
            byte[] buffer = encoding.GetBytes(input);
            cs.Write(buffer, 0, buffer.Length);
            cs.FlushFinalBlock();

            ms.Position = 0;
            byte[] enbyte = new byte[ms.Length];
            ms.Read(enbyte, 0, (int)ms.Length);
            cs.Close();

            string result = enbyte.Length.ToString();
            for (int i = 0; i < enbyte.Length; i++)
            {
                result += string.Format(".{0}{1}", cmap[enbyte[i] / 26], cmap[enbyte[i] % 26]);
            }


            return result;
        }
        /// <summary>
        /// Decrypts raw ciphertext bytes and reads the plain bytes as UTF-8, where the string
        /// overloads use ASCII.
        /// </summary>
        public string Decrypt(byte[] encryptedBytes, string input)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(input, null);
            byte[] key = pdb.GetBytes(24);
            byte[] iv = pdb.GetBytes(8);

            Encoding encoding = new UTF8Encoding();
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            
            ICryptoTransform decryptTransform = des.CreateDecryptor(key, iv);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, decryptTransform, CryptoStreamMode.Write);
            cs.Write(encryptedBytes, 0, encryptedBytes.Length);
            cs.FlushFinalBlock();

            ms.Position = 0;
            byte[] debyte = new byte[ms.Length];
            ms.Read(debyte,0,(int)ms.Length);
            cs.Close();

            return encoding.GetString(debyte);

        }
        /// <summary>
        /// Returns null when the dotted form does not parse; otherwise decrypts the rebuilt bytes.
        /// </summary>
        public string Decrypt(string encryptedStr, string input)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(input, null);
            byte[] key = pdb.GetBytes(24);
            byte[] iv = pdb.GetBytes(8);
            string tmpstr = encryptedStr;

            //先转成bytes数组
            byte[] encryptedBytes;
            int i;
            // RemoveEmptyEntries drops the empty pieces a leading, trailing or doubled dot would
            // leave; token 0 is the byte count.
            string[] strs = tmpstr.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            int length;
            if (strs.Length == 0 || !int.TryParse(strs[0], out length))
            {
                return null;
            }
            // The count must equal the number of groups: "2.pg.ab" passes, "3.pg.ab" returns null.
            if (length != strs.Length - 1)
            {
                return null;
            }
            encryptedBytes = new byte[length];


            for (i = 0; i < length; i++)
            {
                if (strs[i + 1].Length != 2)
                {
                    return null;
                }
                // Rebuilds first index * 26 + second index, so "pg" gives 7 * 26 + 18 = 200; the
                // byte cast keeps only the low 8 bits of a larger pair.
                encryptedBytes[i] = (byte)(GetMapping(strs[i + 1][0]) * 26 + GetMapping(strs[i + 1][1]));
            }

            //开始解密过程

            Encoding encoding = new ASCIIEncoding();
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

            ICryptoTransform decryptTransform = des.CreateDecryptor(key, iv);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, decryptTransform, CryptoStreamMode.Write);
            cs.Write(encryptedBytes, 0, encryptedBytes.Length);
            cs.FlushFinalBlock();

            ms.Position = 0;
            byte[] debyte = new byte[ms.Length];
            ms.Read(debyte, 0, (int)ms.Length);
            cs.Close();

            return encoding.GetString(debyte);
        }
        #endregion
    }
}
