/*
 * Runs a console walk-through of a TcpChannel session. The user name and password come from the
 * first two arguments or fall back to fixed defaults. A failed Open prints its ConnectError and
 * ends with exit code 1. After a power-trend query for converter 1, a Report handler prints the
 * first WindFieldRealTimeReport and sets a ManualResetEvent, and the main thread waits on that
 * event after enabling reporting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zaltetec.Monitoring.Client;

namespace Zaltetec.Monitoring.Example
{
    /// <summary>
    /// Opens a channel on a login port (ServerIP from App.config), logs in, prints what the server
    /// answers, a power trend and one
    /// wind-farm report, and closes.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            TcpChannel channel = new TcpChannel(60502);
            channel.UsrName = args.Length > 0 ? args[0] : "admin";
            channel.Pwd = args.Length > 1 ? args[1] : "admin123";
            channel.StateChanged += (s, e) => Console.WriteLine("State: " + e.State);

            ConnectError error;
            bool opened = channel.Open(out error);
            Console.WriteLine("Open: " + opened + " (" + error + ")");
            if (!opened)
            {
                return 1;
            }
            Console.WriteLine("Server version: " + channel.ServerVersion + ", user level " + channel.UserLevel);

            List<int> trend = channel.GetPowerChart(1);
            Console.WriteLine("Power trend of converter 1: " + string.Join(", ", trend));

            ManualResetEvent reported = new ManualResetEvent(false);
            channel.Report += (s, e) =>
            {
                WindFieldRealTimeReport report = e.Message as WindFieldRealTimeReport;
                // WaitOne(0) checks the event without blocking, so once the first report has been
                // printed, later reports are skipped.
                if (report != null && !reported.WaitOne(0))
                {
                    Console.WriteLine("Report: " + report.InvNum + " converters, power now " + string.Join(", ", report.InvDatas.Select(i => i.Datas[1])));
                    reported.Set();
                }
            };
            channel.EnableWfDataReport();
            // If no report arrives within 5000 ms, the wait just times out, the channel is still
            // closed, and the exit code is still 0.
            reported.WaitOne(5000);

            channel.Close();
            return 0;
        }
    }
}
