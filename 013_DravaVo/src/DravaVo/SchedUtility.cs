/*
 * Helpers for string hashing and for unique id strings.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace DravaVo
{
    public class SchedUtility
    {
        public const String DATE_FORMAT = "yyyy-MM-dd";

        /// <summary>
        /// Hashes the input's bytes in the platform default encoding with MD5 and returns 32
        /// lowercase hex characters, two per byte.
        /// </summary>
        public static String GetMd5Hash(string input)
        {
            MD5 md5Hash = MD5.Create();
            byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));

            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            return sBuilder.ToString();
        }

        public static String GetGUID()
        {
            // The N format gives 32 hex digits with no hyphens.
            return Guid.NewGuid().ToString("N");
        }


    }

}
