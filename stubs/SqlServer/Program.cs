// SqlServer: a stand-in for Microsoft SQL Server, for running and testing the 报修系统 site where no SQL Server can be had.
// It listens on 127.0.0.1 only and speaks the subset of TDS 7.4 (MS-TDS) that System.Data.SqlClient uses: PRELOGIN
// (no encryption), LOGIN7, SQL batches, RPC sp_executesql, transaction-manager requests. Every statement is rewritten
// from T-SQL (Tsql.cs) and handed to SQLite (Microsoft.Data.Sqlite); each client connection has its own SQLite
// connection. It is no database server of its own and does nothing beyond what that site sends.
// Usage: SqlServer <port> [<dbfile>] [<schema.sql>]
//   dbfile defaults to Repair.db; when it does not exist it is created from schema.sql (default: the repository's db/Repair.sql).
using System.Net;
using System.Net.Sockets;
using Microsoft.Data.Sqlite;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 1 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: SqlServer <port> [<dbfile>] [<schema.sql>]");
            return 2;
        }
        string dbFile = Path.GetFullPath(args.Length > 1 ? args[1] : "Repair.db");
        if (!File.Exists(dbFile))
        {
            string schema = args.Length > 2 ? args[2] : FindSchema();
            if (schema == null) { Console.Error.WriteLine("db/Repair.sql not found; give the schema file as third argument"); return 2; }
            try { CreateDb(dbFile, File.ReadAllText(schema)); }
            catch (Exception e)
            {
                Console.Error.WriteLine("creating " + dbFile + " failed: " + e.Message);
                foreach (var f in new[] { dbFile, dbFile + "-wal", dbFile + "-shm" }) File.Delete(f);
                return 1;
            }
        }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + port);
        Console.Out.Flush();
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client, dbFile).Run()) { IsBackground = true }.Start();
        }
    }

    static string FindSchema()
    {
        foreach (var start in new[] { AppContext.BaseDirectory, Environment.CurrentDirectory })
            for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
            {
                string f = Path.Combine(d.FullName, "db", "Repair.sql");
                if (File.Exists(f)) return f;
            }
        return null;
    }

    public static SqliteConnection Open(string dbFile, SqliteOpenMode mode)
    {
        var conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = dbFile, Mode = mode, Pooling = false }.ToString());
        conn.Open();
        SQLitePCL.raw.sqlite3_busy_timeout(conn.Handle, 30000);
        using (var cmd = conn.CreateCommand()) { cmd.CommandText = "PRAGMA foreign_keys=ON"; cmd.ExecuteNonQuery(); }
        return conn;
    }

    static void CreateDb(string dbFile, string script)
    {
        using var conn = Open(dbFile, SqliteOpenMode.ReadWriteCreate);
        using (var cmd = conn.CreateCommand()) { cmd.CommandText = "PRAGMA journal_mode=WAL"; cmd.ExecuteNonQuery(); }
        using var tx = conn.BeginTransaction();
        foreach (var st in Tsql.Translate(script))
            foreach (var sql in st.Sql)
            {
                using var cmd = conn.CreateCommand();
                cmd.Transaction = tx;
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        tx.Commit();
    }
}
