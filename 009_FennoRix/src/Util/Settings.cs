/*
 * Keeps configuration as two index-aligned arrays of tag names and values, filled from "tag=value"
 * arguments, a GB2312 text file, or the columns of a MySQL or SQL Server reader. A fill replaces
 * both arrays together. Lookups scan the arrays in order and compare tags case-insensitively, so
 * the first of repeated tags wins. Before any fill the arrays are null, and the getters return
 * null or false.
 */
using System;
using System.Text;
using System.Collections;
using System.IO;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Text.RegularExpressions;

namespace FennoRix.Util
{
    [Serializable]
    public class Settings
    {
        public Settings() { tags = vals = parms = null; }

        /// <summary>
        /// Splits each argument on every '=' and keeps only the first two pieces, so "a=b=c" gives
        /// tag "a" and value "b"; an argument with no '=' gets an empty value.
        /// </summary>
        public Settings(String[] args)
        {
            tags = new String[args.Length];
            vals = new String[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                String[] strs = args[i].Split('=');
                tags[i] = strs[0];
                if (strs.Length > 1)
                    vals[i] = strs[1];
                else vals[i] = "";
            }
        }

        /// <summary>
        /// Null means nothing is loaded, while an empty string means the tag is absent or its value
        /// is empty; TagExists tells the last two apart.
        /// </summary>
        public String GetVal(String tag)
        {
            if (tags == null) return null;
            for (int i = 0; i < tags.Length; i++)
                if (tags[i].ToLower() == tag.ToLower())
                    return vals[i];

            return "";
        }

        /// <summary>
        /// Reverse lookup that returns every tag whose value matches ignoring case, in array order,
        /// or an empty array when none match.
        /// </summary>
        public Object[] GetTag(String val)
        {
            ArrayList tmp = new ArrayList();
            if (vals == null) return null;
            for (int i = 0; i < vals.Length; i++)
            if (vals[i].ToLower() == val.ToLower())
            {
                tmp.Add(tags[i]);
            }
            return tmp.ToArray();
        }
        /// <summary>
        /// Returns false with value 0 when the tag is missing or its text is not an Int32, so "n=x"
        /// gives false and 0.
        /// </summary>
        public bool GetValint(String tag, out int value)
        {
            value = 0;
            if (tags == null) return false;
            for (int i = 0; i < tags.Length; i++)
                if (tags[i].ToLower() == tag.ToLower())
                    return Int32.TryParse(vals[i], out value);

            return false;
        }
        public bool GetValDouble(String tag, out double value)
        {
            value = 0;
            if (tags == null) return false;
            for (int i = 0; i < tags.Length; i++)
                if (tags[i].ToLower() == tag.ToLower())
                    return Double.TryParse(vals[i], out value);

            return false;
        }
        public String GetValwithParm(String tag, String parm)
        {
            if (tags == null) return null;
            for (int i = 0; i < tags.Length; i++)
            {
                if (tags[i].ToLower() == tag.ToLower())
                {
                    if (parms != null && parms.Length > i &&
                        parms[i].ToLower() == parm.ToLower())
                        return vals[i];
                }
            }
            return "";
        }

        public bool TagExists(String tag)
        {
            if (tags == null) return false;
            for (int i = 0; i < tags.Length; i++)
                if (tags[i].ToLower() == tag.ToLower())
                    return true;
            return false;
        }

        /// <summary>
        /// Splits each line at its first '=', so later '=' signs stay in the value; a line without
        /// one becomes a tag with an empty value. A byte-order mark in the file overrides GB2312.
        /// </summary>
        public void ReadFile(String filename)
        {
            TextReader tr = new StreamReader(filename, System.Text.Encoding.GetEncoding("GB2312"), true);

            ArrayList tg = new ArrayList();
            ArrayList vl = new ArrayList();

            String s;
            while (null != (s = tr.ReadLine()))
            {
                int pos = s.IndexOf('=');
                if (pos < 0)
                {
                    tg.Add(s); vl.Add("");
                }
                else
                {
                    tg.Add(s.Substring(0, pos));
                    vl.Add(s.Substring(pos + 1));
                }
            }

            tr.Close();

            tags = (string[])tg.ToArray(typeof(string));
            vals = (string[])vl.ToArray(typeof(string));
        }

        /// <summary>
        /// With no rows the reader is closed and the current arrays are kept; otherwise the reader
        /// is left open for the caller. A NULL in either column makes the string cast throw.
        /// </summary>
        public void FillTagValFromDataReader(MySqlDataReader rd)
        {
            if (!rd.HasRows)
            {
                rd.Close();
                return;
            }

            ArrayList tg = new ArrayList();
            ArrayList vl = new ArrayList();

            while (rd.Read())
            {
                tg.Add((string)rd["tag"]);
                vl.Add((string)rd["val"]);
            }

            tags = (string[])tg.ToArray(typeof(string));
            vals = (string[])vl.ToArray(typeof(string));
        }
        public void FillTrackingEventReader(SqlDataReader rd)
        {
            if (!rd.HasRows)
            {
                rd.Close();
                return;
            }

            ArrayList tg = new ArrayList();
            ArrayList vl = new ArrayList();

            while (rd.Read())
            {
                tg.Add((string)rd["rev1"]);
                vl.Add((string)rd["rev2"]);
            }

            tags = (string[])tg.ToArray(typeof(string));
            vals = (string[])vl.ToArray(typeof(string));
        }

        /// <summary>
        /// Uses the text between the first '{' and the next '}' as the date format, and an optional
        /// "(n)" inside it shifts today by n days, so "log_{yyyyMMdd(-1)}.txt" formats yesterday as
        /// yyyyMMdd.
        /// </summary>
        public static string replacePathDateString(string pathString)
        {
            // replace date in file path
            if (pathString.Contains("{") && pathString.Contains("}"))
            {
                string templateStr = pathString.Split('{')[1].Split('}')[0];
                int addDays = 0;

                if (templateStr.Contains("(") && templateStr.Contains(")"))
                {
                    // if need minus days...
                    string strDay = templateStr.Split('(')[1].Split(')')[0];
                    templateStr = templateStr.Split('(')[0];
                    addDays = Convert.ToInt32(strDay);
                }

                // The match is greedy, so everything from the first '{' to the last '}' is
                // replaced, including any second placeholder.
                pathString = Regex.Replace(pathString, "\\{.*\\}", DateTime.Now.AddDays(addDays).ToString(templateStr));
            }

            return pathString;
        }

        String[] tags;
        String[] vals;
        String[] parms;
    }
}
