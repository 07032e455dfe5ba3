// Stand-in monitoring server (see StandInServer.cs): the query requests of TcpChannel.
namespace Zaltetec.Monitoring.StandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using Zaltetec.Monitoring.Client;

    public partial class StandInServer
    {
        /// <summary>
        /// By request type: values per record and seconds between them, for a day (144 × 600 s),
        /// a month (124 × 21600 s) and a year (186 × 172800 s) reply.
        /// </summary>
        private static readonly Dictionary<ushort, int[]> HistoryLayouts = new Dictionary<ushort, int[]>
        {
            { (ushort)MessageType.HistDataDayReq, new[] { HisDataPointDayRecord.MaxPointCunt, 600 } },
            { (ushort)MessageType.HistDataMonthReq, new[] { HisDataPointMonthRecord.MaxPointCunt, 21600 } },
            { (ushort)MessageType.HistDataYearReq, new[] { HisDataPointYearRecord.MaxPointCunt, 172800 } },
        };

        partial void RegisterQueries()
        {
            this.handlers[(ushort)MessageType.EventReq] = this.OnEventRecord;
            this.handlers[(ushort)MessageType.WaveListReq] = this.OnFileList;
            this.handlers[(ushort)MessageType.WaveDataReq] = this.OnFileData;
            this.handlers[(ushort)MessageType.HistDataDayReq] = this.OnHistData;
            this.handlers[(ushort)MessageType.HistDataMonthReq] = this.OnHistData;
            this.handlers[(ushort)MessageType.HistDataYearReq] = this.OnHistData;
            this.handlers[(ushort)MessageType.GetServerFileConfReq] = this.OnServerFileConf;
            this.handlers[(ushort)MessageType.GetServerConfigVersionReq] = this.OnServerConfigVersion;
            this.handlers[(ushort)MessageType.GetPowerTrendChartReq] = this.OnPowerTrendChart;
            this.handlers[(ushort)MessageType.GetUserInfoReq] = this.OnGetUserInfo;
            this.handlers[(ushort)MessageType.SetUserInfoReq] = this.OnSetUserInfo;
            this.handlers[(ushort)MessageType.GetAdaptorConfigReq] = this.OnGetAdapterCfg;
            this.handlers[(ushort)MessageType.SetAdaptorConfigReq] = this.OnSetAdapterCfg;
            this.handlers[(ushort)MessageType.SendBigData] = this.OnSendBigData;
            this.handlers[(ushort)MessageType.CldSetUserRolePms] = this.OnSetUserRolePermission;
            this.handlers[(ushort)MessageType.CldSetUserPmsMsgmap] = this.OnSetUserPermissionMsgmap;
        }

        /// <summary>
        /// The acknowledgement Connection expects before the big parts: the request's own type.
        /// </summary>
        private static void Ack(Session session, Frame frame)
        {
            session.Send(frame.MsgType, frame.IdentifyCode, BitConverter.GetBytes(0u));
        }

        private static bool Matches(int wanted, int value)
        {
            return wanted < 0 || wanted == value;
        }

        private void OnEventRecord(Session session, Frame frame)
        {
            BinaryReader reader = frame.Reader();
            int start = reader.ReadInt32();
            int end = reader.ReadInt32();
            short code = reader.ReadInt16();
            reader.ReadBytes(2);
            short inv = reader.ReadInt16();
            sbyte dev = reader.ReadSByte();
            List<StandInEvent> found = this.Data.Events.Where(e => e.Time >= start && (end < 0 || e.Time <= end)
                && Matches(code, e.Code) && Matches(inv, e.Inv) && Matches(dev, e.Dev)).ToList();
            Ack(session, frame);
            SendBig(session, frame, Body(w =>
            {
                w.Write((ushort)found.Count);
                w.Write((ushort)12);
                w.Write((short)0);
                w.Write((short)0);
                foreach (StandInEvent e in found)
                {
                    w.Write(e.Time);
                    w.Write(e.EndTime);
                    w.Write((short)((e.Code << 1) | (e.Display ? 0 : 1)));
                    w.Write(e.Detail);
                    w.Write(e.Inv);
                }
            }));
        }

        private static void WriteFileInfo(BinaryWriter w, StandInWaveFile file)
        {
            w.Write(file.Time);
            w.Write(file.Size);
            w.Write(file.Dev);
            w.Write(file.Inv);
            w.Write(file.Type);
            w.Write(file.Id);
        }

        /// <summary>
        /// 0 in DevFrom, InvFrom or FileType means any.
        /// </summary>
        private void OnFileList(Session session, Frame frame)
        {
            BinaryReader reader = frame.Reader();
            int start = reader.ReadInt32();
            int end = reader.ReadInt32();
            int dev = reader.ReadUInt16();
            int inv = reader.ReadUInt16();
            int type = reader.ReadUInt16();
            List<StandInWaveFile> found = this.Data.WaveFiles.Where(f => f.Time >= start && (end < 0 || f.Time <= end)
                && (dev == 0 || dev == f.Dev) && (inv == 0 || inv == f.Inv) && (type == 0 || type == f.Type)).ToList();
            Ack(session, frame);
            SendBig(session, frame, Body(w =>
            {
                w.Write((ushort)found.Count);
                w.Write((ushort)16);
                w.Write((short)0);
                w.Write((short)0);
                foreach (StandInWaveFile file in found)
                {
                    WriteFileInfo(w, file);
                }
            }));
        }

        /// <summary>
        /// A wave file's bytes are made from its id, so every file has its own content.
        /// </summary>
        public static byte[] WaveData(StandInWaveFile file)
        {
            return Enumerable.Range(0, file.Size).Select(i => (byte)(i * 7 + file.Id)).ToArray();
        }

        private void OnFileData(Session session, Frame frame)
        {
            uint id = frame.Reader().ReadUInt32();
            StandInWaveFile file = this.Data.WaveFiles.FirstOrDefault(f => f.Id == id);
            Ack(session, frame);
            SendBig(session, frame, Body(w =>
            {
                w.Write((short)(file == null ? -1 : 0));
                w.Write((short)0);
                WriteFileInfo(w, file ?? new StandInWaveFile());
                w.Write(file == null ? new byte[0] : WaveData(file));
            }));
        }

        /// <summary>
        /// The value of a point at a slot inside the period: the parameter's base, plus 100 per
        /// converter id, plus the slot number; 0 outside the period or for an unknown point.
        /// </summary>
        public int HistoryValue(byte inv, byte param, int slot, int slotTime, int maxTime)
        {
            StandInHistoryParam p = this.Data.HistoryParams.FirstOrDefault(h => h.Id == param);
            bool known = p != null && this.Data.Farm.Converters.Any(c => c.Id == inv);
            return known && slotTime <= maxTime ? p.Base + inv * 100 + slot : 0;
        }

        private void OnHistData(Session session, Frame frame)
        {
            BinaryReader reader = frame.Reader();
            int min = reader.ReadInt32();
            int max = reader.ReadInt32();
            ushort ver = reader.ReadUInt16();
            byte num = reader.ReadByte();
            reader.ReadByte();
            int[] layout = HistoryLayouts[frame.MsgType];
            Ack(session, frame);
            SendBig(session, frame, Body(w =>
            {
                w.Write(min);
                w.Write(num);
                w.Write(num);
                w.Write(ver);
                for (int p = 0; p < num; p++)
                {
                    byte inv = reader.ReadByte();
                    byte param = reader.ReadByte();
                    w.Write(inv);
                    w.Write(param);
                    w.Write(reader.ReadUInt16());
                    for (int slot = 0; slot < layout[0]; slot++)
                    {
                        w.Write(this.HistoryValue(inv, param, slot, min + slot * layout[1], max));
                    }
                }
            }));
        }

        /// <summary>
        /// The wind-farm configuration file (type 4), made from the farm's current data.
        /// </summary>
        public string ConfigFile()
        {
            StandInFarm farm = this.Data.Farm;
            StringBuilder text = new StringBuilder();
            text.AppendFormat("[WindField]\nID={0}\nName={1}\nVersion={2}\n", farm.Id, farm.Name, farm.ConfigVersion);
            foreach (StandInConverter c in farm.Converters)
            {
                text.AppendFormat("[Converter{0}]\nName={1}\nIP={2}\nEnable={3}\nRatedPower={4}\n", c.Id, c.Name, c.Ip, c.Enable, c.RatedPower);
            }
            return text.ToString();
        }

        private void OnServerFileConf(Session session, Frame frame)
        {
            int type = frame.Reader().ReadInt32();
            byte[] file = type == 4 ? Encoding.UTF8.GetBytes(this.ConfigFile()) : new byte[0];
            Ack(session, frame);
            SendBig(session, frame, Body(w =>
            {
                w.Write(type);
                w.Write(file.Length);
                w.Write(file);
            }));
        }

        private void OnServerConfigVersion(Session session, Frame frame)
        {
            int type = frame.Reader().ReadInt32();
            session.Send((ushort)MessageType.GetServerConfigResponse, frame.IdentifyCode, Body(w =>
            {
                w.Write(type);
                w.Write(type == 4 ? this.Data.Farm.ConfigVersion : 0u);
            }));
        }

        private void OnPowerTrendChart(Session session, Frame frame)
        {
            byte id = frame.Reader().ReadByte();
            StandInConverter conv = this.Data.Farm.Converters.FirstOrDefault(c => c.Id == id);
            int[] trend = conv == null ? new int[0] : this.Data.PowerTrend;
            session.Send((ushort)MessageType.GetPowerTrendChartResponse, frame.IdentifyCode, Body(w =>
            {
                w.Write(id);
                w.Write((byte)0);
                w.Write((short)trend.Length);
                w.Write(conv == null ? 0 : conv.RatedPower);
                foreach (int percent in trend)
                {
                    w.Write(conv.RatedPower * percent / 100);
                }
            }));
        }

        private void OnGetUserInfo(Session session, Frame frame)
        {
            List<StandInUser> users;
            lock (this.Data.Users)
            {
                users = this.Data.Users.ToList();
            }
            session.Send((ushort)MessageType.GetUserInfoResponse, frame.IdentifyCode, Body(w =>
            {
                w.Write((ushort)users.Count);
                w.Write((ushort)UserInfo.Length);
                foreach (StandInUser user in users)
                {
                    WriteText(w, user.Name, 64);
                    WriteText(w, user.Cipher, 64);
                    w.Write(user.Level);
                    lock (this.sessions)
                    {
                        w.Write((byte)(this.sessions.Any(s => !s.Closed && s.User == user) ? 1 : 0));
                    }
                    w.Write((short)0);
                }
            }));
        }

        /// <summary>
        /// State 0 adds a user, 1 changes one, 2 deletes one; each gets 0 when done, -1 when the user
        /// exists already (add) or does not exist (change, delete).
        /// </summary>
        private void OnSetUserInfo(Session session, Frame frame)
        {
            BinaryReader reader = frame.Reader();
            ushort num = reader.ReadUInt16();
            reader.ReadUInt16();
            List<int> results = new List<int>();
            lock (this.Data.Users)
            {
                for (int i = 0; i < num; i++)
                {
                    int state = reader.ReadInt32();
                    string name = ReadText(reader, 64);
                    string cipher = ReadText(reader, 64);
                    byte level = reader.ReadByte();
                    reader.ReadBytes(3);
                    StandInUser user = this.FindUser(name);
                    if ((state == 0) == (user != null) || state > 2)
                    {
                        results.Add(-1);
                        continue;
                    }
                    if (state == 0)
                    {
                        user = new StandInUser { Id = this.Data.Users.Max(u => u.Id) + 1, Name = name, Permissions = new int[0] };
                        this.Data.Users.Add(user);
                    }
                    if (state == 2)
                    {
                        this.Data.Users.Remove(user);
                    }
                    user.Cipher = cipher;
                    user.Level = level;
                    results.Add(0);
                }
            }
            session.Send((ushort)MessageType.SetUserInfoResponse, frame.IdentifyCode, Body(w =>
            {
                w.Write((ushort)results.Count);
                w.Write((ushort)4);
                results.ForEach(w.Write);
            }));
        }

        private void OnGetAdapterCfg(Session session, Frame frame)
        {
            StandInFarm farm = this.Data.Farm;
            session.Send((ushort)MessageType.GetAdapterCfgResponse, frame.IdentifyCode, Body(w =>
            {
                lock (farm)
                {
                    w.Write(farm.ConfigVersion);
                    w.Write(farm.MaxConverters);
                    w.Write((short)farm.Converters.Count);
                    WriteText(w, farm.Name, 32);
                    foreach (StandInConverter c in farm.Converters)
                    {
                        w.Write(c.Id);
                        w.Write(c.Enable);
                        w.Write(IPAddress.Parse(c.Ip).GetAddressBytes());
                        WriteText(w, c.Name, 32);
                    }
                }
            }));
        }

        /// <summary>
        /// Replaces the farm's name and converters, and raises its configuration version.
        /// </summary>
        private void OnSetAdapterCfg(Session session, Frame frame)
        {
            BinaryReader reader = frame.Reader();
            StandInFarm farm = this.Data.Farm;
            lock (farm)
            {
                reader.ReadUInt32();
                farm.MaxConverters = reader.ReadInt16();
                short num = reader.ReadInt16();
                farm.Name = ReadText(reader, 32);
                List<StandInConverter> converters = new List<StandInConverter>();
                for (int i = 0; i < num; i++)
                {
                    short id = reader.ReadInt16();
                    StandInConverter old = farm.Converters.FirstOrDefault(c => c.Id == id);
                    converters.Add(new StandInConverter
                    {
                        Id = id,
                        Enable = reader.ReadInt16(),
                        Ip = new IPAddress(reader.ReadBytes(4)).ToString(),
                        Name = ReadText(reader, 32),
                        RatedPower = old == null ? 0 : old.RatedPower,
                    });
                }
                farm.Converters = converters;
                farm.ConfigVersion++;
            }
            session.Send((ushort)MessageType.SetAdapterCfgResponse, frame.IdentifyCode, BitConverter.GetBytes(0));
            this.PushConfigChanged(frame.IdentifyCode);
        }

        /// <summary>
        /// Parts received so far of a client's big data, by its request type.
        /// </summary>
        private readonly Dictionary<(Session, short), byte[][]> bigData = new Dictionary<(Session, short), byte[][]>();

        /// <summary>
        /// Every part is answered with the indexes missing below the highest one received (so all
        /// missing ones once the last is in); Confirm is 1 when every part is in and they add up to
        /// AllDataSize.
        /// </summary>
        private void OnSendBigData(Session session, Frame frame)
        {
            BinaryReader reader = frame.Reader();
            uint allDataSize = reader.ReadUInt32();
            short type = reader.ReadInt16();
            reader.ReadUInt16();
            ushort num = reader.ReadUInt16();
            ushort index = reader.ReadUInt16();
            reader.ReadUInt16();
            byte[] data = reader.ReadBytes(reader.ReadUInt16());
            byte[][] parts;
            lock (this.bigData)
            {
                if (!this.bigData.TryGetValue((session, type), out parts) || parts.Length != num)
                {
                    parts = this.bigData[(session, type)] = new byte[num][];
                }
                parts[index] = data;
            }
            int top = Array.FindLastIndex(parts, p => p != null);
            ushort[] lost = Enumerable.Range(0, top).Where(i => parts[i] == null).Select(i => (ushort)i).ToArray();
            bool done = parts.All(p => p != null) && parts.Sum(p => p.Length) == allDataSize;
            session.Send((ushort)MessageType.SendBigDataResponse, frame.IdentifyCode, Body(w =>
            {
                w.Write((ushort)(done ? 1 : 0));
                w.Write((ushort)lost.Length);
                Array.ForEach(lost, w.Write);
            }));
        }

        /// <summary>
        /// Permission words of each role, as last set.
        /// </summary>
        public Dictionary<byte, int[]> RolePermissions { get; } = new Dictionary<byte, int[]>();

        /// <summary>
        /// Function code of each permission bit, as last set.
        /// </summary>
        public Dictionary<short, ushort> PermissionMsgmap { get; } = new Dictionary<short, ushort>();

        private void OnSetUserRolePermission(Session session, Frame frame)
        {
            BinaryReader reader = frame.Reader();
            byte role = reader.ReadByte();
            reader.ReadBytes(3);
            int[] words = Enumerable.Range(0, 16).Select(i => reader.ReadInt32()).ToArray();
            lock (this.RolePermissions)
            {
                this.RolePermissions[role] = words;
            }
            session.Send((ushort)MessageType.SELTEDOR_SET_USERROLE_PERMISSION_RESPONSE, frame.IdentifyCode, BitConverter.GetBytes(0));
        }

        /// <summary>
        /// Bits lie in the 16 permission words (0 to 511); a set with a bit outside them is refused
        /// whole (-1), otherwise stored (0).
        /// </summary>
        private void OnSetUserPermissionMsgmap(Session session, Frame frame)
        {
            BinaryReader reader = frame.Reader();
            int num = reader.ReadInt32();
            var records = Enumerable.Range(0, num).Select(i => (Bit: reader.ReadInt16(), Code: reader.ReadUInt16())).ToList();
            bool valid = records.All(r => r.Bit >= 0 && r.Bit < 512);
            if (valid)
            {
                lock (this.PermissionMsgmap)
                {
                    records.ForEach(r => this.PermissionMsgmap[r.Bit] = r.Code);
                }
            }
            session.Send((ushort)MessageType.SELTEDOR_SET_USERPERMISSION_MSGMAP_RESPONSE, frame.IdentifyCode, BitConverter.GetBytes(valid ? 0 : -1));
        }
    }
}
