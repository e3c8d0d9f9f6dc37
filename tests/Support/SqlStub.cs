/*
 * Runs a SQL Server replacement as a child dotnet process for tests and tears it down afterwards.
 * The constructor takes a free loopback port, builds the command line from the stub's build
 * output, a fresh temp data folder, the fixed credentials and one --init per requested script,
 * then waits for the child's first output line and for the port to accept a connection. Server and
 * ConnectionString give clients the address; Dispose kills the process and retries removing the
 * folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests.Support
{
    /// <summary>
    /// Starts the SQL Server replacement (stubs/SqlServer, run with dotnet) on a free port with a
    /// temp data folder; each init "DB=path" runs that script in DB ("DB=" makes an empty DB).
    /// Dispose stops it and deletes the folder.
    /// </summary>
    public sealed class SqlStub : IDisposable
    {
        public const string Login = "sa";
        public const string Password = "Stub#Pass1";
        private readonly Process process;

        public int Port { get; }
        public string Server => "127.0.0.1," + Port;
        public string DataDir { get; }

        public static string Root
        {
            get
            {
                // Walks up from the test assembly's folder to the one holding the solution file,
                // so the stub binary and relative script paths resolve the same from any build
                // folder.
                var dir = new DirectoryInfo(Path.GetDirectoryName(typeof(SqlStub).Assembly.Location));
                while (dir != null && !File.Exists(Path.Combine(dir.FullName, "iKurierDPD.slnx"))) dir = dir.Parent;
                if (dir == null) throw new InvalidOperationException("iKurierDPD.slnx not found above the test assembly");
                return dir.FullName;
            }
        }

        private SqlStub(string[] inits)
        {
            // Binding to port 0 lets the operating system choose a free port; the listener is
            // stopped at once so the child can bind that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            DataDir = Path.Combine(Path.GetTempPath(), "sqlstub-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            string args = string.Format("\"{0}\" --port {1} --data \"{2}\" --login {3} --password \"{4}\"",
                Path.Combine(Root, "stubs", "SqlServer", "bin", "Debug", "SqlServer.dll"), Port, DataDir, Login, Password);
            foreach (string init in inits)
            {
                // An init without '=' is passed as a bare name with an empty path, and a relative
                // path is anchored at Root; for example "DB=x.sql" becomes --init
                // "DB=<Root>/x.sql".
                int eq = init.IndexOf('=');
                string path = eq < 0 ? "" : init.Substring(eq + 1);
                if (path.Length > 0 && !Path.IsPathRooted(path)) path = Path.Combine(Root, path);
                args += string.Format(" --init \"{0}={1}\"", eq < 0 ? init : init.Substring(0, eq), path);
            }
            var psi = new ProcessStartInfo("dotnet", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            psi.EnvironmentVariables.Remove("MONO_IOMAP");
            process = Process.Start(psi);
            // Standard error is read in the background so the child cannot stall on a full pipe,
            // and its text can go into the failure message.
            var error = process.StandardError.ReadToEndAsync();
            process.StandardOutput.ReadLine(); // "listening on ..." once the scripts ran and the port is open
            // Fails when the child has exited or the port did not open within about ten seconds
            // (200 tries, 50 ms apart).
            if (process.HasExited || !Accepts())
            {
                // The caller never receives the object, so the process and folder are cleaned up
                // here before throwing.
                Dispose();
                throw new InvalidOperationException("SQL stub did not start: " + error.Result);
            }
        }

        private bool Accepts()
        {
            for (int i = 0; i < 200; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return true; }
                catch (SocketException) { Thread.Sleep(50); }
            }
            return false;
        }

        public static SqlStub Start(params string[] inits) => new SqlStub(inits);

        public string ConnectionString(string database) =>
            string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};Pooling=false", Server, database, Login, Password);

        public void Dispose()
        {
            // InvalidOperationException covers a process that is already gone; the wait for exit
            // is limited to five seconds.
            try { if (!process.HasExited) { process.Kill(); process.WaitForExit(5000); } } catch (InvalidOperationException) { }
            process.Dispose();
            // Deletion is retried up to ten times, 100 ms apart, since files in the folder may
            // still be held open just after the kill.
            for (int i = 0; i < 10 && Directory.Exists(DataDir); i++)
            {
                try { Directory.Delete(DataDir, true); }
                catch (IOException) { Thread.Sleep(100); }
            }
        }
    }
}
