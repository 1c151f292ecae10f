/*
 * Encrypts text with Triple DES and writes the ciphertext as a printable string, and decrypts
 * either raw bytes or that string form. Key and IV come from a passphrase through
 * PasswordDeriveBytes. Encrypt uses a fixed passphrase, so the string Decrypt only round-trips its
 * output when given that same passphrase as input. Each ciphertext byte becomes two symbols from
 * the shared table cmap, and the string Decrypt turns them back into bytes with GetMapping.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace NorraTor.Function
{
    public class AGSecurity
    {
        /// <summary>
        /// Exactly 26 symbols: a byte b is written as cmap[b / 26] then cmap[b % 26], so byte 200
        /// gives cmap[7] and cmap[18], that is "pg". Since 255 / 26 is 9, the first symbol of a
        /// pair is always one of the first ten entries.
        /// </summary>
        private static char[] cmap = { 'a', 'b', 'c', 'd', 'e', 'f', 'o', 'p', 'q', 'r',
                               's', 't', '0', '1', '2', 'x', '4', '3', 'g', 'h',
                               'i', 'j', 'k', 'l', 'm', 'n' };
        /// <summary>
        /// Reverse lookup into cmap by linear scan; a character not in the table yields 0, the same
        /// as 'a'.
        /// </summary>
        private byte GetMapping(Char gc)
        {
            for (byte i = 0; i < 26; i++)
            {
                if (cmap[i] == gc)
                    return i;
            }
            return 0;
        }

        public static string Encrypt(string encryptStr)
        {
            //key 및 IV 설정
            PasswordDeriveBytes pdb = new PasswordDeriveBytes("ENCRYPTION_PASSPHRASE_PLACEHOLDER", null);
            byte[] key = pdb.GetBytes(24);  //3DES 키 생성을 위하여 24바이트 사용
            // The IV is read from the same derivation right after the key; every method keeps this
            // 24-then-8 order so one passphrase yields one key and IV.
            byte[] iv = pdb.GetBytes(8);

            System.Text.Encoding textConverter = new System.Text.UTF8Encoding();
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            ICryptoTransform encryptor = des.CreateEncryptor(key, iv);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream encStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
            byte[] encryptArray = textConverter.GetBytes(encryptStr);
            encStream.Write(encryptArray, 0, encryptArray.Length);
            // FlushFinalBlock writes the padded last block; without it the memory stream would
            // lack the final block of ciphertext.
            encStream.FlushFinalBlock();

            // The stream was written up to its end, so it is rewound before its contents are
            // copied out.
            memoryStream.Position = 0;
            byte[] encrypted = new byte[memoryStream.Length];
            memoryStream.Read(encrypted, 0, (int)memoryStream.Length);
            encStream.Close();

            // Output is the byte count followed by one ".xx" pair per byte, e.g. bytes 200, 1 and
            // 64 give "3.pg.ab.c0".
            string myStr = encrypted.Length.ToString();
            for (int i = 0; i < encrypted.Length; i++)
                myStr += string.Format(".{0}{1}", cmap[encrypted[i] / 26], cmap[encrypted[i] % 26]);
            
            return myStr;
        }

        /// <summary>
        /// Uses a key and IV derived from input in the same order as Encrypt, and decodes the
        /// plaintext as UTF-8.
        /// </summary>
        public string Decrypt(byte[] encryptedBytes, string input)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(input, null);
            byte[] key = pdb.GetBytes(24);  //3DES 키 생성을 위하여 24바이트 사용
            byte[] iv = pdb.GetBytes(8);

            System.Text.Encoding textConverter = new System.Text.UTF8Encoding();
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            ICryptoTransform decryptor = des.CreateDecryptor(key, iv);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream encStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write);
            encStream.Write(encryptedBytes, 0, encryptedBytes.Length);
            encStream.FlushFinalBlock();
            memoryStream.Position = 0;
            byte[] decrypted = new byte[memoryStream.Length];
            memoryStream.Read(decrypted, 0, (int)memoryStream.Length);
            encStream.Close();

            return textConverter.GetString(decrypted);
        }

        public string Decrypt(string encryptedStr, string input)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(input, null);
            byte[] key = pdb.GetBytes(24);  //3DES 키 생성을 위하여 24바이트 사용
            byte[] iv = pdb.GetBytes(8);

            byte[] encryptedBytes;
            int numByte;
            // Empty pieces are dropped, so doubled or trailing dots do not count as bytes.
            string[] myparts = encryptedStr.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

            // Returns null unless the leading piece parses as an integer equal to the number of
            // pairs after it, e.g. "2.ab.cd" passes and "3.ab.cd" is rejected.
            if (myparts.Length == 0 || !Int32.TryParse(myparts[0], out numByte) || numByte != myparts.Length - 1)
                return null;
            encryptedBytes = new byte[numByte];

            for (int i = 0; i < numByte; i++)
            {
                // Each pair must have exactly two characters or the whole string is rejected with
                // null.
                if (myparts[i + 1].Length != 2)
                    return null;
                encryptedBytes[i] = (byte)(GetMapping(myparts[i + 1][0]) * 26 + GetMapping(myparts[i + 1][1]));
            }

            System.Text.Encoding textConverter = new UTF8Encoding();
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            ICryptoTransform decryptor = des.CreateDecryptor(key, iv);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream encStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write);
            encStream.Write(encryptedBytes, 0, encryptedBytes.Length);
            encStream.FlushFinalBlock();
            memoryStream.Position = 0;
            byte[] decrypted = new byte[memoryStream.Length];
            memoryStream.Read(decrypted, 0, (int)memoryStream.Length);
            encStream.Close();

            return textConverter.GetString(decrypted);
        }

    }
}
