/*
 * Gives generic per-customer table access for one level of a plan, unit and leaf hierarchy, with
 * columns taken from T's public members found once by reflection. Add runs the caller's
 * validation, then CheckParent and FindSame, and inserts only if all of them pass. Update and
 * Delete first locate the target with FindLive and answer with the row reloaded by id. Each list
 * operation returns its results in input order, and an exception from a database step becomes a DB
 * failure for that item while the rest of the list still runs. SQL text is built from table and
 * column names only; values travel as MySqlParameter objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using FennoRix.Entity;
using FennoRix.Util;
using MySql.Data.MySqlClient;
using MySQLPackage;

namespace FennoRix.Operation
{
    /// <summary>
    /// The data access shared by the plan, unit, keyword and creative operators that 018 calls
    /// (PlanOperator, UnitOperator, KeywordOperator, IdeaOperator, FeedPlanOperator, the Gdt/Dsp
    /// unit and creative operators, FeedCreativeOperator). It keeps the rules of DspPlanOperator,
    /// GdtPlanOperator and FeedUnitOperator: one per-customer table per level
    /// (CidConfigHelper.GetTableName), level 1 (plan: src1, des1) under an account, level 2 (unit:
    /// src2, des2) under a plan's src1, level 3 (keyword or creative: src3, des3) under a unit's
    /// src1+src2; an add checks the account or parent and the name; an update or delete finds the
    /// live row (pause&lt;&gt;-1) by seid, or by name among rows without a seid; a delete is soft
    /// (pause=-1) and cascades to the lower levels; every value is a parameter.
    /// The table's columns are the entity's public fields and properties, lower-cased.
    /// On update, a value that still equals the entity's default ("not given") is left alone, and
    /// the keys and createtime never change.
    /// </summary>
    internal class LevelStore<T, R> where T : class, new() where R : OpResult
    {
        /// <summary>
        /// One column mapping: the lower-cased member name, its CLR type, and delegates that read
        /// and write it on an entity.
        /// </summary>
        private class Member
        {
            public string Column;
            public Type Type;
            public Func<object, object> Get;
            public Action<object, object> Set;
        }

        /// <summary>
        /// Built once per closed generic type T and shared by every LevelStore of that T, so the
        /// reflection runs at type initialisation only.
        /// </summary>
        private static readonly List<Member> members = FindMembers();
        /// <summary>
        /// A freshly constructed T, used by Update as the "not given" reference; whatever T's
        /// constructor assigns counts as the default.
        /// </summary>
        private static readonly T defaults = new T();
        /// <summary>
        /// These identify the row and its parents, so Update never writes them.
        /// </summary>
        private static readonly string[] keyColumns = { "id", "cid", "accid", "src1", "src2", "src3" };

        private readonly string table;
        private readonly int level;
        private readonly string parentTable;
        private readonly string[] childTables;
        private readonly OpResult.FAIL_TYPE existFail;
        private readonly OpResult.FAIL_TYPE noExistFail;
        /// <summary>
        /// True when T has a matchtype column. Names then only count as equal when the matchtype
        /// matches too, and FindSame never matches by seid.
        /// </summary>
        private readonly bool nameWithMatchType;

        public LevelStore(string table, int level, string parentTable, string[] childTables,
            OpResult.FAIL_TYPE existFail, OpResult.FAIL_TYPE noExistFail)
        {
            this.table = table;
            this.level = level;
            this.parentTable = parentTable;
            // A null list is treated as no child tables, so Delete skips the cascade.
            this.childTables = childTables ?? new string[0];
            this.existFail = existFail;
            this.noExistFail = noExistFail;
            // Computed per store from the shared member list, so every store of the same T gets
            // the same value.
            this.nameWithMatchType = members.Any(m => m.Column == "matchtype");
        }

        /// <summary>
        /// For level 3 these yield des3 and src3; the name column is what FindLive and FindSame
        /// compare.
        /// </summary>
        private string NameColumn { get { return "des" + level; } }
        private string KeyColumn { get { return "src" + level; } }

        #region entity values
        private static List<Member> FindMembers()
        {
            List<Member> list = new List<Member>();
            foreach (PropertyInfo p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Only readable, writable, non-indexed properties of a mappable type become
                // columns; when two members share a lower-cased name, the first one found is kept.
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && IsColumnType(p.PropertyType)
                    && !list.Any(m => m.Column == p.Name.ToLowerInvariant()))
                {
                    PropertyInfo pi = p;
                    // Each closure captures its own PropertyInfo copy.
                    list.Add(new Member { Column = p.Name.ToLowerInvariant(), Type = p.PropertyType, Get = o => pi.GetValue(o, null), Set = (o, v) => pi.SetValue(o, v, null) });
                }
            }
            // Fields are scanned after properties, so a property wins when a field has the same
            // lower-cased name.
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (IsColumnType(f.FieldType) && !list.Any(m => m.Column == f.Name.ToLowerInvariant()))
                {
                    FieldInfo fi = f;
                    list.Add(new Member { Column = f.Name.ToLowerInvariant(), Type = f.FieldType, Get = o => fi.GetValue(o), Set = (o, v) => fi.SetValue(o, v) });
                }
            }
            return list;
        }

        private static bool IsColumnType(Type t)
        {
            // Other member types, such as bool, long, decimal or nested objects, are never mapped
            // and are ignored by Build, Insert and Update.
            return t == typeof(int) || t == typeof(float) || t == typeof(double) || t == typeof(string)
                || t == typeof(DateTime) || t.IsEnum;
        }

        private static Member Find(string column)
        {
            return members.FirstOrDefault(m => m.Column == column);
        }

        public static object Value(T e, string column)
        {
            Member m = Find(column);
            // Returns null both when T has no such column and when the member itself holds null.
            return m == null ? null : m.Get(e);
        }

        public static string Text(T e, string column)
        {
            // A non-string member yields null here, since the as-cast fails.
            return Value(e, column) as string;
        }

        private static int Int(T e, string column)
        {
            object v = Value(e, column);
            // A missing member or a null value counts as 0; anything else goes through
            // Convert.ToInt32, which throws on a non-numeric string.
            return v == null ? 0 : Convert.ToInt32(v);
        }

        /// <summary>
        /// Turns an entity value into what a MySqlParameter receives. Null becomes DBNull, an enum
        /// becomes its int value, and DateTime.MinValue becomes NULL; every other value passes
        /// through unchanged.
        /// </summary>
        private static object DbValue(Member m, object v)
        {
            if (v == null) return DBNull.Value;
            if (m.Type.IsEnum) return Convert.ToInt32(v);
            if (v is DateTime && (DateTime)v == DateTime.MinValue) return DBNull.Value;
            return v;
        }

        /// <summary>Maps the current row, column by column, onto a new entity; absent or NULL columns keep their defaults.</summary>
        public T Build(IDataRecord rd)
        {
            T e = new T();
            for (int i = 0; i < rd.FieldCount; i++)
            {
                // Result columns are matched to members by lower-casing the name; a column that T
                // has no member for is skipped rather than failing.
                Member m = Find(rd.GetName(i).ToLowerInvariant());
                if (m == null || rd.IsDBNull(i)) continue;
                object v = rd.GetValue(i);
                // Enums are stored as integers, so the number is turned back into the enum type;
                // Enum.ToObject accepts a number even when no member of the enum has that value.
                if (m.Type.IsEnum) m.Set(e, Enum.ToObject(m.Type, Convert.ToInt32(v)));
                else if (m.Type == typeof(string)) m.Set(e, Convert.ToString(v));
                else m.Set(e, Convert.ChangeType(v, m.Type));
            }
            return e;
        }
        #endregion

        #region results
        public static R NewResult(OpResult.OPER_TYPE operType)
        {
            // R must have a public constructor taking an OPER_TYPE, as KeywordOpResult(OPER_TYPE)
            // does; otherwise Activator throws.
            return (R)Activator.CreateInstance(typeof(R), operType);
        }

        private static void SetMy(R r, T e)
        {
            // The result's entity slot is found by type: the first writable property of type T,
            // for example KeywordOpResult.MyKeyword. If R has none, the entity is silently not
            // attached.
            PropertyInfo p = typeof(R).GetProperties().FirstOrDefault(x => x.PropertyType == typeof(T) && x.CanWrite);
            if (p != null) p.SetValue(r, e, null);
        }

        public static R Fail(OpResult.OPER_TYPE operType, OpResult.FAIL_TYPE failType)
        {
            // The message comes from OpResult.GetErrorMsgByFailCode, so every failure with the
            // same failType carries the same text.
            R r = NewResult(operType);
            r.code = OpResult.STATUS.FAIL;
            r.failType = failType;
            r.errorMsg = OpResult.GetErrorMsgByFailCode(failType);
            return r;
        }

        private static R FromValidation(OpResult v, OpResult.OPER_TYPE operType)
        {
            R r = NewResult(operType);
            // Copies the validator's status, fail type, validation type and message into an R, so
            // callers get the concrete result type even when the validator returned a plain
            // OpResult.
            r.code = v.code;
            r.failType = v.failType;
            r.validateTYPE = v.validateTYPE;
            r.errorMsg = v.errorMsg;
            return r;
        }
        #endregion

        #region database
        private static MySqlConnection Connection(ReadFlag flag, int cid)
        {
            return ConnectionFactory.GetInstance().CreateCidConnection(flag, cid);
        }

        private List<T> Select(int cid, string where, params MySqlParameter[] ps)
        {
            List<T> list = new List<T>();
            // Only the constructor's table name and the caller's fixed where text are
            // concatenated. GetTableName maps the logical name to this customer's physical table.
            string sql = "SELECT * FROM " + CidConfigHelper.GetTableName(table, cid) + " WHERE " + where;
            using (MySqlConnection conn = Connection(ReadFlag.READ, cid))
            using (MySqlDataReader rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, ps))
            {
                while (rd.Read())
                {
                    list.Add(Build(rd));
                }
            }
            return list;
        }

        private static long Count(int cid, string logicalTable, string where, params MySqlParameter[] ps)
        {
            string sql = "SELECT COUNT(*) FROM " + CidConfigHelper.GetTableName(logicalTable, cid) + " WHERE " + where;
            using (MySqlConnection conn = Connection(ReadFlag.READ, cid))
            using (MySqlDataReader rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, ps))
            {
                // Gives 0 when no row comes back.
                return rd.Read() ? Convert.ToInt64(rd[0]) : 0;
            }
        }

        private static int Execute(int cid, string sql, List<MySqlParameter> ps)
        {
            // Writes use a WRITE connection for the customer while reads use READ; each call opens
            // and disposes its own connection.
            using (MySqlConnection conn = Connection(ReadFlag.WRITE, cid))
            {
                return MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, ps.ToArray());
            }
        }

        /// <summary>"cid=@cid AND accid=@accid AND src1=@src1 ..." down to the parent of this level.</summary>
        private string ParentWhere(int cid, T e, List<MySqlParameter> ps, int upTo)
        {
            // Example: level 3 calls this with upTo 2 and gets "cid=@cid AND accid=@accid AND
            // src1=@src1 AND src2=@src2" with four parameters appended to ps. With upTo 0 it stops
            // after accid.
            ps.Add(new MySqlParameter("@cid", cid));
            ps.Add(new MySqlParameter("@accid", Int(e, "accid")));
            string where = "cid=@cid AND accid=@accid";
            for (int i = 1; i <= upTo; i++)
            {
                where += " AND src" + i + "=@src" + i;
                // A null src is sent as DBNull, and src=NULL is never true in SQL, so an entity
                // lacking a parent key matches no rows.
                ps.Add(new MySqlParameter("@src" + i, (object)Text(e, "src" + i) ?? DBNull.Value));
            }
            return where;
        }

        private T Reload(int cid, int id)
        {
            // Reads the row back by id without a pause filter, so a row that was just soft-deleted
            // is still returned.
            return Select(cid, "cid=@cid AND id=@id", new MySqlParameter("@cid", cid), new MySqlParameter("@id", id)).FirstOrDefault();
        }
        #endregion

        #region checks
        private R CheckParent(int cid, T e, OpResult.OPER_TYPE operType)
        {
            List<MySqlParameter> ps = new List<MySqlParameter>();
            // Plans check the account table instead, where removal is marked by deleteflag rather
            // than pause.
            if (level == 1)
            {
                string where = ParentWhere(cid, e, ps, 0) + " AND deleteflag=0";
                return Count(cid, parentTable, where, ps.ToArray()) > 0 ? null : Fail(operType, OpResult.FAIL_TYPE.ACCOUNTNOEXIST);
            }
            // Units and leaves need a live parent row; for level 3, that row must match both src1
            // and src2.
            string pw = ParentWhere(cid, e, ps, level - 1) + " AND pause<>-1";
            if (Count(cid, parentTable, pw, ps.ToArray()) > 0)
            {
                return null;
            }
            // The failure names the missing parent: a plan for level 2, a unit for level 3.
            return Fail(operType, level == 2 ? OpResult.FAIL_TYPE.PLANNOEXIST : OpResult.FAIL_TYPE.UNITNOEXIST);
        }

        /// <summary>The live row that an update or delete means: by seid, else by name among rows without one.</summary>
        private int FindLive(int cid, T e, out T found)
        {
            List<MySqlParameter> ps = new List<MySqlParameter>();
            // Only live rows are candidates, so a soft-deleted row is never updated or deleted
            // again.
            string where = ParentWhere(cid, e, ps, level - 1) + " AND pause<>-1";
            string seid = Text(e, "seid");
            if (!string.IsNullOrEmpty(seid))
            {
                where += " AND seid=@seid";
                ps.Add(new MySqlParameter("@seid", seid));
            }
            else
            {
                where += " AND " + NameColumn + "=@name AND (seid IS NULL OR seid='')";
                // Without a seid, the name match is limited to rows that also have no seid, so
                // such an item never targets a row that carries one.
                ps.Add(new MySqlParameter("@name", (object)Text(e, NameColumn) ?? DBNull.Value));
                if (nameWithMatchType)
                {
                    where += " AND matchtype=@matchtype";
                    ps.Add(new MySqlParameter("@matchtype", Int(e, "matchtype")));
                }
            }
            List<MySqlParameter> idPs = new List<MySqlParameter>(ps);
            // When several live rows match, the highest id wins.
            string sql = "SELECT id FROM " + CidConfigHelper.GetTableName(table, cid) + " WHERE " + where + " ORDER BY id DESC LIMIT 1";
            int id = 0;
            using (MySqlConnection conn = Connection(ReadFlag.READ, cid))
            using (MySqlDataReader rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, idPs.ToArray()))
            {
                if (rd.Read()) id = Convert.ToInt32(rd[0]);
            }
            // found is the full stored row with its own keys, which Delete uses for the cascade;
            // an id of 0 means nothing matched.
            found = id > 0 ? Reload(cid, id) : null;
            return id;
        }

        /// <summary>A live row of the same parent holding the same seid (level 3 with a seid) or the same name.</summary>
        private T FindSame(int cid, T e)
        {
            List<MySqlParameter> ps = new List<MySqlParameter>();
            string where = ParentWhere(cid, e, ps, level - 1) + " AND pause<>-1";
            string seid = Text(e, "seid");
            // Seid decides duplicates only for level-3 stores without matchtype; all other stores
            // compare by name, adding matchtype when T has it.
            if (level == 3 && !nameWithMatchType && !string.IsNullOrEmpty(seid))
            {
                where += " AND seid=@seid";
                ps.Add(new MySqlParameter("@seid", seid));
            }
            else
            {
                where += " AND " + NameColumn + "=@name";
                ps.Add(new MySqlParameter("@name", (object)Text(e, NameColumn) ?? DBNull.Value));
                if (nameWithMatchType)
                {
                    where += " AND matchtype=@matchtype";
                    ps.Add(new MySqlParameter("@matchtype", Int(e, "matchtype")));
                }
            }
            // Unlike FindLive, this name match also includes rows that have a seid, so a name
            // equal to any live sibling's name counts as a duplicate.
            return Select(cid, where + " ORDER BY id DESC LIMIT 1", ps.ToArray()).FirstOrDefault();
        }
        #endregion

        #region operations
        /// <summary>Inserts the row as given (no checks).</summary>
        public R Insert(int cid, T e)
        {
            R r = NewResult(OpResult.OPER_TYPE.ADD);
            try
            {
                // id is not inserted; every other mapped member is written, including ones the
                // caller left at their defaults.
                List<Member> cols = members.Where(m => m.Column != "id").ToList();
                List<MySqlParameter> ps = new List<MySqlParameter>();
                foreach (Member m in cols)
                {
                    // cid always comes from the argument, overriding whatever value the entity
                    // carries.
                    ps.Add(new MySqlParameter("@" + m.Column, m.Column == "cid" ? cid : DbValue(m, m.Get(e))));
                }
                string sql = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", CidConfigHelper.GetTableName(table, cid),
                    string.Join(",", cols.Select(m => "`" + m.Column + "`")), string.Join(",", cols.Select(m => "@" + m.Column)));
                // Zero affected rows counts as a DB failure, just as an exception does. On success
                // the input entity is attached rather than a reloaded row, so its id is the
                // caller's value.
                if (Execute(cid, sql, ps) > 0)
                {
                    r.code = OpResult.STATUS.SUCCESS;
                    SetMy(r, e);
                }
                else
                {
                    r = Fail(OpResult.OPER_TYPE.ADD, OpResult.FAIL_TYPE.DB);
                }
            }
            catch (Exception ex)
            {
                Utility.log.Error("[" + typeof(T).Name + "] insert into " + table + " failed", ex);
                r = Fail(OpResult.OPER_TYPE.ADD, OpResult.FAIL_TYPE.DB);
            }
            return r;
        }

        public List<R> Add(List<T> list, int cid, Func<T, OpResult> validate)
        {
            List<R> results = new List<R>();
            foreach (T e in list)
            {
                // Validation runs first and outside the try, so an item that fails it causes no
                // database access at all.
                OpResult v = validate(e);
                if (v.code == OpResult.STATUS.FAIL)
                {
                    results.Add(FromValidation(v, OpResult.OPER_TYPE.ADD));
                    continue;
                }
                try
                {
                    // Check failures are reported with OPER_TYPE.CHECK rather than ADD, so a
                    // rejected item can be told apart from a failed insert.
                    R check = CheckParent(cid, e, OpResult.OPER_TYPE.CHECK);
                    if (check != null)
                    {
                        results.Add(check);
                        continue;
                    }
                    T same = FindSame(cid, e);
                    if (same != null)
                    {
                        R exist = Fail(OpResult.OPER_TYPE.CHECK, existFail);
                        // The existing row is attached to the failure, so the caller can see which
                        // row the item collided with.
                        SetMy(exist, same);
                        results.Add(exist);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    Utility.log.Error("[" + typeof(T).Name + "] add check on " + table + " failed", ex);
                    results.Add(Fail(OpResult.OPER_TYPE.CHECK, OpResult.FAIL_TYPE.DB));
                    continue;
                }
                // Insert catches its own exceptions and turns them into a DB failure.
                results.Add(Insert(cid, e));
            }
            return results;
        }

        public List<R> Update(List<T> list, int cid)
        {
            List<R> results = new List<R>();
            foreach (T e in list)
            {
                try
                {
                    T found;
                    int id = FindLive(cid, e, out found);
                    if (id == 0)
                    {
                        results.Add(Fail(OpResult.OPER_TYPE.CHECK, noExistFail));
                        continue;
                    }
                    List<MySqlParameter> ps = new List<MySqlParameter>();
                    List<string> sets = new List<string>();
                    // Keys and createtime are excluded, so an update never moves a row to another
                    // parent or changes its creation time.
                    foreach (Member m in members.Where(x => !keyColumns.Contains(x.Column) && x.Column != "createtime"))
                    {
                        object v = m.Get(e);
                        // A member still equal to its value in defaults counts as not given. For
                        // example, an int left at 0 or a string left null leaves the column
                        // untouched, so Update cannot write a column back to the default value.
                        if (v == null || Equals(v, m.Get(defaults))) continue;
                        sets.Add("`" + m.Column + "`=@" + m.Column);
                        ps.Add(new MySqlParameter("@" + m.Column, DbValue(m, v)));
                    }
                    R r = NewResult(OpResult.OPER_TYPE.UPDATE);
                    // With nothing to set, no statement runs, but the item still reports success
                    // with the current row.
                    if (sets.Count > 0)
                    {
                        ps.Add(new MySqlParameter("@id", id));
                        Execute(cid, "UPDATE " + CidConfigHelper.GetTableName(table, cid) + " SET " + string.Join(",", sets) + " WHERE id=@id", ps);
                    }
                    r.code = OpResult.STATUS.SUCCESS;
                    // The reply carries the row as stored after the update, reloaded by id.
                    SetMy(r, Reload(cid, id));
                    results.Add(r);
                }
                catch (Exception ex)
                {
                    Utility.log.Error("[" + typeof(T).Name + "] update on " + table + " failed", ex);
                    results.Add(Fail(OpResult.OPER_TYPE.UPDATE, OpResult.FAIL_TYPE.DB));
                }
            }
            return results;
        }

        public List<R> Delete(List<T> list, int cid)
        {
            List<R> results = new List<R>();
            foreach (T e in list)
            {
                try
                {
                    T found;
                    int id = FindLive(cid, e, out found);
                    if (id == 0)
                    {
                        results.Add(Fail(OpResult.OPER_TYPE.CHECK, noExistFail));
                        continue;
                    }
                    // One timestamp is shared by the row and all of its cascaded children.
                    DateTime now = DateTime.Now;
                    Execute(cid, "UPDATE " + CidConfigHelper.GetTableName(table, cid) + " SET pause=-1, updatetime=@now WHERE id=@id",
                        new List<MySqlParameter> { new MySqlParameter("@now", now), new MySqlParameter("@id", id) });
                    foreach (string child in childTables)
                    {
                        List<MySqlParameter> ps = new List<MySqlParameter> { new MySqlParameter("@now", now) };
                        // Cascade keys come from the stored row rather than the request and
                        // include this level's own src. For example, deleting a plan marks the
                        // units and leaves that have the same cid, accid and src1.
                        string where = ParentWhere(cid, found, ps, level) + " AND pause<>-1";
                        Execute(cid, "UPDATE " + CidConfigHelper.GetTableName(child, cid) + " SET pause=-1, updatetime=@now WHERE " + where, ps);
                    }
                    R r = NewResult(OpResult.OPER_TYPE.DELETE);
                    r.code = OpResult.STATUS.SUCCESS;
                    // The reloaded row shows pause=-1, because Reload ignores the pause filter.
                    SetMy(r, Reload(cid, id));
                    results.Add(r);
                }
                catch (Exception ex)
                {
                    Utility.log.Error("[" + typeof(T).Name + "] delete on " + table + " failed", ex);
                    results.Add(Fail(OpResult.OPER_TYPE.DELETE, OpResult.FAIL_TYPE.DB));
                }
            }
            return results;
        }

        /// <summary>The live rows under a parent: srcs are src1 (.. src(level-1)) of the parent.</summary>
        public List<T> GetLive(int cid, int accid, params string[] srcs)
        {
            // srcs are applied from src1 downward, so fewer of them narrow the result less;
            // passing none returns every live row of the account.
            List<MySqlParameter> ps = new List<MySqlParameter> { new MySqlParameter("@cid", cid), new MySqlParameter("@accid", accid) };
            string where = "cid=@cid AND accid=@accid AND pause<>-1";
            for (int i = 0; i < srcs.Length; i++)
            {
                where += " AND src" + (i + 1) + "=@src" + (i + 1);
                ps.Add(new MySqlParameter("@src" + (i + 1), (object)srcs[i] ?? DBNull.Value));
            }
            // Ordered by id, so the oldest row comes first.
            return Select(cid, where + " ORDER BY id", ps.ToArray());
        }

        /// <summary>The newest row with this seid under the parent, live rows first.</summary>
        public T GetBySeid(int cid, int accid, string seid, params string[] srcs)
        {
            // A null seid becomes DBNull, and since seid=NULL is never true, the lookup then finds
            // nothing.
            List<MySqlParameter> ps = new List<MySqlParameter> { new MySqlParameter("@cid", cid), new MySqlParameter("@accid", accid), new MySqlParameter("@seid", (object)seid ?? DBNull.Value) };
            string where = "cid=@cid AND accid=@accid AND seid=@seid";
            for (int i = 0; i < srcs.Length; i++)
            {
                where += " AND src" + (i + 1) + "=@src" + (i + 1);
                ps.Add(new MySqlParameter("@src" + (i + 1), (object)srcs[i] ?? DBNull.Value));
            }
            // (pause<>-1) is 1 for live rows, so live rows sort first and the newest id wins
            // within each group; a deleted row is returned only when no live row has this seid.
            return Select(cid, where + " ORDER BY (pause<>-1) DESC, id DESC LIMIT 1", ps.ToArray()).FirstOrDefault();
        }
        #endregion
    }
}
