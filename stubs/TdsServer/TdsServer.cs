/*
 * Stand-in for Microsoft SQL Server, which cannot run on these machines. It listens on 127.0.0.1 at
 * the port it is given and speaks as much TDS as Mono's SqlClient uses for DbSql: PRELOGIN without
 * encryption, LOGIN7 (any user is accepted), SQL batches, and the RPC sp_executesql with int,
 * bigint, bit, decimal, float, datetime and nvarchar parameters. Each statement of a batch runs in
 * one SQLite database in memory (Mono.Data.Sqlite), which the connections share; every result set,
 * the rows that INSERT, UPDATE and DELETE affect, and errors go back as TDS tokens. The SQL itself
 * is SQLite's. Start: mono TdsServer.exe PORT
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

namespace telraRen.Stubs
{
    public sealed class TdsServer : IDisposable
    {
        readonly TcpListener _listener;
        readonly SqliteConnection _db = new SqliteConnection("Data Source=:memory:");
        public readonly int Port;

        [DllImport("libsqlite3.so.0")]
        static extern int sqlite3_complete(string sql);

        public TdsServer(int port)
        {
            _db.Open();
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream ns = client.GetStream();
                try
                {
                    while (true)
                    {
                        int type;
                        byte[] msg = ReadMessage(ns, out type);
                        if (msg == null) return;
                        byte[] reply;
                        lock (_db)
                        {
                            switch (type)
                            {
                                case 0x12: reply = PreLogin(); break;
                                // The LOGIN7 body is not read at all, so the database, password
                                // and packet size the client asks for are ignored, whereas SQL
                                // Server checks the login and can refuse it.
                                case 0x10: reply = LoginAck(); break;
                                case 0x01: reply = Batch(msg); break;
                                case 0x03: reply = Rpc(msg); break;
                                // An attention (cancel) message gets a DONE with status 0 here,
                                // whereas SQL Server acknowledges it with a DONE that sets the
                                // attention bit 0x20.
                                case 0x0E: reply = Done(0, 0); break;
                                default: reply = Error("Unsupported TDS message " + type); break;
                            }
                        }
                        WriteMessage(ns, reply);
                    }
                }
                catch (IOException) { }
            }
        }

        #region packets
        static bool ReadFull(Stream s, byte[] buf, int count)
        {
            int got = 0;
            while (got < count)
            {
                int n = s.Read(buf, got, count - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }

        static byte[] ReadMessage(Stream s, out int type)
        {
            MemoryStream ms = new MemoryStream();
            byte[] head = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadFull(s, head, 8)) return null;
                type = head[0];
                int len = (head[2] << 8) | head[3];
                byte[] body = new byte[len - 8];
                if (!ReadFull(s, body, body.Length)) return null;
                ms.Write(body, 0, body.Length);
                if ((head[1] & 0x01) != 0) return ms.ToArray();
            }
        }

        static void WriteMessage(Stream s, byte[] data)
        {
            const int max = 4096 - 8;
            int off = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                byte[] p = new byte[n + 8];
                p[0] = 0x04;
                p[1] = (byte)(last ? 0x01 : 0x00);
                p[2] = (byte)((n + 8) >> 8);
                p[3] = (byte)(n + 8);
                p[6] = id++;
                Buffer.BlockCopy(data, off, p, 8, n);
                s.Write(p, 0, p.Length);
                off += n;
            } while (off < data.Length);
            s.Flush();
        }
        #endregion

        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        #region login
        static byte[] PreLogin()
        {
            // Options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, then their data.
            byte[][] data = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            byte[] tokens = { 0, 1, 2, 3, 4 };
            MemoryStream ms = new MemoryStream();
            int offset = tokens.Length * 5 + 1;
            foreach (int i in new[] { 0, 1, 2, 3, 4 })
            {
                ms.WriteByte(tokens[i]);
                ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
                ms.WriteByte((byte)(data[i].Length >> 8)); ms.WriteByte((byte)data[i].Length);
                offset += data[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (byte[] d in data) ms.Write(d, 0, d.Length);
            return ms.ToArray();
        }

        static byte[] LoginAck()
        {
            MemoryStream body = new MemoryStream();
            BinaryWriter b = new BinaryWriter(body);
            b.Write((byte)1);
            b.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(b, "TdsServer");
            b.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((byte)0xAD);
            w.Write((ushort)body.Length);
            w.Write(body.ToArray());
            // ENVCHANGE: the collation that the client gives its string parameters.
            w.Write(new byte[] { 0xE3, 8, 0, 7, 5 });
            w.Write(Collation);
            w.Write((byte)0);
            w.Write(Done(0, 0));
            return ms.ToArray();
        }
        #endregion

        #region requests
        byte[] Batch(byte[] msg)
        {
            int skip = BitConverter.ToInt32(msg, 0);
            return Execute(Encoding.Unicode.GetString(msg, skip, msg.Length - skip), new List<SqliteParameter>());
        }

        byte[] Rpc(byte[] msg)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(msg));
            r.ReadBytes(r.ReadInt32() - 4);
            ushort nameLen = r.ReadUInt16();
            if (nameLen != 0xFFFF) return Error("Only sp_executesql is supported");
            if (r.ReadUInt16() != 10) return Error("Only sp_executesql is supported");
            r.ReadUInt16();
            string sql = null;
            List<SqliteParameter> ps = new List<SqliteParameter>();
            int index = 0;
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                r.ReadByte();
                object value;
                try { value = ReadValue(r); }
                catch (NotSupportedException e) { return Error(e.Message); }
                // The second argument, sp_executesql's parameter declaration, is skipped, so
                // values bind by name with the types read from the wire and not the declared ones.
                if (index == 0) sql = (string)value;
                else if (index > 1) ps.Add(new SqliteParameter(name, value));
                index++;
            }
            // Inside a procedure the closing DONE becomes DONEINPROC, followed by RETURNSTATUS and DONEPROC.
            byte[] tokens = Execute(sql, ps);
            tokens[tokens.Length - 13] = 0xFF;
            byte[] end = Done((ushort)(tokens[tokens.Length - 12] & 0x02), 0);
            end[0] = 0xFE;
            MemoryStream ms = new MemoryStream();
            ms.Write(tokens, 0, tokens.Length);
            ms.Write(new byte[] { 0x79, 0, 0, 0, 0 }, 0, 5);
            ms.Write(end, 0, end.Length);
            return ms.ToArray();
        }

        static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x26:
                    {
                        r.ReadByte();
                        int len = r.ReadByte();
                        if (len == 0) return DBNull.Value;
                        byte[] v = r.ReadBytes(len);
                        return len == 1 ? v[0] : len == 2 ? BitConverter.ToInt16(v, 0) : len == 4 ? BitConverter.ToInt32(v, 0) : BitConverter.ToInt64(v, 0);
                    }
                case 0x68:
                    {
                        r.ReadByte();
                        return r.ReadByte() == 0 ? (object)DBNull.Value : r.ReadByte() != 0;
                    }
                case 0x6C:
                    {
                        r.ReadBytes(2);
                        int scale = r.ReadByte();
                        int len = r.ReadByte();
                        if (len == 0) return DBNull.Value;
                        bool negative = r.ReadByte() == 0;
                        byte[] v = new byte[16];
                        r.Read(v, 0, len - 1);
                        return new decimal(BitConverter.ToInt32(v, 0), BitConverter.ToInt32(v, 4), BitConverter.ToInt32(v, 8), negative, (byte)scale);
                    }
                case 0x6F:
                    {
                        r.ReadByte();
                        int len = r.ReadByte();
                        if (len == 0) return DBNull.Value;
                        if (len == 4) return Epoch.AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16());
                        return Epoch.AddDays(r.ReadInt32()).AddMilliseconds(Math.Round(r.ReadUInt32() * 10 / 3.0));
                    }
                case 0x6D:
                    {
                        r.ReadByte();
                        int len = r.ReadByte();
                        if (len == 0) return DBNull.Value;
                        return len == 4 ? (double)r.ReadSingle() : r.ReadDouble();
                    }
                case 0xE7:
                case 0x63:
                    {
                        ushort max = r.ReadUInt16();
                        r.ReadBytes(5);
                        if (max != 0xFFFF)
                        {
                            ushort len = r.ReadUInt16();
                            return len == 0xFFFF ? (object)DBNull.Value : Encoding.Unicode.GetString(r.ReadBytes(len));
                        }
                        ulong total = r.ReadUInt64();
                        if (total == ulong.MaxValue) return DBNull.Value;
                        MemoryStream ms = new MemoryStream();
                        for (uint chunk = r.ReadUInt32(); chunk != 0; chunk = r.ReadUInt32()) ms.Write(r.ReadBytes((int)chunk), 0, (int)chunk);
                        return Encoding.Unicode.GetString(ms.ToArray());
                    }
                default:
                    throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
            }
        }

        static readonly DateTime Epoch = new DateTime(1900, 1, 1);

        // Each statement of the batch gives its own tokens; every DONE but the last says more follow.
        byte[] Execute(string sql, List<SqliteParameter> ps)
        {
            MemoryStream ms = new MemoryStream();
            int start = 0;
            for (int i = 0; i <= sql.Length && start < sql.Length; i++)
            {
                if (i < sql.Length && (sql[i] != ';' || sqlite3_complete(sql.Substring(start, i + 1 - start)) == 0)) continue;
                string one = sql.Substring(start, Math.Min(i + 1, sql.Length) - start);
                start = i + 1;
                if (one.Trim(' ', '\t', '\r', '\n', ';') == "") continue;
                if (ms.Length > 0) ms.GetBuffer()[ms.Length - 12] |= 0x01;
                byte[] part = Statement(one, ps);
                ms.Write(part, 0, part.Length);
                // The batch stops at the first failing statement, whereas SQL Server runs on after
                // many statement errors, such as a key violation, unless the error aborts the
                // batch.
                if (part[0] == 0xAA) break;
            }
            return ms.Length > 0 ? ms.ToArray() : Done(0, 0);
        }

        byte[] Statement(string sql, List<SqliteParameter> ps)
        {
            try
            {
                using (SqliteCommand cmd = new SqliteCommand(sql, _db))
                {
                    foreach (SqliteParameter p in ps) cmd.Parameters.Add(p);
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.FieldCount > 0) return Rows(reader);
                        // SQL Server counts rows only for INSERT, UPDATE and DELETE; other statements report none.
                        string verb = sql.TrimStart().Split(' ', '\t', '\r', '\n', '(')[0].ToLowerInvariant();
                        return verb == "insert" || verb == "update" || verb == "delete" || verb == "replace" ? Done(0x10, reader.RecordsAffected) : Done(0, 0);
                    }
                }
            }
            catch (Exception e)
            {
                return Error(e.Message);
            }
        }

        static byte[] Rows(SqliteDataReader reader)
        {
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            // A column is bigint when all its values are whole numbers, float when all are numbers,
            // datetime when all are dates, and nvarchar otherwise.
            char[] kinds = new char[reader.FieldCount];
            for (int c = 0; c < kinds.Length; c++)
            {
                foreach (object[] row in rows)
                {
                    object v = row[c];
                    if (v is DBNull) continue;
                    char k = v is double || v is float || v is decimal ? 'f' : v is long || v is int || v is short || v is byte || v is bool ? 'i' : v is DateTime ? 'd' : 's';
                    kinds[c] = kinds[c] == '\0' || kinds[c] == k ? k : "if".IndexOf(kinds[c]) >= 0 && "if".IndexOf(k) >= 0 ? 'f' : 's';
                }
                // A column with no rows or only nulls is reported as bigint, whereas SQL Server
                // sends each column's declared type whatever the values.
                if (kinds[c] == '\0') kinds[c] = 'i';
            }
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((byte)0x81);
            w.Write((ushort)kinds.Length);
            for (int c = 0; c < kinds.Length; c++)
            {
                w.Write(0u);
                w.Write((ushort)0x0001);
                if (kinds[c] == 's') { w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Collation); }
                else { w.Write((byte)(kinds[c] == 'i' ? 0x26 : kinds[c] == 'd' ? 0x6F : 0x6D)); w.Write((byte)8); }
                BVarChar(w, reader.GetName(c));
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int c = 0; c < kinds.Length; c++)
                {
                    object v = row[c];
                    if (kinds[c] == 's')
                    {
                        if (v is DBNull) { w.Write((ushort)0xFFFF); continue; }
                        byte[] s = Encoding.Unicode.GetBytes(Convert.ToString(v));
                        w.Write((ushort)s.Length);
                        w.Write(s);
                    }
                    else if (v is DBNull) w.Write((byte)0);
                    else
                    {
                        w.Write((byte)8);
                        if (kinds[c] == 'i') w.Write(Convert.ToInt64(v));
                        else if (kinds[c] == 'd')
                        {
                            DateTime d = (DateTime)v;
                            w.Write((d.Date - Epoch).Days);
                            w.Write((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                        }
                        else w.Write(Convert.ToDouble(v));
                    }
                }
            }
            w.Write(Done(0x10, rows.Count));
            return ms.ToArray();
        }
        #endregion

        #region tokens
        static void BVarChar(BinaryWriter w, string s)
        {
            w.Write((byte)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        static byte[] Done(ushort status, long count)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((byte)0xFD);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(count < 0 ? 0L : count);
            return ms.ToArray();
        }

        static byte[] Error(string message)
        {
            MemoryStream body = new MemoryStream();
            BinaryWriter b = new BinaryWriter(body);
            b.Write(50000);
            b.Write((byte)1);
            b.Write((byte)16);
            b.Write((ushort)message.Length);
            b.Write(Encoding.Unicode.GetBytes(message));
            BVarChar(b, "TdsServer");
            BVarChar(b, "");
            b.Write(1);
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((byte)0xAA);
            w.Write((ushort)body.Length);
            w.Write(body.ToArray());
            w.Write(Done(0x02, 0));
            return ms.ToArray();
        }
        #endregion

        public void Dispose()
        {
            _listener.Stop();
        }

        static void Main(string[] args)
        {
            new TdsServer(int.Parse(args[0]));
            Console.WriteLine("TdsServer on 127.0.0.1:" + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
