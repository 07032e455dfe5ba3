/*
 * Drives TcpChannel, and the lower-level Connection beneath it, against a StandInServer that the
 * base class starts for each test. It checks login outcomes and their ConnectError codes, quick
 * and register opens, protocol mismatches, heartbeats, and the release of pending requests when
 * the socket drops. One test uses a bare TcpListener as the peer so it controls how reply bytes
 * are split. Each channel made through the base helpers appends its StateChanged states to States,
 * so a test can assert the whole state sequence after the fact.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;
using Zaltetec.Monitoring.StandIn;

namespace Zaltetec.Monitoring.Client.Tests
{
    public class ConnectionTests : StandInTest
    {
        [Fact]
        public void OpenOnLoginPortShakesHandsLogsInAndCloses()
        {
            TcpChannel channel = Open(60502);

            Assert.Equal("127.0.0.1", channel.ServerIP);
            Assert.Equal("001.003.003.00042", channel.ServerVersion);
            Assert.True(channel.IsInternalServer);
            Assert.Equal(4, channel.UserLevel);
            Assert.True(channel.IsOpen);
            channel.Close();
            Assert.False(channel.IsOpen);
            // Exactly two states are expected: a successful Open adds Connected and Close adds
            // DisConnected, with nothing in between.
            Assert.Equal(new[] { ConnectionState.Connected, ConnectionState.DisConnected }, States);
        }

        [Fact]
        public void LoginStatusesGiveTheirErrors()
        {
            ConnectError error;
            // An unknown user name and a wrong password for a known user fail with different
            // codes, ErrorUseName and ErrorUsePSW.
            Assert.False(Channel(60502, "nobody").Open(out error));
            Assert.Equal(ConnectError.ErrorUseName, error);
            Assert.False(Channel(60502, "admin", "wrong").Open(out error));
            Assert.Equal(ConnectError.ErrorUsePSW, error);

            // While admin is logged in through 60502, the same user on 60503 is refused with
            // AlreadyLogin, and the refused channel must not be left open.
            TcpChannel first = Open(60502);
            TcpChannel second = Channel(60503);
            Assert.False(second.Open(out error));
            Assert.Equal(ConnectError.AlreadyLogin, error);
            Assert.False(second.IsOpen);
            first.Close();
            // Closing on the client side is not enough to free the login: the server must also
            // drop its session before the second channel can log in.
            AwaitServerClosed();
            Assert.True(second.Open(out error));
            second.Close();
        }

        [Fact]
        public void CloudLoginFillsTheUser()
        {
            TcpChannel channel = Open(60506);

            // Port 60506 takes the cloud login, which fills UserID, CompanyID, the permission
            // array and the LoginNumber of QuicklyConfirminfo from the reply.
            Assert.Equal(1, channel.UserID);
            Assert.Equal(7, channel.CompanyID);
            Assert.Equal(255, channel.UserPermission[0]);
            Assert.Equal(1, channel.UserPermission[15]);
            Assert.NotEqual(0, channel.QuicklyConfirminfo.LoginNumber);
            channel.Close();

            ConnectError error;
            // A wrong password on the cloud login gives FailtoLogin, not the ErrorUsePSW returned
            // by the other login.
            Assert.False(Channel(60506, "admin", "wrong").Open(out error));
            Assert.Equal(ConnectError.FailtoLogin, error);
        }

        [Fact]
        public void OpenQuickAndOpenRegister()
        {
            ConnectError error;
            TcpChannel quick = Channel(60504);
            Assert.True(quick.OpenQuick(out error));
            // A quick open skips the version exchange, so ServerVersion keeps its placeholder text
            // rather than the version string seen after a full Open.
            Assert.Equal("---.---.---.---", quick.ServerVersion);
            quick.Close();
            Assert.True(Channel(60502).OpenQuick(out error, "", true));
            // The register link is on 60507 and shakes hands as that port does, whatever the channel's
            // own port.
            TcpChannel register = Channel(60502);
            Assert.True(register.OpenRegister(out error, ""));
            register.Close();
        }

        [Fact]
        public void ProtocolMismatchAndNoServer()
        {
            // The server is restarted with edited per-port protocol versions: 1 for 60502 and 3
            // for 60507.
            Server.Dispose();
            StandInData data = StandInData.Load();
            data.ProtocolVersions["60502"] = 1;
            data.ProtocolVersions["60507"] = 3;
            Server = StandInServer.Start(data);

            ConnectError error;
            Assert.False(Channel(60502).OpenQuick(out error));
            Assert.Equal(ConnectError.ErrorProtocolVer, error);
            Assert.False(Channel(60507).OpenRegister(out error, ""));
            Assert.Equal(ConnectError.ErrorProtocolVer, error);
            // The full Open on the mismatched port reports FailtoInit rather than
            // ErrorProtocolVer, unlike OpenQuick on the same port.
            Assert.False(Channel(60502).Open(out error));
            Assert.Equal(ConnectError.FailtoInit, error);

            Server.Dispose();
            // With the server gone, nothing accepts the socket, so the failure is FailtoConnect.
            Assert.False(Channel(60502).OpenQuick(out error));
            Assert.Equal(ConnectError.FailtoConnect, error);
        }

        [Fact]
        public void HeartbeatsKeepTheChannelAndADroppedSocketClosesIt()
        {
            // Open(60502, false) runs without the realtime option, so heartbeats alone keep this
            // channel open; the 10 s limit allows at least three of them.
            TcpChannel channel = Open(60502, false);
            Assert.True(SpinWait.SpinUntil(() => Server.HeartbeatCount >= 3, 10000));
            Assert.True(channel.IsOpen);

            Server.DropClients();
            // The channel must notice the dropped socket within 1.5 s by itself, and its last
            // state, whatever came before, must be DisConnected.
            Assert.True(SpinWait.SpinUntil(() => !channel.IsOpen, 1500));
            Assert.Equal(ConnectionState.DisConnected, States[States.Count - 1]);
        }

        [Fact]
        public void ADroppedSocketReleasesEveryPendingRequest()
        {
            Connection connection = new Connection();
            // This test uses Connection directly so it can keep WriteOperation handles and call
            // End on each one.
            Assert.True(connection.ConnectServer(ConfigurationManager.AppSettings.Get("ServerIP"), 60502));
            // The stand-in leaves type 5 unanswered; the heartbeat's reply, written after both by
            // the single writer, shows that both are on the wire.
            WriteOperation first = connection.AddToSend(new HeartBeat { Header = { MsgType = 5 } });
            WriteOperation second = connection.AddToSend(new HeartBeat { Header = { MsgType = 5 } });
            // End on the heartbeat returns its reply, which shows that both earlier writes have
            // gone out.
            Assert.NotNull(connection.AddToSend(new HeartBeat()).End());

            Server.DropClients();
            Stopwatch watch = Stopwatch.StartNew();
            Assert.Null(first.End());
            Assert.Null(second.End());
            // Both Ends return null within 5 s, so the dropped socket itself releases the pending
            // requests.
            Assert.True(watch.ElapsedMilliseconds < 5000);
            connection.Dispose();
        }

        [Fact]
        public void AFailedSendLeavesTheWriterFreeForTheNextConnection()
        {
            string ip = ConfigurationManager.AppSettings.Get("ServerIP");
            Connection connection = new Connection();
            Assert.True(connection.ConnectServer(ip, 60502));
            // A second pending request under the same IdentifyCode cannot be registered, which
            // tears the connection down.
            HeartBeat first = new HeartBeat { Header = { MsgType = 5 } };
            connection.AddToSend(first);
            // This request reuses the first one's IdentifyCode.
            connection.AddToSend(new HeartBeat { Header = { MsgType = 5, IdentifyCode = first.Header.IdentifyCode } });
            Assert.True(SpinWait.SpinUntil(() => !connection.IsConnected, 5000));

            // The same Connection object must connect again and complete a heartbeat, so the
            // failed send must not have left its writer stuck.
            Assert.True(connection.ConnectServer(ip, 60502));
            Assert.NotNull(connection.AddToSend(new HeartBeat(), 5000).End());
            connection.Dispose();
        }

        [Fact]
        public void AFrameSplitInsideItsMarkerAndLengthIsReadWhole()
        {
            string ip = ConfigurationManager.AppSettings.Get("ServerIP");
            // Port 0 lets the OS pick a free port, which is then read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Parse(ip), 0);
            listener.Start();
            Connection connection = new Connection();
            Assert.True(connection.ConnectServer(ip, ((IPEndPoint)listener.LocalEndpoint).Port));
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                // NoDelay and the 100 ms pauses make each Write reach the client as a separate
                // segment.
                peer.NoDelay = true;
                WriteOperation wo = connection.AddToSend(new HeartBeat(), 5000);
                // The heartbeat comes back as its reply (10002): one marker byte, then the other
                // with one length byte, then the rest, each in its own segment.
                byte[] frame = new BinaryReader(peer.GetStream()).ReadBytes(16);
                // The 16 echoed bytes become a reply by overwriting the two bytes at offset 6 with
                // the HEART_BEAT type.
                BitConverter.GetBytes((ushort)MessageType.HEART_BEAT).CopyTo(frame, 6);
                // The segments are 1, 2 and 13 bytes (offsets 0, 1 and 3), which add up to the
                // 16-byte frame.
                foreach (int[] part in new[] { new[] { 0, 1 }, new[] { 1, 2 }, new[] { 3, 13 } })
                {
                    peer.GetStream().Write(frame, part[0], part[1]);
                    Thread.Sleep(100);
                }
                Assert.IsType<HeartBeat>(wo.End());
            }
            connection.Dispose();
            listener.Stop();
        }

        [Fact]
        public void AnOperationWithoutATimerEndsOnItsReplyAndADisposedOneStaysQuiet()
        {
            HeartBeat reply = new HeartBeat { Heartbeat = 7 };
            WriteOperation single = new WriteOperation(0, 1, new HeartBeat());
            // With 0 as the first constructor argument, AddMessage alone completes the operation,
            // and End returns the same reply instance.
            single.AddMessage(reply);
            Assert.Same(reply, single.End());

            // The same reply in two big-message parts, handled as Connection does.
            MemoryStream stream = new MemoryStream();
            reply.Write(new BinaryWriter(stream));
            WriteOperation split = new WriteOperation(0, 2, new HeartBeat());
            for (ushort i = 0; i < 2; i++)
            {
                // The 16 bytes of the serialized reply are sent as two 8-byte parts: part 0
                // carries bytes 0–7 and part 1 carries bytes 8–15. ContinuWait runs only while
                // parts are still missing, and Complete then rebuilds the HeartBeat.
                split.AddMessage(new BigMessage { PacketNum = 2, PacketIndex = i, AllDataSize = 16, DataBuffSize = 8, DataBuff = stream.ToArray().Skip(8 * i).Take(8).ToArray() });
                if (!split.IsTransfercomplete)
                {
                    split.ContinuWait();
                }
            }
            split.Complete();
            Assert.Equal(7u, Assert.IsType<HeartBeat>(split.End()).Heartbeat);

            WriteOperation disposed = new WriteOperation(50, 3, new HeartBeat());
            ManualResetEvent ended = new ManualResetEvent(false);
            disposed.EndEvent += (s, e) => ended.Set();
            disposed.Dispose();
            // EndEvent must not fire within 300 ms of Dispose, even though this operation has a
            // nonzero first argument of 50.
            Assert.False(ended.WaitOne(300));
        }

        [Fact]
        public void TwoMissedHeartbeatsCloseTheChannel()
        {
            // With heartbeat replies turned off, the channel must close by itself within the 40 s
            // wait.
            Server.AnswerHeartbeats = false;
            TcpChannel channel = Open(60502);
            Assert.True(channel.IsOpen);
            Assert.True(SpinWait.SpinUntil(() => !channel.IsOpen, 40000));
            Assert.Equal(ConnectionState.DisConnected, States[States.Count - 1]);
        }
    }
}
