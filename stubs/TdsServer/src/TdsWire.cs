// Stand-in for Microsoft SQL Server (part of the TDS stand-in): TDS packet framing and the token
// writer for the server's answers (LOGINACK, ENVCHANGE, COLMETADATA, ROW, DONE, ERROR).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TdsServer
{
    public class TdsWire
    {
        readonly Stream stream;
        public int PacketSize = 4096;

        public TdsWire(Stream stream) { this.stream = stream; }

        void ReadExact(byte[] buf, int off, int count)
        {
            while (count > 0)
            {
                int n = stream.Read(buf, off, count);
                if (n <= 0) throw new EndOfStreamException();
                off += n; count -= n;
            }
        }

        /// <summary>Reads one message (all packets up to end-of-message). Returns its type, or -1 at end of stream.</summary>
        public int ReadMessage(out byte[] payload, out byte firstStatus)
        {
            MemoryStream ms = new MemoryStream();
            byte[] header = new byte[8];
            int type = -1;
            firstStatus = 0;
            bool first = true;
            while (true)
            {
                try { ReadExact(header, 0, 8); }
                catch (Exception) { payload = null; return -1; }
                type = header[0];
                byte status = header[1];
                if (first) { firstStatus = status; first = false; }
                int len = (header[2] << 8) | header[3];
                byte[] body = new byte[len - 8];
                ReadExact(body, 0, body.Length);
                ms.Write(body, 0, body.Length);
                if ((status & 0x01) != 0) break;
            }
            payload = ms.ToArray();
            return type;
        }

        public void WriteMessage(byte type, byte[] data)
        {
            int max = PacketSize - 8;
            int off = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                byte[] pkt = new byte[n + 8];
                pkt[0] = type;
                pkt[1] = (byte)(last ? 0x01 : 0x00);
                pkt[2] = (byte)((n + 8) >> 8);
                pkt[3] = (byte)((n + 8) & 0xFF);
                // Bytes 4 and 5, the SPID, stay zero, where SQL Server sends the session's process
                // id.
                pkt[6] = id++;
                Buffer.BlockCopy(data, off, pkt, 8, n);
                stream.Write(pkt, 0, pkt.Length);
                off += n;
            } while (off < data.Length);
            stream.Flush();
        }
    }

    /// <summary>Builds a token stream for a tabular-result message.</summary>
    public class TokenWriter
    {
        public readonly MemoryStream Ms = new MemoryStream();
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public void B(byte b) { Ms.WriteByte(b); }
        public void U16(int v) { B((byte)v); B((byte)(v >> 8)); }
        public void U32(uint v) { U16((int)(v & 0xFFFF)); U16((int)(v >> 16)); }
        public void I32(int v) { U32((uint)v); }
        public void U64(ulong v) { U32((uint)v); U32((uint)(v >> 32)); }
        public void Bytes(byte[] b) { Ms.Write(b, 0, b.Length); }
        public void BVarChar(string s) { B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void USVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void LoginAck(string progName)
        {
            byte[] name = Encoding.Unicode.GetBytes(progName);
            B(0xAD);
            U16(1 + 4 + 1 + name.Length + 4);
            B(1);
            B(0x74); B(0x00); B(0x00); B(0x04);
            B((byte)progName.Length); Bytes(name);
            B(15); B(0); B(0x07); B(0xD0);
        }

        public void EnvChangeString(byte type, string newValue, string oldValue)
        {
            B(0xE3);
            U16(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2);
            B(type); BVarChar(newValue); BVarChar(oldValue);
        }

        public void EnvChangeCollation()
        {
            B(0xE3);
            U16(1 + 1 + 5 + 1);
            B(7); B(5); Bytes(Collation); B(0);
        }

        /// <summary>Transaction begin (8), commit (9) or rollback (10).</summary>
        public void EnvChangeTransaction(byte type, long descriptor)
        {
            B(0xE3);
            if (type == 8)
            {
                U16(1 + 1 + 8 + 1);
                B(type); B(8); U64((ulong)descriptor); B(0);
            }
            else
            {
                U16(1 + 1 + 1 + 8);
                B(type); B(0); B(8); U64((ulong)descriptor);
            }
        }

        public void Done(byte token, int status, ushort curCmd, long count)
        {
            B(token); U16(status); U16(curCmd); U64((ulong)count);
        }

        public void ReturnStatus(int value) { B(0x79); I32(value); }

        public void Error(int number, byte cls, string message)
        {
            TokenWriter t = new TokenWriter();
            t.I32(number); t.B(1); t.B(cls); t.USVarChar(message); t.BVarChar("TdsServer"); t.BVarChar(""); t.I32(1);
            byte[] body = t.Ms.ToArray();
            B(0xAA); U16(body.Length); Bytes(body);
        }

        public byte[] ToArray() { return Ms.ToArray(); }
    }
}
