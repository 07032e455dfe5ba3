/*
 * Keeps one client link to the monitoring server and drives its life. Each open method closes any
 * current link, connects with up to three tries and usually runs a version handshake; Open alone
 * also logs in and, on ports 60502 and 60503, starts a heartbeat. Typed requests all go through
 * SendMessage, which queues them on the current Connection and returns the reply object. Close
 * releases the Connection and the timer and flips IsOpen, which raises StateChanged, and a
 * disconnect reported by the Connection also calls Close. Login identity and server details
 * learned while opening are kept in public properties.
 */
using Zaltetec.Monitoring.Utility;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text;
using System.Threading;

namespace Zaltetec.Monitoring.Client
{
    public class TcpChannel : IDisposable
    {

        /// <summary>
        /// Heartbeat timer, created only by StartKeepAliveTimer and cleared by Close, always under
        /// SyncRoot; OnKeepAlive treats null as stopped.
        /// </summary>
        private Timer keepAliveTimer;

        /// <summary>
        /// Replaced by a new instance in OpenRegister, OpenQuick and Open with realtime false; Open
        /// with realtime true keeps whichever instance is current.
        /// </summary>
        private Connection connection = new Connection();

        private object SyncRoot = new object();
        private int port = 0;
        /// <summary>
        /// Placeholder kept until a handshake on a port other than 60504, 60505 or 60507 fills it
        /// through GetVersionString.
        /// </summary>
        public string ServerVersion = "---.---.---.---";

        private bool isOpen;
        private string serverIP;
        /// <summary>
        /// Falls back to the ServerIP entry of the application settings when no address is set; a
        /// missing entry leaves it null, and it is looked up again on the next read.
        /// </summary>
        public string ServerIP
        {
            get
            {
                if (String.IsNullOrEmpty(serverIP))
                {
                    serverIP = ConfigurationManager.AppSettings.Get("ServerIP");
                }
                return this.serverIP;
            }
            set
            {
                this.serverIP = value;
            }
        }
        public event EventHandler<ConnectionStatesArgs> StateChanged;

