/*
 * A WinForms user control that exchanges UDP datagrams with one remote address and port, and has
 * pages for settings, a send/receive test and a log. Start pings the device, creates and connects
 * a UdpClient, starts a background send thread and begins an asynchronous receive chain. recv
 * feeds each datagram into a UdpStreamFramer, and Get later takes whole packages out of it. Set
 * only queues payloads in myDataQueue; SendThreadProc adds the current header and tailer bytes and
 * sends them. A ping thread started in the constructor can stop or restart the client. UI changes
 * are posted with BeginInvoke once the handle exists, and settings persist to INI files through
 * Nini.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using Nini.Config;
using OBDAFEN.PubVarFuncs;
using System.Net.Sockets;
using System.Net;
using System.Reflection;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using DatagramFraming;

namespace OBDAFEN.TcpIp
{
    [ProvideToolboxControl("OBDAFEN Controls", false)]
    public partial class vmUdpClient : UserControl
    {
        /// <summary>
        /// Raised from recv after each non-empty datagram, and from RaiseDataComing. The argument
        /// carries the endpoint as a string. Handlers run on the thread that completes the receive,
        /// not on the UI thread.
        /// </summary>
        public event vmUdpClientEventHandler<DataComingEventArgs> OnDataComing;
        [Serializable]
        public delegate void vmUdpClientEventHandler<TEventArgs>(vmUdpClient sender, TEventArgs e) where TEventArgs : EventArgs;

        /// <summary>
        /// Backing field for ErrMsg. Its private setter also logs every message it is given.
        /// </summary>
        string _ErrMsg;
        /// <summary>
        /// Start replaces this instance with a new client for each run, and Stop and StopForceful
        /// close it. The sockets used by recv and SendThreadProc are always the one Start created
        /// most recently.
        /// </summary>
        UdpClient myUdpClient = new UdpClient();
        /// <summary>
        /// Set by Start from IpAddr. recv uses it, together with RemotePortNum, as the starting
        /// endpoint that EndReceive then overwrites with the sender.
        /// </summary>
        IPAddress RemoteIpAddr = IPAddress.Any;
        private bool _Started = false;
        /// <summary>
        /// Created lazily by recv on the first datagram, using IpAddr and m_iInterval as they are
        /// at that moment. It is also the lock object shared by recv, both Get overloads and
        /// InitRecvQueue.
        /// </summary>
        UdpStreamFramer myFramer;
        /// <summary>
        /// Holds raw payloads without header or tailer. The queue object is also the lock shared by
        /// Set, InitSendQueue, Start and SendThreadProc.
        /// </summary>
        Queue<byte[]> myDataQueue;
        int _iTimerCount;
        bool _bShowPing = false;
        bool _bShowDataHex = false;
        string _strDeviceAddr = "172.22.7.17";
        /// <summary>
        /// This field value, not the designer text, ends up in txtPortNum. LabelDisplay writes the
        /// fields into the text boxes during Load.
        /// </summary>
        int m_iPortNum = 30000;
        int m_iMDobjectid = -1;
        bool _bSaveToLogFile = false;
        bool _bEnableLog = false;
        string _strLogFilePath = "logs";
        bool _bShowTransContents = false;
        int _MaxLogShownLines = 100;
        int m_iLocalPortNum = -1;
        int m_iInterval = 100;
        /// <summary>
        /// Read by SendThreadProc on every send and passed by ref to the framer. Every writer
        /// assigns a new array rather than changing bytes in place.
        /// </summary>
        byte[] _PackageHeaderBytes = new byte[] { };
        PackageHeader _PackageHeader;
        byte[] _PackageTailerBytes = new byte[] { };
        PackageTailer _PackageTailer;
        /// <summary>
        /// Hit area of the small collapse button, 10 by 10 pixels. It is recomputed on Load and on
        /// every Resize.
        /// </summary>
        Rectangle collapseButon;
        /// <summary>
        /// Last mouse position over the control. PaintCollapseBtn uses it to draw the hover colour.
        /// </summary>
        Point curPoint;
        int _ExpandedHeight = 0;
        /// <summary>
        /// Only LoadSettingsFromFile sets this. While it is false, PingServer never pings the
        /// device or calls Start or Stop.
        /// </summary>
        bool _bCheckNetOccasionally = false;
        /// <summary>
        /// A new source is made for each Start, because a source that Stop has cancelled stays
        /// cancelled.
        /// </summary>
        CancellationTokenSource CancelSendThread = new CancellationTokenSource();
        Thread SendThread;
        /// <summary>
        /// Cancelled only by StopForceful, so the ping thread keeps running across Stop and Start.
        /// </summary>
        CancellationTokenSource CancelPingThread = new CancellationTokenSource();
        Thread PingThread;
        /// <summary>
        /// Serialises the appends in WriteLogFile so that two lines never open the same file at
        /// once.
        /// </summary>
        object _LogFileLock = new object();

        /// <summary>
        /// 构造函数
        /// </summary>
        public vmUdpClient()
        {
            // Both are set before InitializeComponent, because designer-wired handlers may run
            // during it.
            _ErrMsg = "";
            myDataQueue = new Queue<byte[]>();

            ////必需的，不要删除!!!
            InitializeComponent();

            // Label12 on the about page is overwritten here with the executing assembly's
            // four-part version, so the designer text never shows at run time.
            System.Version localVersion = Assembly.GetExecutingAssembly().GetName().Version;
            Label12.Text = "build " + localVersion.Major + "." + localVersion.Minor + "." + localVersion.Build + "." + localVersion.Revision;

            // In the designer, no ping thread is started, so designing never starts a thread or
            // pings the device.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                PingThread = new Thread(PingServer);
                PingThread.IsBackground = true;
                PingThread.Start();
            }
        }

        /// <summary>
        /// 最近的错误信息
        /// </summary>
        [Browsable(false)]
        public string ErrMsg
        {
            // Holds the last message passed to the private setter. Only LoadSettingsFromFile and
            // recv set it in this class.
            get { return _ErrMsg; }
            private set
            {
                _ErrMsg = value;
                // The message is logged only if EnableLog is on, and only after the handle exists.
                LogMsg(_ErrMsg);
            }
        }
        ///<summary> 
        ///服务器IP地址
        ///</summary> 
        [Category("连接")]
        [Description("远端设备的IP地址")]
        public string IpAddr
        {
            get { return _strDeviceAddr; }
            set
            {
                _strDeviceAddr = value;
                // Before the handle exists, only the field changes, and vmUdpClient_Load later copies
                // it into the text box. The text box's change handler then writes the value back to
                // the field.
                if (this.IsHandleCreated)
                    this.BeginInvoke(new Action(delegate { txtIpAddr.Text = value; }));
            }
        }
        ///<summary> 
        ///服务器IP端口
        ///</summary> 
        [Category("连接")]
        [Description("远端设备的TCPIP端口号")]
        public int RemotePortNum
        {
            // Not clamped here. The text box handler UpdatePortNum raises values below 1 to 1 when
            // the posted text update reaches it.
            get { return m_iPortNum; }
            set
            {
                m_iPortNum = value;
                if (this.IsHandleCreated)
                    this.BeginInvoke(new Action(delegate { txtPortNum.Text = value.ToString(); }));
            }
        }
        ///<summary> 
        ///本地端口
        ///</summary> 
        [Category("连接")]
        [Description("在连接失败时重新连接的最大次数")]
        public int LocalPortNum
        {
            // Start reads it: any value below 0 means no local bind, and any other value is passed
            // to the UdpClient constructor.
            get { return m_iLocalPortNum; }
            set
            {
                m_iLocalPortNum = value;
                if (this.IsHandleCreated)
                    this.BeginInvoke(new Action(delegate { TxtLocalPortNum.Text = value.ToString(); }));
            }
        }
        /// <summary>
        /// Ping的时间间隔
        /// </summary>
        [Category("连接")]
        [Description("Ping的时间间隔(ms)")]
        public int PingInterval
        {
            // This simply maps to Timer1.Interval. vmUdpClient_Load resets it to 500, so a value
            // set before Load is lost. Timer1_Tick does nothing, and PingServer uses its own fixed
            // period.
            get { return Timer1.Interval; }
            set { Timer1.Interval = value; }
        }
        /// <summary>
        /// 是否已经连接成功
        /// </summary>
        [Category("连接")]
        [Description("True:已经连接成功")]
        [Browsable(false)]
        public bool IsStarted
        {
            // Set true only after the first BeginReceive succeeds in Start, and set false at the
            // end of Stop and StopForceful.
            get { return _Started; }
        }
        /// <summary>
        /// 为true时，在收发测试页显示收到的内容。
        /// </summary>
        [Category("连接")]
        [Description("在测试页显示收发的内容信息。在选择不显示时，也可记录到日志文件。")]
        public bool ShowTransContents
        {
            // Read on the UI thread by ShowRecvData and SendThreadProc each time they post a line,
            // so a change takes effect for the next datagram.
            get { return _bShowTransContents; }
            set
            {
                _bShowTransContents = value;
                if (this.IsHandleCreated)
                    this.BeginInvoke(new Action(delegate { chkShowTrans.Checked = value; }));
            }

        }
        ///<summary> 
        ///指示报文数据包的头部格式
        ///</summary> 
        [Category("报文格式")]
        [Description("数据包的包头,可以为空，或者STX(0x02）")]
        [TypeConverter(typeof(PackageHeaderConverter))]
        public PackageHeader PackageHeader
        {
            // The enum and the byte array can drift apart, because cbxHead_comIndexChanged and
            // LoadSettingsFromFile set only the bytes.
            get { return _PackageHeader; }
            set
            {
                _PackageHeader = value;
                // An enum value outside these two cases leaves the old header bytes in place.
                switch (value)
                {
                    case PackageHeader.None:
                        _PackageHeaderBytes = new byte[] { };
                        break;
                    case PackageHeader.STX:
                        _PackageHeaderBytes = new byte[] { 0x02 };
                        break;
                }
                // This moves the combo box to match. The combo's own handler then writes the same
                // bytes back.
                PackageHeader_comComboIndexSaved();
            }
        }
        ///<summary> 
        ///指示报文数据包的尾部格式
        ///</summary> 
        [Category("报文格式")]
        [Description("数据包的包尾，可以为空，也可以是ETX(0x03),回车、换行、回车换行")]
        [TypeConverter(typeof(PackageTailerConverter))]
        public PackageTailer PackageTailer
        {
            get { return _PackageTailer; }
            set
            {
                _PackageTailer = value;
                // For example, CRLF gives the two bytes 0x0D 0x0A, which SendThreadProc appends
                // after every payload. Values outside these cases keep the old bytes.
                switch (value)
                {
                    case PackageTailer.None:
                        _PackageTailerBytes = new byte[] { };
                        break;
                    case PackageTailer.ETX:
                        _PackageTailerBytes = new byte[] { 0x03 };
                        break;
                    case PackageTailer.CR:
                        _PackageTailerBytes = new byte[] { 0x0D };
                        break;
                    case PackageTailer.LF:
                        _PackageTailerBytes = new byte[] { 0x0A };
                        break;
                    case PackageTailer.CRLF:
                        _PackageTailerBytes = new byte[] { 0x0D, 0x0A };
                        break;
                }
                PackageTailer_comIndexSaved();
            }
        }
        [Category("日志")]
        [Description("是否显示日志到日志页面")]
        public bool EnableLog
        {
            // Reads and writes the check box directly. Its CheckedChanged handler copies the state
            // into _bEnableLog, which LogMsg checks.
            get { return ChkShowLog.Checked; }
            set { ChkShowLog.Checked = value; }
        }
        /// <summary>
        /// 将日志数据保存到文件的标志
        /// </summary>
        [Category("日志")]
        [Description("是否保存日志到指定目录中，文件名为年月日的文本文件")]
        public bool SaveToLogFile
        {
            // Checked by WriteLogFile on every line. Lines are written only while LogMsg is also
            // enabled, because WriteLogFile is called only from LogMsg.
            get { return _bSaveToLogFile; }
            set
            {
                _bSaveToLogFile = value;
                if (this.IsHandleCreated)
                    this.BeginInvoke(new Action(delegate { chkSaveToFile.Checked = value; }));
            }
        }
        /// <summary>
        /// 保存日志文件的文件夹
        /// </summary>
        [Category("日志")]
        [Description("用于存放日志文件的文件夹，如果不存在，则创建之")]
        public string LogFilePath
        {
            // A relative path such as the default "logs" resolves against the current working
            // directory in both LabelDisplay and WriteLogFile.
            get { return _strLogFilePath; }
            set
            {
                _strLogFilePath = value;
                if (this.IsHandleCreated)
                    this.BeginInvoke(new Action(delegate { txtLogPath.Text = value; }));
            }
        }
        /// <summary>
        /// 日志列表的最大保留行数
        /// </summary>
        [Category("日志")]
        [Description("日志列表中显示的最大行数，超过此行数的旧日志会删除")]
        public int MaxLogShownLines
        {
            // LogMsg removes one oldest line each time the count goes above this, so the list
            // settles at exactly this many lines.
            get { return _MaxLogShownLines; }
            set
            {
                _MaxLogShownLines = value;
                if (this.IsHandleCreated)
                    this.BeginInvoke(new Action(delegate { txtLogMaxLines.Text = value.ToString(); }));
            }
        }
        /// <summary>
        /// 缩小或还原显示
        /// </summary>
        [Category("显示")]
        [Description("缩小或还原显示")]
        public bool Collapse
        {
            get
            {
                // True while a height is saved, that is, while the control is collapsed.
                return _ExpandedHeight != 0;
            }
            set
            {
                //缩小显示
                if (value && _ExpandedHeight == 0)
                {
                    // A nonzero _ExpandedHeight marks the collapsed state and also holds the
                    // height to restore.
                    _ExpandedHeight = this.Height;
                    // For example, if the first tab header ends at y = 22 and the status strip is
                    // 22 high, the collapsed control is 44 pixels tall. The tab headers and the
                    // status strip stay visible.
                    Rectangle selTabRect = TabControl1.GetTabRect(0);
                    this.Height = selTabRect.Bottom + StatusStrip1.Height;
                    this.BringToFront();
                }
                // The guard makes repeated sets with the same value do nothing. Expanding also
                // clears the saved height, so the next collapse records a new height.
                if (!value && _ExpandedHeight > 0)
                {
                    this.Height = _ExpandedHeight;
                    _ExpandedHeight = 0;
                }

                // This repaints the collapse button, whose drawn shape depends on _ExpandedHeight.
                this.Invalidate();
            }
        }
        /// <summary>
        /// 启动服务，监听数据包
        /// </summary>
        /// <returns>连接是否成功</returns>
        public bool Start()
        {
            // A second Start while the client is running returns true and leaves the existing
            // socket and threads alone.
            if (_Started)
                return true;
            // The device must answer a ping before any socket is made. A failed ping returns false
            // with nothing logged.
            if (Ping() < 0)
                return false;
            bool retval = false;
            // The TryParse result is not checked. The outcome is written straight into the field
            // that recv later reads.
            IPAddress.TryParse(IpAddr, out RemoteIpAddr);
            if (RemoteIpAddr == IPAddress.Any)
                return retval;
            try
            {
                // A negative local port leaves the client unbound until its first send. Any other
                // value, including 0, binds the client to that port.
                if (LocalPortNum < 0)
                    myUdpClient = new UdpClient();
                else
                    myUdpClient = new UdpClient(LocalPortNum);
                // Connecting a UDP client sets the default destination. SendThreadProc relies on
                // this when it calls Send without an endpoint.
                myUdpClient.Connect(RemoteIpAddr, RemotePortNum);
            }
            catch (Exception ex)
            {
                // A port bound before Connect failed is freed again.
                myUdpClient.Close();
                LogMsg(ex.ToString());
                return false;
            }

            //如果原队列存在，则清空。
            if (myDataQueue != null)
                lock (myDataQueue)
                    myDataQueue.Clear();
            // Packages left from an earlier run are dropped, so Get after a restart sees only new
            // data.
            if (myFramer != null)
                myFramer.Reset();
            // The previous source may already be cancelled by Stop. A fresh one keeps the new send
            // thread from leaving at its first check.
            if (CancelSendThread != null)
                CancelSendThread.Dispose();
            CancelSendThread = new CancellationTokenSource();
            SendThread = new Thread(SendThreadProc);
            SendThread.IsBackground = true;
            SendThread.Start();
            retval = true;
            try
            {
                // Only this first receive is started here. Each later one is started inside recv
                // once the previous datagram has been decoded.
                myUdpClient.BeginReceive(new AsyncCallback(recv), null);
                _Started = true;
            }
            catch (Exception ex)
            {
                LogMsg(ex.ToString());
                return false;
            }

            // The button text and status are changed on the UI thread. The Refresh makes
            // DrawPicture repaint the status lamp green.
            if (!Disposing && IsHandleCreated)
                this.BeginInvoke(new Action(delegate
                {
                    if (retval)
                        btnStart.Text = "停止";
                    StsLabel.Text = "启动成功";
                    TabPage1.Refresh();
                }));
            return retval;
        }
        /// <summary>
        /// 关闭服务
        /// </summary>
        public void Stop()
        {
            // Cancellation is seen only after the thread's 20 ms sleep, so Stop can block the
            // calling thread for about that long, plus the time of any send in progress.
            if (SendThread != null && SendThread.IsAlive)
            {
                CancelSendThread.Cancel();
                // This blocks until the send thread has exited, so the loop never sends on the
                // client that is closed below. Join also releases a second Stop made at the same
                // time from the ping thread.
                SendThread.Join();
            }

            // Closing the client makes a pending receive end, and recv handles that end in its
            // ObjectDisposedException catch.
            Timer1.Stop();
            if (myUdpClient != null)
                myUdpClient.Close();
            if (!Disposing && IsHandleCreated)
                this.BeginInvoke(new Action(delegate
                {
                    btnStart.Text = "启动";
                    StsLabel.Text = "已经停止";
                    TabPage1.Refresh();
                }));
            // The flag is cleared last. Set accepts new data up to this point, but the send thread
            // has already ended.
            _Started = false;
        }
        //强行关闭服务，不进行清理工作
        void StopForceful()
        {
            // StopForceful waits for the send and ping threads to end, then closes the socket.
            // Dispose calls it.
            Console.WriteLine(this.Name + "主动关闭服务");
            // Unlike Stop, this also ends the ping thread, so nothing can call Start again after
            // Dispose. No UI is touched here.
            if (SendThread != null && SendThread.IsAlive)
            {
                CancelSendThread.Cancel();
                SendThread.Join();
            }
            if (PingThread != null && PingThread.IsAlive)
            {
                CancelPingThread.Cancel();
                PingThread.Join();
            }

            Timer1.Stop();
            if (myUdpClient != null)
                myUdpClient.Close();
            _Started = false;
        }
        /// <summary>
        /// 得到一个字符串类型的数据
        /// </summary>
        /// <returns>返回字符串类型的数据</returns>
        /// <remarks></remarks>
        public string Get()
        {
            // Returns an empty string until the first datagram has created the framer, and
            // whenever no package is waiting.
            if (myFramer == null)
                return string.Empty;
            lock (myFramer)
            {
                if (myFramer.PackageCount() == 0)
                    return string.Empty;
                // The package bytes are decoded with the system default code page, matching how
                // Set(string) encodes outgoing text.
                return System.Text.Encoding.Default.GetString(myFramer.DequeuePackage());
            }
        }
        /// <summary>
        /// 返回接收到的字节数组
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool Get(out byte[] bytes)
        {
            // bytes is null whenever the result is false. Take the array only when true comes
            // back.
            bytes = null;
            if (myFramer == null)
                return false;
            lock (myFramer)
            {
                if (myFramer.PackageCount() == 0)
                    return false;
                // The lock matters because recv feeds the framer on another thread while this
                // method removes from it.
                bytes = myFramer.DequeuePackage();
                return true;
            }
        }
        /// <summary>
        /// 清空收发队列
        /// </summary>
        /// <remarks></remarks>
        private void InitRecvQueue()
        {
            // With no framer yet there is nothing to clear. The receive list box is then also left
            // as it is.
            if (myFramer == null)
                return;
            lock (myFramer)
            {
                // The list box is cleared on the UI thread after the framer reset. Its old lines
                // may stay visible until that posted call runs.
                myFramer.Reset();
                if (IsHandleCreated)
                    this.BeginInvoke(new Action(clearListBoxIn));
            }
        }
        private void InitSendQueue()
        {
            if (myDataQueue == null)
                return;
            lock (myDataQueue)
            {
                // Payloads not yet taken by SendThreadProc are dropped. A datagram already taken
                // may still be sent.
                myDataQueue.Clear();
                if (IsHandleCreated)
                    this.BeginInvoke(new Action(clearListBoxOut));
            }
        }
        private void clearListBoxIn()
        {
            lstIn.Items.Clear();
        }
        private void clearListBoxOut()
        {
            lstOut.Items.Clear();
        }
        /// <summary>
        /// 清除所以队列
        /// </summary>
        /// <remarks></remarks>
        public void Clear()
        {
            // The send queue is cleared first, then the receive side. Each step takes its own
            // lock, so the two are not cleared as one atomic step.
            InitSendQueue();
            InitRecvQueue();
        }

        /// <summary>
        /// 将要发送的字符串加入发送队列
        /// </summary>
        /// <param name="data">待发送的字符串数据</param>
        public void Set(string data)
        {
            // Data is dropped, with only a log line, while the client is stopped. Nothing is kept
            // for a later Start.
            if (!_Started)
            {
                LogMsg("请先启动服务端通讯端口");
                return;
            }
            // Only the payload is queued. The header and tailer in force when SendThreadProc takes
            // the item are added then, not those in force at this call.
            byte[] sendData = System.Text.Encoding.Default.GetBytes(data);
            lock (myDataQueue)
                myDataQueue.Enqueue(sendData);
        }
        /// <summary>
        /// 将对象加入发送队列
        /// </summary>
        /// <param name="data">对象数据</param>
        public void Set(byte[] data)
        {
            if (!_Started)
            {
                LogMsg("请先启动服务端通讯端口");
                return;
            }
            // The array itself is queued, not a copy, so changing it before it is sent changes
            // what goes out.
            lock (myDataQueue)
                myDataQueue.Enqueue(data);
        }
        /// <summary>
        /// 测试与发送端的网络连接是否良好
        /// </summary>
        /// <returns>
        /// 成功则返回时间延迟ms，小于0则表示错误
        /// </returns>
        public int Ping()
        {
            int delay = 0;
            // Uses the address field directly, so a text box edit counts at once. For example, a
            // reply in 12 ms returns 12 and no reply returns -1.
            return vmPubVarFuncs.IsNetGood(_strDeviceAddr, ref delay) ? delay : -1;
        }
        /// <summary>
        /// 显示接收到的数据
        /// </summary>
        /// <param name="ep"></param>
        /// <param name="byData"></param>
        public void ShowRecvData(string ep, byte[] byData)
        {
            string str1;
            // The text is formatted off the UI thread, using the hex flag as it is now. Only the
            // finished string is posted.
            if (_bShowDataHex)
                str1 = vmPubVarFuncs.BytesToHexString(byData, true);
            else
                str1 = System.Text.Encoding.Default.GetString(byData);

            if (IsHandleCreated)
                this.BeginInvoke(new Action(delegate
                {
                    // The latest sender's endpoint is always shown, even when the received
                    // contents are hidden.
                    _Label1_4.Text = ep;
                    if (_bShowTransContents)
                    {
                        lstIn.BeginUpdate();
                        lstIn.Items.Add(str1);
                        // The list keeps at most the last 50 lines. For example, with a list 88
                        // pixels high and 12-pixel items, 88/12 = 7, so TopIndex is count - 7 and
                        // the newest rows stay in view.
                        if (lstIn.Items.Count > 50)
                            lstIn.Items.RemoveAt(0);
                        lstIn.TopIndex = lstIn.Items.Count - (lstIn.Height / lstIn.ItemHeight);
                        lstIn.EndUpdate();
                    }
                    // Logging happens whether or not the contents are shown on the test page.
                    LogMsg("接收 " + ep + ": " + str1);
                }));
        }
        private void recv(IAsyncResult res)
        {
            // EndReceive overwrites this starting endpoint with the actual sender's address and
            // port.
            IPEndPoint RemoteIpEndPoint = new IPEndPoint(RemoteIpAddr, RemotePortNum);
            try
            {
                byte[] RecvBuffer = myUdpClient.EndReceive(res, ref RemoteIpEndPoint);

                //数据解码
                if (myFramer == null)
                    myFramer = new UdpStreamFramer(this, IpAddr, m_iInterval);
                lock (myFramer)
                {
                    // The header and tailer arrays are passed by ref, so the framer sees the
                    // arrays that are current when each datagram is decoded.
                    myFramer.FeedData(RecvBuffer, ref _PackageHeaderBytes, ref _PackageTailerBytes);
                }
                // The receive is started again once this datagram is decoded, so datagrams reach
                // the framer one at a time and in order. Receiving continues only through this
                // call, or through the catch below after a socket error.
                myUdpClient.BeginReceive(new AsyncCallback(recv), res.AsyncState);
                // An empty datagram is still fed to the framer and still restarts the receive, but
                // it raises no event.
                if (RecvBuffer == null || RecvBuffer.Length == 0)
                    return;
                if (OnDataComing != null)
                    OnDataComing(this, new DataComingEventArgs(RemoteIpEndPoint.ToString()));
            }
            catch (ObjectDisposedException)
            {
                // Closing the socket in Stop or StopForceful ends up here. No new receive is
                // started after that.
                if (!_Started)
                    return;
            }
            catch (SocketException ex)
            {
                // Only this error code sets a message and stops the client, and Stop is run on the
                // UI thread through BeginInvoke. After other socket errors, such as a refused send
                // before the server is up, receiving is started again while the client runs.
                switch (ex.SocketErrorCode)
                {
                    case SocketError.ConnectionReset:
                        ErrMsg = "操作系统尝试在套接字连接上进行一个块操作，但连接已被关闭";
                        // Stop is posted to the UI thread rather than run on this callback thread,
                        // because Stop waits for the send thread and changes controls.
                        this.BeginInvoke(new Action(delegate { Stop(); }));
                        break;
                    default:
                        if (_Started)
                            try
                            {
                                myUdpClient.BeginReceive(new AsyncCallback(recv), res.AsyncState);
                            }
                            catch (ObjectDisposedException)
                            {
                                // Stop closed the client meanwhile.
                            }
                        break;
                }
            }
        }
        /// <summary>
        /// Raises the same event as recv, with a caller-supplied endpoint string. Handlers run on
        /// the caller's thread.
        /// </summary>
        internal void RaiseDataComing(string ep)
        {
            if (OnDataComing != null)
                OnDataComing(this, new DataComingEventArgs(ep));
        }
        private void btnStart_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // The button's own caption decides the action, and Start and Stop keep that caption in
            // step. A failed Start leaves it at the start caption.
            if (btnStart.Text == "启动")
                Start();
            else
                Stop();
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// 绘制椭圆状态灯
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DrawPicture(object sender, PaintEventArgs e)
        {
            // The lamp is painted onto TabPage1 over the bounds of picStart; picStart itself has
            // no image. Start and Stop trigger a repaint through TabPage1.Refresh.
            Rectangle myRectangle = new Rectangle(picStart.Location, picStart.Size);
            System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
            p.AddEllipse(myRectangle);

            System.Drawing.Drawing2D.PathGradientBrush lgb = new System.Drawing.Drawing2D.PathGradientBrush(p);
            if (_Started)
            {
                lgb.CenterColor = Color.LightGreen;
                lgb.SurroundColors = new Color[] { Color.DarkGreen };
            }
            else
            {

                lgb.CenterColor = Color.Red;
                lgb.SurroundColors = new Color[] { Color.DarkRed };
            }
            // Centring the gradient makes the lamp brightest in the middle, for example at (100,
            // 22) for a 20 by 20 box at (90, 12).
            lgb.CenterPoint = new PointF(myRectangle.Left + myRectangle.Width / 2, myRectangle.Top + myRectangle.Height / 2);

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.FillEllipse(lgb, myRectangle);
            e.Graphics.DrawEllipse(Pens.DarkGray, myRectangle);
            p.Dispose();
            lgb.Dispose();
        }
        #region 本控件提供的方法
        private void WriteLogFile(string strData)
        {
            // This runs inside the delegate that LogMsg posts, so it is always on the UI thread
            // and can touch lbxLog directly.
            if (!_bSaveToLogFile)
                return;
            try
            {
                //检查文件目录是否存在，不存在就创建一个
                if (!Directory.Exists(_strLogFilePath))
                    Directory.CreateDirectory(_strLogFilePath);
            }
            catch (Exception ex)
            {
                // A folder error is shown in the log list and that line is not written. The next
                // line tries to create the folder again.
                lbxLog.Items.Add(System.DateTime.Now.ToString() + ": 日志文件夹不能创建：" + ex.Message);
                return;
            }
            string fileName = this.Name;
            System.DateTime nowTime = System.DateTime.Now;
            // One file per control name per day: the name with the date as yyyy-MM-dd appended,
            // then .txt, inside the log folder.
            fileName = fileName + nowTime.ToString("yyyy-MM-dd");
            fileName = _strLogFilePath + @"\" + fileName + ".txt";
            lock (_LogFileLock)
            {
                try
                {
                    // Each line opens the file in append mode and closes it again. Write errors go
                    // only to the console.
                    System.IO.StreamWriter mysw = new System.IO.StreamWriter(fileName, true);
                    mysw.WriteLine(strData);
                    mysw.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(Name + "\t" + ex.Message);
                }
            }
        }
        /// <summary>
        /// 向日志中添加数据
        /// </summary>
        /// <param name="msg"></param>
        private void LogMsg(string msg)
        {
            // Messages are dropped, not buffered, while logging is off, before the handle exists,
            // or when they are empty.
            if (!_bEnableLog)
                return;
            if (string.IsNullOrEmpty(msg))
                return;
            if (IsHandleCreated)
                this.BeginInvoke(new Action(delegate
                {
                    // The timestamp is added when the UI thread runs the delegate, not when the
                    // message was raised.
                    msg = System.DateTime.Now.ToLongTimeString() + "\t" + msg;
                    this.lbxLog.Items.Add(msg);

                    // At most one line is removed per message, which is enough because lines
                    // arrive one at a time.
                    if (this.lbxLog.Items.Count > this._MaxLogShownLines)
                        this.lbxLog.Items.RemoveAt(0);
                    this.lbxLog.TopIndex = this.lbxLog.Items.Count - (this.lbxLog.Height / this.lbxLog.ItemHeight);
                    // The status bar shows the same line on one row, with tabs turned into spaces
                    // and CRLF pairs removed.
                    this.StsLabel.Text = msg.Replace('\t', ' ').Replace("\r\n", "");

                    WriteLogFile(msg);
                }));
        }
        #endregion

        private void PickFile(object sender, EventArgs e)
        {
            // A new dialog replaces the designer's instance, so its filter setting is not carried
            // over to this dialog.
            OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.InitialDirectory = txtLogPath.Text;
            OpenFileDialog1.RestoreDirectory = true;
            OpenFileDialog1.FilterIndex = 1;

            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string fileName = OpenFileDialog1.FileName;
                string tmpPath = System.Environment.GetEnvironmentVariable("Temp");

                tmpPath = tmpPath + "\\" + Path.GetFileName(fileName);
                // A copy in the Temp folder is opened, overwriting any file with the same name
                // there. Notepad then holds the copy, not the log file.
                File.Copy(fileName, tmpPath, true);

                Process.Start("notepad.exe", tmpPath);
            }
        }

        private void btnSend_Click(object sender, System.EventArgs e)
        {
            string strInput = txtInput.Text;
            // Empty input sends nothing. The text goes through Set(string), so the hex check box
            // does not change how it is encoded.
            if (strInput.Length > 0)
                Set(strInput);
        }
        private void vmUdpClient_Load(object sender, System.EventArgs e)
        {
            // This overrides the designer's 3000 ms and any PingInterval set before the control
            // loaded.
            Timer1.Interval = 500;
            // LabelDisplay pushes the field values into the controls. Handlers then run wherever a
            // text actually changes.
            LabelDisplay();
            //设置当前区域
            Rectangle selTabRect = TabControl1.GetTabRect(0);
            // The button sits 14 pixels from the right edge and is centred on the first tab
            // header. For a width of 264 its left edge is at x = 250.
            collapseButon = new Rectangle(this.Width - 14, selTabRect.Top + (selTabRect.Height - 10) / 2, 10, 10);
        }
        private void Timer1_Tick(object sender, System.EventArgs e)
        {
            //无观察任务
        }
        private void chkTimer_Click(object sender, EventArgs e)
        {
            // The timer is only started here, and its Tick handler does no work.
            _iTimerCount = 0;
            Timer1.Start();
        }
        private void chkShowTrans_ChkChanged(object eventSender, System.EventArgs eventArgs)
        {
            // Wired to Click rather than CheckedChanged, so a Checked value set from code does not
            // reach the field this way. The property setter sets the field itself.
            _bShowTransContents = chkShowTrans.Checked;
        }

        private void PackageHeader_comComboIndexSaved()
        {
            if (IsHandleCreated)
                this.BeginInvoke(new Action(delegate
                {
                    // This maps the byte array back to a combo index: empty gives 0, a single 0x02
                    // gives 1. Any other array leaves the selection unchanged.
                    switch (_PackageHeaderBytes.Length)
                    {
                        case 0:
                            cbxHead.SelectedIndex = 0;
                            break;
                        case 1:
                            switch (_PackageHeaderBytes[0])
                            {
                                case 0x02:
                                    cbxHead.SelectedIndex = 1;
                                    break;
                            }
                            break;
                    }
                }
                ));
        }
        private void PackageTailer_comIndexSaved()
        {
            if (IsHandleCreated)
                this.BeginInvoke(new Action(delegate
                {
                    // The reverse of cbxTailer_comIndexChanged: 0x03 gives ETX, 0x0D gives CR,
                    // 0x0A gives LF, and 0x0D 0x0A gives CR+LF. Other arrays leave the selection
                    // unchanged.
                    switch (_PackageTailerBytes.Length)
                    {
                        case 0:
                            cbxTailer.SelectedIndex = 0;
                            break;
                        case 1:
                            switch (_PackageTailerBytes[0])
                            {
                                case 0x03:
                                    cbxTailer.SelectedIndex = 1;
                                    break;
                                case 0x0d:
                                    cbxTailer.SelectedIndex = 2;
                                    break;
                                case 0x0a:
                                    cbxTailer.SelectedIndex = 3;
                                    break;
                            }
                            break;
                        case 2:
                            switch (_PackageTailerBytes[0])
                            {
                                case 0x0d:
                                    switch (_PackageTailerBytes[1])
                                    {
                                        case 0x0a:
                                            cbxTailer.SelectedIndex = 4;
                                            break;
                                    }
                                    break;
                            }
                            break;
                    }
                }));
        }
        private void LabelDisplay()
        {
            try
            {
                // The log folder is created up front. A failure only goes to the console, and
                // WriteLogFile tries again later.
                if (!Directory.Exists(_strLogFilePath))
                    Directory.CreateDirectory(_strLogFilePath);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + "\t" + _strLogFilePath);
            }
            // Setting these texts fires the wired TextChanged handlers, which parse and clamp the
            // values back into the fields. A text that does not change fires nothing.
            txtIpAddr.Text = _strDeviceAddr;
            txtPortNum.Text = m_iPortNum.ToString();
            TxtLocalPortNum.Text = m_iLocalPortNum.ToString();
            chkSaveToFile.Checked = _bSaveToLogFile;
            // Setting the check box also runs chkenLog_ckChanges, which enables or disables the
            // log folder and line-count boxes.
            ChkShowLog.Checked = _bEnableLog;
            txtLogPath.Text = _strLogFilePath;
            txtLogMaxLines.Text = _MaxLogShownLines.ToString();
            chkShowTrans.Checked = _bShowTransContents;
            txtInterval.Text = m_iInterval.ToString();
            PackageHeader_comComboIndexSaved();
            PackageTailer_comIndexSaved();
            // This keeps the button and status right when a client started before Load, for
            // example by code in a form constructor.
            if (_Started)
            {
                btnStart.Text = "停止";
                StsLabel.Text = "启动成功";
            }
        }
        public void LoadSettings()
        {
            string fileA = Application.StartupPath + "\\" + this.Name + ".ini";
            string fileB = System.Windows.Forms.Application.StartupPath + "\\" + this.Name + ".cfg";
            // With only one of the two files present, that one is loaded. With neither, nothing is
            // loaded and the controls are not refreshed.
            if (!(File.Exists(fileA) && File.Exists(fileB)))
            {
                if (File.Exists(fileA))
                    LoadSettingsFromFile(fileA);
                else if (File.Exists(fileB))
                    LoadSettingsFromFile(fileB);
                return;
            }
            FileInfo fiA = new FileInfo(fileA);
            FileInfo fiB = new FileInfo(fileB);
            // When both files exist, the larger one wins. Equal sizes pick the .cfg file.
            if (fiA.Length > fiB.Length)
                LoadSettingsFromFile(fileA);
            else
                LoadSettingsFromFile(fileB);
        }
        public void SaveSettings()
        {
            string fileA = Application.StartupPath + "\\" + this.Name + ".ini";
            string fileB = Application.StartupPath + "\\" + this.Name + ".cfg";

            // Both files get the same contents, so LoadSettings finds either one.
            SaveSettings(fileA);
            SaveSettings(fileB);
        }
        private void LoadSettingsFromFile(string filepath)
        {
            try
            {
                IConfigSource source = new IniConfigSource(filepath);
                // All keys are read from the section named Config. A missing section or key makes
                // a later call throw.
                IConfig Config = source.Configs["Config"];
                _strDeviceAddr = Config.Get("_strDeviceAddr");
                m_iPortNum = Config.GetInt("m_iPortNum");
                m_iMDobjectid = Config.GetInt("m_iMDobjectid");

                m_iLocalPortNum = Config.GetInt("m_iLocalPortNum");
                m_iInterval = Config.GetInt("m_iInterval");
                string temp;
                // Byte lists are stored as comma-separated decimals. For example, "13,10" becomes
                // { 0x0D, 0x0A }.
                temp = Config.Get("_PackageHeaderBytes").Trim();
                if (temp.Length > 0)
                {
                    string[] strBytes = temp.Split(new char[] { ',' });
                    _PackageHeaderBytes = new byte[strBytes.Length];
                    for (int i = 0; i < strBytes.Length; i++)
                    {
                        _PackageHeaderBytes[i] = Convert.ToByte(strBytes[i]);
                    }
                }
                else
                    _PackageHeaderBytes = new byte[] { };
                temp = Config.Get("_PackageTailerBytes").Trim();
                if (temp.Length > 0)
                {
                    string[] strBytes = temp.Split(new char[] { ',' });
                    _PackageTailerBytes = new byte[strBytes.Length];
                    for (int i = 0; i < strBytes.Length; i++)
                    {
                        _PackageTailerBytes[i] = Convert.ToByte(strBytes[i]);
                    }
                }
                else
                    _PackageTailerBytes = new byte[] { };
                _bSaveToLogFile = Config.GetBoolean("_bSaveToLogFile");
                _bEnableLog = Config.GetBoolean("_bEnableLog");
                _strLogFilePath = Config.Get("_strLogFilePath");
                _MaxLogShownLines = Config.GetInt("_MaxLogShownLines");
                // This goes through the PingInterval property, so it changes Timer1.Interval
                // rather than a field.
                PingInterval = Config.GetInt("PingInterval");
                _bCheckNetOccasionally = Config.GetBoolean("_bCheckNetOccasionally");
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message + "\t" + _strLogFilePath);
                // After an error, the keys read before it keep their new values and the rest keep
                // their old ones. The control display is refreshed either way.
                ErrMsg = this.Name + "\t" + ex.Message;
            }

            // The combos are synced from the byte arrays here. The PackageHeader and PackageTailer
            // enum fields are not set by loading.
            LabelDisplay();
        }
        private void SaveSettings(string filepath)
        {
            IniConfigSource source = new IniConfigSource();
            IConfig Config = source.AddConfig("Config");
            Config.Set("_strDeviceAddr", _strDeviceAddr);
            Config.Set("m_iPortNum", m_iPortNum);
            Config.Set("m_iMDobjectid", m_iMDobjectid);

            Config.Set("m_iLocalPortNum", m_iLocalPortNum);
            Config.Set("m_iInterval", m_iInterval);
            string packageHeaderString = "";
            foreach (byte bt in _PackageHeaderBytes)
            {
                // Each byte is written with a leading comma, which Substring(1) then removes. For
                // example, { 13, 10 } gives ",13,10" and then "13,10".
                packageHeaderString += "," + bt.ToString();
            }
            Config.Set("_PackageHeaderBytes", packageHeaderString.Length == 0 ? "" : packageHeaderString.Substring(1));
            string packageTailerString = "";
            foreach (byte bt in _PackageTailerBytes)
            {
                packageTailerString += "," + bt.ToString();
            }
            Config.Set("_PackageTailerBytes", packageTailerString.Length == 0 ? "" : packageTailerString.Substring(1));
            Config.Set("_bSaveToLogFile", _bSaveToLogFile);
            Config.Set("_bEnableLog", _bEnableLog);
            Config.Set("_strLogFilePath", _strLogFilePath);
            Config.Set("_MaxLogShownLines", _MaxLogShownLines);
            Config.Set("PingInterval", PingInterval);
            Config.Set("_bCheckNetOccasionally", _bCheckNetOccasionally);
            // Any existing file at the path is replaced with these keys only.
            source.Save(filepath);
        }
        private void SendThreadProc()
        {
            while (true)
            {
                // The thread wakes every 20 ms and sends at most one datagram per wake-up, so it
                // sends no more than about 50 datagrams a second.
                System.Threading.Thread.Sleep(20);
                if (CancelSendThread.Token.IsCancellationRequested)
                {
                    break;
                }
                else
                {
                    byte[] data;
                    List<byte> sendData;
                    // The lock is shared with Set and Clear, so the queue is never changed while
                    // it is counted and dequeued here.
                    lock (myDataQueue)
                    {
                        if (myDataQueue.Count == 0)
                            continue;
                        data = myDataQueue.Dequeue();
                    }
                    // This builds a framed copy and leaves the queued array as it was. For
                    // example, payload "AB" with STX and CR+LF goes out as 02 41 42 0D 0A, five
                    // bytes.
                    sendData = data.ToList();
                    if (_PackageHeaderBytes.Length > 0)
                        sendData.InsertRange(0, _PackageHeaderBytes);
                    if (_PackageTailerBytes.Length > 0)
                        sendData.AddRange(_PackageTailerBytes);
                    // Send uses the destination that Connect set in Start. The header and tailer
                    // are read at this moment, so a change made while items wait applies to them.
                    myUdpClient.Send(sendData.ToArray(), sendData.Count);

                    // In hex mode the display shows the payload without markers. In text mode it
                    // shows the framed bytes. str1 is this datagram's own, as the posted callback
                    // runs later.
                    string str1;
                    if (_bShowDataHex)
                        str1 = vmPubVarFuncs.BytesToHexString(data, true);
                    else
                        str1 = System.Text.Encoding.Default.GetString(sendData.ToArray());

                    if (IsHandleCreated)
                        this.BeginInvoke(new Action(delegate
                        {
                            // The shown contents flag is checked when the UI thread runs this
                            // delegate. The line is logged either way.
                            if (_bShowTransContents)
                            {
                                lstOut.Items.Add(str1);
                                if (lstOut.Items.Count > 50)
                                    lstOut.Items.RemoveAt(0);
                                lstOut.TopIndex = lstOut.Items.Count - (lstOut.Height / lstOut.ItemHeight);
                            }
                            LogMsg("发送: " + str1);
                        }));
                }
            }
            //send线程要退出
        }

        private void cbxHead_comIndexChanged(object eventSender, System.EventArgs eventArgs)
        {
            // Only changes made in the UI reach this handler. It sets the bytes the send thread
            // and framer use, but not the PackageHeader enum.
            switch (cbxHead.SelectedIndex)
            {
                case 0:
                    _PackageHeaderBytes = new byte[] { };
                    break;
                case 1:
                    _PackageHeaderBytes = new byte[] { 0x02 };
                    break;
            }
        }

        private void cbxTailer_comIndexChanged(object eventSender, System.EventArgs eventArgs)
        {
            // The index order matches the designer's item list: none, ETX, CR, LF, CR+LF.
            switch (cbxTailer.SelectedIndex)
            {
                case 0:
                    _PackageTailerBytes = new byte[] { };
                    break;
                case 1:
                    _PackageTailerBytes = new byte[] { 0x03 };
                    break;
                case 2:
                    _PackageTailerBytes = new byte[] { 0x0D };
                    break;
                case 3:
                    _PackageTailerBytes = new byte[] { 0x0A };
                    break;
                case 4:
                    _PackageTailerBytes = new byte[] { 0x0D, 0x0A };
                    break;
            }
        }

        private void btnClear_Click(object eventSender, System.EventArgs eventArgs)
        {
            //清除发送的数据
            lstOut.Items.Clear();
        }

        private void btnClearIn_Click(object eventSender, System.EventArgs eventArgs)
        {
            //清除接收到的数据
            lstIn.Items.Clear();
        }

        private void btnClearLog_Click(object eventSender, System.EventArgs eventArgs)
        {
            lbxLog.Items.Clear();
        }

        private void chkShowPing_ckChanges(object eventSender, System.EventArgs eventArgs)
        {
            // Stores the check box state in _bShowPing.
            _bShowPing = chkShowPing.Checked;
        }

        private void chkHex_ckChanges(object eventSender, System.EventArgs eventArgs)
        {
            // Existing lines in both lists are converted only when the mode actually flips, so
            // they match what new lines will look like.
            if (!_bShowDataHex && chkInputHex.Checked)
            {
                for (int i = 0; i < lstIn.Items.Count; i++)
                {
                    string strbyData = lstIn.Items[i].ToString();
                    lstIn.Items[i] = vmPubVarFuncs.StringToHexString(strbyData, true);
                }
                for (int i = 0; i < lstOut.Items.Count; i++)
                {
                    string strbyData = lstOut.Items[i].ToString();
                    lstOut.Items[i] = vmPubVarFuncs.StringToHexString(strbyData, true);
                }
            }
            if (_bShowDataHex && !chkInputHex.Checked)
            {
                for (int i = 0; i < lstIn.Items.Count; i++)
                {
                    string strbyData = lstIn.Items[i].ToString();
                    lstIn.Items[i] = vmPubVarFuncs.HexStringToString(strbyData);
                }
                for (int i = 0; i < lstOut.Items.Count; i++)
                {
                    string strbyData = lstOut.Items[i].ToString();
                    lstOut.Items[i] = vmPubVarFuncs.HexStringToString(strbyData);
                }
            }
            // From here on, ShowRecvData and SendThreadProc format new lines with this mode.
            _bShowDataHex = chkInputHex.Checked;
        }

        private void SaveToLogFile_CheckedChanged(object sender, EventArgs e)
        {
            _bSaveToLogFile = chkSaveToFile.Checked;
        }
        private void chkenLog_ckChanges(object eventSender, System.EventArgs eventArgs)
        {
            // The three dependent boxes are usable only while logging is on.
            _bEnableLog = ChkShowLog.Checked;
            chkSaveToFile.Enabled = _bEnableLog;
            txtLogPath.Enabled = _bEnableLog;
            txtLogMaxLines.Enabled = _bEnableLog;
        }
        private void txtLogPath_txtChanged(object eventSender, System.EventArgs eventArgs)
        {
            // Each keystroke changes the folder that the next WriteLogFile uses.
            _strLogFilePath = txtLogPath.Text;
        }
        private void UpdateMaxLogShownLines(object sender, EventArgs e)
        {
            // Text that does not parse yields 0, which is then raised to 1. For example, "abc" or
            // "0" keeps one log line.
            int.TryParse(txtLogMaxLines.Text, out _MaxLogShownLines);
            if (_MaxLogShownLines < 1)
                _MaxLogShownLines = 1;
        }

        private void TextDeviceAddr_txtChanged(object eventSender, System.EventArgs eventArgs)
        {
            _strDeviceAddr = txtIpAddr.Text;
        }
        private void UpdatePortNum(object sender, EventArgs e)
        {
            // Only a lower bound is applied: "0" or unparsable text gives 1, while larger numbers
            // are stored as typed.
            int.TryParse(txtPortNum.Text, out m_iPortNum);
            if (m_iPortNum < 1)
                m_iPortNum = 1;
        }
        void TextLocalPortNum_TextChanged(object sender, EventArgs e)
        {
            // A typed negative number or unparsable text gives 0. Start then binds the client to
            // port 0.
            int.TryParse(TxtLocalPortNum.Text, out m_iLocalPortNum);
            if (m_iLocalPortNum < 0)
                m_iLocalPortNum = 0;
        }
        private void txtTimeInterval_txtChanged(object eventSender, System.EventArgs eventArgs)
        {
            // Unparsable text gives 100, but a negative number is kept. The framer receives this
            // value only when recv creates it.
            if (!int.TryParse(txtInterval.Text, out m_iInterval))
                m_iInterval = 100;
        }
        private void PaintCollapseBtn(object sender, PaintEventArgs e)
        {
            // Green while the mouse is over the button, dark goldenrod otherwise.
            if (collapseButon.Contains(curPoint))
            {
                if (_ExpandedHeight == 0)
                    e.Graphics.FillRectangle(Brushes.Green, collapseButon);
                else
                {
                    // When collapsed, the button is drawn as a flatter bar: Inflate(0, -3) turns
                    // the 10 by 10 square into 10 by 4.
                    Rectangle tmp = collapseButon;
                    tmp.Inflate(0, -3);
                    e.Graphics.FillRectangle(Brushes.Green, tmp);
                }
            }
            else
            {
                if (_ExpandedHeight == 0)
                    e.Graphics.FillRectangle(Brushes.DarkGoldenrod, collapseButon);
                else
                {
                    Rectangle tmp = collapseButon;
                    tmp.Inflate(0, -3);
                    e.Graphics.FillRectangle(Brushes.DarkGoldenrod, tmp);
                }
            }
        }
        private void UpdateCollapseBtn(object sender, EventArgs e)
        {
            // Keeps the button on the right edge after a resize, using the same formula as
            // vmUdpClient_Load.
            Rectangle selTabRect = TabControl1.GetTabRect(0);
            collapseButon = new Rectangle(this.Width - 14, selTabRect.Top + (selTabRect.Height - 10) / 2, 10, 10);
        }
        private void GetMouseClick(object sender, MouseEventArgs e)
        {
            // Clicks outside the button's rectangle are ignored.
            if (collapseButon.Contains(e.Location))
            {
                Collapse = !Collapse;
            }
        }

        private void GetMouseLocation(object sender, MouseEventArgs e)
        {
            curPoint = e.Location;
            // Only the button area is repainted on each move, so the hover colour follows the
            // mouse cheaply.
            this.Invalidate(collapseButon, true);
        }
        /// <summary>
        /// Ping服务器
        /// </summary>
        private void PingServer()
        {
            System.DateTime nowTime = DateTime.Now;
            // The counter makes a check every 61 sleeps of 50 ms, that is, about every 3 seconds.
            // The loop still sees cancellation every 50 ms.
            int i = 60;
            while (true)
            {
                Thread.Sleep(50);
                if (CancelPingThread.Token.IsCancellationRequested)
                {
                    break;
                }
                else
                {
                    i--;
                    if (i < 0)
                    {
                        i = 60;
                        // No check is made during the first 3 seconds after the thread starts, or
                        // while occasional checking is off.
                        if ((DateTime.Now - nowTime).TotalMilliseconds < 3000 || !_bCheckNetOccasionally)
                            continue;
                        int iDeviceDelay = Ping();
                        // A failed ping calls Stop on this background thread, even if the client
                        // is already stopped.
                        if (iDeviceDelay < 0)
                            this.Stop();
                        // A reachable device with a stopped client is started again from this
                        // thread, with the settings in force now.
                        if (iDeviceDelay >= 0 && !_Started)
                            this.Start();
                    }
                }
            }
            //ping线程结束运行
            Console.WriteLine("Ping线程结束");

        }
    }
}
