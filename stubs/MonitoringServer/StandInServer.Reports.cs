// Stand-in monitoring server (see StandInServer.cs): pushed reports.
namespace Zaltetec.Monitoring.StandIn
{
    using System;
    using System.IO;
    using System.Linq;
    using Zaltetec.Monitoring.Client;

    public partial class StandInServer
    {
        partial void RegisterReports()
        {
            this.handlers[(ushort)MessageType.WindfieldDataReq] = this.OnWindfieldData;
            this.handlers[(ushort)MessageType.InvComSts] = this.OnInvComsts;
        }

        /// <summary>
        /// Replies under ReportWindFieldPara (10004), then pushes WFRealData (100) every period ms
        /// while Start is set.
        /// </summary>
        private void OnWindfieldData(Session session, Frame frame)
        {
            BinaryReader reader = frame.Reader();
            ushort start = reader.ReadUInt16();
            ushort period = reader.ReadUInt16();
            session.Send((ushort)MessageType.ReportWindFieldPara, frame.IdentifyCode, frame.Body);
            int tick = 0;
            session.Repeat((ushort)MessageType.WFRealData, frame.IdentifyCode, start != 0 ? period : 0, () => this.WindFieldReport(session, tick++));
        }

        /// <summary>
        /// The farm's values are converter count, enabled converters and installed power; each
        /// converter's are its rated power and its current power, which follows the power trend.
        /// </summary>
        private byte[] WindFieldReport(Session session, int tick)
        {
            StandInConverter[] converters = this.Data.Farm.Converters.ToArray();
            int time = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            return Body(w =>
            {
                w.Write(time);
                w.Write((int)this.Data.ProtocolVersions[session.Port.ToString()]);
                int[] farm = new int[WindfieldBasicData.WFPDATANUM];
                farm[0] = converters.Length;
                farm[1] = converters.Count(c => c.Enable != 0);
                farm[2] = converters.Sum(c => c.RatedPower);
                w.Write((ushort)3);
                w.Write((ushort)0);
                Array.ForEach(farm, w.Write);
                w.Write(converters.Length);
                foreach (StandInConverter c in converters)
                {
                    w.Write(time);
                    w.Write(0u);
                    w.Write((byte)c.Enable);
                    w.Write((byte)c.Id);
                    w.Write((byte)2);
                    w.Write((byte)c.Enable);
                    w.Write(0u);
                    w.Write(0);
                    w.Write(0);
                    w.Write((uint)c.RatedPower);
                    w.Write((uint)(c.Enable == 0 ? 0 : c.RatedPower * this.Data.PowerTrend[tick % this.Data.PowerTrend.Length] / 100));
                }
            });
        }

        /// <summary>
        /// Converter communication status (type 19) now and every Period ms; a converter and its
        /// adapter count as communicating (1) when it is enabled.
        /// </summary>
        private void OnInvComsts(Session session, Frame frame)
        {
            ushort period = frame.Reader().ReadUInt16();
            session.Repeat((ushort)MessageType.InvComSts, frame.IdentifyCode, period, () => Body(w =>
            {
                StandInConverter[] converters = this.Data.Farm.Converters.ToArray();
                w.Write(converters.Length);
                foreach (StandInConverter c in converters)
                {
                    w.Write((byte)c.Id);
                    w.Write((sbyte)(c.Enable != 0 ? 1 : 0));
                    w.Write((sbyte)(c.Enable != 0 ? 1 : 0));
                    w.Write((sbyte)0);
                }
            }));
        }

        /// <summary>
        /// The licence report after a login. The stand-in holds no licence: it always reports
        /// status 1 (unauthorised; 0 would be authorised) with no trial time left.
        /// </summary>
        private static void SendCopyRight(Session session, Frame frame)
        {
            session.Send((ushort)MessageType.CopyRightInfoReport, frame.IdentifyCode, Body(w =>
            {
                w.Write(0);
                w.Write(1);
                w.Write(0);
                w.Write(0);
            }));
        }

        /// <summary>
        /// ConfigChanged (29) to every open connection, carrying the new configuration version.
        /// </summary>
        private void PushConfigChanged(uint identifyCode)
        {
            foreach (Session session in this.Sessions)
            {
                session.Send((ushort)MessageType.ConfigChanged, identifyCode, BitConverter.GetBytes(this.Data.Farm.ConfigVersion));
            }
        }
    }
}
