/*
 * Runs a UDP endpoint on one local port as a WinForms user control. Start binds a UdpClient and
 * arms an asynchronous receive whose callback feeds each datagram to that sender's
 * UdpStreamFramer. A background thread drains per-endpoint byte queues filled by Set and sends
 * each item wrapped in the configured header and tail bytes. Callers read framed packages with
 * Get, usually after OnDataComing, naming the endpoint by its "IP:PORT" text. The receive
 * callback, the send thread and the UI thread share recvFramers, sendQueues and activeEndPoints
 * under locks on those objects, and control updates are posted with BeginInvoke once the handle
 * exists. Settings load from and save to INI or XML files, and Stop and Dispose cancel the send
 * thread and wait for it before closing the socket.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using OBDAFEN.PubVarFuncs;
using Nini.Config;
using System.Reflection;
using System.Diagnostics;
using System.Xml;
using Udp;
using DatagramFraming;
using StringTables;

namespace OBDAFEN.TcpIp
{
    [ProvideToolboxControl("OBDAFEN Controls", false)]
    public partial class vmUdpServer : UserControl
    {
        #region events process
        /// <summary>
        /// Raised from the receive callback's thread, not the UI thread, once per received
        /// datagram, with the sender's "IP:PORT" text. RaiseDataComing raises it as well. Handlers
        /// that touch controls must marshal to the UI thread themselves.
        /// </summary>
        public event vmUdpServerEventHandler<DataComingEventArgs> OnDataComing;

        /// <summary>
        /// The sender is typed as the control itself, so handlers can call Get on it directly
        /// without a cast.
        /// </summary>
        public delegate void vmUdpServerEventHandler<TEventArgs>(vmUdpServer sender, TEventArgs e) where TEventArgs : EventArgs;
        #endregion
        #region consructor

        /// <summary>
        /// Holds the last error text. Assign it only through the ErrMsg property, which also passes
        /// the text to LogMsg.
        /// </summary>
        string errMsg;
        UdpClient udpClient;
        /// <summary>
        /// Holds one framer per remote endpoint, keyed by IPEndPoint value equality. The receive
        /// callback creates an entry on the first datagram from a sender, and Start(string) clears
        /// them all. Lock on the dictionary itself.
        /// </summary>
        Dictionary<IPEndPoint, UdpStreamFramer> recvFramers;
        /// <summary>
        /// Holds payloads waiting to be sent, one queue per target endpoint. Set fills it and
        /// SendLoopThd drains it. Items are stored without header or tail bytes, which are added at
        /// send time.
        /// </summary>
        Dictionary<IPEndPoint, Queue<byte[]>> sendQueues;
        /// <summary>
        /// Records, per endpoint, the time of the last send or of the first datagram seen from it.
        /// It drives idle expiry in the receive path and the ConnectedEndPoints list.
        /// </summary>
        Dictionary<IPEndPoint, DateTime> activeEndPoints;

        /// <summary>
        /// Becomes true only after binding and arming the receive succeed, and becomes false in
        /// Stop. The status lamp paints from this flag.
        /// </summary>
        bool isStarted;
        /// <summary>
        /// Display mode of the send and receive lists. It is read when each line is formatted and
        /// when btnSend_Click interprets the typed text. chkShowHex_CheckedChanged also uses it as
        /// the previous state.
        /// </summary>
        bool showAsHex;
        /// <summary>
        /// Start refuses to run unless this is non-empty and one of localIpAddrs.
        /// </summary>
        string localUsingIpAddr;
        string[] localIpAddrs;
        /// <summary>
        /// Idle limit in seconds. Only a value above zero expires entries of activeEndPoints. The
        /// check runs on the UI thread each time a datagram arrives.
        /// </summary>
        int idleTime;
        /// <summary>
        /// Local port that Start(string) binds. Changing it while running has no effect until the
        /// next Start.
        /// </summary>
        int portNum;
        bool saveToLogFile;
        bool enableLog;
        string logFilePath;
        bool showTransContents;
        /// <summary>
        /// Maximum number of lines kept in the log list box. The text box handler keeps it at least
        /// 1.
        /// </summary>
        int maxLogShownLines;
        /// <summary>
        /// Passed to each new UdpStreamFramer when the framer is created. Only the constructor and
        /// the INI loader set it.
        /// </summary>
        int frameTimeout;
        #region 数据包的结构，也可以说是报文格式
        /// <summary>
        /// Only the PackageHeader setter writes this. The combo box handler and the file loaders
        /// change headerBytes directly, and headerBytes is what sending and framing actually use.
        /// </summary>
        PackageHeader packageHeader;
        /// <summary>
        /// Bytes put before every sent payload and handed by reference to each framer. An empty
        /// array means no header.
        /// </summary>
        byte[] headerBytes;

        /// <summary>
        /// Bytes appended after every sent payload and handed by reference to each framer. An empty
        /// array means no tail.
        /// </summary>
        byte[] tailerBytes;
        PackageTailer packageTailer;
        #endregion
        #region 界面显示的改变
        /// <summary>
        /// A 10x10 square at the right end of the tab header row. Load and Resize recompute it, and
        /// clicking inside it toggles Collapse.
        /// </summary>
        Rectangle collapseButtonRect;
        /// <summary>
        /// Last mouse position over the control. Paint uses it to choose the hover colour of the
        /// collapse button.
        /// </summary>
        Point mouseLocation;
        /// <summary>
        /// A value of 0 means the control is expanded. Any other value is the height to restore
        /// when Collapse is set to false.
        /// </summary>
        int expandedHeight;

        #endregion
        /// <summary>
        /// A new source is made on each Start, because a source cancelled by an earlier Stop would
        /// end a new send thread at once.
        /// </summary>
        CancellationTokenSource cancelTokenSource;
        Thread sendThread;
        /// <summary>
        /// Auto-reset event set by SendLoopThd on exit. Start, Stop and CloseControl each wait on
        /// it once after cancelling, and each wait consumes the signal.
        /// </summary>
        AutoResetEvent sendThreadStopped;
        /// <summary>
        /// Serialises appends to the log file, because LogMsg runs on the send thread, on receive
        /// callbacks and on the UI thread.
        /// </summary>
        object logFileLock;
        /// <summary>
        /// Every field gets its default before InitializeComponent. When Load runs, DisplaySettings
        /// copies these values into the controls and overwrites the designer texts; for example,
        /// the max-lines box becomes 30 instead of 200.
        /// </summary>
        public vmUdpServer()
        {
            Bootstrap.Startup.Initialize();
            errMsg = "";
            udpClient = null;
            recvFramers = new Dictionary<IPEndPoint, UdpStreamFramer>();
            sendQueues = new Dictionary<IPEndPoint, Queue<byte[]>>();
            activeEndPoints = new Dictionary<IPEndPoint, DateTime>();
            isStarted = false;
            showAsHex = false;
            localUsingIpAddr = "";
            portNum = 30000;
            idleTime = -1;
            saveToLogFile = false;
            enableLog = false;
            logFilePath = ".\\LOGS";
            showTransContents = false;
            maxLogShownLines = 30;
            frameTimeout = 100;
            headerBytes = new byte[0];
            tailerBytes = new byte[0];
            expandedHeight = 0;
            cancelTokenSource = new CancellationTokenSource();
            sendThreadStopped = new AutoResetEvent(false);
            logFileLock = new object();
            InitializeComponent();
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            lblVersion.Text = StringTable.GetString(336) + version.Major.ToString() + StringTable.GetString(348) + version.Minor.ToString() + StringTable.GetString(348) + version.Build.ToString() + StringTable.GetString(348) + version.Revision.ToString();
            localIpAddrs = vmPubVarFuncs.GetLocalIP();
            // If no local address is found, localUsingIpAddr stays empty and Start fails with an
            // error message.
            if (localIpAddrs.Length > 0)
                localUsingIpAddr = localIpAddrs[0];
        }
        #endregion
        #region properties
        [Browsable(false)]
        public string ErrMsg
        {
            get { return errMsg; }
            // Each assignment is logged, so errors appear on the log tab or in the log file only
            // when logging is enabled.
            private set
            {
                errMsg = value;
                LogMsg(errMsg);
            }
        }
        /// <summary>
        /// 这是一个只读属性
        /// </summary>
        [Category("连接"),Description("本机IP地址,可能是多个,以','分隔")]
        public string LocalIpAddrs
        {
            get
            {
                string str="";
                foreach (string s in localIpAddrs) str += "," + s;
                return str.Length == 0 ? "" : str.Substring(1);
            }
        }
        [Category("连接"), Description("获取当前的连接点的列表。该列表在远端成功连接后更新，启动后清空。")]
        public List<string> ConnectedEndPoints
        {
            get
            {
                // Builds a snapshot under the lock, so callers can enumerate it while the receive
                // and send threads keep changing activeEndPoints.
                List<string> ret = new List<string>();
                lock (activeEndPoints)
                    foreach (var x in activeEndPoints.Keys)
                        ret.Add(x.ToString());
                return ret;
            }
        }
        [Category("连接"), Description("当前使用的本机IP地址,该地址必须是本地IP地址之一")]
        public string LocalUsingIpAddr
        { get { return localUsingIpAddr; } 
            // A value that is not in localIpAddrs is rejected: the field keeps its old value and
            // ErrMsg is set.
            set 
            {
                if (localIpAddrs.Contains(value))
                {
                    localUsingIpAddr = value;
                    if (IsHandleCreated)
                        cmbLocalIpAddr.SelectedValue = localUsingIpAddr;
                }
                else
                    ErrMsg = StringTable.GetString(3762);
            }
        }
        [Category("连接"), Description("远端设备的TCPIP端口号")]
        public int PortNum
        {
            get { return portNum; }
            set
            {
                // Only the field changes here; the socket picks it up on the next Start. The
                // posted text update fires txtPortNum_TextChanged, which parses the same value
                // back into portNum.
                portNum = value;
                if (IsHandleCreated)
                {
                    BeginInvoke(new Action(() => txtPortNum.Text = value.ToString()));
                }
            }
        }
        [Category("连接"), Description("空闲时间，当在此时间内没有接收到数据，则断开连接，-1表示不断开连接")]
        public  int IdleTime
        {
            get
            {
                return idleTime;
            }
            set
            {
                // The receive path reads the field on every datagram, so a new value applies from
                // the next datagram on. The posted text update round-trips through
                // txtIdleTime_TextChanged.
                idleTime = value;
                if (IsHandleCreated)
                {
                    BeginInvoke(new Action(() => txtIdleTime.Text = value.ToString()));
                }
            }
        }
        [Category("连接"), Description("在测试页显示收发的内容信息。在选择不显示时，也可记录到日志文件。")]
        public bool ShowTransContents
        {
            get { return showTransContents; }
            set
            {
                // The flag is read when each send or receive line is produced, so it only affects
                // lines added after the change. Logging is independent of it.
                showTransContents = value;
                if (IsHandleCreated)
                    BeginInvoke((Action)(() =>
                        chkShowTransContents.Checked = value));
            }
        }
        [Category("报文格式"),TypeConverter(typeof(PackageHeaderConverter)), Description("数据包的包头,可以为空，或者STX(0x02）")]
        public PackageHeader PackageHeader
        {
            get { return packageHeader; }
            set
            {
                packageHeader = value;
                // Enum values without a case leave headerBytes unchanged. The combo box is then
                // synced to the bytes on the UI thread.
                switch (value)
                {
                    case PackageHeader.None:
                        headerBytes = new byte[0];
                        break;
                    case PackageHeader.STX:
                        headerBytes = new byte[] { 2 };
                        break;
                }
                SetControlStatusForPackageHeader();
            }
        }
        [Category("报文格式"), TypeConverter(typeof(PackageTailerConverter)), Description("数据包的包尾，可以为空，也可以是ETX(0x03),回车、换行、回车换行")]
        public PackageTailer PackageTailer
        {
            get { return packageTailer; }
            set
            {
                packageTailer = value;
                // Each tail value maps to its bytes; CRLF becomes {13,10}, so 13 is appended
                // before 10. The combo box is then synced.
                switch (value)
                {
                    case PackageTailer.None:
                        tailerBytes = new byte[0];
                        break;
                    case PackageTailer.ETX:
                        tailerBytes = new byte[] { 3 };
                        break;
                    case PackageTailer.CR:
                        tailerBytes = new byte[] { 13 };
                        break;
                    case PackageTailer.LF:
                        tailerBytes = new byte[] { 10 };
                        break;
                    case PackageTailer.CRLF:
                        tailerBytes = new byte[] { 13, 10 };
                        break;
                }
                SetControlStatusForPackageTailer();
            }
        }
        [Category("日志"), Description("是否显示日志到日志页面")]
        public bool EnableLog { 
            get { return enableLog; }
            set
            {
                // When this is false, LogMsg returns at once, so neither the log list nor the log
                // file gets anything.
                enableLog = value;
                if (IsHandleCreated)
                    BeginInvoke((Action)(() =>
                        chkEnableLog.Checked = value));
            }
        }
        [Category("日志"), Description("是否保存日志到指定目录中，文件名为年月日的文本文件")]
        public bool SaveToLogFile
        {
            get { return saveToLogFile; }
            set
            {
                // Matters only while EnableLog is true, because WriteLogFile is reached only
                // through LogMsg.
                saveToLogFile = value;
                if (IsHandleCreated)
                {
                    BeginInvoke((Action)(() =>
                         chkSaveToLogFile.Checked = value));
                }
            }
        }
        [Category("日志"), Description("用于存放日志文件的文件夹，如果不存在，则创建之")]
        public string LogFilePath
        {
            get { return logFilePath; }
            set
            {
                // WriteLogFile creates the folder on the next write if it does not exist.
                logFilePath = value;
                if (IsHandleCreated)
                    BeginInvoke((Action)(() =>
                         txtLogFilePath.Text = value));
            }
        }
        [Category("日志"), Description("日志列表中显示的最大行数，超过此行数的旧日志会删除")]
        public int MaxLogShownLines
        {
            get { return maxLogShownLines; }
            set
            {
                // When the handle exists, the posted text update runs txtMaxLogLines_TextChanged,
                // which raises values below 1 to 1.
                maxLogShownLines = value;
                if (IsHandleCreated)
                    BeginInvoke((Action)(() =>
                        txtMaxLogLines.Text = value.ToString()));
            }
        }
        [Category("显示"), Description("缩小或还原显示")]
        public bool Collapse
        {
            get { return (expandedHeight != 0); }
            set
            {
                // Collapsing stores the current height, then shrinks the control to the bottom of
                // the first tab header plus the status strip. For example, a tab bottom of 22 and
                // a strip of 22 give 44. BringToFront keeps the collapsed control drawn above its
                // siblings.
                if ((value == true) && (expandedHeight == 0))
                {
                    /*没有收缩的状态,进行收缩*/
                    expandedHeight = Height;
                    Rectangle rc1 = tabControl.GetTabRect(0);
                    Height = rc1.Bottom+statusStrip.Height;
                    BringToFront();
                }
                // Restoring resets expandedHeight to 0, which is what makes the getter report
                // false again.
                if ((value == false) && (expandedHeight > 0))
                {
                    Height = expandedHeight;
                    expandedHeight = 0;
                }
                // Repaints the collapse button, which is drawn as a full square when expanded and
                // as a flat bar when collapsed.
                Invalidate();
            }
        }

        #endregion 
        #region methods
        /// <summary>
        /// 用于启动TCPIP服务，开始监听
        /// </summary>
        /// <returns></returns>
        public bool Start()
        {
            // Returns true at once if already running, without re-checking the address or port.
            if (isStarted)
                return true;
            if (string.IsNullOrEmpty(localUsingIpAddr))
            {
                ErrMsg = StringTable.GetString(3784);
                return false;
            }
            if (!localIpAddrs.Contains(localUsingIpAddr))
            {
                ErrMsg = StringTable.GetString(3762);
                return false;
            }
            // The previous token source is disposed and replaced before the thread starts, so the
            // new thread does not see the cancellation left by the last Stop.
            cancelTokenSource.Dispose();
            cancelTokenSource = new CancellationTokenSource();
            // The send thread starts before the socket is bound, so Start(string) must succeed for
            // its sends to have a client.
            sendThread = new Thread(SendLoopThd);
            sendThread.IsBackground = true;
            sendThread.Start();
            if (Start(localUsingIpAddr))
                isStarted = true;
            else
            {
                // Binding failed, so the send thread just started is stopped again, as Stop does.
                cancelTokenSource.Cancel();
                sendThreadStopped.WaitOne();
            }
            return isStarted;
        }
        /// <summary>
        /// Binds the socket and arms receiving. Called on its own, it starts no send thread, so
        /// data queued by Set is only sent once Start() has run.
        /// </summary>
        public bool Start(string localIpAddr)
        {
            IPAddress address = System.Net.IPAddress.Any;
            System.Net.IPAddress.TryParse(localIpAddr, out address);
            IPEndPoint localEP = new System.Net.IPEndPoint(address, portNum);
            try
            {
                // Binding fails, for example when the port is already in use. The exception is
                // logged and false is returned without changing isStarted.
                udpClient = new UdpClient(localEP);
            }
            catch (Exception ex)
            {
                LogMsg(ex.ToString());
                return false;
            }

            try
            {
                // Carries the client and an endpoint variable into the callback. The Any/portNum
                // endpoint is only an initial value; EndReceive replaces it with the real sender.
                UdpPeer state = default(UdpPeer);
                /*注：
                 IP地址只能设为Any,而非this.LocalUsingIpAddr！！*/
                state.RemoteEndPoint = new IPEndPoint(System.Net.IPAddress.Any, portNum);
                state.Client = udpClient;
                // Exactly one receive is outstanding at a time. ReceivedCallBack arms the next
                // one.
                udpClient.BeginReceive(ReceivedCallBack, state);
            }
            catch (Exception ex)
            {
                LogMsg(ex.ToString());
                return false;
            }
            // Queues, framers and activity times left from an earlier run are dropped, so
            // endpoints start fresh.
            sendQueues.Clear();
            recvFramers.Clear();
            activeEndPoints.Clear();
            if (IsHandleCreated)
                BeginInvoke(new Action(ShowStartedStatus));

            isStarted = true;
            return true;
        }
        /// <summary>
        /// 停止监听，所有已经获取的连接点会失效
        /// </summary>
        public void Stop()
        {
            // The send thread is stopped and waited for first, so it no longer sends on the client
            // that is closed next. Closing the client completes the pending receive, and the
            // callback's ObjectDisposedException handlers then end reception.
            if ((sendThread != null) && (sendThread.IsAlive))
            {
                cancelTokenSource.Cancel();
                sendThreadStopped.WaitOne();
            }
            if (udpClient != null)
                udpClient.Close();
            udpClient = null;
            if (IsHandleCreated)
                BeginInvoke(new Action(ShowStoppedStatus));
           // Calling Stop on a stopped control only repeats the UI update, because no thread is
           // alive and the client is already null.
           isStarted = false;
        }
        #region 公开的方法
        /// <summary>
        /// Does the same teardown as Stop, without the UI update, without clearing udpClient and
        /// without resetting isStarted. Dispose uses it.
        /// </summary>
        private void CloseControl()
        {
            Console.WriteLine(Name + StringTable.GetString(354));
            if ((sendThread != null) && (sendThread.IsAlive))
            {
                cancelTokenSource.Cancel();
                sendThreadStopped.WaitOne();
            }
            if (udpClient != null)
                udpClient.Close();
        }
        private void ClearRecv(string ep)
        {
            if (recvFramers == null) return;
            lock (recvFramers)
            {
                foreach (var x in recvFramers)
                {
                    if ((!x.Key.ToString().Contains(ep)) ||
                        (x.Value.PackageCount() == 0))
                        continue;
                    x.Value.Reset();
                    if (IsHandleCreated)
                        BeginInvoke(new Action(ClearRecvList));
                    break;
                }
            }
        }
        /// <summary>
        /// Uses the same substring matching as ClearRecv. Only the first matching queue that has
        /// items is emptied, and the whole send list box is cleared.
        /// </summary>
        private void ClearSend(string ep)
        {
            if (sendQueues == null) return;
            lock (sendQueues)
            {
                foreach (var x in sendQueues)
                {
                    if ((!x.Key.ToString().Contains(ep)) ||
                        (x.Value.Count == 0))
                        continue;
                    x.Value.Clear();
                    if (IsHandleCreated)
                        BeginInvoke(new Action(ClearSendList));
                    break;
                }
            }
        }
        /// <summary>
        /// Drops every pending send and every framer. It touches neither the list boxes nor
        /// activeEndPoints. Framers are recreated when the next datagram arrives.
        /// </summary>
        public void Clear()
        {
            lock (sendQueues)
                sendQueues.Clear();
            lock (recvFramers)
                recvFramers.Clear();
        }
        public void Clear(string ep)
        {
            ClearSend(ep);
            ClearRecv(ep);
        }
        /// <summary>
        /// Takes one package from the first endpoint whose text contains ep and that has a package
        /// ready, decoded with Encoding.Default. Returns "" when there is nothing, which looks the
        /// same as an empty package.
        /// </summary>
        public string Get(string ep)
        {
            string str = "";
            lock (recvFramers)
            {
                foreach (var x in recvFramers)
                {
                    if ((!x.Key.ToString().Contains(ep)) ||
                        (x.Value.PackageCount() == 0))
                        continue;
                    byte[] data = x.Value.DequeuePackage();
                    str = Encoding.Default.GetString(data);
                    break;
                }
            }
            return str;
        }
        /// <summary>
        /// 如果指定的连接点没有数据，则返回一个长度为0的字节数组,如果有数据可获取，则必须调用一次
        /// </summary>
        /// <param name="ep">HOST:PORT</param>
        /// <returns></returns>
        public bool Get(string ep, out byte[] bytes)
        {
            bytes = new byte[0];
            lock (recvFramers)
            {
                //这里会有一个问题：如果有两个客户端则，则其中一个的信息将不可读取
                UdpStreamFramer framer = recvFramers
                   .Where(x => x.Key.ToString().Contains(ep))
                   .Select(x => x.Value)
                   .FirstOrDefault();
                if (framer != null && framer.PackageCount() > 0)
                    bytes = framer.DequeuePackage();
            }
            return (bytes.Length != 0);
        }
        /// <summary>
        /// 发送数据到指定的连接点
        /// </summary>
        /// <param name="ep">目标连接点</param>
        /// <param name="data">要发送的数据</param>
        /// <returns></returns>
        public bool Set(string ep, string data)
        {
            if ((ep == null) || (ep.Length == 0))
            {
                ErrMsg = StringTable.GetString(3804) + ep;
                if (IsHandleCreated)
                    BeginInvoke(new Action(() =>
                        lblStatus.Text = StringTable.GetString(3804) + ep));
                return false;
            }
            string[] tmp = ep.Split(':');
            if (tmp.Length != 2)
            {
                ErrMsg = StringTable.GetString(5540) + ep;
                return false;
            }
            IPAddress ip;
            if (!IPAddress.TryParse(tmp[0], out ip))
            {
                ErrMsg = StringTable.GetString(5564) + ep;
                return false;
            }
            int port = 0;
            // Rejects a non-numeric or negative port text here, with its own error message.
            if (!int.TryParse(tmp[1], out port) || port < 0)
            {
                ErrMsg = StringTable.GetString(5592) + ep;
                return false;
            }
            IPEndPoint endPoint = new System.Net.IPEndPoint(ip, port);
            lock (sendQueues)
            {
                // The existing queue is looked up by the exact endpoint, the key used below.
                if (!sendQueues.ContainsKey(endPoint))
                    sendQueues.Add(endPoint, new Queue<byte[]>());
                byte[] enqueItem = Encoding.Default.GetBytes(data);
                sendQueues[endPoint].Enqueue(enqueItem);
            }
            return true;
        }
        /// <summary>
        /// 仅用于PLC通讯，发送报文
        /// </summary>
        /// <param name="ep"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Set(string ep, byte[] data)
        {
            if ((ep == null) || (ep.Length == 0))
            {
                ErrMsg = StringTable.GetString(3804) + ep;
                if (IsHandleCreated)
                    BeginInvoke(new Action(() =>
                                       lblStatus.Text = StringTable.GetString(3804) + ep));
                return false;
            }
            string[] tmp = ep.Split(':');
            if (tmp.Length != 2)
            {
                ErrMsg = StringTable.GetString(5540) + ep;
                return false;
            }
            IPAddress ip;
            if (!IPAddress.TryParse(tmp[0], out ip))
            {
                ErrMsg = StringTable.GetString(5564) + ep;
                return false;
            }
            int port = 0;
            if (!int.TryParse(tmp[1], out port) || port < 0)
            {
                ErrMsg = StringTable.GetString(5592) + ep;
                return false;
            }
            IPEndPoint endPoint = new System.Net.IPEndPoint(ip, port);
            // Data for an endpoint not heard from yet is queued too, as in the string overload.
            lock (sendQueues)
            {
                if (!sendQueues.ContainsKey(endPoint))
                    sendQueues.Add(endPoint, new Queue<byte[]>());
                sendQueues[endPoint].Enqueue(data);
            }
            return true;
        }
        /// <summary>
        /// This returns the reply delay in milliseconds, or -1 when the host does not answer.
        /// </summary>
        public int Ping(string ipaddr)
        {
            int ttl = 0;
            return vmPubVarFuncs.IsNetGood(ipaddr, ref ttl) ? ttl : -1;
        }
        public bool IsStarted()
        {
            return isStarted;
        }
        #endregion
        #endregion

        #region UI processing
        /// <summary>
        /// Fills the address combo with the local addresses. DisplaySettings then pushes the fields
        /// into the controls. The collapse button is placed 14 px from the right edge and centred
        /// in the first tab header. For example, a header with Top 2 and Height 18 gives a button
        /// at y = 2 + (18 - 10) / 2 = 6.
        /// </summary>
        private void vmUdpServer_Load(object sender, EventArgs e)
        {
            foreach (var str in localIpAddrs)
                cmbLocalIpAddr.Items.Add(str);
            if ((cmbLocalIpAddr.Items.Count > 0) &&
                (string.IsNullOrEmpty(localUsingIpAddr)))
                cmbLocalIpAddr.SelectedIndex = 0;
            else
            {
                cmbLocalIpAddr.SelectedValue = localUsingIpAddr;
            }
            DisplaySettings();
            Rectangle rc = tabControl.GetTabRect(0);
            collapseButtonRect = new Rectangle(Width - 14, rc.Top + (rc.Height - 10) / 2, 10, 10);
        }
        /// <summary>
        /// 用于启动或关闭监听指定端口号
        /// </summary>
        private void btnStartStop_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Chooses the action from the button text: "启动" is the stopped-state text set by
            // ShowStoppedStatus and DisplaySettings. Start failures are reported only through
            // ErrMsg. The refresh repaints the status lamp.
            if (btnStartStop.Text == "启动")
                Start();
            else Stop();
            this.Cursor = Cursors.Default;
            tabPageTest.Refresh();
        }
        /// <summary>
        /// 用于指示通讯是否启动
        /// </summary>
        private void tabPageTest_Paint(object sender, PaintEventArgs e)
        {
            // Paints the status lamp over the picStatus area: a radial gradient in green while
            // isStarted, red otherwise, with a grey outline. The path and brush are disposed after
            // each paint.
            Rectangle rect = new Rectangle(picStatus.Location, picStatus.Size);
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddEllipse(rect);
            System.Drawing.Drawing2D.PathGradientBrush brush = new System.Drawing.Drawing2D.PathGradientBrush(path);
            if (isStarted)
            {
                brush.CenterColor = Color.LightGreen;
                brush.SurroundColors = new[] { Color.DarkGreen };
            }
            else
            {
                brush.CenterColor = Color.Red;
                brush.SurroundColors = new[] { Color.DarkRed };
            }
            // Integer division puts the centre of a 20x20 lamp at (Left+10, Top+10).
            brush.CenterPoint = new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.FillEllipse(brush, rect);
            e.Graphics.DrawEllipse(Pens.DarkGray, rect);
            path.Dispose();
            brush.Dispose();
        }
        /// <summary>
        /// Appends one line per call to a per-control, per-day file in logFilePath, creating the
        /// folder if needed. If the folder cannot be created, the error goes to the log list and
        /// the line is dropped.
        /// </summary>
        private void WriteLogFile(string msg)
        {
            if (!saveToLogFile) return;
            DateTime now;
            string fileName;
            try
            {
                if (!Directory.Exists(logFilePath))
                    Directory.CreateDirectory(logFilePath);
            }
            catch (Exception ex)
            {
                this.BeginInvoke((Action)(() =>
                    lstLog.Items.Add(DateTime.Now.ToString() + StringTable.GetString(488) + ex.Message)));
                return;
            }
            now = DateTime.Now;
            // The file name is the control name followed by the current date formatted with a
            // pattern from the string table. Folder, separator, name and extension are then
            // joined.
            fileName = this.Name + now.ToString(StringTable.GetString(514));
            fileName = logFilePath + StringTable.GetString(530) + fileName + StringTable.GetString(536);
            lock (logFileLock)
            {
                try
                {
                    // The file is opened in append mode and closed on every line. A failed write
                    // is only printed to the console.
                    StreamWriter fs = new StreamWriter(fileName, true);
                    fs.WriteLine(msg);
                    fs.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(this.Name + StringTable.GetString(548) + ex.Message);
                }
            }
        }
        /// <summary>
        /// Does nothing unless logging is enabled and msg is non-empty. The timestamped line is
        /// posted to the log list and the status label. The file write then happens on the calling
        /// thread.
        /// </summary>
        private void LogMsg(string msg)
        {
            if (!enableLog) return;
            if (string.IsNullOrEmpty(msg)) return;
            msg = DateTime.Now.ToLongTimeString() + StringTable.GetString(474) + msg;
            if (IsHandleCreated)
                BeginInvoke(new Action(() =>
                    {
                        lstLog.Items.Add(msg);
                        // Each added line removes at most one oldest line once the count passes
                        // maxLogShownLines.
                        if (lstLog.Items.Count > maxLogShownLines)
                            lstLog.Items.RemoveAt(0);
                        // Scrolls so the last lines are visible. For example, 40 items, a height
                        // of 316 and an item height of 12 give 26 visible rows, so TopIndex is 14.
                        lstLog.TopIndex = lstLog.Items.Count - (lstLog.Height / lstLog.ItemHeight);
                        lblStatus.Text = msg.Replace('\t', ' ').Replace(StringTable.GetString(5778), "");
                    }));
            WriteLogFile(msg);
        }
        #endregion
        #region logical processing
        /// <summary>
        /// Before the handle exists this does nothing. Load's DisplaySettings call performs the
        /// sync later.
        /// </summary>
        private void SetControlStatusForPackageHeader()
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(ContrlStatusForPackageHeader));
            }
        }
        private void SetControlStatusForPackageTailer()
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(ContrlStatusForPackageTailer));
            }
        }
        
        /// <summary>
        /// Clears only the list box. Queued data and framer contents stay.
        /// </summary>
        private void btnClearRecv_Click(object sender, EventArgs e)
        {
            lstRecv.Items.Clear();
        }
        private void btnClearSend_Click(object sender, EventArgs e)
        {
            lstSend.Items.Clear();
        }
        private void btnClearLog_Click(object sender, EventArgs e)
        {
            lstLog.Items.Clear();
        }
        private void chkShowTransContents_CheckedChanged(object sender, EventArgs e)
        {
            showTransContents = chkShowTransContents.Checked;
        }
        
        /// <summary>
        /// Converts the lines already shown between text and hex, so the old lines match the new
        /// mode. Conversion happens only on a real change, with showAsHex holding the previous
        /// state. New lines follow showAsHex when they are added.
        /// </summary>
        private void chkShowHex_CheckedChanged(object sender, EventArgs e)
        {
            if ((!showAsHex) && (chkShowHex.Checked))
            {
                for (int x = 0; x < lstRecv.Items.Count; x++)
                {
                    string str = lstRecv.Items[x].ToString();
                    lstRecv.Items[x] = vmPubVarFuncs.StringToHexString(str, true);
                }
                for (int x = 0; x < lstSend.Items.Count; x++)
                {
                    string str = lstSend.Items[x].ToString();
                    lstSend.Items[x] = vmPubVarFuncs.StringToHexString(str, true);
                }
            }
            if ((showAsHex) && (!chkShowHex.Checked))
            {
                for (int x = 0; x < lstRecv.Items.Count; x++)
                {
                    string str = lstRecv.Items[x].ToString();
                    lstRecv.Items[x] = vmPubVarFuncs.HexStringToString(str);
                }
                for (int x = 0; x < lstSend.Items.Count; x++)
                {
                    string str = lstSend.Items[x].ToString();
                    lstSend.Items[x] = vmPubVarFuncs.HexStringToString(str);
                }
            }
            showAsHex = chkShowHex.Checked;
        }
        private void chkSaveToLogFile_CheckedChanged(object sender, EventArgs e)
        {
            saveToLogFile = chkSaveToLogFile.Checked;
        }
        /// <summary>
        /// The designer wires both CheckedChanged and TextChanged to this handler. The log file
        /// controls are enabled only while logging is on.
        /// </summary>
        private void chkEnableLog_CheckedChanged(object sender, EventArgs e)
        {
            enableLog = chkEnableLog.Checked;
            chkSaveToLogFile.Enabled = enableLog;
            txtLogFilePath.Enabled = enableLog;
            txtMaxLogLines.Enabled = enableLog;
        }

        private void cmbLocalIpAddr_SelectedIndexChanged(object sender, EventArgs e)
        {
            //目前仅支持显示单个IP地址
            localUsingIpAddr = cmbLocalIpAddr.Text;
        }
        /// <summary>
        /// Text that does not parse leaves portNum at 0, because TryParse sets its out value to
        /// zero on failure.
        /// </summary>
        private void txtPortNum_TextChanged(object sender, EventArgs e)
        {
            int.TryParse(txtPortNum.Text, out portNum);
        }
        private void txtLogFilePath_TextChanged(object sender, EventArgs e)
        {
            logFilePath = txtLogFilePath.Text;
        }
        /// <summary>
        /// Non-numeric text parses to 0 and is then raised to 1, so at least one log line is always
        /// kept.
        /// </summary>
        private void txtMaxLogLines_TextChanged(object sender, EventArgs e)
        {
            int.TryParse(txtMaxLogLines.Text, out maxLogShownLines);
            if (maxLogShownLines < 1) maxLogShownLines = 1;
        }
        private void txtIdleTime_TextChanged(object sender, EventArgs e)
        {
            // The box shows IdleTime. TryParse zeroes the field on failure, so this falls back to
            // -1, which keeps every endpoint.
            if (!int.TryParse(txtIdleTime.Text, out idleTime))
                idleTime = -1;
        }
        /// <summary>
        /// The button is green while hovered and dark goldenrod otherwise. It is drawn as the full
        /// 10x10 square when expanded. When collapsed, Inflate(0,-3) makes it a 10x4 bar shifted 3
        /// px down.
        /// </summary>
        private void vmUdpServer_Paint(object sender, PaintEventArgs e)
        {
            if (collapseButtonRect.Contains(mouseLocation))
            {
                if (expandedHeight == 0)
                    e.Graphics.FillRectangle(Brushes.Green, collapseButtonRect);
                else
                {
                    Rectangle rect = collapseButtonRect;
                    rect.Inflate(0, -3);
                    e.Graphics.FillRectangle(Brushes.Green, rect);
                }
            }
            else
            {
                if (expandedHeight == 0)
                    e.Graphics.FillRectangle(Brushes.DarkGoldenrod, collapseButtonRect);
                else
                {
                    Rectangle rect = collapseButtonRect;
                    rect.Inflate(0, -3);
                    e.Graphics.FillRectangle(Brushes.DarkGoldenrod, rect);
                }
            }
        }
        /// <summary>
        /// Recomputes the button so it stays 14 px from the right edge after any size change,
        /// including the changes made by Collapse.
        /// </summary>
        private void vmUdpServer_Resize(object sender, EventArgs e)
        {
            Rectangle rc = tabControl.GetTabRect(0);
            collapseButtonRect = new Rectangle(Width - 14, rc.Top + (rc.Height - 10) / 2, 10, 10);
        }
        private void vmUdpServer_MouseClick(object sender, MouseEventArgs e)
        {
            if (collapseButtonRect.Contains(e.Location))
                Collapse = !Collapse;
        }
        /// <summary>
        /// Invalidates only the button area, so hover colour changes repaint without redrawing the
        /// whole control.
        /// </summary>
        private void vmUdpServer_MouseMove(object sender, MouseEventArgs e)
        {
            mouseLocation = e.Location;
            Invalidate(collapseButtonRect, true);
        }
        #endregion
        /// <summary>
        /// 当控件释放时，运行该函数，以完成相应的功能
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // CloseControl runs whether disposing is true or false, so the send thread is stopped
            // and the socket closed before the base disposal.
            this.CloseControl();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region TCPIP Communication
        /// <summary>
        /// Empties the target list; targets come back as datagrams arrive. The button text comes
        /// from the string table, and the click handler treats any text other than "启动" as running.
        /// </summary>
        private void ShowStartedStatus()
        {
            cmbTargetEndPoint.Items.Clear();
            btnStartStop.Text = StringTable.GetString(3954);
            tabPageTest.Refresh();
            lblStatus.Text = StringTable.GetString(5032);
        }

        
        /// <summary>
        /// Resets the button to "启动", the text the click handler compares against to decide to
        /// start.
        /// </summary>
        private void ShowStoppedStatus()
        {
            cmbTargetEndPoint.Items.Clear();
            btnStartStop.Text = "启动";
            tabPageTest.Refresh();
            lblStatus.Text = StringTable.GetString(5044);
        }

        private void ClearRecvList() => lstRecv.Items.Clear();

        private void ClearSendList() => lstSend.Items.Clear();

        /// <summary>
        /// Maps headerBytes back to a combo index. A byte sequence with no entry, such as {1}
        /// loaded from a file, leaves the selection as it was.
        /// </summary>
        private void ContrlStatusForPackageHeader()
        {
            switch (headerBytes.Length)
            {
                case 0:
                    cmbPackageHeader.SelectedIndex = 0;
                    break;
                case 1:
                    if (headerBytes[0] == 2)
                        cmbPackageHeader.SelectedIndex = 1;
                    break;
            }
        }

        /// <summary>
        /// Maps {3} to 1, {13} to 2, {10} to 3 and {13,10} to 4. Tails of other lengths or values
        /// leave the selection unchanged.
        /// </summary>
        private void ContrlStatusForPackageTailer()
        {
            switch (tailerBytes.Length)
            {
                case 0:
                    cmbPackageTailer.SelectedIndex = 0;
                    break;
                case 1:
                    switch (tailerBytes[0])
                    {
                        case 3:
                            cmbPackageTailer.SelectedIndex = 1;
                            break;
                        case 13:
                            cmbPackageTailer.SelectedIndex = 2;
                            break;
                        case 10:
                            cmbPackageTailer.SelectedIndex = 3;
                            break;
                    }
                    break;
                case 2:
                    if (tailerBytes[0] == 13 &&
                        tailerBytes[1] == 10)
                        cmbPackageTailer.SelectedIndex = 4;
                    break;
            }
        }

        /// <summary>
        /// Polls every 20 ms. Each non-empty queue is drained, and each payload is sent as one
        /// datagram wrapped in header and tail bytes. For example, "AB" with STX and CRLF goes out
        /// as 02 41 42 0D 0A, 5 bytes. Any exception is logged, and the loop carries on at the next
        /// cycle.
        /// </summary>
        private void SendLoopThd()
        {
            while (true)
            {
                Thread.Sleep(20);
                // Cancellation is checked after each sleep, so Stop waits at most about one sleep
                // plus the pass in progress.
                if (cancelTokenSource.Token.IsCancellationRequested) break;
                byte[] data;
                try
                {
                    // A copy taken under the lock is walked, so Set may add queues meanwhile.
                    KeyValuePair<IPEndPoint, Queue<byte[]>>[] queues;
                    lock (sendQueues)
                        queues = sendQueues.ToArray();
                    foreach (KeyValuePair<IPEndPoint, Queue<byte[]>> x in queues)
                    {
                        IPEndPoint ep = x.Key;
                        if (sendQueues[ep].Count() == 0)
                            continue;
                        while (sendQueues[ep].Count() > 0)
                        {
                            lock (sendQueues)
                                data = sendQueues[ep].Dequeue();
                            var package = data.ToList();
                            if (headerBytes.Length != 0)
                                package.InsertRange(0, headerBytes);
                            if (tailerBytes.Length != 0)
                                package.AddRange(tailerBytes);
                            // An item whose Send throws has already been dequeued, so it is not
                            // retried; later items stay queued.
                            udpClient.Send(package.ToArray(), package.Count, ep);
                            // The list and the log show only the payload, without the header and
                            // tail bytes. str is this message's own, as the posted callback runs
                            // later.
                            string str;
                            if (showAsHex)
                                str = vmPubVarFuncs.BytesToHexString(data, true);
                            else
                                str = Encoding.Default.GetString(data);
                            if ((IsHandleCreated) && (showTransContents))
                                BeginInvoke(new Action(() =>
                                {
                                    lstSend.Items.Add(str);
                                    // The send list keeps at most 50 lines, dropping the oldest
                                    // one per addition.
                                    if (lstSend.Items.Count > 50)
                                        lstSend.Items.RemoveAt(0);
                                    lstSend.TopIndex = lstSend.Items.Count - (lstSend.Height / lstSend.ItemHeight);
                                }));
                            LogMsg(StringTable.GetString(4044) + ep + StringTable.GetString(3926) + str);
                        }
                        // Stamped only for endpoints that had something sent. Endpoints targeted
                        // by Set therefore count as active and show in ConnectedEndPoints even if
                        // they never sent anything.
                        lock (activeEndPoints)
                            activeEndPoints[ep] = DateTime.Now;//记录发送的时间
                    }
                }
                catch (Exception ex)
                {
                    ErrMsg = ex.Message + StringTable.GetString(548) + ex.StackTrace;
                }
            }
            sendThreadStopped.Set();//通知Stop可以继续
        }
        /// <summary>
        /// Changes the header bytes immediately for the next send and the next framed datagram. The
        /// PackageHeader enum is not updated.
        /// </summary>
        private void cmbPackageHeader_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbPackageHeader.SelectedIndex)
            {
                case 0:
                    headerBytes = new byte[0];
                    break;
                case 1:
                    headerBytes = new byte[1] { 2 };
                    break;
            }

        }
        /// <summary>
        /// Index 4 gives CR then LF, the same order as the PackageTailer setter uses for CRLF.
        /// </summary>
        private void cmbPackageTailer_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbPackageTailer.SelectedIndex)
            {
                case 0:
                    tailerBytes = new byte[0];
                    break;
                case 1:
                    tailerBytes = new byte[1] { 3 };
                    break;
                case 2:
                    tailerBytes = new byte[1] { 13 };
                    break;
                case 3:
                    tailerBytes = new byte[1] { 10 };
                    break;
                case 4:
                    tailerBytes = new byte[2] { 13, 10 };
                    break;
            }
        }
        /// <summary>
        /// Lets the user pick a log file, copies it with overwrite into a folder named by an
        /// environment variable from the string table, and opens the copy with a program named in
        /// the string table. Errors from the copy or the launch are not caught here.
        /// </summary>
        private void btnOpenLogFile_Click(object sender, EventArgs e)
        {
            openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = txtLogFilePath.Text;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.FilterIndex = 1;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFileDialog.FileName;
                string copyPath = Environment.GetEnvironmentVariable(StringTable.GetString(554));
                copyPath = copyPath + StringTable.GetString(530) + Path.GetFileName(fileName);
                File.Copy(fileName, copyPath, true);
                Process.Start(StringTable.GetString(566), "\"" + copyPath + "\"");
            }
        }
        /// <summary>
        /// Formats the data once, using the showAsHex value at call time. The receive callback
        /// passes the raw datagram before framing, so header and tail bytes appear in the list and
        /// the log. The endpoint label is always updated; the list line is added only when
        /// showTransContents is on.
        /// </summary>
        public void ShowRecvData(string ep, byte[] byData)
        {
            string str1;
            if (showAsHex)
                str1 = vmPubVarFuncs.BytesToHexString(byData, true);
            else
                str1 = Encoding.Default.GetString(byData);
            if (IsHandleCreated)
                BeginInvoke(new Action(() =>
                {
                    lblRemoteEndPoint.Text = ep;
                    if (showTransContents)
                    {
                        // BeginUpdate and EndUpdate batch the add, trim and scroll into one
                        // repaint. The list is capped at 50 lines.
                        lstRecv.BeginUpdate();
                        lstRecv.Items.Add(str1);
                        if (lstRecv.Items.Count > 50)
                            lstRecv.Items.RemoveAt(0);
                        lstRecv.TopIndex = lstRecv.Items.Count - (lstRecv.Height / lstRecv.ItemHeight);
                        lstRecv.EndUpdate();
                    }
                }));
            LogMsg(StringTable.GetString(3914) + ep + StringTable.GetString(3926) + str1);
        }
        private void ReceivedCallBack(IAsyncResult ar)
        {
            // The state holds the client and an endpoint variable, and EndReceive overwrites that
            // variable with the actual sender.
            UdpClient client = ((UdpPeer)ar.AsyncState).Client;
            IPEndPoint remoteEP = ((UdpPeer)ar.AsyncState).RemoteEndPoint;
            try
            {
                byte[] data = client.EndReceive(ar, ref remoteEP);
                string ep = remoteEP.ToString();
                lock (recvFramers)
                {
                    // There is one framer per remote endpoint. It is created on the first datagram
                    // from that endpoint and gets the frameTimeout value in force at that
                    // moment.
                    if (!recvFramers.ContainsKey(remoteEP))
                        recvFramers.Add(remoteEP, new UdpStreamFramer(this, ep, frameTimeout));
                    // The current header and tail fields are passed by reference on every
                    // datagram, so the framer always works with the framing bytes in force at that
                    // moment.
                    recvFramers[remoteEP].FeedData(data, ref headerBytes, ref tailerBytes);
                }
                // The receive is re-armed once this datagram is framed and before the UI work, so
                // datagrams reach the framers one at a time and in order. Reception goes on only
                // while each callback re-arms. When EndReceive throws a SocketException, the catch
                // below re-arms instead.
                client.BeginReceive(ReceivedCallBack, ar.AsyncState);
                // The idle sweep runs on the UI thread only when a datagram arrives. With idleTime
                // 30, an entry last stamped 45 s ago is removed along with its combo item. If that
                // entry is the sender itself, it is then re-added with the current time. An
                // existing entry is not restamped here.
                if (IsHandleCreated)
                    BeginInvoke(new Action(() =>
                    {
                        lock (activeEndPoints)
                        {
                            foreach (KeyValuePair<IPEndPoint, DateTime> item in activeEndPoints.ToList())
                            {
                                if (idleTime > 0 && (DateTime.Now - item.Value).TotalSeconds > idleTime)
                                {
                                    activeEndPoints.Remove(item.Key);
                                    if (cmbTargetEndPoint.Items.Contains(item.Key.ToString()))
                                        cmbTargetEndPoint.Items.Remove(item.Key.ToString());
                                }
                            }
                            if (!activeEndPoints.ContainsKey(remoteEP))
                                activeEndPoints.Add(remoteEP, DateTime.Now);
                        }
                        // A sender not yet listed is added and selected, so btnSend targets the
                        // newest sender.
                        if (!cmbTargetEndPoint.Items.Contains(ep))
                        {
                            int index = cmbTargetEndPoint.Items.Add(ep);
                            cmbTargetEndPoint.SelectedIndex = index;
                        }
                    }));
                // OnDataComing is raised for every datagram after it has been framed. A handler's
                // Get therefore returns whatever packages the framer holds at that moment, which
                // may be none.
                ShowRecvData(ep, data);
                if (OnDataComing != null)
                    OnDataComing.Invoke(this, new DataComingEventArgs(ep));
            }
            catch (SocketException ex)
            {
                // A connection reset gets a fixed message from the string table; any other socket
                // error is logged with its own message.
                switch (ex.SocketErrorCode)
                {
                    case SocketError.ConnectionReset:
                        ErrMsg = StringTable.GetString(5614);
                        break;
                    default:
                        ErrMsg = ex.Message;
                        break;
                }
                // A failed receive, such as a reset after a send to a closed port, does not end
                // reception. A client closed by Stop refuses the new receive.
                try
                {
                    client.BeginReceive(ReceivedCallBack, ar.AsyncState);
                }
                catch (ObjectDisposedException)
                {
                }
            }
            catch (ObjectDisposedException)
            {
            }
        }
        /// <summary>
        /// Internal, so other types in this assembly can raise OnDataComing on this control for a
        /// given endpoint text.
        /// </summary>
        internal void RaiseDataComing(string ep)
        {
            if (OnDataComing != null)
                OnDataComing.Invoke(this, new DataComingEventArgs(ep));
        }
        #endregion

        /// <summary>
        /// Sends the box text to the endpoint selected in the combo. In hex mode the text is first
        /// converted from hex. If nothing is left after conversion, only the status label changes.
        /// Set reports its own errors.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (txtSendData.Text.Length > 0)
            {
                string target = cmbTargetEndPoint.Text;
                string data = txtSendData.Text;
                if (showAsHex)
                    data = vmPubVarFuncs.HexStringToString(data);
                if (data.Length > 0)
                    Set(target, data);
                else
                    lblStatus.Text = StringTable.GetString(3932);
            }
        }

        #region 配置设置
        /// <summary>
        /// Must run on the UI thread, because it sets controls directly. Setting them fires their
        /// handlers, which write the values back into the fields; for example, the max-lines box
        /// clamps and the idle box re-parses. The framing combos and the target list are then
        /// rebuilt from current state.
        /// </summary>
        private void DisplaySettings()
        {
            try
            {
                if (!Directory.Exists(logFilePath))
                    Directory.CreateDirectory(logFilePath);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + StringTable.GetString(548) + logFilePath);
            }
            cmbLocalIpAddr.Text = localUsingIpAddr;
            txtPortNum.Text = portNum.ToString();
            txtIdleTime.Text = idleTime.ToString();
            chkSaveToLogFile.Checked = saveToLogFile;
            chkEnableLog.Checked = enableLog;
            txtLogFilePath.Text = logFilePath;
            txtMaxLogLines.Text = maxLogShownLines.ToString();
            chkShowTransContents.Checked = showTransContents;
            SetControlStatusForPackageHeader();
            SetControlStatusForPackageTailer();
            if (isStarted)
            {
                btnStartStop.Text = StringTable.GetString(3954);
                lblStatus.Text = StringTable.GetString(3962);
            }
            else
            {
                btnStartStop.Text = "启动";
                lblStatus.Text = StringTable.GetString(3976);
            }
            lock (activeEndPoints)
                foreach (var x in activeEndPoints)
                    cmbTargetEndPoint.Items.Add(x.Key);
            tabPageTest.Refresh();
        }

        /// <summary>
        /// 从默认的通信设置文件中读取通信设置
        /// </summary>
        public void LoadSettings()
        {
            string cfgsPath1 = Application.StartupPath + StringTable.GetString(530) + this.Name + StringTable.GetString(752),
                cfgsPath2 = Application.StartupPath + StringTable.GetString(530) + this.Name + StringTable.GetString(768);
            if (File.Exists(cfgsPath1) && File.Exists(cfgsPath2))
            {
                FileInfo fi1 = new FileInfo(cfgsPath1), fi2 = new FileInfo(cfgsPath2);
                if (fi1.Length > fi2.Length)
                    ReadIniSettings(cfgsPath1);
                else
                    ReadIniSettings(cfgsPath2);

            }
            else if (File.Exists(cfgsPath1))
                ReadIniSettings(cfgsPath1);
            else if (File.Exists(cfgsPath2))
                ReadIniSettings(cfgsPath2);
        }
        /// <summary>
        /// Writes the same settings to both files. Write exceptions reach the caller.
        /// </summary>
        public void SaveSettings()
        {
            string cfgsPath1 = Application.StartupPath + StringTable.GetString(530) + this.Name + StringTable.GetString(752),
                cfgsPath2 = Application.StartupPath + StringTable.GetString(530) + this.Name + StringTable.GetString(768);
            WriteIniSettings(cfgsPath1);
            WriteIniSettings(cfgsPath2);
        }

        /// <summary>
        /// 采用广泛应用的Nini.Config组件，来读取配置信息
        /// </summary>
        /// <param name="fileName"></param>
        private void ReadIniSettings(string fileName)
        {
            try
            {
                IConfigSource source = new IniConfigSource(fileName);
                IConfig sourceConfig =
                    source.Configs[StringTable.GetString(784)];
                localUsingIpAddr = sourceConfig.Get(StringTable.GetString(796));
                portNum = sourceConfig.GetInt(StringTable.GetString(812));
                idleTime = sourceConfig.GetInt(StringTable.GetString(830));
                frameTimeout = sourceConfig.GetInt(StringTable.GetString(876));

                string value = sourceConfig.Get(StringTable.GetString(910)).Trim();
                if (value.Length > 0)
                {
                    string[] tmp = value.Split(',');
                    headerBytes = new byte[tmp.Length];
                    for (int i = 0; i < tmp.Length; i++)
                        headerBytes[i] = Convert.ToByte(tmp[i]);
                }
                else
                    headerBytes = new byte[0];

                value = sourceConfig.Get(StringTable.GetString(940)).Trim();
                if (value.Length > 0)
                {
                    string[] tmp = value.Split(',');
                    tailerBytes = new byte[tmp.Length];
                    for (int i = 0; i < tmp.Length; i++)
                        tailerBytes[i] = Convert.ToByte(tmp[i]);
                }
                else
                    tailerBytes = new byte[0];

                saveToLogFile = sourceConfig.GetBoolean(StringTable.GetString(3990));
                enableLog = sourceConfig.GetBoolean(StringTable.GetString(1000));
                logFilePath = sourceConfig.Get(StringTable.GetString(1022));
                maxLogShownLines = sourceConfig.GetInt(StringTable.GetString(1048));

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + StringTable.GetString(548) + logFilePath);
                ErrMsg = this.Name + StringTable.GetString(548) + ex.Message;
            }
            DisplaySettings();
        }
        /// <summary>
        /// 采用广泛应用的Nini.Config组件，来写入配置信息
        /// </summary>
        /// <param name="fileName"></param>
        private void WriteIniSettings(string fileName)
        {
            IniConfigSource source = new IniConfigSource();
            IConfig sourceConfig = source.AddConfig(StringTable.GetString(784));

            sourceConfig.Set(StringTable.GetString(796), localUsingIpAddr);
            sourceConfig.Set(StringTable.GetString(812), portNum);
            sourceConfig.Set(StringTable.GetString(830), idleTime);
            sourceConfig.Set(StringTable.GetString(876), frameTimeout);

            string str = "";
            foreach (var x in headerBytes)
                str += "," + x.ToString();
            sourceConfig.Set(StringTable.GetString(910), str.Length == 0 ? "" : str.Substring(1));
            str = "";
            foreach (var x in tailerBytes)
                str += "," + x.ToString();
            sourceConfig.Set(StringTable.GetString(940), str.Length == 0 ? "" : str.Substring(1));
            sourceConfig.Set(StringTable.GetString(1000), enableLog);
            sourceConfig.Set(StringTable.GetString(3990), saveToLogFile);
            sourceConfig.Set(StringTable.GetString(1022), logFilePath);
            sourceConfig.Set(StringTable.GetString(1048), maxLogShownLines);
            source.Save(fileName);
        }

        /// <summary>
        /// 直接使用两个XML函数来进行配置，不使用其它设置
        /// </summary>
        /// <param name="path"></param>
        public void LoadSysCfgFromXML(string path)
        {
            try
            {
                // One 4-byte buffer is shared by header and tail. Bin-hex content is read up to 4
                // bytes, only the bytes read are kept, and zero bytes are dropped, so 0x00 cannot
                // be a framing byte. For example, "02" gives headerBytes {2}.
                byte[] x = new byte[4];
                using (XmlReader reader = XmlReader.Create(path))
                {
                    try
                    {
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                string str = reader.Name;
                                if (str == StringTable.GetString(796))
                                    localUsingIpAddr = reader.ReadElementContentAsString();
                                else if (str == StringTable.GetString(812))
                                    portNum = reader.ReadElementContentAsInt();
                                else if (str == StringTable.GetString(830))
                                    idleTime = reader.ReadElementContentAsInt();
                                else if (str == StringTable.GetString(910))
                                {
                                    int n = reader.ReadElementContentAsBinHex(x, 0, x.Count());
                                    //其中有0的不进行加载，采用过滤方法
                                    headerBytes = x.Take(n).Where(b => b != 0).ToArray();
                                }
                                else if (str == StringTable.GetString(940))
                                {
                                    int n = reader.ReadElementContentAsBinHex(x, 0, x.Count());
                                    //其中有0的不进行加载
                                    tailerBytes = x.Take(n).Where(b => b != 0).ToArray();
                                }
                                else if (str == StringTable.GetString(970))
                                    saveToLogFile = reader.ReadElementContentAsString().ToLower() == StringTable.GetString(4020);
                                else if (str == StringTable.GetString(1022))
                                    logFilePath = reader.ReadElementContentAsString();
                                else if (str == StringTable.GetString(1048))
                                    maxLogShownLines = reader.ReadElementContentAsInt();
                                else if (str == StringTable.GetString(1000))
                                    enableLog = reader.ReadElementContentAsString().ToLower() == StringTable.GetString(4020);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    DisplaySettings();
                }
            }
            catch (Exception ex)
            {
                LogMsg(ex.Message);
            }

        }
        /// <summary>
        /// Writes one root element with one child per setting. Header and tail are written as
        /// bin-hex, so {13,10} becomes "0D0A". Booleans are written as True or False, and the
        /// loader lower-cases them before comparing. frameTimeout is not written.
        /// </summary>
        public void SaveSysCfgToXML(string path)
        {
            XmlTextWriter writer = new XmlTextWriter(path, Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement(StringTable.GetString(4032));
            writer.WriteElementString(StringTable.GetString(796), localUsingIpAddr);
            writer.WriteElementString(StringTable.GetString(812), portNum.ToString());
            writer.WriteElementString(StringTable.GetString(830), idleTime.ToString());
            writer.WriteStartElement(StringTable.GetString(910));
            writer.WriteBinHex(headerBytes, 0, headerBytes.Count());
            writer.WriteEndElement();
            writer.WriteStartElement(StringTable.GetString(940));
            writer.WriteBinHex(tailerBytes, 0, tailerBytes.Count());
            writer.WriteEndElement();
            writer.WriteElementString(StringTable.GetString(1000), enableLog.ToString());
            writer.WriteElementString(StringTable.GetString(970), saveToLogFile.ToString());
            writer.WriteElementString(StringTable.GetString(1022), logFilePath);
            writer.WriteElementString(StringTable.GetString(1048), maxLogShownLines.ToString());
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
        }
        #endregion

        /// <summary>
        /// 版本
        /// </summary>
        private void lnkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(StringTable.GetString(1144));
        }
    }
}