        /// <summary>
        /// The setter raises StateChanged only when the value really changes, so the repeated
        /// assignments of true while opening raise a single Connected event.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return this.isOpen;
            }
            set
            {
                if (this.isOpen != value)
                {
                    this.isOpen = value;
                    if (StateChanged != null)
                    {
                        StateChanged(this,
                            new ConnectionStatesArgs(this.isOpen ? ConnectionState.Connected : ConnectionState.DisConnected));
                    }
                }
            }
        }

        /// <summary>
        /// The port is used by Open and OpenQuick and decides which login and heartbeat path Open
        /// takes; the first Connection's disconnect is wired to Close here.
        /// </summary>
        public TcpChannel(int port)
        {
            connection.StateChanged += new EventHandler<ConnectionStatesArgs>(Connection_StateChanged);
            this.port = port;
        }
        /// <summary>
        /// Mirrors a disconnect of the underlying link into the channel, so that IsOpen and
        /// StateChanged follow it.
        /// </summary>
        void Connection_StateChanged(object sender, ConnectionStatesArgs e)
        {
            if (e.State == ConnectionState.DisConnected)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Kept here as well, so a Connection created by a later open takes the subscribers over.
        /// </summary>
        private EventHandler<ReportArgs> report;
        public event EventHandler<ReportArgs> Report
        {
            add
            {
                this.report += value;
                this.connection.Report += value;
            }
            remove
            {
                this.report -= value;
                this.connection.Report -= value;
            }
        }
        private int copyrightstatus = -1;//动态库状态
        private object copyrightlock = new object();//添加线程锁
        public int Copyrightstatus//确保访问该属性是在原子操作、顺序的情况下回
        {
            get
            {
                lock (this.copyrightlock)
                {
                    return copyrightstatus;
                }
            }
            set
            {
                lock (this.copyrightlock)
                {
                    copyrightstatus = value;
                }
            }
        }
        /// <summary>
        /// Registration open: it always dials and tests port 60507, whatever port the channel was
        /// built with, and does no login or heartbeat.
        /// </summary>
        public bool OpenRegister(out ConnectError error, string serverip)
        {
            try
            {
                error = ConnectError.NoError;
                this.Close();
                this.connection = new Connection();
                this.connection.StateChanged += new EventHandler<ConnectionStatesArgs>(Connection_StateChanged);
                this.connection.Report += this.report;

                // Up to three ConnectServer attempts with no pause; i counts the tries and the
                // third failure returns FailtoConnect. Example: fail, fail, succeed leaves the
                // loop at i = 3 without returning.
                for (int i = 1; !this.connection.ConnectServer(serverip, 60507); i++)
                {
                    if (i >= 3)
                    {
                        Log.SingletonLogger.Instance.Fatal("无法建立连接。");
                        error = ConnectError.FailtoConnect;
                        return false;
                    }
                }

                // IsOpen must be true before the handshake, because SendMessage returns null on a
                // closed channel and Close does nothing unless the channel is open.
                this.IsOpen = true;
                int sr = this.TestConnection(60507);
                // Only a -2 from this first handshake maps to ErrorProtocolVer; the loop below
                // sends the handshake again even after a success, and any negative result there,
                // -2 included, ends in FailtoInit after two tries 100 ms apart.
                if (sr == -2)
                {
                    Log.SingletonLogger.Instance.Fatal("错误的协议版本。");
                    this.Close();
                    error = ConnectError.ErrorProtocolVer;
                    return false;
                }
                for (int i = 2; this.TestConnection(60507) < 0; i++)
                {
                    if (i >= 3)
                    {
                        Log.SingletonLogger.Instance.Fatal("无法建立测试连接。");

                        this.Close();
                        error = ConnectError.FailtoInit;
                        return false;
                    }
                    Thread.Sleep(100);
                }
                this.IsOpen = true;
            }
            catch (Exception e)
            {
                this.Close();
                error = ConnectError.FailtoConnect;
                Log.SingletonLogger.Instance.Fatal(e.Message);
                Log.SingletonLogger.Instance.Debug(e.StackTrace);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens on the channel's port without logging in; with usermanage true the handshake is
        /// skipped as well, and the link stays open right after connecting.
        /// </summary>
        public bool OpenQuick(out ConnectError error,String serverip = "",bool usermanage = false)
        {
            try
            {
                error = ConnectError.NoError;
                this.Close();
                this.connection = new Connection();
                this.connection.StateChanged += new EventHandler<ConnectionStatesArgs>(Connection_StateChanged);
                this.connection.Report += this.report;
                // Reads the field, not the ServerIP property, so a stored address overrides the
                // argument but the settings fallback is not used.
                if (!String.IsNullOrEmpty(serverIP))
                    serverip = serverIP;
                for (int i = 1; !this.connection.ConnectServer(serverip, port); i++)
                {
                    if (i >= 3)
                    {
                        Log.SingletonLogger.Instance.Fatal("无法建立连接。");
                        error = ConnectError.FailtoConnect;
                        return false;
                    }
                }
                this.IsOpen = true;
                if (!usermanage)
                {
                    int sr = this.TestConnection(port);
                    if (sr == -2)
                    {
                        Log.SingletonLogger.Instance.Fatal("错误的协议版本。");
                        this.Close();
                        error = ConnectError.ErrorProtocolVer;
                        return false;
                    }
                    for (int i = 2; this.TestConnection(port) < 0; i++)
                    {
                        if (i >= 3)
                        {
                            Log.SingletonLogger.Instance.Fatal("无法建立测试连接。");
                            this.Close();
                            error = ConnectError.FailtoInit;
                            return false;
                        }
                        Thread.Sleep(100);
                    }
                    this.IsOpen = true;
                }

            }
            catch (Exception e)
            {
                this.Close();
                error = ConnectError.FailtoConnect;
                Log.SingletonLogger.Instance.Fatal(e.Message);
                Log.SingletonLogger.Instance.Debug(e.StackTrace);
                return false;
            }
            return true;
        }

        private bool isthisrealtime = false;
        /// <summary>
        /// The port alone decides which login runs and whether the heartbeat starts.
        /// </summary>
        public bool Open(out ConnectError error, bool realtime = true)
        {
            // With realtime true the existing Connection object is reused; a new one takes over
            // the channel's Report subscribers.
            isthisrealtime = realtime;
            try
            {
                error = ConnectError.NoError;
                this.Close();
                if (!realtime)
                {
                    this.connection = new Connection();
                    this.connection.StateChanged += new EventHandler<ConnectionStatesArgs>(Connection_StateChanged);
                    this.connection.Report += this.report;
                }

                // Uses the ServerIP property, so the settings fallback applies; three tries as in
                // the other open methods.
                for (int i = 1; !this.connection.ConnectServer(ServerIP, port); i++)
                {
                    if (i >= 3)
                    {
                        Log.SingletonLogger.Instance.Fatal("无法建立连接。");
                        error = ConnectError.FailtoConnect;
                        return false;
                    }
                }
                if (!realtime)
                    this.connection.Report += new EventHandler<ReportArgs>(connection_Report);
                this.IsOpen = true;

                // Three handshake tries with 100 ms pauses between them; unlike the other open
                // methods, a -2 is not singled out and also ends in FailtoInit.
                for (int i = 1; this.TestConnection(port) < 0; i++)
                {
                    if (i >= 3)
                    {
                        Log.SingletonLogger.Instance.Fatal("无法建立测试连接。");

                        this.Close();
                        error = ConnectError.FailtoInit;
                        return false;
                    }
                    Thread.Sleep(100);
                }
                // Login returns -1 when no reply arrives and otherwise the server's RetStatus; 0
                // and any code not listed below fall through as success.
                if ((port == 60502) || (port == 60503))
                {
                    switch (this.Login())
                    {
                        case -1:
                            Log.SingletonLogger.Instance.Fatal("登录超时。");
                            error = ConnectError.FailtoLogin;
                            this.Close();
                            return false;

                        case 2:
                            Log.SingletonLogger.Instance.Fatal("错误的密码。");
                            error = ConnectError.ErrorUsePSW;
                            this.Close();
                            return false;

                        case 1:
                            Log.SingletonLogger.Instance.Fatal("错误的用户名。");
                            error = ConnectError.ErrorUseName;
                            this.Close();
                            return false;
                        case 3:
                            Log.SingletonLogger.Instance.Fatal("用户已经登录。");
                            error = ConnectError.AlreadyLogin;
                            this.Close();
                            return false;
                    }
                }
                else
                {
                    //监控查询版
                    switch (this.CldLogin())
                    {
                        // CldLogin fails the open only on -1 (no reply) or 1; every other status
                        // is accepted.
                        case -1:
                            Log.SingletonLogger.Instance.Fatal("登录超时。");
                            error = ConnectError.FailtoLogin;
                            this.Close();
                            return false;

                        case 1:
                            Log.SingletonLogger.Instance.Fatal("登录验证失败。");
                            error = ConnectError.FailtoLogin;
                            this.Close();
                            return false;
                    }
                }

                // The heartbeat runs only on the login ports; with realtime false the windfield
                // data report is also switched on, and Open waits for its reply.
                if ((port == 60502) || (port == 60503))
                {
                    this.StartKeepAliveTimer();
                    if (!realtime)
                        this.EnableWfDataReport();

                }

                this.IsOpen = true;
            }
            catch (Exception e)
            {
                this.Close();
                error = ConnectError.FailtoConnect;
                Log.SingletonLogger.Instance.Fatal(e.Message);
                Log.SingletonLogger.Instance.Debug(e.StackTrace);
                return false;
            }
            return true;
        }

        void connection_Report(object sender, ReportArgs e)
        {
            if (e.Message.Header.MsgType == (ushort)MessageType.CopyRightInfoReport)
            {
                this.Copyrightstatus = ((CopyRightInfoReport)e.Message).Status;
            }
        }

        /// <summary>
        /// Does nothing unless the channel is open. Errors during teardown are only logged, and
        /// IsOpen is set false anyway, which raises StateChanged with DisConnected; the heartbeat
        /// count is zeroed so a later open starts clean.
        /// </summary>
        public void Close()
        {
            if (isOpen)
            {
                try
                {
                    this.connection.CleanUp();

                    this.Copyrightstatus = -1;

                    lock (this.SyncRoot)
                    {
                        if (this.keepAliveTimer != null)
                        {
                            this.keepAliveTimer.Dispose();
                            this.keepAliveTimer = null;
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.SingletonLogger.Instance.Fatal(e.Message);
                    Log.SingletonLogger.Instance.Debug(e.StackTrace);
                }

                this.IsOpen = false;
                heartbeatfailcount = 0;
            }
        }

        /// <summary>
        /// Milliseconds between heartbeats, used both as the timer's first delay and as its period.
        /// </summary>
        private int keepAliveInterval = 2000;
        private void StartKeepAliveTimer()
        {
            lock (this.SyncRoot)
            {
                if (this.keepAliveTimer != null)
                {
                    this.keepAliveTimer.Dispose();
                    this.keepAliveTimer = null;
                }

                this.keepAliveTimer = new Timer(OnKeepAlive, null,
                keepAliveInterval, keepAliveInterval);
            }
            // Sends the first heartbeat at once on the caller's thread, so Open does not return
            // until that heartbeat has completed.
            OnKeepAlive(null);
        }

        //心跳连续出错2次就断链了。
        private int heartbeatfailcount = 0;

        /// <summary>
        /// Timer callback. It returns if the timer was disposed or the channel is closed, and it
        /// parks the timer with Change(-1, -1) while it waits for the reply, so a slow reply cannot
        /// overlap the next tick. Example: one missed reply makes the count 1 and re-arms the
        /// timer; a second miss in a row reaches 2 and closes the channel; any reply in between
        /// resets the count to 0.
        /// </summary>
        private void OnKeepAlive(object state)
        {
            lock (this.SyncRoot)
            {
                if (this.keepAliveTimer == null)
                {
                    return;
                }
            }
            if (!this.IsOpen)
            {
                return;
            }
            lock (this.SyncRoot)
            {
                if (this.keepAliveTimer != null)
                {
                    this.keepAliveTimer.Change(-1, -1);
                }
            }

            HeartBeat message = new HeartBeat();
            WriteOperation wo = this.connection.AddToSend(message, 15000);
            // An operation that was not queued and a null reply both count as a missed heartbeat.
            if ((wo == null) || (wo.End() == null))
            {
                this.heartbeatfailcount++;
                if (this.heartbeatfailcount >= 2)
                {
                    Log.SingletonLogger.Instance.Info("2次心跳无应答，自己断掉了。");
                    this.Close();
                    this.IsOpen = false;
                }
                else
                {
                    lock (this.SyncRoot)
                    {
                        if (this.keepAliveTimer != null)
                        {
                            this.keepAliveTimer.Change(keepAliveInterval, keepAliveInterval);
                        }
                    }
                }
            }
            else
            {
                this.heartbeatfailcount = 0;
                lock (this.SyncRoot)
                {
                    if (this.keepAliveTimer != null)
                    {
                        this.keepAliveTimer.Change(keepAliveInterval, keepAliveInterval);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the windfield data request and, if it was queued, waits for its reply, which is
        /// then discarded.
        /// </summary>
        public void EnableWfDataReport()
        {
            WriteOperation wo = this.connection.AddToSend(new WindfieldDataMessage(), 15000);

            wo?.End();
        }

        /// <summary>
        /// Queues the request without waiting for or reading the reply.
        /// </summary>
        public void EnableInvReport()
        {
            this.connection.AddToSend(new InvComstsRequest(), 15000);
        }
        /// <summary>
        /// Same request as the parameterless form, but returns the reply, or null in the cases
        /// listed at SendMessage.
        /// </summary>
        public WindfieldDataMessage EnableWfDataReport(WindfieldDataMessage message)
        {
            return this.SendMessage<WindfieldDataMessage>(message);
        }
        public InvComstsResponse EnableInvReport(InvComstsRequest message)
        {
            return this.SendMessage<InvComstsResponse>(message);
        }

        public LoginResponse Login(LoginRequest request)
        {
            return this.SendMessage<LoginResponse>(request);
        }

        public InitialConnectMessage InitialConnect(InitialConnectMessage request)
        {
            return this.SendMessage<InitialConnectMessage>(request);
        }

        public EventRecordDataResponse  GetEventRecord(EventRecordDataRequest request)
        {
            return this.SendMessage<EventRecordDataResponse>(request);
        }

        
        public FileListResponse GetFileList(FileListRequest request)
        {
            return this.SendMessage<FileListResponse>(request);
        }

        public HistDataDayResponse GetHistDayData(HistDataDayRequest request)
        {
            return this.SendMessage<HistDataDayResponse>(request);
        }

        public HistDataMonthResponse GetHisMonthData(HistDataMonthRequest request)
        {
            return this.SendMessage<HistDataMonthResponse>(request);
        }

        public HistDataYearResponse GetHisYearData(HistDataYearRequest request)
        {
            return this.SendMessage<HistDataYearResponse>(request);
        }

        public HistDataYearResponse GetHistYearData(HistDataYearRequest request)
        {
            return this.SendMessage<HistDataYearResponse>(request);
        }

        public FileDataResponse GetFileData(FileDataRequest request)
        {
            return this.SendMessage<FileDataResponse>(request);
        }

        public GetServerFileConfResponse GetServerConfigFile(GetServerFileConfRequest request)
        {
            return this.SendMessage<GetServerFileConfResponse>(request);
        }
        
        /// <summary>
        /// 得到版本号字符串
        /// </summary>
        /// <param name="version"></param>
        /// <param name="svnver"></param>
        /// <returns></returns>
        private static string GetVersionString(UInt32 version, UInt32 svnver)
        {
            // version packs three fields: bits 20 and up, bits 10 to 19, and bits 0 to 9. Example:
            // version 1050627 = (1<<20) + (2<<10) + 3 with svnver 42 gives "001.002.003.00042";
            // values above 999 print more than three digits.
            UInt32 Ver1 = (version >> 20);
            UInt32 Ver2 = ((version >> 10) & 0x3FF);
            UInt32 Ver3 = (version & 0x3FF);
            return string.Format("{0:D3}.{1:D3}.{2:D3}.{3:D5}", Ver1, Ver2, Ver3, svnver);
        }
               
        /// <summary>
        /// Returns 0 on success, -1 when there is no reply, and -2 when the protocol version
        /// differs. The port is the one connected to: query ports 60504, 60505 and 60507 expect
        /// version 1, and the others expect version 3.
        /// </summary>
        private int TestConnection(int port)
        {
             InitialConnectMessage message;
             // The parameter, not the port field, picks the branch, so OpenRegister can test port
             // 60507 on any channel.
             if ((port == 60504) || (port == 60505) || (port == 60507)) 
             {
                 //监控查询版
                 message = new InitialConnectMessage();
                 message.ProtocalVer = 1;
                 InitialConnectMessage response = this.InitialConnect(message);
                 if (response == null)
                 {
                     return -1;
                 }
                 if(response.ProtocalVer != 1)
                 {
                     return -2;
                 }
             } 
             else 
             {
                 // The request keeps its default protocol version here, and only this branch
                 // stores ServerVersion and IsInternalServer from the reply.
                 message = new InitialConnectMessage();
                 InitialConnectMessage response = this.InitialConnect(message);
                 if (response == null)
                 {
                     return -1;
                 }
                 if (response.ProtocalVer != InitialConnectMessage.LocalProtocolVer)
                 {
                     return -2;
                 }
                 ServerVersion = GetVersionString(response.ServerSoftWareVer, response.ServerSoftWareSvnVer);
                 IsInternalServer = response.ServerType == (UInt16)ServerType.INTERNAL;
             }
            return 0;
        }

        /// <summary>
        /// Set from the handshake reply on ports other than 60504, 60505 and 60507.
        /// </summary>
        public bool IsInternalServer { get; set; }
        /// <summary>
        /// UsrName, Pwd and, for the query login, CellPhoneNumber are read by the login methods
        /// during Open, so they must be set before opening.
        /// </summary>
        public string UsrName { get; set; }
        public string Pwd { get; set; }
        public string CellPhoneNumber { get; set; }
        /// <summary>
        /// UserLevel, UserID, CompanyID, QuicklyConfirminfo and UserPermission are filled in from
        /// the login replies.
        /// </summary>
        public int UserLevel { get; set; }
        public byte UserGrpLevel { get; set; }
        public int UserID { get; set; }
        public Int16 CompanyID { get; set; }
        public QUICKLYCONFIRM_INFO QuicklyConfirminfo { get; set; }
        public int[] UserPermission { get; set; }
        /// <summary>
        /// User login for ports 60502 and 60503: it sends UsrName and the encrypted Pwd, and it
        /// copies UserLevel from any reply, a rejected one included.
        /// </summary>
        private int Login()
        {
            LoginRequest request = new LoginRequest();
            request.UserName = UsrName;
            request.Password = EncryptUtil.Encrypt(Pwd);//传密文

            LoginResponse response = this.Login(request);
            if (response == null)
            {
                return -1;
            }

            this.UserLevel = response.UserLevel;

            return response.RetStatus;
        }
        /// <summary>
        /// Query login: the encrypted password string is sent as UTF-8 bytes, a null phone number
        /// as an empty string and the MAC address as empty; user ID, company, identity block and
        /// permissions are copied from any reply before its status is returned.
        /// </summary>
        private int CldLogin()
        {
            SELTEDOR_LOGIN_USER_INFO_REQUEST request = new SELTEDOR_LOGIN_USER_INFO_REQUEST();
            request.PhoneRegisterID = UsrName;
            request.Password = Encoding.UTF8.GetBytes(EncryptUtil.Encrypt(Pwd));
            request.CellPhoneNumber = CellPhoneNumber ?? "";
            request.MacAddr = "";
            SELTEDOR_LOGIN_USER_INFO_RESPONSE response = this.SendMessage<SELTEDOR_LOGIN_USER_INFO_RESPONSE>(request);
            if (response == null)
            {
                return -1;
            }
            this.UserID = response.UserID;
            this.CompanyID = response.CompanyID;
            this.QuicklyConfirminfo = response.QuicklyConfirminfo;
            this.UserPermission = response.UserPermission;
            return response.RetStatus;
        }
        /// <summary>
        /// Returns null when the channel is closed or no reply of the expected type arrives;
        /// otherwise it returns the server's version for the given file type.
        /// </summary>
        public uint? GetCfgVersion(int type)
        {
            GetServerConfigRequest request = new GetServerConfigRequest();
            request.FileType = type;
            GetServerConfigResponse response = this.SendMessage<GetServerConfigResponse>(request);
            if (response == null)
            {
                return null;
            }
            return response.VerSion;
        }

        /// <summary>
        /// Returns null in the same cases as GetCfgVersion; otherwise it returns the reply's data
        /// list.
        /// </summary>
        public List<Int32> GetPowerChart(byte Id)
        {
            GetPowerTrendChartRequest request = new GetPowerTrendChartRequest();
            request.ConvID = Id;
            GetPowerTrendChartResponse response = this.SendMessage<GetPowerTrendChartResponse>(request);
            if (response == null)
            {
                return null;
            }
            return response.DataBuff;
        }

        public GetUserInfoResponse GetUserInfo(GetUserInfoRequest req)
        {
            return this.SendMessage<GetUserInfoResponse>(req);
        }

        public SetUserInfoResponse SetUserInfo(SetUserInfoRequest req)
        {
            return this.SendMessage<SetUserInfoResponse>(req);
        }
        public GetAdapterCfgResponse GetAdaptorCfg(GetAdapterCfgRequest req)
        {
            return this.SendMessage<GetAdapterCfgResponse>(req);
        }
        public SetAdapterCfgResponse SetAdaptorCfg(SetAdapterCfgRequest req)
        {
            return this.SendMessage<SetAdapterCfgResponse>(req);
        }

        /// <summary>
        /// Every request goes through here. It returns null when the channel is closed, when
        /// AddToSend gives no operation, when End yields nothing, or when the reply is not a T, so
        /// callers cannot tell these cases apart.
        /// </summary>
        public T SendMessage<T>(IRequest request) where T : class
        {
            if (!IsOpen)
            {
                return null;
            }
            WriteOperation wo = this.connection.AddToSend(request, 15000);
            return wo?.End() as T;
        }

        #region IDisposable 成员

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Disposing only closes the channel.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Close();
            }
        }
        #endregion
    }
}
