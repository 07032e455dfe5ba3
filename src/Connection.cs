/*
 * Keeps one TCP connection to a server and matches each reply to its request by an identifier.
 * AddToSend queues requests, and one thread-pool writer at a time drains that queue, recording
 * each request in sentRequests before writing its bytes. An asynchronous read chain waits for two
 * start bytes, then a two-byte length, then that many body bytes. Each whole frame goes to a
 * second queue, which one parser worker drains in order. ParseMessage completes, extends or keeps
 * waiting the matching WriteOperation and raises Report for pushed data, while any read or write
 * failure calls CleanUp, which releases every waiter with null and raises StateChanged.
 */
namespace Zaltetec.Monitoring.Client
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Threading;

    using Zaltetec.Monitoring.Log;
    using System.Configuration;
    using Timer = System.Threading.Timer;

    /// <summary>
    /// 连接类
    /// </summary>
    public class Connection : IDisposable
    {
        /// <summary>
        /// When the field is null or empty, the getter reads the "ServerIP" app setting and caches
        /// it. Assigning null or empty therefore makes the next read fall back to the setting, and
        /// ConnectServer relies on this when it is passed an empty server.
        /// </summary>
        public string Ip { get => string.IsNullOrEmpty(this.ipaddress) ? (this.ipaddress = System.Configuration.ConfigurationManager.AppSettings["ServerIP"]) : this.ipaddress; set => this.ipaddress = value; }

        private string ipaddress;
        /// <summary>
        /// client
        /// </summary>
        private TcpClient client;
        /// <summary>
        /// listen bytes
        /// </summary>
        private BinaryReader br;
        /// <summary>
        /// write bytes
        /// </summary>
        private BinaryWriter bw;

        /// <summary>
        /// if is existing
        /// </summary>
        private bool isExit = false;

        private int port = 0;

        /// <summary>
        /// 连接状态改变
        /// </summary>
        public event EventHandler<ConnectionStatesArgs> StateChanged;

        /// <summary>
        /// Guards isConnected only. StateChanged handlers run while this lock is held, so a handler
        /// on another thread that reads IsConnected waits until the handler returns. The same
        /// thread may read it again, since the lock is reentrant.
        /// </summary>
        private object StatusLock = new object();
        private bool isConnected = false;
        public bool IsConnected
        {
            get
            {
                lock (StatusLock)
                {
                    return isConnected;
                }
            }
            set
            {
                lock (StatusLock)
                {
                    // Only a real change raises the event, so setting false twice raises
                    // DisConnected once.
                    if (isConnected != value)
                    {
                        isConnected = value;

                        if (StateChanged != null)
                        {
                            StateChanged(this, new ConnectionStatesArgs(isConnected ? ConnectionState.Connected : ConnectionState.DisConnected));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 数据流
        /// </summary>
        private NetworkStream networkstream = null;

        /// <summary>
        /// 关闭sok
        /// </summary>
        public void CleanUp()
        {
            // Set before anything else so that the blocking ReceiveData loop stops on its next
            // pass, even when the connection is already marked down.
            this.isExit = true;
            // When not connected, nothing below runs, so a repeat call after teardown only sets
            // isExit again.
            if (this.IsConnected)
            {
                if (client != null)
                {
                    try
                    {
                        if (client.Connected)
                        {
                            // Closing the stream ends any pending BeginRead, whose callback then
                            // fails and calls CleanUp again; the IsConnected check above makes
                            // that second call do nothing.
                            client.GetStream().Close();
                        }


                    }
                    catch (System.InvalidOperationException e)
                    {
                        SingletonLogger.Instance.Info(e.Message);
                    }

                    client.Close();
                }

                lock (sentRequests)
                {
                    // Every request already on the wire is completed with a null response so its
                    // waiters are released instead of running to timeout. A copy is completed,
                    // since completion raises EndEvent, which removes from this same dictionary
                    // under the lock already held.
                    foreach (WriteOperation wo in sentRequests.Values.ToList())
                    {
                        wo.Complete(null);
                    }

                    sentRequests.Clear();
                }

                lock (sendingRequestsQueue)
                {
                    // Requests not yet written are completed with a null response too, then dropped.
                    foreach (WriteOperation wo in sendingRequestsQueue)
                    {
                        wo.Complete(null);
                    }

                    sendingRequestsQueue.Clear();
                }

                lock (this.readQueue)
                {
                    this.readQueue.Clear();
                }

                // Resets the partial-frame counters so that the read chain started by the next
                // ConnectServer begins from a clean state.
                receiveddata = 0;
                datacount = 0;

                // Cleared last, so DisConnected is raised only after queues and counters are empty.
                IsConnected = false;
            }
        }

        /// <summary>
        /// Tears down any earlier connection first, then connects and sets up the stream and its
        /// reader and writer. It returns false after logging if any of these steps throws, and
        /// returns true after starting the read chain.
        /// </summary>
        public bool ConnectServer(string server, int port)
        {
            try
            {

                CleanUp();

                this.Ip = server;
                this.port = port;
                this.client = new TcpClientWithTimeout(Ip, port, 5000).Connect();

                // Both buffers are 65536 * 16 = 1,048,576 bytes. NoDelay sends small requests at
                // once instead of holding them back for batching.
                this.client.ReceiveBufferSize = 65536 * 16;
                this.client.SendBufferSize = 65536 * 16;
                this.client.NoDelay = true;
                this.client.LingerState.Enabled = false;
                this.networkstream = this.client.GetStream();

                this.br = new BinaryReader(this.networkstream);
                this.bw = new BinaryWriter(this.networkstream);

                // Connected is raised here, before isExit is cleared and before the read chain
                // starts, so a handler may already queue requests.
                IsConnected = true;

                this.isExit = false;
            }
            catch (System.Exception e)
            {

                SingletonLogger.Instance.Fatal(e.Message);
                SingletonLogger.Instance.Debug(e.StackTrace);
                return false;
            }

            // Kept outside the try because BeginReadStartbytes catches its own failures and calls
            // CleanUp.
            this.BeginReadStartbytes();
            return true;
        }

        /// <summary>
        /// Returns null when not connected, so callers must check the result. The request must be a
        /// MessageBase: otherwise the as cast yields null and reading Header throws. The timeout is
        /// passed to WriteOperation unchanged.
        /// </summary>
        public WriteOperation AddToSend(IRequest request, int timeout = 15000)
        {
            if (!this.IsConnected)
            {
                return null;
            }

            MessageBase message = request as MessageBase;

            var wo = new WriteOperation(timeout, message.Header.IdentifyCode, request);
            // Completing the operation raises EndEvent, and Message_End then removes its
            // sentRequests entry.
            wo.EndEvent += new EventHandler(this.Message_End);

            lock (this.sendingRequestsQueue)
            {
                this.sendingRequestsQueue.AddLast(wo);
                // A writer is started only when the queue has just gone from empty to one item and
                // none is running. For example, three quick calls while a writer is busy only
                // lengthen the queue, and that writer sends all three in order.
                if (this.sendingRequestsQueue.Count == 1 && !this.writeThreadActive)
                {
                    ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.WriteQueuedMessages));
                }
            }

            return wo;
        }

        /// <summary>
        /// 是否有另外的线程在写入
        /// </summary>
        private bool writeThreadActive;

        /// <summary>
        /// Takes the first item under the queue lock and sends it outside the lock, then repeats.
        /// writeThreadActive is cleared under the same lock in which the queue is found empty, so
        /// AddToSend can never see the flag set with no writer left to drain.
        /// </summary>
        private void WriteQueuedMessages(object state)
        {
            WriteOperation wo = null;
            lock (this.sendingRequestsQueue)
            {
                if (this.sendingRequestsQueue.Count == 0)
                {
                    this.writeThreadActive = false;
                    return;
                }

                wo = this.sendingRequestsQueue.First.Value;
                this.sendingRequestsQueue.RemoveFirst();
                this.writeThreadActive = true;
            }

            while (wo != null)
            {
                try
                {
                    this.SendMessage(wo);
                }
                catch (System.Exception e)
                {
                    SingletonLogger.Instance.Fatal(e.Message);
                    SingletonLogger.Instance.Debug(e.StackTrace);
                    // An unexpected send failure tears down the whole connection and ends this
                    // writer, so the next request after a reconnect starts a new one.
                    lock (this.sendingRequestsQueue)
                    {
                        this.writeThreadActive = false;
                    }

                    this.CleanUp();
                    break;
                }

                lock (this.sendingRequestsQueue)
                {
                    if (this.sendingRequestsQueue.Count == 0)
                    {
                        this.writeThreadActive = false;
                        break;
                    }

                    wo = this.sendingRequestsQueue.First.Value;
                    this.sendingRequestsQueue.RemoveFirst();
                }
            }
        }

        /// <summary>
        /// Serializes the request through its own Write method into a memory buffer and returns the
        /// bytes, which SendMessage writes as one block.
        /// </summary>
        protected static byte[] MessageToByte(IRequest request)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);

            request.Write(writer);

            byte[] buf = ms.ToArray();

            return buf;
        }

        /// <summary>
        /// 发送请求
        /// </summary>
        /// <param name="wo"></param>
        private void SendMessage(WriteOperation wo)
        {
            // Serialization happens before registration, so a Write that throws leaves no
            // sentRequests entry behind.
            var messagebytes = MessageToByte(wo.MessageBody);
            // Registered before the bytes are written, so a reply that is parsed at once finds its
            // entry.
            lock (this.sentRequests)
            {
                MessageBase mb = wo.MessageBody as MessageBase;
                // Dictionary.Add throws when this IdentifyCode is already pending. That exception
                // reaches the writer's catch, which tears down the whole connection.
                this.sentRequests.Add(mb.Header.IdentifyCode, wo);
            }
            try
            {
                // socketlock serializes this write with the EndRead calls in the read callbacks.
                lock (this.socketlock)
                {
                    this.bw.Write(messagebytes);
                    this.bw.Flush();
                }
            }
            catch (System.Exception e)
            {
                SingletonLogger.Instance.Fatal(e.Message);
                SingletonLogger.Instance.Debug(e.StackTrace);
                // A failed write completes only this request with null, and its EndEvent removes
                // the entry. The connection is not torn down here.
                wo.Complete(null);
                return;
            }
        }

        /// <summary>
        /// 发送请求请求完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Message_End(object sender, EventArgs e)
        {
            // Removes by RequestId, which AddToSend took from the message's IdentifyCode, the same
            // key that SendMessage registered.
            var wo = sender as WriteOperation;
            lock (this.sentRequests)
            {
                this.sentRequests.Remove(wo.RequestId);
            }
        }

        /// <summary>
        /// 检测是否有收到新的数据头部 
        /// </summary>
        private void BeginReadStartbytes()
        {
            try
            {
                // When the stream can no longer read, no read is issued and no callback follows,
                // so no further frame is read.
                if (this.networkstream.CanRead)
                {
                    // A single BeginRead may return fewer than 2 bytes; the completion reads the
                    // missing one.
                    this.networkstream.BeginRead(this.startbytes, 0, 2, new AsyncCallback(this.ReadStartComplete), this.networkstream);
                }
            }
            catch
            {
                this.CleanUp();
            }
        }

        /// <summary>
        /// 检测是否有收到新的数据包
        /// </summary>
        private void BeginReadLength()
        {
            try
            {
                if (this.networkstream.CanRead)
                {
                    this.networkstream.BeginRead(this.lengthbytes, 0, 2, new AsyncCallback(this.ReadLengthComplete), this.networkstream);
                }
            }
            catch
            {
                this.CleanUp();
            }
        }

        /// <summary>
        /// 检测是否有收到新的数据正文
        /// </summary>
        /// <param name="count"></param>
        private void BeginReadData(int count)
        {
            try
            {
                if (this.networkstream.CanRead)
                {
                    // Reads into databytes at offset receiveddata, so partial reads append. For
                    // example, with a length of 300 and a first read of 120 bytes, the next call
                    // reads 180 bytes at offset 120.
                    this.networkstream.BeginRead(this.databytes, this.receiveddata, count, new AsyncCallback(this.ReadDataComplete), this.networkstream);
                }
            }
            catch
            {
                this.CleanUp();
            }
        }

        private object socketlock = new object();

        private void ReadStartComplete(IAsyncResult ar)
        {
            try
            {
                int read = 0;
                var networkStream = ((NetworkStream)ar.AsyncState);
                lock (socketlock)
                {
                    read = networkStream.EndRead(ar);
                }

                if (read == 1)
                {
                    // Blocking read of the missing second byte; if it returns 0, the check below
                    // treats the connection as closed.
                    read = networkStream.Read(this.startbytes, 1, 1);
                }

                if (read == 0)
                {
                    SingletonLogger.Instance.Info("服务器终止了连接。");
                    this.CleanUp();

                    return;
                }

                // A pair that is not 0x9E followed by 0xE9 is dropped whole and the next two bytes
                // are read.
                if (startbytes[0] != 0x9E || startbytes[1] != 0xE9)
                {
                    this.BeginReadStartbytes();
                    return;
                }

                this.BeginReadLength();
            }
            catch
            {
                this.CleanUp();
            }
        }

        /// <summary>
        /// 接收数据流
        /// </summary>
        /// <param name="ar"></param>
        private void ReadLengthComplete(IAsyncResult ar)

        {
            try
            {
                NetworkStream networkStream = (NetworkStream)ar.AsyncState;
                int read = 0;
                lock (socketlock)
                {
                    read = networkStream.EndRead(ar);
                }

                // Only one of the two length bytes came; the second is read before the length is
                // used.
                if (read == 1)
                {
                    // A 0 here also takes the closed-connection path below.
                    read = networkStream.Read(this.lengthbytes, 1, 1);
                }

                if (read == 0)
                {

                    SingletonLogger.Instance.Info("服务器终止了连接");
                    this.CleanUp();
                    return;
                }

                this.receiveddata = 0;
                // BitConverter uses machine byte order, so on a little-endian machine bytes 0x2C
                // 0x01 give 300. The length covers only the body; the whole frame is that many
                // bytes plus 4.
                this.datacount = BitConverter.ToUInt16(this.lengthbytes, 0);
                // A fresh array per frame, because StartParseMessage copies out of it and the
                // previous frame's array is dropped.
                this.databytes = new byte[this.datacount];
                this.BeginReadData(this.datacount);
            }
            catch
            {
                this.CleanUp();
            }
        }

        /// <summary>
        /// 读取数据报
        /// </summary>
        /// <param name="ar"></param>
        private void ReadDataComplete(IAsyncResult ar)

        {
            try
            {
                NetworkStream networkStream = (NetworkStream)ar.AsyncState;
                var read = 0;
                lock (socketlock)
                {
                    read = networkStream.EndRead(ar);
                }

                if (read == 0)
                {

                    SingletonLogger.Instance.Info("服务器终止了连接。");
                    this.CleanUp();
                    return;
                }

                this.receiveddata += read;

                // Once every body byte is in, the frame is handed on and the chain goes back to
                // waiting for start bytes; otherwise the rest of the body is requested.
                if (this.datacount <= this.receiveddata)
                {
                    // Parsed before databytes is reset, since StartParseMessage copies out of it.
                    this.StartParseMessage();
                    this.datacount = 0;
                    this.receiveddata = 0;
                    this.databytes = null;
                    this.BeginReadStartbytes();
                    return;
                }

                this.BeginReadData(this.datacount - this.receiveddata);
            }
            catch
            {
                this.CleanUp();
            }
        }

        private void StartParseMessage()
        {
            try
            {
                // Rebuilds the whole frame, with the start bytes at 0, the length at 2 and the
                // body from 4, so that ParseMessage can use frame offsets. A body shorter than 8
                // bytes makes the reads at offsets 6 and 8 throw, and the catch below tears down
                // the connection.
                var region = new byte[this.databytes.Length + 4];
                Array.Copy(this.startbytes, 0, region, 0, this.startbytes.Length);
                Array.Copy(this.lengthbytes, 0, region, this.startbytes.Length, 2);
                Array.Copy(this.databytes, 0, region, this.lengthbytes.Length + this.startbytes.Length, this.databytes.Length);

                var msgtype = BitConverter.ToUInt16(region, 6);//消息类型

                var uuid = BitConverter.ToUInt32(region, 8);//唯一编号

                lock (this.readQueue)
                {
                    this.readQueue.AddLast(region);
                    // Uses the same one-worker rule as the write queue, so frames are parsed one
                    // at a time in arrival order.
                    if (this.readQueue.Count == 1 && !this.readThreadActive)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(this.ParseQueuedMessages));
                    }
                }
            }
            catch (System.Exception e)
            {
                SingletonLogger.Instance.Fatal(e.Message);
                SingletonLogger.Instance.Debug(e.StackTrace);
                this.CleanUp();
            }
        }

        /// <summary>
        /// 在listen线程中抽取数据报
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        private byte[] ReadBytes(int count)
        {
            // Reads until count bytes have been taken from the stream. A zero-length read, or a
            // stream that can no longer read (len stays 0), throws so that the caller tears down
            // the connection.
            byte[] ret = new byte[count];

            while (count > 0)
            {
                int len = 0;
                if (this.networkstream.CanRead)
                {
                    len = this.br.Read(ret, 0, count);
                }

                if (len == 0)
                {
                    throw new Exception("connection is shoutdown by server");
                }

                count -= len;
            }

            return ret;

        }

        /// <summary>
        /// Two uppercase hex digits per byte with no separator, for example {0x9E, 0x01} gives
        /// "9E01".
        /// </summary>
        public static string ToString(byte[] bytes)
        {
            var hex = "";
            for (int i = 0; i < bytes.Length; i++)
            {
                hex += bytes[i].ToString("X2");
            }

            return hex;
        }
        /// <summary>
        /// Blocking receive loop built on ReadBytes: it scans two bytes at a time for the start
        /// pair, then reads the length and the body. It sleeps 300 ms before reading a body longer
        /// than 1000 bytes and logs such frames in hex. Any exception tears down the connection and
        /// ends the loop.
        /// </summary>
        private void ReceiveData()
        {
            while (!isExit)
            {
                try
                {
                    //寻找起始位置
                    byte[] HWBmMessageStart;
                    do
                    {
                        HWBmMessageStart = ReadBytes(2);//开头
                    }while (HWBmMessageStart[0] != 0x9E || HWBmMessageStart[1] != 0xE9);
                    //长度
                    byte[] msgLengthbytes = ReadBytes(2);
                    ushort msgLength = BitConverter.ToUInt16(msgLengthbytes, 0);

                    //缓冲部分
                    if (msgLength > 1000)
                    {
                        Thread.Sleep(300);
                    }

                    byte[] msgbytes = ReadBytes(msgLength);//消息体

                    //一个完整的包，开头，长度，数据体
                    byte[] message = new byte[msgbytes.Length + 4];

                    Array.Copy(HWBmMessageStart, 0, message, 0, HWBmMessageStart.Length);
                    Array.Copy(msgLengthbytes, 0, message, HWBmMessageStart.Length, msgLengthbytes.Length);
                    Array.Copy(msgbytes, 0, message, msgLengthbytes.Length + HWBmMessageStart.Length, msgbytes.Length);
                    //类型
                    ushort msgtype = BitConverter.ToUInt16(message, 6);
                    //唯一标识
                    uint uuid = BitConverter.ToUInt32(message, 8);

                    if (msgLength > 1000)
                    {
                        SingletonLogger.Instance.Debug(ToString(message));
                    }

                    var info = string.Format("Received Message Type: {0},Length = {1}", msgtype, msgLength);
                    SingletonLogger.Instance.Info(info);
                    lock (readQueue)
                    {
                        readQueue.AddLast(message);
                        if (readQueue.Count == 1 && !readThreadActive)
                        {
                            ThreadPool.QueueUserWorkItem(new WaitCallback(ParseQueuedMessages));
                        }
                    }
                }
                catch (Exception e)
                {
                    SingletonLogger.Instance.Fatal(e.Message);
                    SingletonLogger.Instance.Debug(e.StackTrace);
                    this.CleanUp();
                    break;
                }
            }
        }

        
        /// <summary>
        /// Holds whole frames, including the start and length bytes, waiting for the parser worker.
        /// It is locked by both producers and by GetNextMessage.
        /// </summary>
        private LinkedList<byte[]> readQueue = new LinkedList<byte[]>();

        /// <summary>
        /// 处理回复报文
        /// </summary>
        /// <param name="messageChunk"></param>
        private IResponse ParseMessage(byte[] messageChunk)
        {
            // Offsets are into the whole frame, so the type is body bytes 2–3 and the identifier
            // is body bytes 4–7.
            ushort msgtype = BitConverter.ToUInt16(messageChunk, 6);
            uint uuid = BitConverter.ToUInt32(messageChunk, 8);

            // Request-type codes that come back from the server only extend the wait of the
            // matching pending request. They produce no response object and complete nothing.
            switch ((MessageType)msgtype)
            {
                case MessageType.EventReq:
                case MessageType.WaveListReq:
                case MessageType.WaveDataReq:
                case MessageType.GetServerFileConfReq:
                case MessageType.HistDataDayReq:
                case MessageType.HistDataMonthReq:
                case MessageType.HistDataYearReq:
                case MessageType.FaultStatisticReq:
                case MessageType.CldMaintainListReq:
                case MessageType.CldMaintainDataReq:
                case MessageType.CldMaintainEventLogReq:
                case MessageType.CldMaintainWaveListReq:
                case MessageType.CldMaintainWaveDataReq:
                case MessageType.CldMaintainAppendixListReq:
                case MessageType.CldMaintainAppendixDataReq:
                    lock (this.sentRequests)
                    {
                        if (this.sentRequests.ContainsKey(uuid))
                        {
                            this.sentRequests[uuid].ContinuWait();
                        }
                    }

                    return null;
            }

            // An unknown type returns null and leaves any matching request pending.
            IResponse message = MessageFactory.CreateMessage(msgtype);
            if (message == null)
            {
                return null;
            }

            // The reader starts at frame offset 0, so each message's Read consumes the start and
            // length bytes itself. A deserialization error is logged and the request stays
            // pending.
            using (MemoryStream ms = new MemoryStream(messageChunk))
            using (BinaryReader reader = new BinaryReader(ms))
            {
                try
                {
                    message.Read(reader);//反序列化
                }
                catch (Exception e)
                {
                    SingletonLogger.Instance.Error(e.Message);
                    return null;
                }
            }

            //数据上报的不算，收到之后直接抛出去
            if (msgtype == (ushort)MessageType.WFRealData || msgtype == (ushort)MessageType.InvComSts
                || msgtype == (ushort)MessageType.CopyRightInfoReport || msgtype == (ushort)MessageType.ConfigChanged)
            {
                // Report handlers run on the parser worker before any waiting request is
                // completed, and frames queued behind this one wait for them.
                if (this.Report != null)
                {
                    this.Report(this, new ReportArgs(message as MessageBase));
                }

                // A type 19 frame also answers the InvComstsRequest (type 19) that waits under its
                // IdentifyCode, so EnableInvReport(InvComstsRequest) gets the first report.
                lock (this.sentRequests)
                {
                    WriteOperation wo;
                    if (this.sentRequests.TryGetValue(uuid, out wo) && (wo.MessageBody as MessageBase).Header.MsgType == msgtype)
                    {
                        this.sentRequests.Remove(uuid);
                        wo.Complete(message);
                    }
                }
            }
            else
            {
                lock (this.sentRequests)
                {
                    if (this.sentRequests.ContainsKey(uuid))
                    {
                        var wo = this.sentRequests[uuid];

                        // Ordinary replies finish their request at once. BigDataMessage frames are
                        // added to the operation one by one: each frame either extends the wait
                        // or, once IsTransfercomplete holds, removes and completes it.
                        if (msgtype != (ushort)MessageType.BigDataMessage)
                        {
                            this.sentRequests.Remove(uuid);
                            wo.Complete(message);//包发送完毕，触发服务器发完事件
                        }
                        else
                        {
                            wo.AddMessage(message as MessageBase);
                            if (wo.IsTransfercomplete)
                            {
                                this.sentRequests.Remove(uuid);
                                wo.Complete();
                            }
                            else
                            {
                                wo.ContinuWait();
                            }
                        }
                    }
                }
            }

            // ParseQueuedMessages ignores this value; results reach callers only through
            // WriteOperation and Report.
            return message;
        }

        /// <summary>
        /// 队列中是否有消息
        /// </summary>
        private bool readThreadActive;
        /// <summary>
        /// 解析队列中消息
        /// </summary>
        /// <param name="state"></param>
        private void ParseQueuedMessages(object state)
        {
            // Drains readQueue one frame at a time on a pool thread until GetNextMessage reports
            // the queue empty.
            byte[] messageChunk;
            bool got = this.GetNextMessage(out messageChunk);
            if (!got)
            {
                return;
            }

            while (messageChunk != null)
            {
                this.ParseMessage(messageChunk);
                got = this.GetNextMessage(out messageChunk);
                if (!got)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// On an empty queue it clears readThreadActive and returns false, which lets
        /// StartParseMessage start a new worker. A null entry also clears the flag and stops the
        /// worker. The empty array only satisfies the out parameter.
        /// </summary>
        private bool GetNextMessage(out byte[] messageChunk)
        {
            lock (this.readQueue)
            {
                if (this.readQueue.Count == 0)
                {
                    messageChunk = new byte[0];
                    this.readThreadActive = false;
                    return false;
                }

                messageChunk = this.readQueue.First.Value;
                this.readQueue.RemoveFirst();
                if (messageChunk != null)
                {
                    this.readThreadActive = true;
                    return true;
                }

                this.readThreadActive = false;
            }

            return false;
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Runs CleanUp only when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.CleanUp();
            }
        }

        /// <summary>
        /// 键值对，key是唯一标识，value是writeoperation
        /// </summary>
        private Dictionary<uint, WriteOperation> sentRequests = new Dictionary<uint, WriteOperation>();

        /// <summary>
        /// 存储传输中的消息
        /// </summary>
        private LinkedList<WriteOperation> sendingRequestsQueue = new LinkedList<WriteOperation>();

        /// <summary>
        /// 数据头部
        /// </summary>
        private byte[] startbytes = new byte[2];
        /// <summary>
        /// 数据长度
        /// </summary>
        private byte[] lengthbytes = new byte[2];

        /// <summary>
        /// 已经收到数据
        /// </summary>
        private int receiveddata = 0;

        /// <summary>
        /// 需要接收到的数据
        /// </summary>
        private int datacount = 0;

        /// <summary>
        /// report data
        /// </summary>
        public event EventHandler<ReportArgs> Report;

        /// <summary>
        /// 存储数据，等待处理
        /// </summary>
        private byte[] databytes;
    }
}
