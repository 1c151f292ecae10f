// Stand-in for Microsoft SQL Server (part of the TDS stand-in): writes a MariaDB result set as
// TDS COLMETADATA and ROW tokens, choosing for each column the TDS type that SqlClient reads
// back as the same .NET type (INTN, FLTN, BITN, DATETIME2N, NVARCHAR, VARBINARY, PLP for long values).
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TdsServer
{
    public static class ResultWriter
    {
        enum Kind { Int1, Int2, Int4, Int8, Real, Float, Bit, DateTime2, NVarChar, NVarCharMax, VarBinary, VarBinaryMax }

        public static int Write(TokenWriter w, IDataReader reader)
        {
            int n = reader.FieldCount;
            string[] names = new string[n];
            Type[] types = new Type[n];
            for (int i = 0; i < n; i++) { names[i] = reader.GetName(i); types[i] = reader.GetFieldType(i); }
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] values = new object[n];
                for (int i = 0; i < n; i++)
                {
                    object v;
                    try { v = reader.GetValue(i); }
                    catch (Exception) { v = DBNull.Value; }
                    values[i] = v;
                }
                rows.Add(values);
            }

            Kind[] kinds = new Kind[n];
            for (int i = 0; i < n; i++) kinds[i] = KindOf(types[i], rows, i);

            w.B(0x81);
            w.U16(n);
            for (int i = 0; i < n; i++)
            {
                w.U32(0);          // user type
                w.U16(0x0001 | 0x0008); // nullable, updatable unknown
                switch (kinds[i])
                {
                    case Kind.Int1: w.B(0x26); w.B(1); break;
                    case Kind.Int2: w.B(0x26); w.B(2); break;
                    case Kind.Int4: w.B(0x26); w.B(4); break;
                    case Kind.Int8: w.B(0x26); w.B(8); break;
                    case Kind.Real: w.B(0x6D); w.B(4); break;
                    case Kind.Float: w.B(0x6D); w.B(8); break;
                    case Kind.Bit: w.B(0x68); w.B(1); break;
                    case Kind.DateTime2: w.B(0x2A); w.B(7); break;
                    case Kind.NVarChar: w.B(0xE7); w.U16(8000); w.Bytes(TokenWriter.Collation); break;
                    case Kind.NVarCharMax: w.B(0xE7); w.U16(0xFFFF); w.Bytes(TokenWriter.Collation); break;
                    case Kind.VarBinary: w.B(0xA5); w.U16(8000); break;
                    case Kind.VarBinaryMax: w.B(0xA5); w.U16(0xFFFF); break;
                }
                w.BVarChar(names[i]);
            }

            foreach (object[] row in rows)
            {
                w.B(0xD1);
                for (int i = 0; i < n; i++) WriteValue(w, kinds[i], row[i]);
            }
            return rows.Count;
        }

        static Kind KindOf(Type t, List<object[]> rows, int col)
        {
            // Unsigned byte columns are widened to a 2-byte INTN here, so SqlClient reads them as
            // short. SQL Server sends tinyint as a 1-byte INTN, which reads as byte.
            if (t == typeof(sbyte) || t == typeof(short) || t == typeof(byte)) return Kind.Int2;
            if (t == typeof(int) || t == typeof(ushort)) return Kind.Int4;
            if (t == typeof(long) || t == typeof(uint) || t == typeof(ulong)) return Kind.Int8;
            if (t == typeof(float)) return Kind.Real;
            // decimal values are sent as an 8-byte FLTN, so SqlClient reads them back as double.
            // SQL Server sends decimal and numeric columns with their own DECIMALN/NUMERICN types,
            // which read as decimal.
            if (t == typeof(double) || t == typeof(decimal)) return Kind.Float;
            if (t == typeof(bool)) return Kind.Bit;
            if (t == typeof(DateTime)) return Kind.DateTime2;
            if (t == typeof(byte[]))
            {
                foreach (object[] r in rows) { byte[] b = r[col] as byte[]; if (b != null && b.Length > 8000) return Kind.VarBinaryMax; }
                return Kind.VarBinary;
            }
            // The type depends on the data in this result. Text over 4000 characters, or binary
            // over 8000 bytes, switches the column to the max type. SQL Server takes the type from
            // the column's declaration.
            foreach (object[] r in rows)
            {
                if (r[col] != DBNull.Value && Convert.ToString(r[col]).Length > 4000) return Kind.NVarCharMax;
            }
            return Kind.NVarChar;
        }

        static void WriteValue(TokenWriter w, Kind k, object v)
        {
            bool isNull = v == null || v == DBNull.Value;
            switch (k)
            {
                case Kind.Int2: if (isNull) w.B(0); else { w.B(2); w.U16(Convert.ToInt16(v)); } break;
                case Kind.Int4: if (isNull) w.B(0); else { w.B(4); w.I32(Convert.ToInt32(v)); } break;
                case Kind.Int8: if (isNull) w.B(0); else { w.B(8); w.U64((ulong)Convert.ToInt64(v)); } break;
                case Kind.Real: if (isNull) w.B(0); else { w.B(4); w.Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); } break;
                case Kind.Float: if (isNull) w.B(0); else { w.B(8); w.Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); } break;
                case Kind.Bit: if (isNull) w.B(0); else { w.B(1); w.B((byte)(Convert.ToBoolean(v) ? 1 : 0)); } break;
                case Kind.DateTime2:
                    if (isNull) { w.B(0); break; }
                    {
                        DateTime d = (DateTime)v;
                        long time = d.TimeOfDay.Ticks;
                        int days = (int)(d.Date.Ticks / TimeSpan.TicksPerDay);
                        w.B(8);
                        for (int i = 0; i < 5; i++) w.B((byte)(time >> (8 * i)));
                        for (int i = 0; i < 3; i++) w.B((byte)(days >> (8 * i)));
                    }
                    break;
                case Kind.NVarChar:
                    if (isNull) { w.U16(0xFFFF); break; }
                    {
                        byte[] b = Encoding.Unicode.GetBytes(Text(v));
                        w.U16(b.Length); w.Bytes(b);
                    }
                    break;
                case Kind.VarBinary:
                    if (isNull) { w.U16(0xFFFF); break; }
                    { byte[] b = (byte[])v; w.U16(b.Length); w.Bytes(b); }
                    break;
                case Kind.NVarCharMax:
                case Kind.VarBinaryMax:
                    if (isNull) { w.U64(ulong.MaxValue); break; }
                    {
                        byte[] b = k == Kind.VarBinaryMax ? (byte[])v : Encoding.Unicode.GetBytes(Text(v));
                        w.U64((ulong)b.Length);
                        if (b.Length > 0) { w.U32((uint)b.Length); w.Bytes(b); }
                        w.U32(0);
                    }
                    break;
            }
        }

        static string Text(object v)
        {
            if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
            if (v is IFormattable) return ((IFormattable)v).ToString(null, System.Globalization.CultureInfo.InvariantCulture);
            return Convert.ToString(v);
        }
    }
}
