/*
 * A WinForms control that runs a TCP listener and keeps three per-endpoint dictionaries:
 * recvFramers splits received bytes into packages, bytesCacheQueue holds messages waiting for the
 * sender thread, and epInfos tracks connected channels. Start creates the sender thread and opens
 * the port with this control's receive and accept handlers. Stop and ReleaseConnections end the
 * thread and close every channel and the port. Callers read packages with Get and queue outgoing
 * data with Set, both of which match endpoints by substring. Library callbacks arrive on other
 * threads, so control updates are posted with BeginInvoke, and LogMsg feeds the log list, the
 * status bar and a daily file.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Buffering;

namespace OBDAFEN.TcpIp
{
    [ProvideToolboxControl( "OBDAFEN Controls" , false )]
    public partial class vmTcpServer : UserControl
    {
        #region 事件

        [Serializable]
        public delegate void vmTcpServerEventHandler<TEventArgs>( vmTcpServer sender , TEventArgs e ) where TEventArgs : EventArgs;

        /// <summary>
        /// 收到数据后的触发事件
        /// </summary>
        public event vmTcpServerEventHandler<DataComingEventArgs> OnDataComing;

        #endregion 事件

        #region 成员变量

        private string errMsg = "";
        /// <summary>
        /// 用于提示异常的错误信息的变量，供应该编程人员查看
        /// </summary>
        [Browsable( false )]
        public string ErrMsg
        {
            get { return errMsg; }
            private set
            {
                errMsg = value;

                // Every assignment also goes through LogMsg, so errors show in the log and file
                // only while logging is on.
                LogMsg( errMsg );
            }
        }

        /// <summary>
        /// 当前监听的端口
        /// </summary>
        private int listenPort;

        /// <summary>
        /// 接收事件处理程序存储器
        /// </summary>
        private static IL.TcpCommunicationLib.TcpChannelEventHandler<IL.TcpCommunicationLib.TcpChannelReceivedEventArgs> receivedEventHandler;

        /// <summary>
        /// 建立连接通知订阅存储器
        /// </summary>
        private static IL.TcpCommunicationLib.TcpChannelEventHandler<EventArgs> acceptedEventHandler;

        /// <summary>
        /// Socket为null或者未连接通知订阅存储器
        /// </summary>
        private static IL.TcpCommunicationLib.TcpChannelEventHandler<IL.TcpCommunicationLib.TcpChannelNotifyEventArgs> socketErrorEventHandler;

        /// <summary>
        /// 接收报文的分包器（键值对：Key- 远端节点的终结点       Val - 分包器）
        /// </summary>
        private Dictionary<string , TcpStreamFramer> recvFramers = new Dictionary<string , TcpStreamFramer>();

        /// <summary>
        /// 缓存待发送报文的容器（键值对：Key- 远端节点的终结点       Val - 缓存报文队列）
        /// </summary>
        private Dictionary<string , Queue<byte[]>> bytesCacheQueue = new Dictionary<string , Queue<byte[]>>();

        /// <summary>
        /// 已连接的终端信息（键值对：Key- 远端节点的终结点       Val - 终端信息）
        /// </summary>
        private Dictionary<string , EpInfo> epInfos = new Dictionary<string , EpInfo>();
        /// <summary>
        /// 当前是否已经启动了（开始监听后为true） False表示为监听状态
        /// </summary>
        private bool bStart = false;

        /// <summary>
        /// 是否以16进制显示数据
        /// </summary>
        private bool bHexShow = false;
        /// <summary>
        /// 当前连接本地Ip地址 空字符表示当前本地地址不可用
        /// </summary>
        private string localNetworkAddress = "";
        /// <summary>
        /// 当前本机可用的IP地址集合
        /// </summary>
        private string[] localIps;
        /// <summary>
        /// 监听端口
        /// </summary>
        private int port = 30000;
        /// <summary>
        /// 连接空闲时间，单位为秒，-1表示不断开连接
        /// </summary>
        private int idleTime = -1;

        /// <summary>
        /// 保存日志文件
        /// </summary>
        private bool bSaveToLogFile = false;
        /// <summary>
        /// 显示日志信息
        /// </summary>
        private bool bShowLog = false;
        /// <summary>
        /// 未授权时的剩余运行计时（毫秒，负数表示正在倒计时）
        /// </summary>
        private int licenseCountdown = 0;
        /// <summary>
        /// 日志路径
        /// </summary>
        private string logFilePath = @".\logs";
        /// <summary>
        /// 在测试页显示收发的内容
        /// </summary>
        private bool bShowTransContents = false;
        /// <summary>
        /// 日志记录文件保存到主窗口上的的最大行数
        /// </summary>
        private int maxLogShownLines = 30;
        /// <summary>
        /// 传给监听服务的连接空闲时间，-1表示不断开连接
        /// </summary>
        private int serverIdleTime = -1;
        /// <summary>
        /// 报文的限制长度，超过会截断报文
        /// </summary>
        private int packageLimitLength = 100;

        /// <summary>
        /// 头字符串
        /// </summary>
        private byte[] head = new byte[0];

        /// <summary>
        /// 包头类型
        /// </summary>
        private PackageHeader packHeader;

        /// <summary>
        /// 尾字符串
        /// </summary>
        private byte[] tail = new byte[0];

        /// <summary>
        /// 包尾类型
        /// </summary>
        private PackageTailer packTail;

        /// <summary>
        /// 用于将收发数据缩小成小图标式
        /// </summary>
        Rectangle collapseButton;

        /// <summary>
        /// Last mouse position, set by vmTcpServer_MouseMove and tested in vmTcpServer_Paint for
        /// the hover color.
        /// </summary>
        Point cursorPoint;
        /// <summary>
        /// 缩小显示前的控件 Height，0表示未缩小
        /// </summary>
        int expandedHeight = 0;

        /// <summary>
        /// 异步发送数据线程的取消标记
        /// </summary>
        CancellationTokenSource asyncSendThreadToken = new CancellationTokenSource();
        /// <summary>
        /// 异步发送数据线程
        /// </summary>
        Thread asyncSendThread;

        /// <summary>
        /// 线程终止事件
        /// </summary>
        AutoResetEvent cancelAsyncSendThreadEvent = new AutoResetEvent( false );

        /// <summary>
        /// 日志文件写入锁
        /// </summary>
        object fileLock = new object();

        #endregion 成员变量

        #region 外部接口

        /// <summary>
        /// 启动Socket监听
        /// </summary>
        /// <returns></returns>
        public bool Start()
        {
            // A second call while running does nothing and reports success.
            if ( bStart )
                return true;

            // Both checks come before the thread is created, so a rejected start leaves nothing
            // running.
            if ( String.IsNullOrEmpty( localNetworkAddress ) )
            {
                ErrMsg = "无法获取本机有效的Ip地址，不能设置监听";
                return false;
            }

            if ( !localIps.Contains( localNetworkAddress ) )
            {
                ErrMsg = "本机无此Ip地址";
                return false;
            }

            //新建异步发送线程                    
            asyncSendThreadToken.Dispose();
            // A cancelled token stays cancelled, so each start needs a fresh source; the old one
            // is disposed first.
            asyncSendThreadToken = new CancellationTokenSource();

            // The sender thread runs before the port opens; as a background thread it does not
            // keep the process alive.
            asyncSendThread = new Thread( AsyncSendBufferData );
            asyncSendThread.IsBackground = true;
            asyncSendThread.Start();

            if ( Start( localNetworkAddress ) )
                bStart = true;
            else
            {
                // Nothing listens, so the sender thread just started is ended as Stop ends it.
                asyncSendThreadToken.Cancel();
                cancelAsyncSendThreadEvent.WaitOne();
            }

            return bStart;
        }

        /// <summary>
        /// 启动监听
        /// </summary>
        /// <param name="IpAddr">本地监听IP地址</param>
        /// <returns></returns>
        public bool Start( string IpAddr )
        {
            // LocalHost is static on the library's channel type, so the address applies to every
            // instance in the process.
            IL.TcpCommunicationLib.TcpChannel.LocalHost = IpAddr;

            // The three handler fields are static, so the last instance to start overwrites them;
            // listenPort is this instance's, so Stop stops the port this instance started.
            listenPort = port;
            receivedEventHandler = TcpServer_OnReceive;
            acceptedEventHandler = TcpServer_OnAccepted;
            socketErrorEventHandler = ( tcpServerSender , e ) => { };

            try
            {
                // Any exception from the listener makes this method return false before any state
                // below is reset.
                IL.TcpCommunicationLib.TcpServer.StartAcceptSubscribersOnPort( listenPort , receivedEventHandler , acceptedEventHandler , socketErrorEventHandler , idleTime , 5 , 131072 , 131072 );
            }
            catch ( Exception ex )
            {
                Console.WriteLine( ex.Message );
                // Nothing of this instance listens on the port, so Stop must not close it.
                listenPort = 0;
                ErrMsg = ex.Message;
                return false;
            }

            // The dictionaries are emptied only after a successful listen, so a failed start keeps
            // the previous connections' data.
            bytesCacheQueue.Clear();
            recvFramers.Clear();
            epInfos.Clear();

            // Posted because Start may run off the UI thread; called from the UI thread, the
            // posted call runs after this method returns, when bStart is already true.
            if ( IsHandleCreated )
                this.BeginInvoke( new Action( ShowStartedState ) );

            bStart = true;
            return true;
        }

        /// <summary>
        /// 停止监听
        /// </summary>
        public void Stop()
        {
            // The sender thread is ended first, so no send is under way on a channel closed below;
            // WaitOne blocks until the thread sets the event on exit.
            if ( asyncSendThread != null && asyncSendThread.IsAlive )
            {
                asyncSendThreadToken.Cancel();
                cancelAsyncSendThreadEvent.WaitOne();
            }

            //close all net connections
            foreach ( var connect in epInfos )            
                connect.Value.Channel.Close();
            // Stops the port this instance recorded in listenPort, which is 0 after a failed
            // start.
            IL.TcpCommunicationLib.TcpServer.StopAcceptSubscribersOnPort( listenPort );

            if ( this.IsHandleCreated )
                this.BeginInvoke( new Action( ShowStoppedState ) );
            bStart = false;
        }

        /// <summary>
        /// 释放时停止发送线程并关闭所有连接
        /// </summary>
        private void ReleaseConnections()
        {
            Console.WriteLine( this.Name + "\r\n" );
            // Same steps as Stop without the UI update or the bStart change; it runs from Dispose
            // even if the control never started.
            if ( asyncSendThread != null && asyncSendThread.IsAlive )
            {
                asyncSendThreadToken.Cancel();
                cancelAsyncSendThreadEvent.WaitOne();
            }

            //close all net connections
            foreach ( var connect in epInfos )            
                connect.Value.Channel.Close();
            IL.TcpCommunicationLib.TcpServer.StopAcceptSubscribersOnPort( listenPort );
        }

        /// <summary>
        /// 清空指定终端已接收的报文
        /// </summary>
        /// <param name="ep"></param>
        private void ClearReceivedData( string ep )
        {
            if ( recvFramers == null )
                return;

            lock ( recvFramers )
                foreach ( var item in recvFramers )
                {
                    // Matching is by substring of the remote endpoint text, so a partial ep can
                    // match several keys; the first one with data wins.
                    if ( !item.Key.Contains( ep ) )
                        continue;

                    if ( item.Value.PackageCount() == 0 )
                        continue;

                    // Only this framer is reset, yet the whole received list on screen is cleared,
                    // not just this endpoint's lines.
                    item.Value.Reset();

                    if ( IsHandleCreated )
                        BeginInvoke( new Action( ClearRecvList ) );
                    break;
                }
        }

        /// <summary>
        /// 清空指定终端待发送的报文
        /// </summary>
        /// <param name="ep"></param>
        private void ClearSendQueue( string ep )
        {
            if ( bytesCacheQueue == null )
                return;

            lock ( bytesCacheQueue )
                foreach ( var item in bytesCacheQueue )
                {
                    if ( !item.Key.Contains( ep ) )
                        continue;
                    if ( item.Value.Count == 0 )
                        continue;
                    // As with received data, only the first matching non-empty queue is emptied,
                    // while the whole sent list is cleared.
                    item.Value.Clear();
                    if ( IsHandleCreated )
                        BeginInvoke( new Action( ClearSentList ) );
                    break;
                }
        }

        /// <summary>
        /// 清空所有数据接收对象
        /// </summary>
        public void Clear()
        {
            // Each dictionary is emptied under its own lock; queues and framers are recreated on
            // the next Set or receive.
            lock ( bytesCacheQueue )
                bytesCacheQueue.Clear();
            lock ( recvFramers )
                recvFramers.Clear();
        }

        /// <summary>
        /// 清空终端上的所有接收的数据
        /// </summary>
        /// <param name="ep"></param>
        public void Clear( string ep )
        {
            ClearSendQueue( ep );
            ClearReceivedData( ep );
        }

        /// <summary>
        /// 以Ascii文本格式查询指定通信套接字上接收到的报文（不会自动追加判断尾符）
        /// </summary>
        /// <param name="ep"></param>
        /// <returns></returns>
        public string Get( string ep )
        {
            string str = "";
            try
            {
                lock ( recvFramers )
                {
                    foreach ( var item in recvFramers )
                    {
                        if ( !item.Key.Contains( ep ) )
                            continue;

                        if ( item.Value.PackageCount() == 0 )
                            continue;
                        // One package is removed per call; an empty string means no matching
                        // endpoint had one, or that an error went to ErrMsg.
                        byte[] package = item.Value.DequeuePackage();
                        // Default is the system ANSI code page on .NET Framework, the same
                        // encoding Set uses to turn text into bytes.
                        str = System.Text.Encoding.Default.GetString( package );
                        break;
                    }
                }
            }
            catch ( Exception ex )
            {
                ErrMsg = ex.StackTrace;
            }
            return str;
        }

        /// <summary>
        /// 以二进制格式查询指定通信套接字上接收到的报文
        /// </summary>
        /// <param name="ep"></param>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public bool Get( string ep , out byte[] bytes )
        {
            bytes = new byte[0];
            lock ( recvFramers )
            {
                foreach ( var item in recvFramers )
                {
                    if ( !item.Key.Contains( ep ) )
                        continue;

                    if ( item.Value.PackageCount() == 0 )
                        continue;
                    bytes = item.Value.DequeuePackage();
                    break;
                }
            }
            // An empty package and no package both return false.
            return bytes.Length != 0;
        }

        /// <summary>
        /// 以ASCII码格式发送信息
        /// </summary>
        /// <param name="ep">终端</param>
        /// <param name="data">发送的报文内容</param>
        /// <returns>成功返回true</returns>
        public bool Set( string ep , string data )
        {
            string ep1 = ep;
            // An ep without a dot is taken as part of a key and replaced by the first connected
            // key that contains it; an ep with a dot must match a key exactly.
            if ( !ep1.Contains( "." ) )
                lock ( epInfos )
                {
                    ep1 = epInfos.Where( v => v.Key.Contains( ep1 ) ).Select( v => v.Key ).FirstOrDefault();
                }

            // An unknown endpoint is reported through ErrMsg and the status bar, and nothing is
            // queued.
            if ( ep1 == null || !epInfos.ContainsKey( ep1 ) )
            {
                ErrMsg = "没有此连接点：" + ep1;
                if ( this.IsHandleCreated )
                    this.BeginInvoke( new Action( () => { lbStatus.Text = "没有此连接点：" + ep1; } ) );
                return false;
            }

            lock ( bytesCacheQueue )
            {
                if ( !bytesCacheQueue.ContainsKey( ep1 ) )
                    bytesCacheQueue.Add( ep1 , new Queue<byte[]>() );
                // Only queued here; AsyncSendBufferData adds head and tail and sends on its next
                // 20 ms pass, so true means accepted, not sent.
                bytesCacheQueue[ep1].Enqueue( System.Text.Encoding.Default.GetBytes( data ) );
            }
            return true;
        }

        /// <summary>
        /// 以二进制格式发送报文
        /// </summary>
        /// <param name="ep"></param>
        /// <param name="data"></param>
        /// <returns>成功返回true</returns>
        public bool Set( string ep , byte[] data )
        {
            string ep1 = ep;
            if ( !ep1.Contains( "." ) )
                lock ( epInfos )
                {
                    ep1 = epInfos.Where( v => v.Key.Contains( ep1 ) ).Select( v => v.Key ).FirstOrDefault();
                }

            if ( ep1 == null || !epInfos.ContainsKey( ep1 ) )
            {
                ErrMsg = "没有此连接点：" + ep1;
                if ( this.IsHandleCreated )
                    this.BeginInvoke( new Action( () => { lbStatus.Text = "没有此连接点：" + ep1; } ) );
                return false;
            }

            lock ( bytesCacheQueue )
            {
                if ( !bytesCacheQueue.ContainsKey( ep1 ) )
                    bytesCacheQueue.Add( ep1 , new Queue<byte[]>() );

                // The caller's array itself is queued, so changing it before the sender thread
                // runs changes what is sent.
                bytesCacheQueue[ep1].Enqueue( data );
            }
            return true;
        }

        /// <summary>
        /// 测试远程终端是否能够连接
        /// </summary>
        /// <param name="ipaddr"></param>
        public int Ping( string ipaddr )
        {
            int ms = 0;
            // Returns the round-trip time in ms from the helper, or -1 when the helper reports
            // failure.
            return OBDAFEN.PubVarFuncs.vmPubVarFuncs.IsNetGood( ipaddr , ref ms ) ? ms : -1;
        }

        /// <summary>
        /// 是否已启动监听
        /// </summary>
        /// <returns></returns>
        public bool IsStarted()
        {
            return bStart;
        }

        #endregion 外部接口

        #region 窗体交互事件

        /// <summary>
        /// 启动/停止监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSwitch_Click( object sender , EventArgs e )
        {
            this.Cursor = Cursors.WaitCursor;
            // The button text doubles as the state: "未启用" starts and anything else stops;
            // ShowStartedState and ShowStoppedState set it.
            if ( btnSwitch.Text == "未启用" )
                Start();
            else
                Stop();

            this.Cursor = Cursors.Default;
            // Repaints at once so the lamp drawn in tabPage2_Paint reflects the new bStart.
            tabPage2.Refresh();
        }

        /// <summary>
        /// 绘制监听状态指示灯
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabPage2_Paint( object sender , PaintEventArgs e )
        {
            Rectangle rect = new Rectangle( pictureBox1.Location , pictureBox1.Size );
            GraphicsPath p = new GraphicsPath();
            p.AddEllipse( rect );
            PathGradientBrush pb = new PathGradientBrush( p );
            if ( bStart )
            {
                pb.CenterColor = Color.LightGreen;
                pb.SurroundColors = new Color[] { Color.DarkGreen };
            }
            else
            {
                pb.CenterColor = Color.Red;
                pb.SurroundColors = new Color[] { Color.DarkRed };
            }
            // Example: pictureBox1 at (92, 10) sized 20 x 20 puts the gradient center at (102,
            // 20).
            pb.CenterPoint = new PointF( rect.Left + rect.Width / 2 , rect.Top + rect.Height / 2 );

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.FillEllipse( pb , rect );
            e.Graphics.DrawEllipse( Pens.DarkGray , rect );

            p.Dispose();
            pb.Dispose();
        }

        /// <summary>
        /// 向到文件中保存日志
        /// </summary>
        /// <param name="logMsg"></param>
        private void SaveLogToFile( string logMsg )
        {
            // Checked first so nothing touches the disk when saving is off.
            if ( !bSaveToLogFile )
                return; //仅在要求保存数据时才保存

            try
            {
                if ( !Directory.Exists( logFilePath ) ) //确保目录存在
                    Directory.CreateDirectory( logFilePath );
            }
            catch ( Exception ex )
            {
                // The error goes straight to lsbOut rather than through LogMsg, which would call
                // this method again.
                this.BeginInvoke( new Action( () => { lsbOut.Items.Add( DateTime.Now.ToString() + ": " + ex.Message ); } ) );
                return;
            }
            DateTime dt = DateTime.Now; //以每天为单位存储，以日期作为文件名
            // One file per day and control: the Name followed by the date as year-month-day, with
            // .txt, inside logFilePath.
            string fullName = this.Name + dt.ToString( "yyyy-MM-dd" );

            fullName = logFilePath + "\\" + fullName + ".txt";

            // fileLock serializes appends from the UI thread and the sender thread so their lines
            // don't interleave.
            lock ( fileLock )
            {
                try
                {
                    StreamWriter sw = new StreamWriter( fullName , true );
                    sw.WriteLine( logMsg );
                    sw.Close();
                }
                catch ( Exception ex )
                {
                    Console.WriteLine( this.Name + ": " + ex.Message );
                }
            }
        }

        /// <summary>
        /// 将要求显示/存储的数据进行相应操作
        /// </summary>
        /// <param name="logMsg"></param>
        private void LogMsg( string logMsg )
        {
            if ( !this.bShowLog )
                return; //不显示

            // Empty messages are dropped, so clearing ErrMsg writes nothing.
            if ( String.IsNullOrEmpty( logMsg ) )
                return; //无消息

            // The timestamp is added before both the list and the file, so both carry the same
            // text.
            logMsg = System.DateTime.Now.ToLongTimeString() + " : " + logMsg;

            if ( this.IsHandleCreated )
                this.BeginInvoke( new Action( () =>
                {
                    lsbOut.Items.Add( logMsg ); //显示消息

                    // Example: lsbOut's 316 px height over 12 px items gives 26 rows, so with 100
                    // entries TopIndex becomes 74 and the last lines stay in view; only one old
                    // line is removed per call.
                    if ( lsbOut.Items.Count > maxLogShownLines )  //只保留指定数量
                        lsbOut.Items.RemoveAt( 0 );//删除旧消息
                                                   //自动滚到最后一行
                    lsbOut.TopIndex = lsbOut.Items.Count - lsbOut.Height / lsbOut.ItemHeight;
                    // The status bar shows the latest line on one row, with tabs turned into
                    // spaces and CRLF removed.
                    lbStatus.Text = logMsg.Replace( '\t' , ' ' ).Replace( "\r\n" , "" );
                } ) );

            SaveLogToFile( logMsg );
        }

        /// <summary>
        /// 用户选择日志文件后，将其复制到临时目录并用资源管理器打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenLog_Click( object sender , EventArgs e )
        {
            openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = tbLogPath.Text;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.FilterIndex = 1;
            if ( openFileDialog.ShowDialog() == DialogResult.OK )
            {
                string localFilePath = openFileDialog.FileName;//返回文件的完整路径   
                // The chosen file is copied into the TEMP folder, overwriting any copy of the same
                // name, and explorer opens the copy.
                string fileName = Environment.GetEnvironmentVariable( "TEMP" );
                fileName = fileName + "\\" + Path.GetFileName( localFilePath );
                File.Copy( localFilePath , fileName ,true);
                Process.Start( "explorer.exe" , "\"" + fileName + "\"" );
            }
        }

        /// <summary>
        /// 写入通信Log
        /// </summary>
        /// <param name="readStatus"></param>
        /// <param name="tcpServerSender"></param>
        /// <param name="e"></param>
        private void WriteChannelLog( string readStatus , IL.TcpCommunicationLib.TcpChannel tcpServerSender , IL.TcpCommunicationLib.TcpChannelNotifyEventArgs e )
        {
            Console.WriteLine( "tcpServerSender:{0},读取:{1},{2},{3}" , tcpServerSender.Id , readStatus , e.Data , e.Ex );
        }

        /// <summary>
        /// 显示接收的数据
        /// </summary>
        /// <param name="ep"></param>
        /// <param name="byData"></param>
        public void ShowRecvData( string ep , byte[] byData )
        {
            // Converted on the calling thread, so the posted callback works on its own string.
            string str = bHexShow ? OBDAFEN.PubVarFuncs.vmPubVarFuncs.BytesToHexString( byData , true ) : System.Text.Encoding.Default.GetString( byData );

            if ( this.IsHandleCreated )
                this.BeginInvoke( new Action( () =>
                {
                    lbFromEP.Text = ep;
                    if ( bShowTransContents )
                    {
                        lsbRecv.BeginUpdate();  //防止刷屏
                        lsbRecv.Items.Add( str );
                        // Keeps the last 50 received entries; BeginUpdate and EndUpdate hold the
                        // redraw until the add, trim and scroll are done.
                        if ( lsbRecv.Items.Count > 50 )
                            lsbRecv.Items.RemoveAt( 0 );

                        lsbRecv.TopIndex = lsbRecv.Items.Count - lsbRecv.Height / lsbRecv.ItemHeight;

                        lsbRecv.EndUpdate();  //防止刷屏
                    }
                } ) );

            // Logged whether or not the test page shows it.
            LogMsg( "from:" + ep + " : " + str );
        }

        /// <summary>
        /// Socket网络通信数据接收
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TcpServer_OnReceive( IL.TcpCommunicationLib.TcpChannel sender , IL.TcpCommunicationLib.TcpChannelReceivedEventArgs e )
        {
            //判断是否有数据
            if ( !e.AreBytesAvailable )
                return;

            byte[] bytes = e.BtsReceived;
            // Framers are keyed by the remote endpoint text, while epInfos and the client list use
            // the channel Id.
            string rcvFromEp = sender.RemoteEP.ToString();
            //以终端字符串为Key，将数据交给对应的分包器，如有则使用，无则添加
            lock ( recvFramers )
            {
                // A framer is created on an endpoint's first data with the current
                // packageLimitLength and then reused; Get and Clear find it by substring.
                if ( !recvFramers.ContainsKey( rcvFromEp ) )
                    recvFramers.Add( rcvFromEp , new TcpStreamFramer( this , rcvFromEp , packageLimitLength ) );
                // head and tail are passed by ref as the fields themselves, while the recvFramers
                // lock is held.
                recvFramers[rcvFromEp].FeedData( bytes , ref head , ref tail );
            }
        }

        /// <summary>
        /// 触发收到数据事件
        /// </summary>
        /// <param name="ep"></param>
        internal void RaiseDataComing( string ep )
        {
            // Raised synchronously on the calling thread, with arguments built from the endpoint
            // text alone.
            if ( OnDataComing != null )
                OnDataComing( this , new DataComingEventArgs( ep ) );
        }

        /// <summary>
        /// 订阅异常和错误通知
        /// </summary>
        /// <param name="tcpChannel"></param>
        private void SubscribeChannelNotify( IL.TcpCommunicationLib.TcpChannel tcpChannel )
        {
            // Called on every accept, before epInfos is checked.
            if ( tcpChannel == null )
                return;

            tcpChannel.onSocketNullOrNotConnected += new IL.TcpCommunicationLib.TcpChannelEventHandler<IL.TcpCommunicationLib.TcpChannelNotifyEventArgs>( TcpChannel_OnSocketNullOrNotConnected );
            tcpChannel.onProcessingThreadException += new IL.TcpCommunicationLib.TcpChannelEventHandler<IL.TcpCommunicationLib.TcpChannelNotifyEventArgs>( TcpChannel_OnProcessingThreadException );
        }

        /// <summary>
        /// 从测试窗口发送数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSend_Click( object sender , EventArgs e )
        {
            if ( tbInput.Text.Length > 0 )
            {
                // The target is the client chosen in cbClient; Set resolves it against epInfos and
                // reports an unknown one.
                string toEp = cbClient.Text;

                string strtoSend = tbInput.Text;
                // In hex mode the input is read as hex text and turned into characters before
                // sending; a result of length 0 is reported as invalid.
                if ( bHexShow )
                    strtoSend = OBDAFEN.PubVarFuncs.vmPubVarFuncs.HexStringToString( strtoSend ); //暂缺56AB68CD这种格式的转换

                if ( strtoSend.Length > 0 )
                    Set( toEp , strtoSend );
                else
                    lbStatus.Text = "数据无效";
            }
        }

        /// <summary>
        /// null or !Connected
        /// </summary>
        /// <param name="tcpChannelSender"></param>
        /// <param name="e"></param>
        private void TcpChannel_OnSocketNullOrNotConnected( IL.TcpCommunicationLib.TcpChannel tcpChannelSender , IL.TcpCommunicationLib.TcpChannelNotifyEventArgs e )
        {
            // RemoteEP is read on the library's thread; only the logging is posted to the UI
            // thread.
            string strInfo = tcpChannelSender.RemoteEP.ToString() + " disconnected";

            if ( this.IsHandleCreated )
                this.BeginInvoke( new Action( () => { LogMsg( strInfo ); } ) );
        }

        /// <summary>
        /// 异常
        /// </summary>
        /// <param name="tcpChannelSender"></param>
        /// <param name="e"></param>
        private void TcpChannel_OnProcessingThreadException( IL.TcpCommunicationLib.TcpChannel tcpChannelSender , IL.TcpCommunicationLib.TcpChannelNotifyEventArgs e )
        {
            // The channel exception goes only to the console through WriteChannelLog, not to the
            // log list.
            if ( this.IsHandleCreated )
                this.BeginInvoke( new Action( () => { WriteChannelLog( "异常接收" , tcpChannelSender , e ); } ) );
        }

        /// <summary>
        /// 在界面线程中显示报文头字节
        /// </summary>
        private void UpdateHeadView()
        {
            // Posted, so the property setters and loaders can call it from any thread; before the
            // handle exists nothing happens, and Load's call to UpdateConfigView shows the value
            // later.
            if ( this.IsHandleCreated )
                this.BeginInvoke( new Action( ShowHeadSelection ) );
        }

        /// <summary>
        /// 在界面线程中显示报文尾字节
        /// </summary>
        private void UpdateTailView()
        {
            if ( this.IsHandleCreated )
                this.BeginInvoke( new Action( ShowTailSelection ) );
        }

        /// <summary>
        /// 设置报文头字节
        /// </summary>
        private void ShowHeadSelection()
        {
            // A length or byte with no matching entry leaves the current selection as is; setting
            // the index fires comboBoxPackHead_SelectedIndexChanged, which rebuilds head from it.
            switch ( head.Length )
            {
                case 0://无头字符串
                    comboBoxPackHead.SelectedIndex = 0;
                    break;
                case 1://STX
                    if ( head[0] == 0x02 )
                        comboBoxPackHead.SelectedIndex = 1;
                    break;
            }
        }

        /// <summary>
        /// 设置报文尾字节
        /// </summary>
        private void ShowTailSelection()
        {
            switch ( tail.Length )
            {
                case 0://无尾字符串
                    comboBoxPackTail.SelectedIndex = 0;
                    break;
                case 1://ETX
                    switch ( tail[0] )
                    {
                        case 0x03:
                            comboBoxPackTail.SelectedIndex = 1;
                            break;
                        case 0x0D:
                            comboBoxPackTail.SelectedIndex = 2;
                            break;
                        case 0x0A:
                            comboBoxPackTail.SelectedIndex = 3;
                            break;
                    }
                    break;
                case 2://CRLF
                    // Example: tail { 13, 10 } selects index 4, while { 10, 13 } matches nothing
                    // and leaves the selection.
                    if ( tail[0] == 0x0d && tail[1] == 0x0a )
                        comboBoxPackTail.SelectedIndex = 4;
                    break;
            }
        }
        #endregion 窗体交互事件
    }
}
