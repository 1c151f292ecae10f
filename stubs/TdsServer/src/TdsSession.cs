// Stand-in for Microsoft SQL Server (part of the TDS stand-in): one client connection. Answers
// PRELOGIN (encryption not supported), LOGIN7 (the login's user and password open a MariaDB
// connection), SQL batches, RPC sp_executesql with parameters, transaction-manager requests and
// attention, running every statement on MariaDB through MySql.Data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using MySql.Data.MySqlClient;

namespace TdsServer
{
    public class TdsSession
    {
        readonly TcpClient client;
        readonly TdsWire wire;
        readonly string mariaHost;
        readonly int mariaPort;
        MySqlConnection db;
        long transactionId;
        static long nextTransactionId = 1;

        public TdsSession(TcpClient client, string mariaHost, int mariaPort)
        {
            this.client = client;
            this.wire = new TdsWire(client.GetStream());
            this.mariaHost = mariaHost;
            this.mariaPort = mariaPort;
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte[] payload;
                    byte status;
                    int type = wire.ReadMessage(out payload, out status);
                    if (type < 0) break;
                    // Both reset flags lead to the same rollback here. SQL Server keeps the
                    // transaction when the skip-transaction flag 0x10 is set, and on a reset it
                    // also clears session state such as temporary tables and SET options, which
                    // this MariaDB connection keeps.
                    if ((status & 0x08) != 0 || (status & 0x10) != 0) ResetConnection();
                    switch (type)
                    {
                        case 0x12: PreLogin(payload); break;
                        case 0x10: Login(payload); break;
                        case 0x01: Batch(payload); break;
                        case 0x03: Rpc(payload); break;
                        case 0x0E: TransactionManager(payload); break;
                        case 0x06: Attention(); break;
                        default:
                            TokenWriter w = new TokenWriter();
                            w.Error(50000, 16, "TdsServer: unsupported message type " + type);
                            w.Done(0xFD, 0x02, 0, 0);
                            wire.WriteMessage(0x04, w.ToArray());
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("TdsServer session: " + ex);
            }
            finally
            {
                if (db != null) db.Dispose();
                client.Close();
            }
        }

        void ResetConnection()
        {
            // sp_reset_connection: a pooled connection is handed to a new user; drop an open transaction.
            if (transactionId != 0 && db != null)
            {
                Exec("ROLLBACK");
                transactionId = 0;
            }
        }

