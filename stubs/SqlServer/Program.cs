// Stand-in for SQL Server: a TDS listener on 127.0.0.1 that runs every request on PostgreSQL (see README.md).
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServer
{
    /// <summary>
    /// Starts the SQL Server stand-in: accepts TDS connections and serves each on its own thread.
    /// Usage: <c>mono SqlServer.exe [listenPort] [postgresConnection]</c>; both fall back to the
    /// appSettings ListenPort (default 14330) and Postgres (default Host=127.0.0.1;Port=5432).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : int.Parse(ConfigurationManager.AppSettings["ListenPort"] ?? "14330");
            var postgres = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Postgres"] ?? "Host=127.0.0.1;Port=5432";
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}, running requests on {1}", port, postgres);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                var session = new TdsSession(client, postgres);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }
}
