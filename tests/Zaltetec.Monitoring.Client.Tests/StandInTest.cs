using System;
using System.Collections.Generic;
using System.Threading;
using Zaltetec.Monitoring.StandIn;

namespace Zaltetec.Monitoring.Client.Tests
{
    /// <summary>
    /// Hosts the stand-in server for one test; ServerIP comes from App.config (127.0.0.1).
    /// </summary>
    public abstract class StandInTest : IDisposable
    {
        protected StandInServer Server = StandInServer.Start(StandInData.Load());

        protected List<ConnectionState> States = new List<ConnectionState>();

        protected TcpChannel Channel(int port, string user = "admin", string pwd = "admin123")
        {
            TcpChannel channel = new TcpChannel(port) { UsrName = user, Pwd = pwd };
            channel.StateChanged += (s, e) => { lock (States) { States.Add(e.State); } };
            return channel;
        }

        protected TcpChannel Open(int port = 60502, bool realtime = true)
        {
            TcpChannel channel = Channel(port);
            ConnectError error;
            Xunit.Assert.True(channel.Open(out error, realtime), error.ToString());
            return channel;
        }

        /// <summary>
        /// Waits until the stand-in has seen every closed connection go, so a user can log in again.
        /// </summary>
        protected void AwaitServerClosed()
        {
            Xunit.Assert.True(SpinWait.SpinUntil(() => Server.Sessions.Count == 0, 5000));
        }

        public virtual void Dispose()
        {
            Server.Dispose();
        }
    }
}