        void PreLogin(byte[] payload)
        {
            MemoryStream ms = new MemoryStream();
            // options: VERSION(0) 6 bytes, ENCRYPTION(1) 1 byte, INSTOPT(2) 1, THREADID(3) 0, MARS(4) 1
            byte[][] values = {
                new byte[] { 15, 0, 0x07, 0xD0, 0, 0 },
                new byte[] { 0x02 },            // ENCRYPT_NOT_SUP: no TLS at all
                new byte[] { 0x00 },
                new byte[0],
                new byte[] { 0x00 } };
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                ms.WriteByte((byte)i);
                ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
                ms.WriteByte((byte)(values[i].Length >> 8)); ms.WriteByte((byte)values[i].Length);
                offset += values[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (byte[] v in values) ms.Write(v, 0, v.Length);
            wire.WriteMessage(0x04, ms.ToArray());
        }

        static string ReadLoginString(byte[] p, int pos)
        {
            int off = p[pos] | (p[pos + 1] << 8);
            int len = p[pos + 2] | (p[pos + 3] << 8);
            return Encoding.Unicode.GetString(p, off, len * 2);
        }

        void Login(byte[] p)
        {
            int packetSize = BitConverter.ToInt32(p, 8);
            string user = ReadLoginString(p, 40);
            int pwOff = p[44] | (p[45] << 8);
            int pwLen = p[46] | (p[47] << 8);
            byte[] pw = new byte[pwLen * 2];
            for (int i = 0; i < pw.Length; i++)
            {
                byte b = (byte)(p[pwOff + i] ^ 0xA5);
                pw[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            string password = Encoding.Unicode.GetString(pw);
            string database = ReadLoginString(p, 68);

            TokenWriter w = new TokenWriter();
            try
            {
                MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder();
                csb.Server = mariaHost;
                csb.Port = (uint)mariaPort;
                csb.UserID = user;
                csb.Password = password;
                if (!string.IsNullOrEmpty(database)) csb.Database = database;
                csb.CharacterSet = "utf8mb4";
                csb.ConvertZeroDateTime = true;
                csb.UseAffectedRows = false;   // rows matched, as SQL Server counts them
                csb.Pooling = false;
                csb.SslMode = MySqlSslMode.None;
                db = new MySqlConnection(csb.ConnectionString);
                db.Open();
            }
            catch (Exception ex)
            {
                w.Error(18456, 14, "Login failed for user '" + user + "'. " + ex.Message);
                w.Done(0xFD, 0x02, 0, 0);
                wire.WriteMessage(0x04, w.ToArray());
                return;
            }
            if (packetSize >= 512 && packetSize <= 32767) wire.PacketSize = packetSize;
            w.EnvChangeString(1, string.IsNullOrEmpty(database) ? "master" : database, "master");
            w.EnvChangeCollation();
            w.EnvChangeString(4, wire.PacketSize.ToString(), "4096");
            // The TDS version and server version in this acknowledgement are fixed whatever the
            // client's LOGIN7 asked for, and so is the collation sent just before. SQL Server
            // negotiates the version and reports the database's own collation.
            w.LoginAck("Microsoft SQL Server");
            w.Done(0xFD, 0, 0, 0);
            wire.WriteMessage(0x04, w.ToArray());
        }

        static int SkipAllHeaders(byte[] p)
        {
            if (p.Length < 4) return 0;
            int total = BitConverter.ToInt32(p, 0);
            return (total >= 4 && total <= p.Length) ? total : 0;
        }

        void Batch(byte[] p)
        {
            int start = SkipAllHeaders(p);
            string sql = Encoding.Unicode.GetString(p, start, p.Length - start);
            TokenWriter w = new TokenWriter();
            RunStatements(w, sql, new List<MySqlParameter>(), false);
            w.Done(0xFD, TxStatus(), 0, 0);
            wire.WriteMessage(0x04, w.ToArray());
        }

        int TxStatus() { return transactionId != 0 ? 0x04 : 0; }

        void Rpc(byte[] p)
        {
            TokenWriter w = new TokenWriter();
            try
            {
                RpcReader r = new RpcReader(p, SkipAllHeaders(p));
                string proc = r.ReadProcName();
                r.U16(); // option flags
                List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>>();
                while (r.More) args.Add(r.ReadParameter());
                string sql;
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                if (proc == "sp_executesql" || proc == "10")
                {
                    sql = Convert.ToString(args[0].Value);
                    // The second argument, the parameter declaration list, is skipped, so values
                    // are bound with the types MySql.Data infers rather than the declared SQL
                    // Server types.
                    for (int i = 2; i < args.Count; i++)
                    {
                        parameters.Add(new MySqlParameter(args[i].Key, args[i].Value ?? DBNull.Value));
                    }
                }
                else
                {
                    // Any other procedure, including system procedures such as sp_prepare, fails
                    // here, while SQL Server runs it.
                    throw new NotSupportedException("TdsServer: only sp_executesql is served, not " + proc);
                }
                RunStatements(w, sql, parameters, true);
                w.ReturnStatus(0);
                w.Done(0xFE, TxStatus(), 0xE0, 0);
            }
            catch (Exception ex)
            {
                w.Error(50000, 16, ex.Message);
                w.Done(0xFE, 0x02, 0xE0, 0);
            }
            wire.WriteMessage(0x04, w.ToArray());
        }

        void RunStatements(TokenWriter w, string tsql, List<MySqlParameter> parameters, bool inProc)
        {
            byte doneToken = (byte)(inProc ? 0xFF : 0xFD);
            foreach (string stmt in SqlTranslator.SplitStatements(tsql))
            {
                string sql = SqlTranslator.Translate(stmt);
                ushort cmdCode = SqlTranslator.CommandCode(sql);
                try
                {
                    using (MySqlCommand cmd = new MySqlCommand(sql, db))
                    {
                        foreach (MySqlParameter prm in parameters) cmd.Parameters.Add(prm.Clone());
                        MySqlDataReader reader = cmd.ExecuteReader();
                        bool any = false;
                        try
                        {
                            do
                            {
                                if (reader.FieldCount > 0)
                                {
                                    int rows = ResultWriter.Write(w, reader);
                                    w.Done(doneToken, 0x01 | 0x10 | TxStatus(), 0xC1, rows);
                                    any = true;
                                }
                            } while (reader.NextResult());
                        }
                        finally
                        {
                            reader.Close();
                        }
                        if (!any) w.Done(doneToken, 0x01 | 0x10 | TxStatus(), cmdCode, Math.Max(0, reader.RecordsAffected));
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("TdsServer: " + ex.Message + " in: " + sql);
                    MySqlException mex = ex as MySqlException;
                    // Error numbers are 50000 plus the MariaDB error number rather than SQL
                    // Server's own numbers. The batch stops at the first failing statement,
                    // whereas SQL Server carries on after many statement-level errors.
                    w.Error(mex != null && mex.Number > 0 ? 50000 + mex.Number : 50000, 16, ex.Message);
                    w.Done(doneToken, 0x01 | 0x02 | TxStatus(), cmdCode, 0);
                    return;
                }
            }
        }

        void Exec(string sql)
        {
            using (MySqlCommand cmd = new MySqlCommand(sql, db)) cmd.ExecuteNonQuery();
        }

        void TransactionManager(byte[] p)
        {
            int pos = SkipAllHeaders(p);
            int request = p[pos] | (p[pos + 1] << 8);
            TokenWriter w = new TokenWriter();
            try
            {
                switch (request)
                {
                    case 5: // begin
                        Exec("START TRANSACTION");
                        transactionId = System.Threading.Interlocked.Increment(ref nextTransactionId);
                        w.EnvChangeTransaction(8, transactionId);
                        break;
                    case 7: // commit
                        Exec("COMMIT");
                        w.EnvChangeTransaction(9, transactionId);
                        transactionId = 0;
                        break;
                    case 8: // rollback
                        Exec("ROLLBACK");
                        w.EnvChangeTransaction(10, transactionId);
                        transactionId = 0;
                        break;
                    default:
                        // Only begin, commit and rollback are served. SQL Server also handles
                        // savepoints and distributed-transaction requests such as promote and
                        // propagate.
                        throw new NotSupportedException("TdsServer: transaction request " + request);
                }
                w.Done(0xFD, TxStatus(), 0, 0);
            }
            catch (Exception ex)
            {
                w.Error(50000, 16, ex.Message);
                w.Done(0xFD, 0x02, 0, 0);
            }
            wire.WriteMessage(0x04, w.ToArray());
        }

        void Attention()
        {
            // This only acknowledges the attention and cancels nothing, because requests here run
            // to completion before the next message is read. SQL Server stops the running request.
            TokenWriter w = new TokenWriter();
            w.Done(0xFD, 0x20, 0, 0);
            wire.WriteMessage(0x04, w.ToArray());
        }
    }
}
