// Stand-in for Microsoft SQL Server (part of the TDS stand-in): maps the T-SQL that the suite sends
// onto MariaDB's dialect, only where the two differ: three-part names X.dbo.Y, TOP n, GETDATE(),
// SCOPE_IDENTITY()/@@IDENTITY, [bracketed] names and backslashes inside string literals.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace TdsServer
{
    public static class SqlTranslator
    {
        static readonly Regex Dbo = new Regex(@"\b(\w+)\.dbo\.", RegexOptions.IgnoreCase);
        static readonly Regex GetDate = new Regex(@"\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase);
        static readonly Regex Identity = new Regex(@"(\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b)", RegexOptions.IgnoreCase);
        static readonly Regex Bracket = new Regex(@"\[(\w+)\]");
        static readonly Regex Top = new Regex(@"\bSELECT\s+TOP\s*\(?\s*(\d+)\s*\)?\s+", RegexOptions.IgnoreCase);

        /// <summary>Translates one T-SQL batch into MariaDB SQL.</summary>
        public static string Translate(string tsql)
        {
            List<string> statements = new List<string>();
            foreach (string stmt in SplitStatements(tsql))
            {
                statements.Add(TranslateStatement(stmt));
            }
            return string.Join(";", statements);
        }

        static string TranslateStatement(string stmt)
        {
            // Work on the parts outside string literals only; literals keep their text, with
            // backslashes doubled (T-SQL has no backslash escapes, MariaDB does).
            StringBuilder sb = new StringBuilder();
            string limit = null;
            int i = 0;
            while (i < stmt.Length)
            {
                int q = stmt.IndexOf('\'', i);
                string code = q < 0 ? stmt.Substring(i) : stmt.Substring(i, q - i);
                code = Dbo.Replace(code, "$1.");
                code = GetDate.Replace(code, "NOW()");
                code = Identity.Replace(code, "LAST_INSERT_ID()");
                code = Bracket.Replace(code, "`$1`");
                Match m = Top.Match(code);
                if (m.Success && limit == null)
                {
                    limit = m.Groups[1].Value;
                    code = code.Substring(0, m.Index) + "SELECT " + code.Substring(m.Index + m.Length);
                }
                sb.Append(code);
                if (q < 0) break;
                int end = q + 1;
                while (end < stmt.Length)
                {
                    if (stmt[end] == '\'')
                    {
                        if (end + 1 < stmt.Length && stmt[end + 1] == '\'') { end += 2; continue; }
                        break;
                    }
                    end++;
                }
                int stop = end < stmt.Length ? end + 1 : stmt.Length;
                sb.Append(stmt.Substring(q, stop - q).Replace("\\", "\\\\"));
                i = stop;
            }
            string result = sb.ToString();
            if (limit != null) result = result.TrimEnd() + " LIMIT " + limit;
            return result;
        }

        /// <summary>Splits a batch at semicolons that stand outside string literals.</summary>
        public static List<string> SplitStatements(string sql)
        {
            List<string> list = new List<string>();
            StringBuilder cur = new StringBuilder();
            bool inLiteral = false;
            foreach (char c in sql)
            {
                if (c == '\'') inLiteral = !inLiteral;
                if (c == ';' && !inLiteral)
                {
                    if (cur.ToString().Trim().Length > 0) list.Add(cur.ToString());
                    cur.Clear();
                    continue;
                }
                cur.Append(c);
            }
            if (cur.ToString().Trim().Length > 0) list.Add(cur.ToString());
            return list;
        }

        /// <summary>TDS "current command" code of a statement, for DONE tokens.</summary>
        public static ushort CommandCode(string stmt)
        {
            string s = stmt.TrimStart().ToUpperInvariant();
            if (s.StartsWith("SELECT")) return 0xC1;
            if (s.StartsWith("INSERT")) return 0xC3;
            if (s.StartsWith("DELETE")) return 0xC4;
            if (s.StartsWith("UPDATE")) return 0xC5;
            return 0;
        }
    }
}
