// Stands in for SQL Server: one client connection's TDS 7.4 conversation (PRELOGIN without encryption,
// LOGIN7, SQL batches, RPC requests and transaction manager requests).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStub
{
    /// <summary>A TDS TYPE_INFO (of a column or a parameter).</summary>
    class TdsType
    {
        public byte Type;
        public int Len;
        public byte Prec, Scale;
        public byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    }

    class RpcParam
    {
        public string Name;
        public byte Status;
        public TdsType Type;
        public object Value;
    }

    class TdsSession
    {
        static readonly Encoding Ansi = Encoding.GetEncoding(28591);
        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);
        readonly TcpClient _client;
        readonly NetworkStream _s;
        int _packetSize = 4096;
        Engine _db;
        long _tx;

        public TdsSession(TcpClient client)
        {
            _client = client;
            _s = client.GetStream();
        }

        public void Run()
        {
            try
            {
                byte[] msg;
                while ((msg = Read(out byte type, out byte status)) != null)
                {
                    // Either reset bit only rolls back an open transaction. SQL Server's reset
                    // also clears session state such as temporary tables and SET options. With the
                    // skip-transaction bit (0x10) SQL Server keeps the transaction, which this
                    // stub rolls back as well.
                    if ((status & 0x18) != 0 && _db != null && _db.InTransaction) // RESETCONNECTION of a pooled connection
                    {
                        _db.Exec("ROLLBACK");
                        _db.InTransaction = false;
                    }
                    var w = new Writer();
                    try
                    {
                        switch (type)
                        {
                            case 0x12: Prelogin(w); break;
                            case 0x10:
                                if (!Login(msg, w)) { Send(w); return; }
                                break;
                            case 0x01: WriteResult(w, _db.Run(Encoding.Unicode.GetString(msg, BitConverter.ToInt32(msg, 0), msg.Length - BitConverter.ToInt32(msg, 0)), new Dictionary<string, object>()), 0xFD); break;
                            case 0x03: Rpc(msg, w); break;
                            case 0x0E: Transaction(msg, w); break;
                            case 0x06: w.Done(0xFD, 0x20, 0, 0); break;
                        }
                    }
                    catch (Exception e) when (!(e is IOException))
                    {
                        w = new Writer(); // an error replaces what the request had written
                        // Any exception that is not a SqlError becomes error 50000 with state 1
                        // and class 16 and the exception text. SQL Server would report the real
                        // error's own number, state and severity.
                        w.Error((e as SqlError)?.Number ?? 50000, 1, 16, e.Message);
                        w.Done(type == 0x03 ? (byte)0xFE : (byte)0xFD, 0x02, 0, 0);
                    }
                    Send(w);
                    if (type == 0x10) _packetSize = Math.Max(512, Math.Min(32767, BitConverter.ToInt32(msg, 8)));
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.WriteLine(e); }
            finally
            {
                _db?.Dispose();
                _client.Close();
            }
        }

        byte[] Read(out byte type, out byte status)
        {
            var ms = new MemoryStream();
            var h = new byte[8];
            type = status = 0;
            do
            {
                if (!Fill(h)) return null;
                type = h[0];
                status |= h[1];
                var body = new byte[(h[2] << 8 | h[3]) - 8];
                if (!Fill(body)) return null;
                ms.Write(body, 0, body.Length);
            } while ((h[1] & 1) == 0);
            return ms.ToArray();
        }

        bool Fill(byte[] b)
        {
            for (int n = 0, r; n < b.Length; n += r)
                if ((r = _s.Read(b, n, b.Length - n)) == 0) return false;
            return true;
        }

        void Send(Writer w)
        {
            byte[] data = w.ToArray();
            int chunk = _packetSize - 8;
            byte id = 1;
            for (int off = 0; off < data.Length || off == 0; off += chunk)
            {
                int n = Math.Min(chunk, data.Length - off);
                bool last = off + n >= data.Length;
                _s.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0x34, id++, 0 }, 0, 8);
                _s.Write(data, off, n);
                if (last) break;
            }
        }

        static void Prelogin(Writer w)
        {
            // VERSION 12.0.2000, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT, THREADID, MARS off
            var opts = new[] { new byte[] { 12, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int off = opts.Length * 5 + 1;
            for (int i = 0; i < opts.Length; i++)
            {
                w.U8((byte)i); w.U8((byte)(off >> 8)); w.U8((byte)off); w.U8(0); w.U8((byte)opts[i].Length);
                off += opts[i].Length;
            }
            w.U8(0xFF);
            foreach (var o in opts) w.Bytes(o);
        }

        bool Login(byte[] m, Writer w)
        {
            string Str(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
            string user = Str(40), database = Str(68);
            var pwd = new byte[BitConverter.ToUInt16(m, 46) * 2];
            Array.Copy(m, BitConverter.ToUInt16(m, 44), pwd, 0, pwd.Length);
            for (int i = 0; i < pwd.Length; i++)
            {
                int b = pwd[i] ^ 0xA5;
                pwd[i] = (byte)((b << 4 | b >> 4) & 0xFF);
            }
            string password = Encoding.Unicode.GetString(pwd);
            var files = Directory.GetFiles(Program.DataDir, "*.db").OrderBy(f => f).ToList();
            // An empty database name picks the first .db file in sorted path order, where SQL
            // Server would use the login's default database.
            if (database.Length == 0 && files.Count > 0) database = Path.GetFileNameWithoutExtension(files[0]);
            string file = files.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(database, StringComparison.OrdinalIgnoreCase));
            if (file == null)
            {
                w.Error(4060, 1, 11, string.Format("Cannot open database \"{0}\" requested by the login. The login failed.", database));
                w.Error(18456, 1, 14, string.Format("Login failed for user '{0}'.", user));
                w.Done(0xFD, 0x02, 0, 0);
                return false;
            }
            _db = new Engine(file);
            // Credentials are checked against a stub_logins table inside the opened file, not
            // against server logins. The name is compared case-insensitively and the password
            // exactly.
            var ok = _db.Query("SELECT count(*) FROM stub_logins WHERE name=@u COLLATE NOCASE AND password=@p", new Dictionary<string, object> { { "@u", user }, { "@p", password } });
            if (Convert.ToInt64(ok.Sets[0].Rows[0][0]) == 0)
            {
                w.Error(18456, 1, 14, string.Format("Login failed for user '{0}'.", user));
                w.Done(0xFD, 0x02, 0, 0);
                return false;
            }
            w.EnvChange(1, Writer.BVarChar(Path.GetFileNameWithoutExtension(file)), Writer.BVarChar("master"));
            w.EnvChange(7, new byte[] { 5 }.Concat(new TdsType().Collation).ToArray(), new byte[] { 0 });
            w.EnvChange(2, Writer.BVarChar("us_english"), Writer.BVarChar(""));
            var prog = Writer.BVarChar("Microsoft SQL Server");
            w.U8(0xAD); w.U16((ushort)(1 + 4 + prog.Length + 4));
            w.U8(1); w.Bytes(new byte[] { 0x74, 0, 0, 4 }); w.Bytes(prog); w.Bytes(new byte[] { 12, 0, 0x07, 0xD0 });
            w.EnvChange(4, Writer.BVarChar(Math.Max(512, Math.Min(32767, BitConverter.ToInt32(m, 8))).ToString()), Writer.BVarChar("4096"));
            w.Done(0xFD, 0, 0, 0);
            return true;
        }

        void Transaction(byte[] m, Writer w)
        {
            // Only begin (5), commit (7) and rollback (8) have an effect, and any other request,
            // such as a savepoint, just gets a DONE. A second begin does not nest here, whereas in
            // SQL Server each BEGIN raises the transaction count.
            int request = BitConverter.ToUInt16(m, BitConverter.ToInt32(m, 0));
            if (request == 5) // begin
            {
                if (!_db.InTransaction) _db.Exec("BEGIN");
                _db.InTransaction = true;
                w.EnvChange(8, new byte[] { 8 }.Concat(BitConverter.GetBytes(++_tx)).ToArray(), new byte[] { 0 });
            }
            else if (request == 7 || request == 8) // commit, rollback
            {
                if (_db.InTransaction) _db.Exec(request == 7 ? "COMMIT" : "ROLLBACK");
                _db.InTransaction = false;
                w.EnvChange((byte)(request == 7 ? 9 : 10), new byte[] { 0 }, new byte[] { 8 }.Concat(BitConverter.GetBytes(_tx)).ToArray());
            }
            w.Done(0xFD, 0, 0, 0);
        }

        void Rpc(byte[] m, Writer w)
        {
            int p = BitConverter.ToInt32(m, 0);
            while (p < m.Length)
            {
                string name;
                int nameLen = BitConverter.ToUInt16(m, p);
                p += 2;
                if (nameLen == 0xFFFF)
                {
                    int id = BitConverter.ToUInt16(m, p);
                    p += 2;
                    // Only procedure id 10 is recognised, as sp_executesql. Other well-known ids
                    // such as sp_prepexec or sp_execute become the name "proc id N" and go to the
                    // engine, whereas SQL Server runs them.
                    name = id == 10 ? "sp_executesql" : "proc id " + id;
                }
                else
                {
                    name = Encoding.Unicode.GetString(m, p, nameLen * 2);
                    p += nameLen * 2;
                }
                p += 2; // option flags
                var prms = new List<RpcParam>();
                while (p < m.Length && m[p] != 0x80 && m[p] != 0xFF)
                {
                    var rp = new RpcParam();
                    rp.Name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2);
                    p += 1 + m[p] * 2;
                    rp.Status = m[p++];
                    rp.Type = ReadType(m, ref p);
                    rp.Value = ReadValue(m, ref p, rp.Type);
                    prms.Add(rp);
                }
                p++;
                Result result;
                if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    result = _db.Run((string)prms[0].Value, prms.Skip(2).ToDictionary(x => x.Name, x => x.Value, StringComparer.OrdinalIgnoreCase));
                else
                    result = _db.Call(name, prms.Select(x => new KeyValuePair<string, object>(x.Name.Length > 0 ? x.Name : null, x.Value)).ToList());
                foreach (var set in result.Sets) WriteSet(w, set, 0xFF);
                // The return status is always 0, where SQL Server sends the procedure's RETURN
                // value.
                w.U8(0x79); w.I32(0); // RETURNSTATUS
                for (int i = 0; i < prms.Count; i++)
                {
                    if ((prms[i].Status & 1) == 0) continue;
                    result.Outputs.TryGetValue(prms[i].Name, out object v);
                    w.U8(0xAC); w.U16((ushort)i); w.Bytes(Writer.BVarChar(prms[i].Name)); w.U8(1); w.I32(0); w.U16(1);
                    w.TypeInfo(prms[i].Type);
                    w.Value(prms[i].Type, v ?? (result.Outputs.ContainsKey(prms[i].Name) ? null : prms[i].Value));
                }
                w.Done(0xFE, (ushort)((result.Affected >= 0 ? 0x10 : 0) | (p < m.Length ? 1 : 0)), 0, Math.Max(0, result.Affected));
            }
        }

        void WriteResult(Writer w, Result result, byte done)
        {
            foreach (var set in result.Sets) WriteSet(w, set, done);
            w.Done(done, (ushort)(result.Affected >= 0 ? 0x10 : 0), 0, Math.Max(0, result.Affected));
        }

        static void WriteSet(Writer w, ResultSet set, byte done)
        {
            var types = Enumerable.Range(0, set.Names.Length).Select(i => ColumnType(set.Rows.Select(r => r[i]), set.DeclaredTypes[i] ?? "")).ToArray();
            w.U8(0x81); w.U16((ushort)types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                w.I32(0); w.U16(1); // user type, nullable
                w.TypeInfo(types[i]);
                w.Bytes(Writer.BVarChar(set.Names[i]));
            }
            foreach (var row in set.Rows)
            {
                w.U8(0xD1);
                for (int i = 0; i < types.Length; i++) w.Value(types[i], row[i]);
            }
            w.Done(done, 0x11, 0xC1, set.Rows.Count);
        }

        /// <summary>The SQL Server type of a column from the values SQLite gives (typed by declared column types):
        /// reals of an undeclared type are decimals, and text that is all dates is datetime.</summary>
        static TdsType ColumnType(IEnumerable<object> values, string declared)
        {
            var v = values.Where(x => x != null && !(x is DBNull)).ToList();
            bool Is<T>() => v.All(x => x is T);
            bool Integral(object x) => x is long || x is int || x is short || x is byte;
            if (v.Count > 0 && Is<bool>()) return new TdsType { Type = 0x68, Len = 1 };
            if (v.Count > 0 && Is<DateTime>()) return new TdsType { Type = 0x6F, Len = 8 };
            if (v.Count > 0 && v.All(Integral))
                return new TdsType { Type = 0x26, Len = v.Any(x => Convert.ToInt64(x) > int.MaxValue || Convert.ToInt64(x) < int.MinValue) ? 8 : 4 };
            if (v.Count > 0 && v.All(x => x is string s && Regex.IsMatch(s, @"^\d{4}-\d\d-\d\d( \d\d:\d\d(:\d\d(\.\d+)?)?)?$")))
                return new TdsType { Type = 0x6F, Len = 8 };
            if (!Regex.IsMatch(declared, "REAL|FLOA|DOUB", RegexOptions.IgnoreCase))
                v = v.Select(x => x is double d ? (object)(decimal)d : x).ToList();
            if (v.Count > 0 && v.All(x => x is decimal || Integral(x)))
                return new TdsType { Type = 0x6A, Len = 17, Prec = 38, Scale = (byte)Math.Min(10, v.Max(x => x is decimal d ? decimal.GetBits(d)[3] >> 16 & 0xFF : 0)) };
            if (v.Count > 0 && v.All(x => x is double || x is float || x is decimal || Integral(x))) return new TdsType { Type = 0x6D, Len = 8 };
            return new TdsType { Type = 0xE7, Len = v.Any(x => Convert.ToString(x).Length > 4000) ? 0xFFFF : 8000 };
        }

        static TdsType ReadType(byte[] m, ref int p)
        {
            var t = new TdsType { Type = m[p++] };
            switch (t.Type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    t.Len = m[p++]; break;
                case 0x6A: case 0x6C:
                    t.Len = m[p]; t.Prec = m[p + 1]; t.Scale = m[p + 2]; p += 3; break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B:
                    t.Scale = m[p++]; break;
                case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                    t.Len = BitConverter.ToUInt16(m, p); t.Collation = m.Skip(p + 2).Take(5).ToArray(); p += 7; break;
                case 0xA5: case 0xAD:
                    t.Len = BitConverter.ToUInt16(m, p); p += 2; break;
                case 0x63: case 0x23:
                    t.Len = BitConverter.ToInt32(m, p); t.Collation = m.Skip(p + 4).Take(5).ToArray(); p += 9; break;
                case 0x22:
                    t.Len = BitConverter.ToInt32(m, p); p += 4; break;
                // Parameter types outside this list, such as xml, sql_variant or table-valued
                // parameters, are refused with error 8016; SQL Server accepts them.
                default:
                    throw new SqlError(8016, string.Format("The stand-in does not take parameters of TDS type 0x{0:X2}.", t.Type));
            }
            return t;
        }

        static object ReadValue(byte[] m, ref int p, TdsType t)
        {
            switch (t.Type)
            {
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: case 0x63: case 0x23: case 0x22:
                    byte[] data;
                    if (t.Len == 0xFFFF) // PLP
                    {
                        if (BitConverter.ToUInt64(m, p) == ulong.MaxValue) { p += 8; return null; }
                        p += 8;
                        var ms = new MemoryStream();
                        for (int n; (n = BitConverter.ToInt32(m, p)) != 0; p += n) { p += 4; ms.Write(m, p, n); }
                        p += 4;
                        data = ms.ToArray();
                    }
                    else
                    {
                        bool longLen = t.Type == 0x63 || t.Type == 0x23 || t.Type == 0x22;
                        int n = longLen ? BitConverter.ToInt32(m, p) : BitConverter.ToUInt16(m, p);
                        p += longLen ? 4 : 2;
                        if (n == -1 || (!longLen && n == 0xFFFF)) return null;
                        data = m.Skip(p).Take(n).ToArray();
                        p += n;
                    }
                    if (t.Type == 0xA5 || t.Type == 0xAD || t.Type == 0x22) return data;
                    return (t.Type == 0xE7 || t.Type == 0xEF || t.Type == 0x63 ? Encoding.Unicode : Ansi).GetString(data);
            }
            int len = m[p++], at = p;
            p += len;
            if (len == 0) return null;
            switch (t.Type)
            {
                case 0x26: return len == 1 ? m[at] : len == 2 ? BitConverter.ToInt16(m, at) : len == 4 ? BitConverter.ToInt32(m, at) : BitConverter.ToInt64(m, at);
                case 0x68: return m[at] != 0;
                case 0x6D: return len == 4 ? BitConverter.ToSingle(m, at) : BitConverter.ToDouble(m, at);
                case 0x6E: return (len == 4 ? BitConverter.ToInt32(m, at) : (long)BitConverter.ToInt32(m, at) << 32 | BitConverter.ToUInt32(m, at + 4)) / 10000m;
                case 0x6F:
                    return len == 4 ? Base1900.AddDays(BitConverter.ToUInt16(m, at)).AddMinutes(BitConverter.ToUInt16(m, at + 2))
                        : Base1900.AddDays(BitConverter.ToInt32(m, at)).AddTicks((long)Math.Round(BitConverter.ToUInt32(m, at + 4) * 100000m / 3));
                case 0x6A: case 0x6C:
                    return new decimal(BitConverter.ToInt32(m, at + 1), len > 5 ? BitConverter.ToInt32(m, at + 5) : 0, len > 9 ? BitConverter.ToInt32(m, at + 9) : 0, m[at] == 0, t.Scale);
                case 0x24: return new Guid(m.Skip(at).Take(16).ToArray());
                case 0x28: return new DateTime(1, 1, 1).AddDays(m[at] | m[at + 1] << 8 | m[at + 2] << 16);
                default: // time, datetime2, datetimeoffset: time of day in 10^-scale seconds, then the date
                    int tl = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                    long time = 0;
                    for (int k = tl - 1; k >= 0; k--) time = time << 8 | m[at + k];
                    var ticks = TimeSpan.FromTicks(time * (long)Math.Pow(10, 7 - t.Scale));
                    if (t.Type == 0x29) return ticks.ToString();
                    return new DateTime(1, 1, 1).AddDays(m[at + tl] | m[at + tl + 1] << 8 | m[at + tl + 2] << 16).Add(ticks);
            }
        }
    }

    /// <summary>Builds a TDS message.</summary>
    class Writer
    {
        readonly MemoryStream _ms = new MemoryStream();
        public byte[] ToArray() => _ms.ToArray();
        public void U8(byte b) => _ms.WriteByte(b);
        public void Bytes(byte[] b) => _ms.Write(b, 0, b.Length);
        public void U16(ushort v) => Bytes(BitConverter.GetBytes(v));
        public void I32(int v) => Bytes(BitConverter.GetBytes(v));
        public void I64(long v) => Bytes(BitConverter.GetBytes(v));

        public static byte[] BVarChar(string s) => new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();

        public void Done(byte token, ushort status, ushort curCmd, long count)
        {
            U8(token); U16(status); U16(curCmd); I64(count);
        }

        public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            U8(0xE3); U16((ushort)(1 + newValue.Length + oldValue.Length)); U8(type); Bytes(newValue); Bytes(oldValue);
        }

        public void Error(int number, byte state, byte cls, string message)
        {
            var msg = Encoding.Unicode.GetBytes(message);
            var server = BVarChar("127.0.0.1");
            U8(0xAA); U16((ushort)(4 + 1 + 1 + 2 + msg.Length + server.Length + 1 + 4));
            I32(number); U8(state); U8(cls); U16((ushort)message.Length); Bytes(msg); Bytes(server); U8(0); I32(1);
        }

        public void TypeInfo(TdsType t)
        {
            U8(t.Type);
            switch (t.Type)
            {
                case 0x6A: case 0x6C: U8((byte)t.Len); U8(t.Prec); U8(t.Scale); break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: U8(t.Scale); break;
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: U16((ushort)t.Len); Bytes(t.Collation); break;
                case 0xA5: case 0xAD: U16((ushort)t.Len); break;
                case 0x63: case 0x23: I32(t.Len); Bytes(t.Collation); break;
                case 0x22: I32(t.Len); break;
                default: U8((byte)t.Len); break;
            }
        }

        public void Value(TdsType t, object v)
        {
            bool isNull = v == null || v is DBNull;
            switch (t.Type)
            {
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    byte[] data = isNull ? null : v as byte[] ?? (t.Type == 0xA7 || t.Type == 0xAF ? Encoding.GetEncoding(28591) : Encoding.Unicode).GetBytes(Text(v));
                    if (t.Len == 0xFFFF)
                    {
                        if (data == null) { I64(-1); return; }
                        I64(data.Length);
                        if (data.Length > 0) { I32(data.Length); Bytes(data); }
                        I32(0);
                    }
                    else if (data == null) U16(0xFFFF);
                    else { U16((ushort)data.Length); Bytes(data); }
                    return;
            }
            if (isNull) { U8(0); return; }
            switch (t.Type)
            {
                case 0x26:
                    long l = Convert.ToInt64(v, CultureInfo.InvariantCulture);
                    U8((byte)t.Len);
                    Bytes(BitConverter.GetBytes(l).Take(t.Len).ToArray());
                    return;
                case 0x68: U8(1); U8((byte)(Convert.ToBoolean(v, CultureInfo.InvariantCulture) ? 1 : 0)); return;
                case 0x6D:
                    U8((byte)t.Len);
                    if (t.Len == 4) Bytes(BitConverter.GetBytes(Convert.ToSingle(v, CultureInfo.InvariantCulture)));
                    else Bytes(BitConverter.GetBytes(Convert.ToDouble(v, CultureInfo.InvariantCulture)));
                    return;
                case 0x6E:
                    long money = (long)Math.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture) * 10000);
                    U8((byte)t.Len);
                    if (t.Len == 4) I32((int)money);
                    else { I32((int)(money >> 32)); I32((int)money); }
                    return;
                case 0x6F:
                    var d = Convert.ToDateTime(v, CultureInfo.InvariantCulture);
                    U8(8); I32((d.Date - new DateTime(1900, 1, 1)).Days); I32((int)Math.Min(25919999, Math.Round(d.TimeOfDay.Ticks * 3m / 100000)));
                    return;
                case 0x6A: case 0x6C:
                    decimal m = Math.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture), t.Scale);
                    var bits = decimal.GetBits(decimal.Truncate(Math.Abs(m) * (decimal)Math.Pow(10, t.Scale)));
                    U8((byte)t.Len); U8((byte)(m < 0 ? 0 : 1));
                    for (int i = 0; i < (t.Len - 1) / 4; i++) I32(i < 3 ? bits[i] : 0);
                    return;
                case 0x28:
                    int days = (Convert.ToDateTime(v, CultureInfo.InvariantCulture) - new DateTime(1, 1, 1)).Days;
                    U8(3); U8((byte)days); U8((byte)(days >> 8)); U8((byte)(days >> 16));
                    return;
                case 0x24: U8(16); Bytes(v is Guid g ? g.ToByteArray() : Guid.Parse(Text(v)).ToByteArray()); return;
                default: U8(0); return; // time, datetime2, datetimeoffset outputs come back as NULL
            }
        }

        static string Text(object v) => v is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
    }
}
