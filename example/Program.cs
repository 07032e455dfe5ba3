using System;
using System.Collections.Generic;
using Zaltetec.Monitoring.Client;

namespace Zaltetec.Monitoring.Example
{
    /// <summary>
    /// Opens a channel on a login port (ServerIP from App.config), logs in, prints what the server
    /// answers and a power trend, and closes.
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

            channel.Close();
            return 0;
        }
    }
}
