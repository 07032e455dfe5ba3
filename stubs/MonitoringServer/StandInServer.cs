// Stand-in for the wind-farm monitoring server. The real server is not part of this project and
// cannot be had; this plain replacement listens on 127.0.0.1 on the client's ports, reads and writes
// frames the way src/ does (Tag 9E E9, Len, AckFlag, SendSeq, MsgType, IdentifyCode, body), and
// computes each reply from the request and from data.json.
namespace Zaltetec.Monitoring.StandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using Zaltetec.Monitoring.Client;
    using Zaltetec.Monitoring.Utility;

    /// <summary>
    /// One request frame as received.
    /// </summary>
    public class Frame
    {
        public ushort MsgType { get; set; }
        public uint IdentifyCode { get; set; }
        public byte[] Body { get; set; }

        public BinaryReader Reader()
        {
            return new BinaryReader(new MemoryStream(this.Body));
        }
    }

    /// <summary>
    /// One client connection.
    /// </summary>
    public class Session
    {
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly object writeLock = new object();
        private readonly Dictionary<ushort, Timer> reports = new Dictionary<ushort, Timer>();

        public Session(TcpClient client, int port)
        {
            this.client = client;
            this.stream = client.GetStream();
            this.Port = port;
        }

        public int Port { get; private set; }
        public StandInUser User { get; set; }
        public bool Closed { get; private set; }

        public Frame ReadFrame()
        {
            byte[] start = new byte[2];
            do
            {
                this.stream.ReadExactly(start, 0, 1);
                if (start[0] == 0x9E)
                {
                    this.stream.ReadExactly(start, 1, 1);
                }
            }
            while (start[0] != 0x9E || start[1] != 0xE9);
            byte[] len = new byte[2];
            this.stream.ReadExactly(len, 0, 2);
            byte[] rest = new byte[BitConverter.ToUInt16(len, 0)];
            this.stream.ReadExactly(rest, 0, rest.Length);
            return new Frame
            {
                MsgType = BitConverter.ToUInt16(rest, 2),
                IdentifyCode = BitConverter.ToUInt32(rest, 4),
                Body = rest.Skip(MessageHeader.HeaderSize).ToArray(),
            };
        }

        public void Send(ushort msgType, uint identifyCode, byte[] body)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            writer.Write((ushort)0xE99E);
            writer.Write((ushort)(MessageHeader.HeaderSize + body.Length));
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write(msgType);
            writer.Write(identifyCode);
            writer.Write(body);
            lock (this.writeLock)
            {
                if (!this.Closed)
                {
                    this.stream.Write(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Pushes a report of the type now and then every period ms; a period of 0 stops it.
        /// </summary>
        public void Repeat(ushort msgType, uint identifyCode, int period, Func<byte[]> body)
        {
            lock (this.reports)
            {
                Timer timer;
                if (this.reports.Remove(msgType, out timer))
                {
                    timer.Dispose();
                }
                if (period > 0 && !this.Closed)
                {
                    this.reports[msgType] = new Timer(_ => this.Send(msgType, identifyCode, body()), null, 0, period);
                }
            }
        }

        public int RunningReports
        {
            get { lock (this.reports) { return this.reports.Count; } }
        }

        public void Close()
        {
            lock (this.writeLock)
            {
                this.Closed = true;
                this.client.Close();
            }
            lock (this.reports)
            {
                foreach (Timer timer in this.reports.Values)
                {
                    timer.Dispose();
                }
                this.reports.Clear();
            }
        }
    }

    public partial class StandInServer : IDisposable
    {
        /// <summary>
        /// Data bytes in one part of a big reply (type 102).
        /// </summary>
        public const ushort PartSize = 4096;

        private readonly List<TcpListener> listeners = new List<TcpListener>();
        private readonly List<Session> sessions = new List<Session>();
        private readonly Dictionary<ushort, Action<Session, Frame>> handlers = new Dictionary<ushort, Action<Session, Frame>>();

        public StandInServer(StandInData data)
        {
            this.Data = data;
            this.AnswerHeartbeats = true;
            this.handlers[(ushort)MessageType.InitialConnect] = this.OnInitialConnect;
            this.handlers[(ushort)MessageType.HeartBeat] = this.OnHeartBeat;
            this.handlers[(ushort)MessageType.Login] = this.OnLogin;
            this.handlers[(ushort)MessageType.CldLogin] = this.OnCldLogin;
            this.RegisterQueries();
            this.RegisterReports();
        }

        partial void RegisterQueries();

        partial void RegisterReports();

        public StandInData Data { get; private set; }

        /// <summary>
        /// False makes the server leave heartbeats unanswered, as a hung server would.
        /// </summary>
        public bool AnswerHeartbeats { get; set; }

        /// <summary>
        /// Heartbeats received so far.
        /// </summary>
        public int HeartbeatCount { get; private set; }

        public static StandInServer Start(StandInData data)
        {
            StandInServer server = new StandInServer(data);
            foreach (string port in data.ProtocolVersions.Keys)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(port));
                listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                listener.Start();
                server.listeners.Add(listener);
                new Thread(() => server.Accept(listener, int.Parse(port))) { IsBackground = true }.Start();
            }
            return server;
        }

        private void Accept(TcpListener listener, int port)
        {
            try
            {
                while (true)
                {
                    Session session = new Session(listener.AcceptTcpClient(), port);
                    lock (this.sessions)
                    {
                        this.sessions.Add(session);
                    }
                    new Thread(() => this.Serve(session)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // the listener was stopped
            }
        }

        private void Serve(Session session)
        {
            try
            {
                while (true)
                {
                    Frame frame = session.ReadFrame();
                    Action<Session, Frame> handler;
                    if (this.handlers.TryGetValue(frame.MsgType, out handler))
                    {
                        handler(session, frame);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is ArgumentException)
            {
            }
            finally
            {
                session.Close();
                lock (this.sessions)
                {
                    this.sessions.Remove(session);
                }
            }
        }

        /// <summary>
        /// A snapshot of the connections now open.
        /// </summary>
        public List<Session> Sessions
        {
            get { lock (this.sessions) { return this.sessions.ToList(); } }
        }

        /// <summary>
        /// Closes every client socket, as a server that goes away would.
        /// </summary>
        public void DropClients()
        {
            lock (this.sessions)
            {
                foreach (Session session in this.sessions)
                {
                    session.Close();
                }
            }
        }

        public void Dispose()
        {
            foreach (TcpListener listener in this.listeners)
            {
                listener.Stop();
            }
            this.DropClients();
        }

        public static byte[] Body(Action<BinaryWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            write(new BinaryWriter(ms));
            return ms.ToArray();
        }

        public static void WriteText(BinaryWriter writer, string text, int size)
        {
            byte[] field = new byte[size];
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
            Buffer.BlockCopy(bytes, 0, field, 0, Math.Min(size, bytes.Length));
            writer.Write(field);
        }

        public static string ReadText(BinaryReader reader, int size)
        {
            return Encoding.UTF8.GetString(reader.ReadBytes(size)).TrimEnd('\0');
        }

        /// <summary>
        /// Sends a reply whose client Read starts at the body as big parts (type 102).
        /// </summary>
        public static void SendBig(Session session, Frame request, byte[] body)
        {
            int partCount = Math.Max(1, (body.Length + PartSize - 1) / PartSize);
            for (int i = 0; i < partCount; i++)
            {
                byte[] part = body.Skip(i * PartSize).Take(PartSize).ToArray();
                session.Send((ushort)MessageType.BigDataMessage, request.IdentifyCode, Body(w =>
                {
                    w.Write((uint)body.Length);
                    w.Write((short)request.MsgType);
                    w.Write(PartSize);
                    w.Write((ushort)partCount);
                    w.Write((ushort)i);
                    w.Write((ushort)0);
                    w.Write((ushort)part.Length);
                    w.Write(part);
                }));
            }
        }

        private StandInUser FindUser(string name)
        {
            return this.Data.Users.FirstOrDefault(u => u.Name == name);
        }

        private void OnInitialConnect(Session session, Frame frame)
        {
            int[] ver = this.Data.SoftwareVersion;
            session.Send(3, frame.IdentifyCode, Body(w =>
            {
                w.Write(this.Data.ProtocolVersions[session.Port.ToString()]);
                w.Write(frame.Reader().ReadBytes(8).Skip(4).ToArray());
                w.Write(0u);
                w.Write((uint)((ver[0] << 20) | (ver[1] << 10) | ver[2]));
                w.Write(this.Data.SvnVersion);
                w.Write(this.Data.ServerType);
                w.Write(new byte[43]);
            }));
        }

        private void OnHeartBeat(Session session, Frame frame)
        {
            this.HeartbeatCount++;
            if (this.AnswerHeartbeats)
            {
                session.Send((ushort)MessageType.HEART_BEAT, frame.IdentifyCode, frame.Body);
            }
        }

        /// <summary>
        /// 0 ok, 1 unknown user, 2 wrong password, 3 the user is logged in on another open connection.
        /// The password arrives as EncryptUtil's cipher text and is compared as such.
        /// </summary>
        private ushort CheckLogin(Session session, string name, string cipher)
        {
            StandInUser user = this.FindUser(name);
            if (user == null)
            {
                return 1;
            }
            if (user.Cipher != cipher)
            {
                return 2;
            }
            lock (this.sessions)
            {
                if (this.sessions.Any(s => s != session && !s.Closed && s.User == user))
                {
                    return 3;
                }
                session.User = user;
            }
            return 0;
        }

        private void OnLogin(Session session, Frame frame)
        {
            BinaryReader reader = frame.Reader();
            ushort status = this.CheckLogin(session, ReadText(reader, 64), ReadText(reader, 64));
            session.Send((ushort)MessageType.LoginResponse, frame.IdentifyCode, Body(w =>
            {
                w.Write(status);
                w.Write((ushort)(status == 0 ? session.User.Level : 0));
            }));
            if (status == 0)
            {
                SendCopyRight(session, frame);
            }
        }

        /// <summary>
        /// Cloud login: the reply's first byte carries the status (0 ok, 1 failed) in its low nibble
        /// and the server type in its high nibble.
        /// </summary>
        private void OnCldLogin(Session session, Frame frame)
        {
            BinaryReader reader = frame.Reader();
            reader.ReadBytes(4);
            string name = ReadText(reader, 32);
            string cipher = ReadText(reader, 32);
            byte status = (byte)(this.CheckLogin(session, name, cipher) == 0 ? 0 : 1);
            StandInUser user = status == 0 ? session.User : new StandInUser { Permissions = new int[0] };
            SendBig(session, frame, Body(w =>
            {
                w.Write((byte)(status | (this.Data.ServerType << 4)));
                w.Write((byte)0);
                w.Write(user.CompanyId);
                w.Write(this.Data.Farm.Id);
                w.Write((short)0);
                w.Write(user.Id);
                w.Write(frame.IdentifyCode);
                w.Write((int)(frame.IdentifyCode ^ (uint)user.Id * 7919));
                for (int i = 0; i < 16; i++)
                {
                    w.Write(i < user.Permissions.Length ? user.Permissions[i] : 0);
                }
                WriteText(w, user.Name, 32);
                w.Write(0);
            }));
        }
    }
}
