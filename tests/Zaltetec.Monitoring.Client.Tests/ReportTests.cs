using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace Zaltetec.Monitoring.Client.Tests
{
    public class ReportTests : StandInTest
    {
        /// <summary>
        /// The Report handler adds to this queue and the test thread takes from it, so the two
        /// threads need no locking of their own.
        /// </summary>
        private readonly BlockingCollection<MessageBase> reports = new BlockingCollection<MessageBase>();

        private void Collect(object sender, ReportArgs e)
        {
            reports.Add(e.Message);
        }

        /// <summary>
        /// Takes queued messages and drops those of other types until one of type T arrives.
        /// </summary>
        private T Next<T>() where T : MessageBase
        {
            MessageBase message;
            // The 5 s limit applies to each take, so other reports that keep arriving can stretch
            // the total wait.
            while (reports.TryTake(out message, 5000))
            {
                if (message is T)
                {
                    return (T)message;
                }
            }
            // The loop ends only when a take times out, so this exception means 5 s passed with
            // nothing queued.
            throw new Xunit.Sdk.XunitException("no " + typeof(T).Name + " reported");
        }

        [Fact]
        public void WindFarmDataReportStartsAndStops()
        {
            TcpChannel channel = Open();
            channel.Report += Collect;
            Assert.True(channel.EnableWfDataReport(new WindfieldDataMessage()).Start);

            WindFieldRealTimeReport report = Next<WindFieldRealTimeReport>();
            Assert.Equal(new[] { 3, 2, 6500 }, report.WindfieldData.Datas.Take(3));
            Assert.Equal(3, report.InvNum);
            Assert.Equal(new uint[] { 2000, 200 }, report.InvDatas[0].Datas);
            Assert.Equal(new uint[] { 2500, 0 }, report.InvDatas[2].Datas);

            // Stopping is confirmed both by Start false in the reply and by the server's only
            // session showing no running reports.
            Assert.False(channel.EnableWfDataReport(new WindfieldDataMessage { Start = false }).Start);
            Assert.Equal(0, Server.Sessions.Single().RunningReports);
        }

        [Fact]
        public void ConverterStatusReportEveryPeriod()
        {
            TcpChannel channel = Open();
            channel.Report += Collect;
            channel.EnableInvReport();
            // EnableInvReport with no arguments starts reports that cover all three converters.
            Assert.Equal(3, Next<InvComstsResponse>().InvNum);

            // With Period 50, the reply itself already carries the statuses 1, 1, 0. The two Next
            // calls after it show that further reports keep coming on their own.
            InvComstsResponse first = channel.EnableInvReport(new InvComstsRequest { Period = 50 });
            Assert.Equal(new sbyte[] { 1, 1, 0 }, first.InvComStsList.Select(c => c.ComSts));
            Next<InvComstsResponse>();
            Assert.Equal(3, Next<InvComstsResponse>().InvComStsList[2].InvID);
        }

        [Fact]
        public void ConfigChangedAfterSetAdaptorCfg()
        {
            TcpChannel channel = Open();
            channel.Report += Collect;
            GetAdapterCfgResponse cfg = channel.GetAdaptorCfg(new GetAdapterCfgRequest());
            // Sending back the configuration just read is enough to make the server push
            // ConfigChangedReport, whose Info carries the new version, 13.
            SetAdapterCfgRequest set = new SetAdapterCfgRequest { VerSion = cfg.VerSion, MaxConvNum = cfg.MaxConvNum, FieldName = cfg.FieldName, Adapters = cfg.Adapters };
            set.ConvNum = cfg.ConvNum;
            channel.SetAdaptorCfg(set);
            Assert.Equal(13u, Next<ConfigChangedReport>().Info);
        }

        [Fact]
        public void CopyRightIsReportedUnauthorisedAndKeptOnlyWithoutRealtime()
        {
            TcpChannel channel = Channel(60502);
            channel.Report += Collect;
            ConnectError error;
            Assert.True(channel.Open(out error));
            CopyRightInfoReport report = Next<CopyRightInfoReport>();
            Assert.Equal(1, report.Status);
            Assert.Equal(0, report.Lefttime);
            Assert.Equal(-1, channel.Copyrightstatus);
            channel.Close();
            AwaitServerClosed();

            Assert.True(channel.Open(out error, false));
            // The reopen's new connection keeps the subscriber and brings the reports it enables.
            Next<WindFieldRealTimeReport>();
            Assert.True(SpinWait.SpinUntil(() => channel.Copyrightstatus != -1, 5000));
            Assert.Equal(1, channel.Copyrightstatus);
            Assert.Equal(1, Server.Sessions.Single().RunningReports);
            channel.Close();
            Assert.Equal(-1, channel.Copyrightstatus);
        }

        [Fact]
        public void SendBigDataGetsTheLostParts()
        {
            TcpChannel channel = Open();
            byte[] data = Enumerable.Range(0, 60000).Select(i => (byte)i).ToArray();
            // Each part is the PartitionSize-long slice at index * size of the 60000 bytes, and
            // all three parts declare PacketNum 3.
            int size = SendBigDataRequest.PartitionSize;
            SendBigDataResponse Part(int index)
            {
                SendBigDataRequest request = new SendBigDataRequest { AllDataSize = 60000, ReqMsgType = 40, PacketNum = 3, PacketIndex = (ushort)index };
                request.DataBuff = data.Skip(index * size).Take(size).ToArray();
                return channel.SendMessage<SendBigDataResponse>(request);
            }

            Assert.Empty(Part(0).LostPacketIndex);
            SendBigDataResponse response = Part(2);
            // Sending part 2 straight after part 0 reports part 1 as lost, with Confirm 0. Sending
            // part 1 then clears the list and sets Confirm 1.
            Assert.Equal(new ushort[] { 1 }, response.LostPacketIndex);
            Assert.Equal(0, response.Confirm);
            response = Part(1);
            Assert.Empty(response.LostPacketIndex);
            Assert.Equal(1, response.Confirm);
        }

        [Fact]
        public void RolePermissionsAreStored()
        {
            TcpChannel channel = Open();
            SELTEDOR_SET_USERROLE_PERMISSION_REQUEST request = new SELTEDOR_SET_USERROLE_PERMISSION_REQUEST { RoleId = 3, UserPermission = Enumerable.Range(1, 16).ToArray() };
            Assert.Equal(0, channel.SendMessage<SELTEDOR_SET_USERROLE_PERMISSION_RESPONSE>(request).AckState);
            // The server stores the sixteen values 1 to 16 under role 3, in the order sent.
            Assert.Equal(Enumerable.Range(1, 16), Server.RolePermissions[3]);
        }

        [Fact]
        public void PermissionMsgmapIsStoredOrRefused()
        {
            TcpChannel channel = Open();
            SELTEDOR_SET_USERPERMISSION_MSGMAP_REQUEST request = new SELTEDOR_SET_USERPERMISSION_MSGMAP_REQUEST { PermissionNum = 2 };
            request.UserPermissionInfo = new List<USERPERMISSION_INFO> { new USERPERMISSION_INFO { BITLocation = 5, FuncCode = 27 }, new USERPERMISSION_INFO { BITLocation = 40, FuncCode = 28 } };
            Assert.Equal(0, channel.SendMessage<SELTEDOR_SET_USERPERMISSION_MSGMAP_RESPONSE>(request).AckState);
            Assert.Equal(28, Server.PermissionMsgmap[40]);

            request = new SELTEDOR_SET_USERPERMISSION_MSGMAP_REQUEST { PermissionNum = 1 };
            request.UserPermissionInfo = new List<USERPERMISSION_INFO> { new USERPERMISSION_INFO { BITLocation = 600, FuncCode = 29 } };
            // An entry with BITLocation 600 is refused with AckState -1 and is not stored, while
            // position 40 was accepted above.
            Assert.Equal(-1, channel.SendMessage<SELTEDOR_SET_USERPERMISSION_MSGMAP_RESPONSE>(request).AckState);
            Assert.False(Server.PermissionMsgmap.ContainsKey(600));
        }
    }
}
