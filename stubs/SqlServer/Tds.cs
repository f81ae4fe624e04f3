// One client connection: TDS packets in, token streams out (MS-TDS 2.2), statements run on its own SQLite connection.
using System.Globalization;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

/// <summary>
/// Serves one TCP client. It reads TDS messages and answers them with token streams, in packets of
/// the negotiated size. SQL batches and sp_executesql calls run on the session's own SQLite
/// connection. Unlike SQL Server, it offers no encryption, checks no credentials and runs no other
/// stored procedures. The column types it reports are inferred from SQLite, not taken from a SQL
/// Server catalog.
/// </summary>
sealed class Session
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // LCID 0x0409, case-insensitive, sort id 52
    static readonly DateTime Epoch = new(1900, 1, 1);
    static long txSeq, spidSeq = 50;

    readonly TcpClient client;
    readonly Stream net;
    readonly string dbFile;
    SqliteConnection conn;
    sqlite3 db;
    readonly int spid = (int)Interlocked.Increment(ref spidSeq);
    int packetSize = 4096;
    long tx;                                    // current transaction descriptor, 0 = none
    readonly MemoryStream o = new();
    readonly BinaryWriter w;

    public Session(TcpClient c, string file)
    {
        client = c;
        client.NoDelay = true;
        net = c.GetStream();
        dbFile = file;
        w = new BinaryWriter(o);
    }

    public void Run()
    {
        try
        {
            conn = Program.Open(dbFile, SqliteOpenMode.ReadWrite);
            db = conn.Handle;
            while (Read(out int type, out int status, out byte[] d))
            {
                o.SetLength(0);
                if ((status & 0x08) != 0 && tx != 0)                      // RESETCONNECTION: a pooled connection is reused
                {
                    if (raw.sqlite3_get_autocommit(db) == 0) Exec("ROLLBACK");
                    tx = 0;
                }
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: Login(d); break;
                    case 0x01: { int p = Headers(d); Execute(Encoding.Unicode.GetString(d, p, d.Length - p), new(), false, true); break; }
                    case 0x03: Rpc(d); break;
                    case 0x0E: Tm(d); break;
                    case 0x06: Done(0xFD, 0x20, 0, 0); break;           // attention: statements already ran to the end
                    default: Error("unsupported TDS message type 0x" + type.ToString("X2")); Done(0xFD, 0x02, 0, 0); break;
                }
                Send();
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine("connection " + spid + ": " + e); }
        finally
        {
            conn?.Dispose();                                           // an open transaction is rolled back with it
            client.Dispose();
        }
    }

    // ---- packets --------------------------------------------------------------------------------
    bool Read(out int type, out int status, out byte[] data)
    {
        var ms = new MemoryStream();
        var h = new byte[8];
        type = status = 0;
        data = null;
        bool first = true;
        do
        {
            if (!Fill(h)) return false;
            if (first) { type = h[0]; status = h[1]; first = false; }
            var b = new byte[((h[2] << 8) | h[3]) - 8];
            if (!Fill(b)) return false;
            ms.Write(b);
        } while ((h[1] & 0x01) == 0);
        data = ms.ToArray();
        return true;
    }

    bool Fill(byte[] b)
    {
        for (int n = 0; n < b.Length;)
        {
            int k = net.Read(b, n, b.Length - n);
            if (k <= 0) return false;
            n += k;
        }
        return true;
    }

    void Send()
    {
        w.Flush();
        var body = o.ToArray();
        int chunk = packetSize - 8, id = 1;
        for (int pos = 0; pos < body.Length || pos == 0; pos += chunk)
        {
            int n = Math.Min(chunk, body.Length - pos);
            bool last = pos + n >= body.Length;
            var h = new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), (byte)(spid >> 8), (byte)spid, (byte)id++, 0 };
            net.Write(h);
            net.Write(body, pos, n);
            if (last) break;
        }
        net.Flush();
    }

    static int Headers(byte[] d) => d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;   // ALL_HEADERS: skipped

    // ---- token writers --------------------------------------------------------------------------
    void B(int b) => w.Write((byte)b);
    void U16(int v) => w.Write((ushort)v);
    void Chars(string s) => w.Write(Encoding.Unicode.GetBytes(s));
    void BVar(string s) { B(s.Length); Chars(s); }

    void Done(int token, int status, int cmd, long count) { B(token); U16(status); U16(cmd); w.Write(count); }

    void EnvStr(int type, string nv, string ov) { B(0xE3); U16(3 + 2 * (nv.Length + ov.Length)); B(type); BVar(nv); BVar(ov); }

    void EnvBin(int type, byte[] nv, byte[] ov)
    {
        B(0xE3); U16(3 + nv.Length + ov.Length); B(type);
        B(nv.Length); w.Write(nv); B(ov.Length); w.Write(ov);
    }

    void Error(string msg)
    {
        string server = "SqlServer";
        B(0xAA);
        U16(4 + 1 + 1 + 2 + 2 * msg.Length + 1 + 2 * server.Length + 1 + 4);
        // Every error goes out as number 50000, state 1 and class 16, whatever caused it. SQL
        // Server sends the number of the particular error, such as 2627 for a duplicate key, so
        // code that tests SqlException.Number sees other values here.
        w.Write(50000); B(1); B(16);
        U16(msg.Length); Chars(msg);
        BVar(server); BVar("");
        w.Write(1);
    }

    // ---- login ----------------------------------------------------------------------------------
    void PreLogin()
    {
        // options VERSION, ENCRYPTION (2 = not supported), INSTOPT, MARS; then their data
        byte[] opts = { 0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF,
                        16, 0, 0x03, 0xE8, 0, 0, 0x02, 0x00, 0x00 };
        w.Write(opts);
    }

    /// <summary>
    /// Accepts any login, because user name and password are never read, whereas SQL Server rejects
    /// a wrong login. Only the packet size and database name are taken from LOGIN7.
    /// </summary>
    void Login(byte[] d)
    {
        int requested = BitConverter.ToInt32(d, 8);
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        int ib = BitConverter.ToUInt16(d, 68), cch = BitConverter.ToUInt16(d, 70);
        string database = cch > 0 ? Encoding.Unicode.GetString(d, ib, cch * 2) : "Repair";
        EnvStr(1, database, "master");
        EnvBin(7, Collation, Array.Empty<byte>());
        string prog = "SqlServer stand-in";
        B(0xAD); U16(1 + 4 + 1 + 2 * prog.Length + 4);
        B(1); w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }); BVar(prog); w.Write(new byte[] { 16, 0, 0x03, 0xE8 });
        EnvStr(4, packetSize.ToString(Inv), "4096");
        Done(0xFD, 0, 0, 0);
    }

    // ---- transactions ---------------------------------------------------------------------------
    void Tm(byte[] d)
    {
        int p = Headers(d);
        int type = BitConverter.ToUInt16(d, p);
        p += 2;
        try
        {
            if (type == 5) BeginTx(d[p]);
            else if (type == 7 || type == 8) EndTx(type == 7);
            else throw new SqlError("unsupported transaction manager request " + type);
            Done(0xFD, 0, 0, 0);
        }
        catch (Exception e)
        {
            Error(e.Message);
            Done(0xFD, 0x02, 0, 0);
        }
    }

    void BeginTx(int isolation)
    {
        // repeatable read / serializable / snapshot take the write lock at once, as SQL Server's locks would keep writers out
        if (raw.sqlite3_get_autocommit(db) != 0) Exec(isolation >= 3 ? "BEGIN IMMEDIATE" : "BEGIN");
        tx = Interlocked.Increment(ref txSeq);
        EnvBin(8, BitConverter.GetBytes(tx), Array.Empty<byte>());
    }

    void EndTx(bool commit)
    {
        if (raw.sqlite3_get_autocommit(db) == 0) Exec(commit ? "COMMIT" : "ROLLBACK");
        EnvBin(commit ? 9 : 10, Array.Empty<byte>(), BitConverter.GetBytes(tx));
        tx = 0;
    }

    void Exec(string sql)
    {
        if (raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt st, out _) != 0) throw Fail(sql);
        using (st) if (raw.sqlite3_step(st) != raw.SQLITE_DONE) throw Fail(sql);
    }

    SqlError Fail(string sql)
    {
        int code = raw.sqlite3_extended_errcode(db);
        string msg = raw.sqlite3_errmsg(db).utf8_to_string();
        Console.Error.WriteLine("error " + code + ": " + msg + " in: " + sql);
        return new SqlError(msg);
    }

    // ---- RPC ------------------------------------------------------------------------------------
    void Rpc(byte[] d)
    {
        int p = Headers(d);
        while (p < d.Length)
        {
            int nameLen = BitConverter.ToUInt16(d, p); p += 2;
            string proc;
            if (nameLen == 0xFFFF) { int id = BitConverter.ToUInt16(d, p); p += 2; proc = id == 10 ? "sp_executesql" : "procid " + id; }
            else { proc = Encoding.Unicode.GetString(d, p, nameLen * 2); p += nameLen * 2; }
            p += 2;                                                     // option flags
            var vals = new List<(string Name, object Value)>();
            Exception bad = null;
            try
            {
                while (p < d.Length && d[p] != 0xFF && d[p] != 0x80 && d[p] != 0xFE)
                {
                    int n = d[p++];
                    string name = Encoding.Unicode.GetString(d, p, n * 2);
                    p += n * 2 + 1;                                     // name, status flags
                    vals.Add((name, ReadValue(d, ref p)));
                }
            }
            catch (Exception e) { bad = e; p = d.Length; }
            if (p < d.Length) p++;                                      // batch separator
            bool last = p >= d.Length;
            // Only sp_executesql is run. Any other procedure name gets the not-found error, even
            // one that SQL Server would have.
            if (bad == null && !proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                bad = new SqlError("Could not find stored procedure '" + proc + "'.");
            if (bad == null && (vals.Count == 0 || vals[0].Value is not string))
                bad = new SqlError("Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.");
            if (bad != null)
            {
                Error(bad.Message);
                Done(0xFE, 0x02 | (last ? 0 : 1), 0, 0);
                continue;
            }
            var declared = vals.Count > 1 && vals[1].Value is string decl ? Regex.Matches(decl, @"@[\w#$@]+").Select(m => m.Value).ToList() : new List<string>();
            var pars = new Dictionary<string, object>();
            for (int i = 2; i < vals.Count; i++)
            {
                string name = vals[i].Name.Length > 0 ? vals[i].Name : i - 2 < declared.Count ? declared[i - 2] : "";
                if (!name.StartsWith('@')) name = "@" + name;
                pars[name.ToLowerInvariant()] = vals[i].Value;
            }
            Execute((string)vals[0].Value, pars, true, last);
        }
    }

    static object ReadValue(byte[] d, ref int p)
    {
        int t = d[p++];
        switch (t)
        {
            case 0x1F: return null;
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:
                {
                    p++;                                                // max length
                    int n = d[p++];
                    char k = t switch { 0x26 => 'i', 0x68 => 'b', 0x6D => 'f', 0x6F => 'd', _ => 'g' };
                    return n == 0 ? null : Fixed(k, n, d, ref p);
                }
            case 0x6C:
                {
                    p += 2;                                             // max length, precision
                    int scale = d[p++], n = d[p++];
                    if (n == 0) return null;
                    var mag = new BigInteger(d.AsSpan(p + 1, n - 1), isUnsigned: true);
                    decimal v = (decimal)mag / Pow10(scale);
                    if (d[p] == 0) v = -v;
                    p += n;
                    return v;
                }
            case 0xE7:
                {
                    int max = BitConverter.ToUInt16(d, p);
                    p += 7;                                             // max length, collation
                    byte[] b;
                    if (max == 0xFFFF) b = Plp(d, ref p);
                    else
                    {
                        int n = BitConverter.ToUInt16(d, p);
                        p += 2;
                        b = n == 0xFFFF ? null : d.AsSpan(p, n).ToArray();
                        if (b != null) p += n;
                    }
                    return b == null ? null : Encoding.Unicode.GetString(b);
                }
            case 0x63:
                {
                    p += 9;                                             // max length, collation
                    int n = BitConverter.ToInt32(d, p);
                    p += 4;
                    if (n < 0) return null;
                    var b = d.AsSpan(p, n).ToArray();
                    p += n;
                    return Encoding.Unicode.GetString(b);
                }
            default: throw new SqlError("parameter of TDS type 0x" + t.ToString("X2") + " is not supported");
        }
    }

    static byte[] Plp(byte[] d, ref int p)
    {
        ulong total = BitConverter.ToUInt64(d, p);
        p += 8;
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = BitConverter.ToInt32(d, p)) != 0; p += n) { p += 4; ms.Write(d, p, n); }
        p += 4;
        return ms.ToArray();
    }

    static object Fixed(char k, int n, byte[] d, ref int p)
    {
        var s = d.AsSpan(p, n);
        p += n;
        switch (k)
        {
            case 'i': return n switch { 1 => (int)s[0], 2 => BitConverter.ToInt16(s), 4 => BitConverter.ToInt32(s), _ => (object)BitConverter.ToInt64(s) };
            case 'b': return s[0] != 0;
            case 'f': return BitConverter.ToDouble(s);
            case 'd': return Epoch.AddDays(BitConverter.ToInt32(s)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(s[4..]) * 10 / 3.0));
            default: return new Guid(s);
        }
    }

    static decimal Pow10(int n) { decimal r = 1; while (n-- > 0) r *= 10; return r; }

    // ---- statements -----------------------------------------------------------------------------
    void Execute(string sql, Dictionary<string, object> pars, bool rpc, bool last)
    {
        int inner = rpc ? 0xFF : 0xFD;
        List<Tsql.Stmt> stmts;
        try { stmts = Tsql.Translate(sql); }
        catch (SqlError e) { Error(e.Message); Done(rpc ? 0xFE : 0xFD, 0x02 | (last ? 0 : 1), 0, 0); return; }
        for (int i = 0; i < stmts.Count; i++)
        {
            long mark = o.Position;
            bool more = rpc || i < stmts.Count - 1 || !last;
            try
            {
                var st = stmts[i];
                int cmd = st.Verb switch { "select" => 0xC1, "insert" => 0xC3, "delete" => 0xC4, "update" => 0xC5, _ => 0 };
                long count = -1;
                foreach (var q in st.Sql) count = Step(q, pars);
                if (count < 0 && cmd is 0xC3 or 0xC4 or 0xC5) count = raw.sqlite3_changes(db);
                if (count >= 0) Done(inner, 0x10 | (more ? 1 : 0), cmd == 0 ? 0xC1 : cmd, count);
                else Done(inner, more ? 1 : 0, cmd, 0);
            }
            catch (Exception e)
            {
                // The first failing statement ends the batch, and its later statements never run.
                // SQL Server keeps running past many statement-level errors unless XACT_ABORT is
                // on.
                w.Flush(); o.SetLength(mark); o.Position = mark;
                if (e is not SqlError) Console.Error.WriteLine(e);
                Error(e.Message);
                Done(rpc ? 0xFE : 0xFD, 0x02 | (last ? 0 : 1), 0, 0);
                return;
            }
        }
        if (rpc) { B(0x79); w.Write(0); Done(0xFE, last ? 0 : 1, 0, 0); }
        else if (stmts.Count == 0) Done(0xFD, last ? 0 : 1, 0, 0);
    }

    // runs one SQLite statement; writes its result set if it has columns; returns the rows read (-1 = no result set)
    long Step(string sql, Dictionary<string, object> pars)
    {
        if (raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt st, out _) != 0) throw Fail(sql);
        if (st == null || st.IsInvalid) return -1;
        using (st)
        {
            for (int i = 1, n = raw.sqlite3_bind_parameter_count(st); i <= n; i++)
            {
                string name = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string();
                if (!pars.TryGetValue(name.ToLowerInvariant(), out object v))
                    throw new SqlError("Must declare the scalar variable \"" + name + "\".");
                Bind(st, i, v);
            }
            int nc = raw.sqlite3_column_count(st);
            var rows = new List<object[]>();
            int rc;
            while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
            {
                var r = new object[nc];
                for (int c = 0; c < nc; c++)
                    r[c] = raw.sqlite3_column_type(st, c) switch
                    {
                        raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, c),
                        raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, c),
                        raw.SQLITE_TEXT => raw.sqlite3_column_text(st, c).utf8_to_string(),
                        _ => null,
                    };
                rows.Add(r);
            }
            if (rc != raw.SQLITE_DONE) throw Fail(sql);
            if (nc == 0) return -1;
            Result(st, nc, rows);
            return rows.Count;
        }
    }

    static void Bind(sqlite3_stmt st, int i, object v)
    {
        switch (v)
        {
            case null: raw.sqlite3_bind_null(st, i); break;
            case string s: raw.sqlite3_bind_text(st, i, s); break;
            case Guid g: raw.sqlite3_bind_text(st, i, g.ToString("D")); break;
            case DateTime t: raw.sqlite3_bind_text(st, i, Tsql.Date(t)); break;
            case bool b: raw.sqlite3_bind_int64(st, i, b ? 1 : 0); break;
            case double or float or decimal: raw.sqlite3_bind_double(st, i, Convert.ToDouble(v, Inv)); break;
            default: raw.sqlite3_bind_int64(st, i, Convert.ToInt64(v, Inv)); break;
        }
    }

    // result column kinds: i int, l bigint, b bit, g guid, d datetime, m decimal, f float, s nvarchar(max)
    void Result(sqlite3_stmt st, int nc, List<object[]> rows)
    {
        var kinds = new char[nc];
        var scales = new int[nc];
        B(0x81); U16(nc);
        for (int c = 0; c < nc; c++)
        {
            // Types come from the SQLite declared type, or else from the values read. int, bit,
            // uniqueidentifier, datetime and decimal columns keep their kind, but a bigint or
            // varchar column is described by its values, with text sent as nvarchar(max), not as
            // SQL Server would declare it.
            string decl = raw.sqlite3_column_decltype(st, c).utf8_to_string()?.ToLowerInvariant();
            string baseType = decl == null ? "" : Regex.Match(decl, @"^\s*(\w+)").Groups[1].Value;
            char k = baseType switch
            {
                "int" => 'i',
                "bit" => 'b',
                "uniqueidentifier" => 'g',
                "datetime" => 'd',
                "decimal" => 'm',
                "nvarchar" or "ntext" => 's',
                _ => Infer(rows, c),
            };
            kinds[c] = k;
            if (k == 'm')
            {
                var sc = Regex.Match(decl, @",\s*(\d+)");
                scales[c] = sc.Success ? int.Parse(sc.Groups[1].Value) : 0;
            }
            w.Write(0u); U16(0x0001);                                   // user type, flags: nullable
            switch (k)
            {
                case 'i': B(0x26); B(4); break;
                case 'l': B(0x26); B(8); break;
                case 'b': B(0x68); B(1); break;
                case 'g': B(0x24); B(16); break;
                case 'd': B(0x6F); B(8); break;
                // Decimal columns always report precision 38, whatever precision was declared.
                case 'm': B(0x6A); B(17); B(38); B(scales[c]); break;
                case 'f': B(0x6D); B(8); break;
                default: B(0xE7); U16(0xFFFF); w.Write(Collation); break;
            }
            string name = raw.sqlite3_column_name(st, c).utf8_to_string() ?? "";
            BVar(Regex.IsMatch(name, @"^[\p{L}_@#][\p{L}\p{N}_@#$]*$") ? name : "");
        }
        foreach (var r in rows)
        {
            B(0xD1);
            for (int c = 0; c < nc; c++) Value(kinds[c], scales[c], r[c]);
        }
    }

    static char Infer(List<object[]> rows, int c)
    {
        char k = 's';
        bool any = false, big = false, dbl = false;
        foreach (var r in rows)
            switch (r[c])
            {
                case string: return 's';
                case double: any = dbl = true; break;
                case long v: any = true; big |= v < int.MinValue || v > int.MaxValue; break;
            }
        if (any) k = dbl ? 'f' : big ? 'l' : 'i';
        return k;
    }

    void Value(char k, int scale, object v)
    {
        if (v == null) { if (k == 's') w.Write(ulong.MaxValue); else B(0); return; }
        switch (k)
        {
            case 'i': B(4); w.Write(Convert.ToInt32(v, Inv)); break;
            case 'l': B(8); w.Write(Convert.ToInt64(v, Inv)); break;
            case 'b': B(1); B(v is string sb ? (bool.Parse(sb) ? 1 : 0) : Convert.ToInt64(v, Inv) != 0 ? 1 : 0); break;
            case 'g': B(16); w.Write(Guid.Parse(Convert.ToString(v, Inv)).ToByteArray()); break;
            case 'd':
                {
                    var t = DateTime.Parse(Convert.ToString(v, Inv), Inv);
                    int days = (t.Date - Epoch).Days;
                    long ticks = (long)Math.Round(t.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    if (ticks >= 300L * 86400) { days++; ticks = 0; }
                    B(8); w.Write(days); w.Write((uint)ticks);
                    break;
                }
            case 'm':
                {
                    decimal m = Convert.ToDecimal(v, Inv);
                    var mag = BigInteger.Abs(new BigInteger(decimal.Round(m * Pow10(scale))));
                    var bytes = new byte[16];
                    mag.ToByteArray(isUnsigned: true).CopyTo(bytes, 0);
                    B(17); B(m >= 0 ? 1 : 0); w.Write(bytes);
                    break;
                }
            case 'f': B(8); w.Write(Convert.ToDouble(v, Inv)); break;
            default:
                {
                    byte[] b = Encoding.Unicode.GetBytes(Convert.ToString(v, Inv));
                    w.Write((ulong)b.Length);
                    if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
                    w.Write(0);
                    break;
                }
        }
    }
}
