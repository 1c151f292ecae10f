// Stand-in for the LINQtoCSV library (CsvContext, CsvFileDescription), an outside library that no
// registry here serves. Reads a CSV file lazily, row by row: the first line names the columns,
// each column is matched to the public property of T with that name, and the field text is
// converted to the property's type. Quoted fields (with "" for a quote, separators and line
// breaks inside) are read as in RFC 4180. A column that names no property throws, as the
// original does unless told to ignore unknown columns.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace LINQtoCSV
{
    /// <summary>
    /// CsvContext.Read pulls records one at a time from ReadRecord, turns the first into a
    /// column-to-property map, and builds one T per later record, setting each field through
    /// Convert.
    /// </summary>
    public class CsvFileDescription
    {
        public char SeparatorChar { get; set; } = ',';
        public bool FirstLineHasColumnNames { get; set; } = true;
    }

    public class CsvContext
    {
        public IEnumerable<T> Read<T>(string fileName, CsvFileDescription fileDescription) where T : class, new()
        {
            using (StreamReader reader = new StreamReader(fileName, Encoding.UTF8, true))
            {
                PropertyInfo[] columns = null;
                PropertyInfo[] all = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                int lineNo = 0;
                List<string> fields;
                while ((fields = ReadRecord(reader, fileDescription.SeparatorChar)) != null)
                {
                    lineNo++;
                    if (columns == null)
                    {
                        columns = new PropertyInfo[fields.Count];
                        if (fileDescription.FirstLineHasColumnNames)
                        {
                            for (int i = 0; i < fields.Count; i++)
                            {
                                string name = fields[i].Trim();
                                // Only the property's own name matches, case and all; the public
                                // LINQtoCSV also matches the Name given in a CsvColumn attribute,
                                // which this stub ignores.
                                columns[i] = Array.Find(all, p => p.Name == name);
                                if (columns[i] == null)
                                    throw new InvalidOperationException(string.Format(
                                        "Column \"{0}\" in {1} names no property of {2}", name, fileName, typeof(T).Name));
                            }
                            continue;
                        }
                        // Without column names, fields go to properties in reflection order here;
                        // the public library places them by each CsvColumn attribute's FieldIndex.
                        for (int i = 0; i < fields.Count && i < all.Length; i++) columns[i] = all[i];
                    }
                    T item = new T();
                    for (int i = 0; i < fields.Count && i < columns.Length; i++)
                    {
                        PropertyInfo p = columns[i];
                        if (p == null || !p.CanWrite) continue;
                        p.SetValue(item, Convert(fields[i], p.PropertyType, fileName, lineNo));
                    }
                    yield return item;
                }
            }
        }

        private static object Convert(string text, Type type, string fileName, int lineNo)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(string)) return text;
            if (text.Trim().Length == 0)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            try
            {
                if (target == typeof(bool))
                {
                    string t = text.Trim();
                    if (t == "1") return true;
                    if (t == "0") return false;
                    return bool.Parse(t);
                }
                if (target.IsEnum) return Enum.Parse(target, text.Trim(), true);
                if (target == typeof(DateTime)) return DateTime.Parse(text.Trim(), CultureInfo.InvariantCulture);
                return System.Convert.ChangeType(text.Trim(), target, CultureInfo.InvariantCulture);
            }
            catch (FormatException e)
            {
                throw new FormatException(string.Format("{0} line {1}: \"{2}\" is not a {3}", fileName, lineNo, text, target.Name), e);
            }
        }

        /// <summary>One record split into fields; null at the end of the file.</summary>
        private static List<string> ReadRecord(TextReader reader, char sep)
        {
            int c = reader.Read();
            if (c == -1) return null;
            List<string> fields = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            while (true)
            {
                if (c == -1) { fields.Add(sb.ToString()); return fields; }
                char ch = (char)c;
                if (quoted)
                {
                    if (ch == '"')
                    {
                        if (reader.Peek() == '"') { sb.Append('"'); reader.Read(); }
                        else quoted = false;
                    }
                    else sb.Append(ch);
                }
                else if (ch == '"') quoted = true;
                else if (ch == sep) { fields.Add(sb.ToString()); sb.Length = 0; }
                else if (ch == '\r' || ch == '\n')
                {
                    if (ch == '\r' && reader.Peek() == '\n') reader.Read();
                    fields.Add(sb.ToString());
                    return fields;
                }
                else sb.Append(ch);
                c = reader.Read();
            }
        }
    }
}
