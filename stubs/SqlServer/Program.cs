// Stands in for SQL Server: the program that listens on a port for TDS clients
// (System.Data.SqlClient) and keeps one SQLite file per database in the data folder.
// Usage: dotnet SqlServer.dll --port N --data DIR --login L --password P [--init DB=file.sql]...
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServer
{
    sealed class Server
    {
        public string DataDir, Login, Password;

        public string FileOf(string db) => Path.Combine(DataDir, db + ".db");
        public bool Exists(string db) => db.Length > 0 && db.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && File.Exists(FileOf(db));

        /// <summary>Names of the databases: one SQLite file each.</summary>
        public List<string> Databases()
        {
            var list = new List<string>();
            foreach (var f in Directory.GetFiles(DataDir, "*.db")) list.Add(Path.GetFileNameWithoutExtension(f));
            list.Sort(StringComparer.OrdinalIgnoreCase);
            return list;
        }

        static int Main(string[] args)
        {
            var srv = new Server();
            int port = 1433;
            var inits = new List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": srv.DataDir = Path.GetFullPath(args[i + 1]); break;
                    case "--login": srv.Login = args[i + 1]; break;
                    case "--password": srv.Password = args[i + 1]; break;
                    case "--init": inits.Add(args[i + 1]); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            if (srv.DataDir == null || srv.Login == null || srv.Password == null)
            {
                Console.Error.WriteLine("usage: SqlServer --port N --data DIR --login L --password P [--init DB=file.sql]...");
                return 2;
            }
            Directory.CreateDirectory(srv.DataDir);
            // master always exists: it is where a login without a database lands.
            using (new Engine(srv, "master", create: true)) { }
            foreach (var init in inits)
            {
                // "DB=path" runs the script in DB (created if missing); "DB=" only creates DB.
                int eq = init.IndexOf('=');
                string db = eq < 0 ? init : init.Substring(0, eq), path = eq < 0 ? "" : init.Substring(eq + 1);
                using (var e = new Engine(srv, db, create: true))
                {
                    if (path.Length == 0) continue;
                    try { e.RunScript(File.ReadAllText(path)); }
                    catch (SqlError x)
                    {
                        Console.Error.WriteLine($"{path}: Msg {x.Number}: {x.Message}");
                        return 1;
                    }
                }
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"listening on 127.0.0.1,{port}");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new Session(client, srv).Run()) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>An error as SQL Server reports it: number, severity class and text.</summary>
    sealed class SqlError : Exception
    {
        public readonly int Number;
        public readonly byte Class;
        public SqlError(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
    }
}
