// Stand-in for Microsoft SQL Server (part of the TDS stand-in): reads an RPC request (procedure
// name or id, then parameters with their TYPE_INFO and values) into .NET values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;

namespace TdsServer
{
    public class RpcReader
    {
        readonly byte[] p;
        int pos;

        public RpcReader(byte[] payload, int start) { p = payload; pos = start; }

        public bool More { get { return pos < p.Length && p[pos] != 0x80 && p[pos] != 0xFF; } }

        public byte B() { return p[pos++]; }
        public int U16() { int v = p[pos] | (p[pos + 1] << 8); pos += 2; return v; }
        public uint U32() { uint v = BitConverter.ToUInt32(p, pos); pos += 4; return v; }
        public ulong U64() { ulong v = BitConverter.ToUInt64(p, pos); pos += 8; return v; }
        byte[] Take(int n) { byte[] b = new byte[n]; Buffer.BlockCopy(p, pos, b, 0, n); pos += n; return b; }

        public string ReadProcName()
        {
            int len = U16();
            if (len == 0xFFFF) return U16().ToString();
            return Encoding.Unicode.GetString(Take(len * 2));
        }

        public KeyValuePair<string, object> ReadParameter()
        {
            int nameLen = B();
            string name = Encoding.Unicode.GetString(Take(nameLen * 2));
            B(); // status flags
            object value = ReadTypedValue();
            return new KeyValuePair<string, object>(name, value);
        }

        object ReadTypedValue()
        {
            byte type = B();
            switch (type)
            {
                // fixed-length types
                case 0x1F: return null;
                case 0x30: return B();
                case 0x32: return B() != 0;
                case 0x34: return (short)U16();
                case 0x38: return (int)U32();
                case 0x7F: return (long)U64();
                case 0x3B: { float f = BitConverter.ToSingle(p, pos); pos += 4; return f; }
                case 0x3E: { double d = BitConverter.ToDouble(p, pos); pos += 8; return d; }
                case 0x3D: return DateTimeValue(8);
                case 0x3A: return DateTimeValue(4);
                case 0x3C: return MoneyValue(8);
                case 0x7A: return MoneyValue(4);
                // byte-length types
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24:
                    {
                        B(); // max length
                        int len = B();
                        if (len == 0) return null;
                        switch (type)
                        {
                            case 0x26: return len == 1 ? (object)p[pos++] : len == 2 ? (object)(short)U16() : len == 4 ? (object)(int)U32() : (object)(long)U64();
                            case 0x68: return B() != 0;
                            case 0x6D: if (len == 4) { float f = BitConverter.ToSingle(p, pos); pos += 4; return f; } else { double d = BitConverter.ToDouble(p, pos); pos += 8; return d; }
                            case 0x6F: return DateTimeValue(len);
                            case 0x6E: return MoneyValue(len);
                            default: return new Guid(Take(16));
                        }
                    }
                case 0x6A: case 0x6C:
                    {
                        B(); B(); int scale = B();
                        int len = B();
                        if (len == 0) return null;
                        bool positive = B() == 1;
                        byte[] mag = Take(len - 1);
                        byte[] withSign = new byte[mag.Length + 1];
                        Buffer.BlockCopy(mag, 0, withSign, 0, mag.Length);
                        decimal d = (decimal)new BigInteger(withSign);
                        for (int i = 0; i < scale; i++) d /= 10;
                        return positive ? d : -d;
                    }
                case 0x28:
                    {
                        int len = B();
                        if (len == 0) return null;
                        return new DateTime(0001, 1, 1).AddDays(Days3());
                    }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = B();
                        int len = B();
                        if (len == 0) return null;
                        int timeLen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        long t = 0;
                        for (int i = 0; i < timeLen; i++) t |= (long)p[pos++] << (8 * i);
                        for (int i = scale; i < 7; i++) t *= 10;
                        if (type == 0x29) return new TimeSpan(t);
                        DateTime dt = new DateTime(0001, 1, 1).AddDays(Days3()).AddTicks(t);
                        // The offset is applied and then dropped, so the parameter arrives as a
                        // plain DateTime of local time. SQL Server keeps a datetimeoffset
                        // parameter with its offset.
                        if (type == 0x2B) { short offset = (short)U16(); return new DateTimeOffset(dt.AddMinutes(offset), TimeSpan.FromMinutes(offset)).DateTime; }
                        return dt;
                    }
                // ushort-length types
                case 0xA5: case 0xA7: case 0xAD: case 0xAF: case 0xE7: case 0xEF:
                    {
                        int max = U16();
                        bool isChar = type == 0xA7 || type == 0xAF || type == 0xE7 || type == 0xEF;
                        bool unicode = type == 0xE7 || type == 0xEF;
                        if (isChar) Take(5);
                        byte[] data;
                        if (max == 0xFFFF) data = ReadPlp();
                        else
                        {
                            int len = U16();
                            data = len == 0xFFFF ? null : Take(len);
                        }
                        if (data == null) return null;
                        if (!isChar) return data;
                        // Non-Unicode text is always decoded as UTF-8, and the collation skipped
                        // above is ignored. SQL Server decodes such data with the code page of the
                        // parameter's collation.
                        return unicode ? Encoding.Unicode.GetString(data) : Encoding.UTF8.GetString(data);
                    }
                // long-length types
                case 0x22: case 0x23: case 0x63:
                    {
                        U32();
                        if (type != 0x22) Take(5);
                        uint len = U32();
                        if (len == 0xFFFFFFFF) return null;
                        byte[] data = Take((int)len);
                        if (type == 0x22) return data;
                        return type == 0x63 ? Encoding.Unicode.GetString(data) : Encoding.UTF8.GetString(data);
                    }
                default:
                    // Types SQL Server accepts beyond the cases above, such as xml, sql_variant or
                    // table-valued parameters, make this stub throw.
                    throw new NotSupportedException("TdsServer: parameter type 0x" + type.ToString("X2"));
            }
        }

        int Days3() { int d = p[pos] | (p[pos + 1] << 8) | (p[pos + 2] << 16); pos += 3; return d; }

        byte[] ReadPlp()
        {
            ulong total = U64();
            if (total == ulong.MaxValue) return null;
            MemoryStream ms = new MemoryStream();
            while (true)
            {
                uint chunk = U32();
                if (chunk == 0) break;
                ms.Write(p, pos, (int)chunk);
                pos += (int)chunk;
            }
            return ms.ToArray();
        }

        DateTime DateTimeValue(int len)
        {
            DateTime baseDate = new DateTime(1900, 1, 1);
            if (len == 4)
            {
                int days = U16(); int minutes = U16();
                return baseDate.AddDays(days).AddMinutes(minutes);
            }
            int d = (int)U32(); uint ticks = U32();
            return baseDate.AddDays(d).AddTicks((long)Math.Round(ticks * 10000000.0 / 300.0));
        }

        decimal MoneyValue(int len)
        {
            long v = len == 4 ? (int)U32() : ((long)(int)U32() << 32) | U32();
            return v / 10000m;
        }
    }
}
