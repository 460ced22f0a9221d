/*
 * Runs a Windows Forms user control as a TCP client with a settings tab, a test tab, a log tab and
 * a license tab. Start opens a TcpClient and starts a background send thread. Set queues outgoing
 * bytes, and the send thread wraps each buffer in the header and tail bytes and writes it to the
 * socket. Incoming bytes arrive in OnDataReceived on the channel's own thread and go into a
 * TcpStreamFramer, which callers drain through Get. A monitor thread, started in the constructor,
 * pings the host about every three seconds when AutoRecover is on and calls Stop or Start. Other
 * threads reach the controls only through BeginInvoke, and m_SendQueue and m_Framer are locked
 * wherever they are used.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IL.TcpCommunicationLib;
using Microsoft.VisualStudio.Shell;
using Nini.Config;
using OBDAFEN.ActivationControls;
using OBDAFEN.PubVarFuncs;
using Buffering;
using StringTables;

namespace OBDAFEN.TcpIp
{
	/// <summary>
	/// The attribute lists the control in the Visual Studio toolbox under the named tab.
	/// </summary>
	[ProvideToolboxControl("OBDAFEN Controls", false)]
	public class vmTcpClient : UserControl
	{
		/// <summary>
		/// Raised only through RaiseDataComing, which passes the remote endpoint; handlers run on
		/// whatever thread calls that method.
		/// </summary>
		public event vmTcpClientEventHandler<EventArgs> OnDataComing;

		#region Fields
		private string m_errMsg = "";
		/// <summary>
		/// Null until the first Start, and replaced by a new instance on each Start.
		/// </summary>
		private TcpClient m_TcpClient ;
		/// <summary>
		/// Created on the first received data and never recreated, so it keeps the first endpoint
		/// and frame timeout. Get returns nothing while it is still null.
		/// </summary>
		TcpStreamFramer m_Framer ;
		/// <summary>
		/// Written by Set and ClearSendQueue and drained by the send thread, so every access takes
		/// a lock on the queue itself.
		/// </summary>
		System.Collections.Generic.Queue<byte[]> m_SendQueue = new System.Collections.Generic.Queue<byte[]>();	//数据发送队列
		/// <summary>
		/// Counts timer1 ticks; cbAutoPing_CheckedChanged resets it to zero when auto ping is
		/// switched on.
		/// </summary>
		int m_PingCount;
		bool m_AutoPing=false;	//是否自动检测通信
		bool m_IsHex = false;	//是否是Hex
		string m_IpAddr = StringTable.GetString(280);
		int m_PortNr = 30000;	//端口号
		/// <summary>
		/// Read only when Start builds a new TcpClient, so a change takes effect at the next Start.
		/// </summary>
		int m_IdleTime=-1;
		bool m_SaveToLogFile = false;	//是否保存到日志文件
		bool m_LogToMsgForm = false;	//是否显示日志
		string m_LogFilePath = StringTable.GetString(314);	//日志文件保存目录
		bool m_ShowTransContents = false;
		int m_LogMaxRows = 100;	//日志行数
		/// <summary>
		/// Passed to the TcpClient constructor in Start, like m_ConnRetries and m_IdleTime.
		/// </summary>
		int m_ChannelTimeout = -1;
		int m_ConnRetries=-1;	//连接重试次数
		/// <summary>
		/// Given to the framer only when OnDataReceived first creates it. Later edits in
		/// tbxIdleTimeout change this field but not an existing framer.
		/// </summary>
		int m_FrameTimeout = 100;
		/// <summary>
		/// Stamped by the receive callback and read by the monitor thread, which skips its ping
		/// while data arrived in the last 3000 ms.
		/// </summary>
		DateTime m_LastDataTime = DateTime.Now;	//最近收到数据的时间
#pragma warning disable  IDE0044
		/// <summary>
		/// Bounds of the small collapse button drawn at the right end of the tab header row. Load
		/// and Resize recompute it.
		/// </summary>
		Rectangle m_Rect;
		Point m_cursorPoint;
#pragma warning restore IDE0044

        /// <summary>
        /// Put in front of every outgoing buffer by the send thread, and handed by reference to the
        /// framer for incoming data. The code replaces it with a new array rather than editing it
        /// in place.
        /// </summary>
        byte[] m_HeadBytes = new byte[0];	//数据包的包头
#pragma warning disable  IDE0044
		/// <summary>
		/// Only the PackageHeader setter updates this. The combo box and LoadSettingsFrom change
		/// m_HeadBytes alone, so the property can report an older value than the bytes in use.
		/// </summary>
		PackageHeader m_head = PackageHeader.None;
#pragma warning restore  IDE0044
		/// <summary>
		/// Added after every outgoing buffer; the same rules as m_HeadBytes apply.
		/// </summary>
		byte[] m_TailBytes = new byte[0];	//数据包的包尾
#pragma warning disable IDE0044     
		PackageTailer m_tail =PackageTailer.None;
#pragma warning restore IDE0044
		/// <summary>
		/// A negative value is a countdown that the send thread raises by 20 on each pass, and the
		/// application exits once it reaches zero. Load sets it from the license check.
		/// </summary>
		int m_CloseReloadTime=0;	//关闭自我之前的等待时间	
		/// <summary>
		/// Token for cancellation.
		/// </summary>
		CancellationTokenSource m_SendCancel = new CancellationTokenSource();
		/// <summary>
		/// Also chooses between the full and the flattened collapse button in vmTcpClient_Paint.
		/// </summary>
		private int m_ExpandedHeight=0;
		Thread m_SendThread;
		/// <summary>
		/// Cancelled only in CloseAll, so the monitor thread keeps running through any number of
		/// Stop and Start calls.
		/// </summary>
		CancellationTokenSource m_MonitorCancel = new CancellationTokenSource();
		Thread m_MonitorThread;
		/// <summary>
		/// Serializes appends to the daily log file.
		/// </summary>
		object m_FileLocker = new object();
		TcpChannelEventHandler<TcpChannelReceivedEventArgs> OnReceiveHandler;
		/// <summary>
		/// Invoked with true after a successful connect and with false when Stop closes a live
		/// client. It runs on the thread that called Start or Stop, which may be the monitor
		/// thread.
		/// </summary>
		public TcpIpEventHandler<vmTcpIpNotifyEventArgs> onLineStateChanged;
		private bool m_AutoRecover = false;
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox tbxLogFile;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.CheckBox chkLogToFile;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox tbxPortNr;
		private System.Windows.Forms.TextBox tbxServerIP;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button AutoCom_btnSend;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox cbSendHex;
		private System.Windows.Forms.Button LogStart;
		private System.Windows.Forms.TextBox tbxSendContents;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ListBox listBox3;
		private System.Windows.Forms.TextBox tbxLogMaxRows;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.TextBox tbxIdleTimeout;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ListBox listBox2;
		private System.Windows.Forms.CheckBox cbAutoPing;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.LinkLabel linkLabel3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
		private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
		private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
		private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
		private System.Windows.Forms.ToolStripContentPanel ContentPanel;
		private System.Windows.Forms.Button btnClearTesting;
		private System.Windows.Forms.Button btnClearReceived;
		private System.Windows.Forms.CheckBox cbShowContents;
		private System.Windows.Forms.CheckBox LogEnable;
		private System.Windows.Forms.CheckBox cbAutoRecover;
		private System.Windows.Forms.Button btnLicense;

		#endregion
		/// <summary>
		/// Builds the version text from the assembly version. It starts the monitor thread only at
		/// run time, so an instance hosted in the designer runs no background thread.
		/// </summary>
		public vmTcpClient()
		{
            InitializeComponent();
			Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			label2.Text = StringTable.GetString(336) + ver.Major + StringTable.GetString(348) + ver.Minor + StringTable.GetString(348) + ver.Build + StringTable.GetString(348) +ver.Revision;
			if (System.ComponentModel.LicenseManager.UsageMode != LicenseUsageMode.Designtime) 
			{
				m_MonitorThread = new Thread(new ThreadStart(MonitorThreadProc));
				m_MonitorThread.IsBackground = true;
				m_MonitorThread.Start();
			}
		}
		/// <summary>
		/// Assigning this is how channel events are logged: the private setter passes the text to
		/// LogMsgShow.
		/// </summary>
		[Browsable(false)]
		public string ErrMsg
		{
			get { return m_errMsg; }
			private set 
			{
				m_errMsg = value;
				LogMsgShow(m_errMsg);
			}
		}

		/// <summary>
		/// 获取或设置远端设备的IP地址或域名
		/// </summary>
		[Category("连接"), Description("远端设备的IP地址")]
		public string IpAddr
		{
			get { return m_IpAddr; }
			// Setting the property before the control's handle exists changes only the field; the
			// text box is filled later by ShowSettings.
			set 
			{
				// Before the handle exists, only the field changes, and ShowSettings copies it to
				// the control on Load.
				m_IpAddr = value;
				if (IsHandleCreated)
				{
					BeginInvoke((Action)delegate() { tbxServerIP.Text = value; });
				}
			}
		}

		[Category("连接"), Description("远端设备的TCPIP端口号")]
		public int PortNum
		{
			get { return m_PortNr; }
			// Like IpAddr, the text box is updated only once the handle exists. The next Start
			// reads the field.
			set 
			{
				m_PortNr = value;
				if (IsHandleCreated)
				{
					BeginInvoke((Action)delegate() { tbxPortNr.Text = value.ToString(); }); 
				}
			}
		}
		
		/// <summary>
		/// 空闲时间，用于配置读取的模式下，是否检测到断线并重连服务器
		/// </summary>
		[Category("连接"), Description("空闲时间，当在此时间内没有接收到数据，则断开连接，-1表示不断开连接")]
		public int IdleTime
		{
			get { return m_IdleTime; }
			set 
			{ 
				// Only the field changes: tbxIdleTimeout is the frame timeout box (ms), not this
				// connection idle time.
				m_IdleTime = value;
			}
		}

        [Category("连接")]
		[Description("在连接失败时重新连接的最大次数")]
		public int ConnRetries
		{
			get { return m_ConnRetries; }
			set { m_ConnRetries = value; }
		}

		[Category("连接")]
		[Description("使能线路检测，必要时尝试恢复")]
		public bool AutoRecover
		{
			get { return m_AutoRecover;}
			set
			{
				m_AutoRecover = value;
				if (IsHandleCreated)
				{
					BeginInvoke((Action)delegate() { cbAutoRecover.Checked = value; });
				}
			}
		}


		[Category("连接")]
		[Description("Ping的时间间隔(ms)")]
		public int PingInterval
		{
			get { return timer1.Interval;}
			set 
			{ 
                timer1.Interval = value;
			}
		}

        [Category("连接")]
		[Description("在测试页显示收发的内容信息。在选择不显示时，也可记录到日志文件。")]
		public bool ShowTransContents
		{
			get { return m_ShowTransContents;}
			set 
			{
				m_ShowTransContents = value;
				if (IsHandleCreated)
	            {
	                BeginInvoke((Action)delegate() { cbShowContents.Checked = value; });
	            }
			}
		}


		[Category("报文格式")]
		[Description("数据包的包头,可以为空，或者STX(0x02）")]
        [TypeConverter(typeof(PackageHeaderConverter))]
		public PackageHeader PackageHeader
		{
			get { return m_head; }
			set 
			{ 
				m_head = value;
				switch (value)
				{
					case PackageHeader.None:
						m_HeadBytes = new byte[0];
						break;
					case PackageHeader.STX:
						m_HeadBytes = new byte[] { 2 };
						break;
 			     }
				RefreshHeader();
			}
		}

		[Category("报文格式")]
		[Description("数据包的包尾，可以为空，也可以是ETX(0x03),回车、换行、回车换行")]
        [TypeConverter(typeof(PackageTailerConverter))]
		public PackageTailer PackageTailer
		{
			get { return m_tail; }
			set 
			{ 
				m_tail = value;
				switch (value)
				{
					case PackageTailer.None:
						m_TailBytes = new byte[0];
						break;
					case PackageTailer.ETX:
						m_TailBytes = new byte[] { 3 };
						break;
					case PackageTailer.CR:
						m_TailBytes = new byte[] { 13 };
						break;
					case PackageTailer.LF:
						m_TailBytes = new byte[] { 10 };
						break;
					case PackageTailer.CRLF:
						m_TailBytes = new byte[] { 13, 10 };
						break;
				}
				RefreshTailer();
			}
		}
		[Category("日志")]
		[Description("是否显示日志到日志页面")]

		public bool EnableLog
		{
			get { return LogEnable.Checked ; }
			set { LogEnable.Checked = value; }
		}

		[Category("日志")]
		[Description("是否保存日志到指定目录中，文件名为年月日的文本文件")]
		public bool SaveToLogFile
		{
			get { return m_SaveToLogFile; }
			set 
			{
				m_SaveToLogFile = value;
				if (IsHandleCreated)
	            {
	                BeginInvoke((Action)delegate() { chkLogToFile.Checked = value; });
	            }
			}
		}
		[Category("日志")]
		[Description("用于存放日志文件的文件夹，如果不存在，则创建之")]
		public string LogFilePath
		{
			get { return m_LogFilePath; }
			set
			{
				m_LogFilePath = value;
				if (IsHandleCreated)
	            {
	                BeginInvoke((Action)delegate() { tbxLogFile.Text = value; });
	            }
			}
		}
		[Category("日志")]
		[Description("日志列表中显示的最大行数，超过此行数的旧日志会删除")]
		public int MaxLogShownLines
		{
			get { return m_LogMaxRows;}
			set 
			{
				m_LogMaxRows = value;
				if (IsHandleCreated)
                    BeginInvoke((Action)delegate() { tbxLogMaxRows.Text = value.ToString(); });
			}
		}

		[Category("显示")]
		[Description("缩小或还原显示")]
		public bool Collapse
		{
			get { return m_ExpandedHeight!=0 ; }
			set 
			{
				if (value && m_ExpandedHeight == 0)
                {
                    // m_ExpandedHeight is 0 while expanded. The collapsed height is the bottom of
                    // the first tab header plus the status strip. For example, 24 + 22 gives 46.
                    m_ExpandedHeight = this.Height;
                    var rect = tabControl1.GetTabRect(0);
                    this.Height = rect.Bottom + statusStrip1.Height;
                    this.BringToFront();
                }

                // Restores the saved height and clears it to zero, the expanded state.
                if (!value && m_ExpandedHeight > 0)
                {
                    this.Height = m_ExpandedHeight;
                    m_ExpandedHeight = 0;
                }
                this.Invalidate();
				
			}
		}
		/// <summary>
		/// Returns true at once if already connected, and false without touching the current client
		/// if the ping fails. Otherwise it ends any old send thread, closes the old client, builds
		/// and hooks a new client and connects. Only after a successful connect does it clear
		/// leftovers, start a fresh send thread and raise onLineStateChanged. The button and status
		/// text are updated on the UI thread, and the return value says whether the connection
		/// succeeded.
		/// </summary>
		public bool Start()
		{
			var returned= false;
			var ipaddr = m_IpAddr;
			var port = m_PortNr;
            var portstr = "912815" ;
			var retryCount = 10 ;
			
			if (this.IsConnected()) return true;

			// Ping returns -1 when the host is unreachable, so no client is built for a host that
			// does not answer.
			if (this.Ping() < 0) return false;

			// A link that dropped without Stop still has its send thread and client: both are
			// ended here, so only one send thread ever runs.
			if (m_SendThread != null && m_SendThread.IsAlive)
			{
				m_SendCancel.Cancel();
				m_SendThread.Join(); // Waits for m_SendThread to finish running.
			}
			if (m_TcpClient != null) m_TcpClient.Close();

			OnReceiveHandler = OnDataReceived;
			// The arguments are positional. Channel timeout, retries and idle time are read here,
			// so changes to them apply from this Start on.
			m_TcpClient = new TcpClient(OnReceiveHandler, portstr, m_ChannelTimeout, m_ConnRetries, retryCount, m_IdleTime,5, 131072, 131072);
			HookChannelEvents(this.m_TcpClient);
			if (m_TcpClient.Connect(ipaddr, port))
			{
				// Drops buffers left from the previous link and any partial frame in the framer,
				// so the new link starts empty.
				if(m_SendQueue!=null) lock (m_SendQueue) m_SendQueue.Clear();
				if(m_Framer!=null) m_Framer.Reset ();
				
				// A cancelled CancellationTokenSource stays cancelled. The old one is replaced
				// only after the old thread has ended, and the new thread gets an uncancelled
				// token.
				m_SendCancel.Dispose();
				m_SendCancel = new CancellationTokenSource();
				m_SendThread = new Thread(new ThreadStart(SendThreadProc));
				m_SendThread.IsBackground = true;
				m_SendThread.Start();
				returned = true;
				if (onLineStateChanged != null) onLineStateChanged(this, new vmTcpIpNotifyEventArgs(true));
			}
			// Skipped while disposing or before the handle exists, because BeginInvoke needs a
			// live handle.
			if(!this.Disposing && this.IsHandleCreated) this.BeginInvoke((Action)delegate() {
				if(returned)
				{
						LogStart.Text = StringTable.GetString(730);
				        toolStripStatusLabel.Text = StringTable.GetString(738);
				}
				else toolStripStatusLabel.Text = StringTable.GetString(5760); 
				tabPage2.Refresh(); 
			});
			return returned;
		}
		/// <summary>
		/// Ends the send thread first, so nothing is written to a socket being closed, then stops
		/// the ping timer. The close, the UI update and the false notification happen only if the
		/// client is still connected; stopping a link that has already dropped raises no event.
		/// </summary>
		public void Stop()
		{
			if (m_SendThread != null && m_SendThread.IsAlive)
            {
                m_SendCancel.Cancel();
                // Join also releases a Stop made at the same time on the monitor thread.
                m_SendThread.Join(); // Waits for m_SendThread to finish running.
            }
            timer1.Stop();

            if (m_TcpClient != null && m_TcpClient .IsConnected() )
            {
                m_TcpClient.Close();
				if(!this.Disposing && this.IsHandleCreated) this.BeginInvoke((Action)ShowStopped);
				if (onLineStateChanged != null) onLineStateChanged(this, new vmTcpIpNotifyEventArgs(false));
            }
		}
		/// <summary>
		/// Stops both worker threads before closing the socket. Each join waits for its own
		/// thread.
		/// </summary>
		private void CloseAll()
		{
			System.Console.WriteLine(this.Name + StringTable.GetString(354));
			// The send thread is ended first, then the monitor thread, so neither can start a new
			// send thread after this point.
			if (m_SendThread != null && m_SendThread.IsAlive)
            {
                m_SendCancel.Cancel();
                m_SendThread.Join(); // Waits for m_SendThread to finish running.
            }
			if (m_MonitorThread != null && m_MonitorThread.IsAlive)
            {
				m_MonitorCancel.Cancel();
                m_MonitorThread.Join(); // Waits for m_MonitorThread to finish running.
            }
            timer1.Stop();

			if (m_TcpClient != null && m_TcpClient.IsConnected()) m_TcpClient.Close(); 
		}
		/// <summary>
		/// Takes the oldest framed package and decodes it with Encoding.Default. It returns an
		/// empty string both before any data has arrived and when no package is waiting.
		/// </summary>
		public string Get()
		{
			if (m_Framer == null) return string.Empty;
			lock (m_Framer)
			{
				if (m_Framer.PackageCount() == 0) //该接收条目中没有数据
					return string.Empty;
				byte[] byData = m_Framer.DequeuePackage();   //读出该接收条目中的字节串
				return Encoding.Default.GetString(byData);
			}
        }
		/// <summary>
		/// Like Get, but returns raw bytes. It returns false with bytes null when nothing is
		/// available.
		/// </summary>
		public bool Get(out byte[] bytes)
		{
			bytes = null;
			if (m_Framer == null) return false;
			lock (m_Framer)
			{
				if (m_Framer.PackageCount() == 0) //该接收条目中没有数据
					return false;
				bytes = m_Framer.DequeuePackage();   //读出该接收条目中的字节串
				return true;
			}
		}
		private void ClearReceived()	//清空接收数据
		{
			if (m_Framer == null) return;
			// Locking the framer keeps the receive callback from feeding data during the reset.
			lock( m_Framer )
			{ 
				m_Framer.Reset();
				if(this.IsHandleCreated) this.BeginInvoke((Action)ClearReceivedList);
			}
		}

		private void ClearSendQueue()
		{
			if (m_SendQueue == null) return;
			lock(m_SendQueue)   
			{
				m_SendQueue.Clear();  //清除发送队列
				if(this.IsHandleCreated) this.BeginInvoke((Action)ClearSentList);
			}
		}
		/// <summary>
		/// Clears the outgoing queue and then the framed input; both list boxes are cleared on the
		/// UI thread.
		/// </summary>
		public void Clear()
		{
			ClearSendQueue();
			ClearReceived();
		}
		public void Set(string data)
        {
            // Data is refused, and a message logged, unless the client is connected. Header and
            // tail bytes are added later by the send thread, not here.
            if (!IsConnected())
            {
               LogMsgShow(StringTable.GetString(368)); return;
            }
			var bytes = Encoding.Default.GetBytes(data);
			lock (m_SendQueue) m_SendQueue.Enqueue(bytes);
		}
		public void Set(byte[] data)
		{
			if (!IsConnected()) 
            {
               LogMsgShow(StringTable.GetString(368)); return;
            }
            lock (m_SendQueue) m_SendQueue.Enqueue(data);
		}
		/// <summary>
		/// Returns the round-trip time in milliseconds from IsNetGood, or -1 when the host does not
		/// answer.
		/// </summary>
		public int Ping()
		{
			var ms = 0;
			if(!vmPubVarFuncs.IsNetGood(m_IpAddr, ref ms)) return -1;
			return ms;
		}
		
        public bool IsConnected()	//通信口是否已连接
        {
			if (m_TcpClient == null) return false;
			return m_TcpClient.IsConnected();
        }

		/// <summary>
		/// Converts the bytes to text or hex on the calling thread and then updates the controls on
		/// the UI thread. The list keeps at most 50 lines. The top index scrolls to the end: with
		/// 50 items and a box that shows 130/13 = 10 rows, it becomes 40.
		/// </summary>
		public void ShowRecvData(String ep,byte[] byData)   //显示接收数据
		{
			string str1;
			if (m_IsHex) str1 = vmPubVarFuncs.BytesToHexString(byData,true);
			else str1 = Encoding.Default.GetString(byData);
			if(this.IsHandleCreated) this.BeginInvoke((Action)delegate() { 
				label3.Text = ep;
				if (m_ShowTransContents)
				{
					listBox1.BeginUpdate();
					listBox1.Items.Add(str1);
					if (listBox1.Items.Count > 50) listBox1.Items.RemoveAt(0);
					listBox1.TopIndex = listBox1.Items.Count - (listBox1.Height / listBox1.ItemHeight);
					listBox1.EndUpdate();
				}
				LogMsgShow(StringTable.GetString(3914) + ep + StringTable.GetString(3926) + str1); 
			});
		}
		/// <summary>
		/// Runs on the channel's thread. The time stamp keeps the monitor from pinging while
		/// traffic flows. The framer is built on first use with this endpoint and m_FrameTimeout,
		/// and the header and tail bytes are passed on each feed.
		/// </summary>
		private void OnDataReceived(TcpChannel sender, TcpChannelReceivedEventArgs e)
        {
            if (!e.AreBytesAvailable)   //如果没有字节需要读取
                return;     //直接返回
            m_LastDataTime = DateTime.Now;
            var  byData= e.BtsReceived;
			string ep = sender.RemoteEP.ToString();
			if (this.m_Framer == null) this.m_Framer = new TcpStreamFramer(this, ep, m_FrameTimeout);

            lock (this.m_Framer)
            {
                this.m_Framer.FeedData(byData, ref m_HeadBytes, ref m_TailBytes);
            }
        }
        

		internal void RaiseDataComing(string ep)
		{
            if (OnDataComing != null) OnDataComing(this, new DataComingEventArgs(ep));
		}
		
		/// <summary>
		/// event hooker.
		/// </summary>
		/// <param name="channel"></param>
		private void HookChannelEvents(TcpChannel channel)
		{
			if (channel == null) return;
			channel.onSocketNullOrNotConnected += OnSocketNotConnected;
			channel.onProcessingThreadException += OnProcessingException;
			var client  = channel as TcpClient;
			if (client != null)
			{
				client.onConnectionAttempt += OnConnectionAttempt;
				client.onSocketConnectionFailed += OnConnectionFailed;
				client.onNoDataRead += OnNoDataRead;
			}
		}
		
		/// <summary>
		/// Writes the source, data and exception to the console, and through ErrMsg to the log
		/// page.
		/// </summary>
		private void ReportChannelEvent(string src,TcpChannel channel, TcpChannelNotifyEventArgs e)
		{
			System.Console.WriteLine(StringTable.GetString(448), src, e.Data, e.Ex);
            ErrMsg = src + StringTable.GetString(474) + e.Data + StringTable.GetString(474) + e.Ex;
		}
		private void LogStart_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor ;
			// The button text decides the action. Start and Stop post the next text themselves, so
			// the button alternates between the two actions.
			if (LogStart.Text == StringTable.GetString(480)) Start();
			else Stop();
            this.Cursor = Cursors.Default ;
		}

		/// <summary>
		/// Paints a round status light at pictureBox1's bounds on the test tab: a green gradient
		/// when connected and red otherwise. Start and ShowStopped refresh the tab so the light
		/// follows the link state.
		/// </summary>
		private void tabPage2_Paint(object sender, PaintEventArgs e)	//绘制显示状态的图片
		{
			var rect = new Rectangle(pictureBox1.Location, pictureBox1.Size);
			var path = new GraphicsPath();  
            path.AddEllipse(rect);                  //画椭圆的闭合路径
            PathGradientBrush pthGrBrush = new PathGradientBrush(path);
			if (this.IsConnected())	//已连接
			{
				pthGrBrush.CenterColor = Color.LightGreen;//中心点颜色
				pthGrBrush.SurroundColors = new Color[] { Color.DarkGreen };//边界颜色
			}
			else 
			{
				pthGrBrush.CenterColor = Color.Red;//中心点颜色
				pthGrBrush.SurroundColors = new Color[] { Color.DarkRed };//边界颜色
			}
            // The centre uses integer division; a rect at (10, 10) of size 21 by 21 gives (20,
            // 20).
            pthGrBrush.CenterPoint = new PointF(rect.Left + rect.Width / 2,
                rect.Top + rect.Height / 2);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.FillEllipse(pthGrBrush, rect);
            e.Graphics.DrawEllipse(Pens.DarkGray, rect);
            path.Dispose();
            pthGrBrush.Dispose();
		}
		
		/// <summary>
		/// Called from LogMsgShow's UI delegate. The daily file name is the control name plus the
		/// date in a string-table format, under m_LogFilePath, and each message is appended as one
		/// line. A directory error is shown in listBox3; a write error goes only to the console.
		/// </summary>
		private void WriteLogFile(string msg)
		{
			if (!m_SaveToLogFile) return;
			try
			{
				if (!Directory.Exists(m_LogFilePath)) Directory.CreateDirectory(m_LogFilePath);
			}
			catch (Exception ex)
			{
				listBox3.Items.Add(DateTime.Now.ToString() + StringTable.GetString(488) + ex.Message);
				return;
			}
			var dt = DateTime.Now ;
			var file = this.Name + dt.ToString(StringTable.GetString(514));
			file = m_LogFilePath + StringTable.GetString(530) + file + StringTable.GetString(536);
			lock(m_FileLocker) 
			{
				try
				{
					StreamWriter sw = new StreamWriter(file, true);
					sw.WriteLine(msg);
					sw.Close();
				}
				catch (Exception ex)
				{
					System.Console.WriteLine(this.Name + StringTable.GetString(548) + ex.Message);
				}
			}
		}
		
		/// <summary>
		/// May be called from any thread. Nothing happens when the log page is off or the message
		/// is empty. On the UI thread it adds a time stamp, appends the line, trims to
		/// m_LogMaxRows, scrolls, mirrors the line in the status bar and writes it to the file, so
		/// file logging also depends on this switch.
		/// </summary>
		private void LogMsgShow (string msg)
        {
            if (!m_LogToMsgForm) return;	//如果选择不显示日志，则返回。
            if (String.IsNullOrEmpty(msg)) return;
            if(this.IsHandleCreated) this.BeginInvoke((Action)delegate() {
                msg = DateTime.Now.ToLongTimeString()+ StringTable.GetString(474) + msg;
                listBox3.Items.Add(msg);
                if (listBox3.Items.Count > m_LogMaxRows) listBox3.Items.RemoveAt(0);
                listBox3.TopIndex = listBox3.Items.Count - listBox3.Height / listBox3.ItemHeight;  //控制自动滚动位置
                toolStripStatusLabel.Text = msg.Replace('\t', ' ').Replace(StringTable.GetString(5778), "");
                WriteLogFile(msg);

            });
        }

		/// <summary>
		/// Lets the user pick a log file, copies it into the directory named by an environment
		/// variable, overwriting any older copy, and starts a process on the copy.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			openFileDialog1 = new OpenFileDialog();
			openFileDialog1.InitialDirectory = tbxLogFile.Text;
			openFileDialog1.RestoreDirectory = true;
			openFileDialog1.FilterIndex = 1;
			if(openFileDialog1.ShowDialog() != DialogResult.OK) return;
			var filename = openFileDialog1.FileName;
			var tempdir = Environment.GetEnvironmentVariable(StringTable.GetString(554));
            tempdir = tempdir + StringTable.GetString(530) + Path.GetFileName(filename);
			File.Copy(filename, tempdir, true);
			Process.Start(StringTable.GetString(566), tempdir);

		}
		
		private void AutoCom_btnSend_Click(object sender, EventArgs e)
		{
			// Sends the text box contents through Set; an empty box sends nothing.
			if (tbxSendContents.Text.Length > 0) Set(tbxSendContents.Text);
		}

		
		/// <summary>
		/// Fixes the ping interval at 500 ms, fills the controls and places the collapse button. It
		/// then turns logging on just for the license check, so its messages reach the log, and
		/// restores the user's choice afterwards.
		/// </summary>
		private void vmTcpClient_Load(object sender, EventArgs e)
		{
			timer1.Interval = 500;
			ShowSettings();

			var rect = this.tabControl1.GetTabRect(0);
			// The button is a 10-pixel square 14 pixels from the right edge, centred on the first
			// tab header. With a width of 400 and a tab rect with top 2 and height 20, it is (386,
			// 7, 10, 10).
			m_Rect = new Rectangle(this.Width - 14, rect.Top + (rect.Height - 10) / 2, 10, 10);
			
			var save = m_LogToMsgForm;
			m_LogToMsgForm = true;
			m_CloseReloadTime=0;
			
			int autoResetDay=0;
			switch(vmPubVarFuncs.IsLegalSoftware (ref autoResetDay))
			{
				case -1:	//文件丢失
					ErrMsg= StringTable.GetString(594);
					// Each send-thread pass adds 20 and sleeps at least 20 ms, so the 90 000
					// passes to reach zero take at least about 30 minutes, counted only while a
					// send thread runs.
					m_CloseReloadTime = -1800000 ;
					break;
				case 0:	// IsLegalSoftware == OK
					m_CloseReloadTime=0;
					// A valid license hides the license button.
					btnLicense.Visible = false ;	//隐藏
					break;
				case 1:	//重新提示输入激活码
					m_CloseReloadTime=0;
					ErrMsg = StringTable.GetString(632) + autoResetDay + StringTable.GetString(656);
					break;
				case 2:	//填写序列号
					m_CloseReloadTime=0;
					btnLicense.Text = StringTable.GetString(664);
					break;
			}

			m_LogToMsgForm = save;
			
		}
		/// <summary>
		/// Shows the ping result in the status bar and counts the tick. The timer stops after this
		/// tick unless auto ping or AutoRecover is on, or the count is exactly 1000. With both off
		/// the timer runs once, and unchecking the box fires its handler, which stops the timer
		/// again.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			int ms=0;
			if (!vmPubVarFuncs.IsNetGood(m_IpAddr, ref ms))
					toolStripStatusLabel.Text = StringTable.GetString(674);
				else toolStripStatusLabel.Text = StringTable.GetString(692) + ms.ToString() + StringTable.GetString(706);
			m_PingCount++;
			if((m_AutoPing==false && m_PingCount!=1000) && !m_AutoRecover)
			{
				timer1.Stop();
				cbAutoPing.Checked = false;
			}

			// Without auto ping the tick number is added to the status text.
			if (m_AutoPing==false){toolStripStatusLabel.Text = toolStripStatusLabel.Text + StringTable.GetString(716) + m_PingCount; }
		}
		
		private void cbAutoPing_CheckedChanged(object sender, EventArgs e)
		{
			// Turning auto ping on restarts the tick count from zero.
			m_AutoPing = cbAutoPing.Checked;
			if (m_AutoPing)
			{
				m_PingCount=0;
				timer1.Start();
			}
			else
			{
				timer1.Stop();
			}
		}
		/// <summary>
		/// Posts ShowHeader only once a handle exists; before that, ShowSettings does the same job
		/// when Load runs.
		/// </summary>
		private void RefreshHeader()
		{
			if (this.IsHandleCreated)
            {
                this.BeginInvoke((Action)ShowHeader);
            }
		}
		private void RefreshTailer()
		{
			if (this.IsHandleCreated)
            {
                this.BeginInvoke((Action)ShowTailer);
            }
		}
		/// <summary>
		/// Copies the fields into the controls. Setting those values fires the TextChanged and
		/// CheckedChanged handlers, which write the same values back, so the field and the control
		/// end up matching. The frame timeout is shown in tbxIdleTimeout.
		/// </summary>
		private void ShowSettings()
		{
			tbxServerIP.Text = m_IpAddr;
			tbxPortNr.Text = m_PortNr.ToString();
			tbxIdleTimeout.Text = m_FrameTimeout.ToString();
			chkLogToFile.Checked = m_SaveToLogFile;
			LogEnable.Checked = m_LogToMsgForm;
			tbxLogFile.Text = m_LogFilePath;
			tbxLogMaxRows.Text = m_LogMaxRows.ToString();
			cbShowContents.Checked = m_ShowTransContents;
			cbAutoRecover.Checked = m_AutoRecover;
			RefreshHeader();
			RefreshTailer();
			if (IsConnected())
			{
				LogStart.Text = StringTable.GetString(730);
				toolStripStatusLabel.Text = StringTable.GetString(738);
			}
		}
		/// <summary>
		/// Settings live in two files next to the executable. When both exist, the longer one is
		/// read, and on equal lengths the second. For example, lengths of 420 and 0 load the first
		/// file.
		/// </summary>
		public void LoadSettings()
		{
			string File1 = System.Windows.Forms.Application.StartupPath + StringTable.GetString(530) + this.Name + StringTable.GetString(752);
			string File2 = System.Windows.Forms.Application.StartupPath + StringTable.GetString(530) + this.Name + StringTable.GetString(768);
			if(File.Exists(File1) && File.Exists(File2))
			{
				System.IO.FileInfo fileinfo1 = new System.IO.FileInfo(File1);
				System.IO.FileInfo fileinfo2 = new System.IO.FileInfo(File2);
				if (fileinfo1.Length > fileinfo2.Length) LoadSettingsFrom(File1); else LoadSettingsFrom(File2);
			}
			else if (File.Exists(File1)) LoadSettingsFrom(File1);
			else if(File.Exists(File2)) LoadSettingsFrom(File2);
		}
		/// <summary>
		/// Writes identical content to both files, so LoadSettings finds a copy even if one of them
		/// is missing.
		/// </summary>
		public void SaveSettings()
		{
			string File1 = Application.StartupPath + StringTable.GetString(530) + this.Name + StringTable.GetString(752);
			string File2 = Application.StartupPath + StringTable.GetString(530) + this.Name + StringTable.GetString(768);
			SaveSettingsTo(File1);
			SaveSettingsTo(File2);
		}
		/// <summary>
		/// Reads each key into its field in turn. Any exception, such as a missing key or a byte
		/// value above 255, ends the reading: fields read earlier keep their new values and later
		/// ones stay unchanged. The error is logged, and ShowSettings runs either way.
		/// </summary>
		private void LoadSettingsFrom(string file)
		{
			try
			{
				IConfigSource source = new IniConfigSource(file);
				IConfig config = source.Configs[StringTable.GetString(784)];
				m_IpAddr = config.Get(StringTable.GetString(796));
				m_PortNr = config.GetInt(StringTable.GetString(812));
				m_IdleTime = config.GetInt(StringTable.GetString(830));
				m_ConnRetries = config.GetInt(StringTable.GetString(850));
				m_FrameTimeout = config.GetInt(StringTable.GetString(876));
				// Header bytes are stored as decimal numbers separated by commas; "2" gives {2},
				// and an empty value gives no header.
				string str1 = config.Get(StringTable.GetString(910)).Trim();
				string[] strAry;
				if(str1.Length > 0)
				{
					 strAry = str1.Split(new char[] { ',' });
					 m_HeadBytes = new byte[strAry.Length];
					 for(int i=0; i<strAry.Length; i++) m_HeadBytes[i] = Convert.ToByte(strAry[i]);
				}
				else m_HeadBytes = new byte[0];

				str1 = config.Get(StringTable.GetString(940)).Trim();
				if (str1.Length > 0)
				{

					strAry = str1.Split(new char[] { ',' });
					m_TailBytes = new byte[strAry.Length];
					for (int i = 0; i < strAry.Length; i++) m_TailBytes[i] = Convert.ToByte(strAry[i]);
				}
				else m_TailBytes = new byte[0];
				
				m_SaveToLogFile = config.GetBoolean(StringTable.GetString(970));
				m_LogToMsgForm = config.GetBoolean(StringTable.GetString(1000));
				m_LogFilePath = config.Get(StringTable.GetString(1022));
				m_LogMaxRows = config.GetInt(StringTable.GetString(1048));
				
				// Goes through the property so the value reaches timer1. m_head and m_tail are not
				// updated here.
				this.PingInterval = config.GetInt(StringTable.GetString(1084));
				m_AutoRecover = config.GetBoolean(StringTable.GetString(1112));
				if(!Directory.Exists(m_LogFilePath)) Directory.CreateDirectory(m_LogFilePath);

			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.Message +StringTable.GetString(548) + m_LogFilePath);
				ErrMsg = this.Name + StringTable.GetString(548) + ex.Message;
			}
			ShowSettings();
		}
		/// <summary>
		/// Builds a new INI source with a single section and overwrites the file with it. There is
		/// no error handling here, so a failed save passes its exception to the caller.
		/// </summary>
		private void SaveSettingsTo(string file)
		{
			IniConfigSource source = new IniConfigSource();
			IConfig config = source.AddConfig(StringTable.GetString(784));
			config.Set(StringTable.GetString(796), m_IpAddr );
			config.Set(StringTable.GetString(812), m_PortNr );
			config.Set(StringTable.GetString(830), m_IdleTime);
			config.Set(StringTable.GetString(850), m_ConnRetries);
			config.Set(StringTable.GetString(876), m_FrameTimeout);

			string str1 = "" ;
			// Every byte is written with a separator in front, and Substring(1) drops the first
			// character. For {13, 10}, the leading separator goes and "13", then a separator, then
			// "10" remain, which works when the separator is one character.
			foreach (byte b in m_HeadBytes) str1 = str1 + StringTable.GetString(1138) + b.ToString();
			config.Set(StringTable.GetString(910), (str1.Length==0) ? "" : str1.Substring(1) );

			str1 = "";
			foreach (byte b in m_TailBytes) str1 = str1 + StringTable.GetString(1138) + b.ToString();
			config.Set(StringTable.GetString(940), (str1.Length == 0) ? "" : str1.Substring(1));

			config.Set(StringTable.GetString(970), m_SaveToLogFile);
			config.Set(StringTable.GetString(1000), m_LogToMsgForm );
			config.Set(StringTable.GetString(1022), m_LogFilePath );
			config.Set(StringTable.GetString(1048), m_LogMaxRows);
			config.Set(StringTable.GetString(1084), this.PingInterval);
			config.Set(StringTable.GetString(1112), m_AutoRecover);
			source.Save(file);
		}
		/// <summary>
		/// Starts a process on a string from the string table.
		/// </summary>
		private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(StringTable.GetString(1144));
		}
		
		/// <summary>
		/// Sleeps 20 ms per pass and sends at most one queued buffer per pass, so at most about 50
		/// sends a second. It also runs the license exit countdown. The socket write happens
		/// outside the queue lock, so Set is not blocked while data is being sent.
		/// </summary>
		private void SendThreadProc()
		{
			while (true)
			{
				if (m_SendCancel.Token.IsCancellationRequested)
				{
					break;
				}
				Thread.Sleep(20);
				if (m_CloseReloadTime < 0)
				{
					m_CloseReloadTime = m_CloseReloadTime + 20;
					if (m_CloseReloadTime >=0) Application.Exit();
				}
				// An empty queue just loops back. The cancel token is checked about every 20 ms.
				// The lock pairs with Set and ClearSendQueue, which change the queue from other
				// threads.
				byte[] bufferOut;
				lock (m_SendQueue)
				{
					// continue leaves the lock block normally and goes on to the next pass.
					if (m_SendQueue.Count() == 0 ) continue;
					bufferOut = m_SendQueue.Dequeue();	//bufferOut是真正要发送的数据
				}
				//添加命令头和命令尾
				var commands = bufferOut.ToList();
				if(m_HeadBytes.Length != 0) commands.InsertRange(0,m_HeadBytes);
				if(m_TailBytes.Length != 0) commands.AddRange(m_TailBytes);
				m_TcpClient.Send(commands.ToArray ());
				// A new str1 on each pass, so each posted delegate shows its own message.
				string str1;
				// In hex mode only the payload is shown; in text mode the shown string includes
				// the header and tail bytes.
				if (m_IsHex) str1 = vmPubVarFuncs.BytesToHexString(bufferOut,true);
				else str1 = Encoding.Default.GetString(commands.ToArray ());
				if(this.IsHandleCreated) this.BeginInvoke((Action)delegate() 
                {
					if (m_ShowTransContents)
					{
		                listBox2.Items.Add(str1);
		                if (listBox2.Items.Count > 50) listBox2.Items.RemoveAt(0);
		                listBox2.TopIndex = listBox2.Items.Count - (listBox2.Height / listBox2.ItemHeight);	//控制自动滚动位置
					}
	                LogMsgShow(StringTable.GetString(5786) + str1);
                });
        	} 
		}
		
		/// <summary>
		/// Index 0 means no header and index 1 means {2}. Only the bytes change, not m_head.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (comboBox1.SelectedIndex)
			{
				case 0:
					m_HeadBytes = new byte[0];
					break;
				case 1:
					m_HeadBytes = new byte[] { 2 };
					break;
			}
		}
		
		/// <summary>
		/// Indexes 0 to 4 mean none, {3}, {13}, {10} and {13, 10}; any other index keeps the
		/// current bytes.
		/// </summary>
		private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch(comboBox2.SelectedIndex )
			{
				case 0:
					m_TailBytes = new byte[0];
					break;
				case 1:
					m_TailBytes = new byte[] { 3 };
					break;
				case 2:
					m_TailBytes = new byte[] { 13 };
					break;
				case 3:
					m_TailBytes = new byte[] { 10 };
					break;
				case 4:
					m_TailBytes = new byte[] { 13,10 };
					break;
			}
		}
		private void btnClearReceived_Click(object sender, EventArgs e)
		{
			listBox1.Items.Clear();
		}
		private void btnClearTesting_Click(object sender, EventArgs e)
		{
			listBox2.Items.Clear();
		}
		private void btnClear_Click(object sender, EventArgs e)
		{
			listBox3.Items.Clear();
		}
		private void cbShowContents_CheckedChanged(object sender, EventArgs e)
		{
			m_ShowTransContents = cbShowContents.Checked ;
		}
		/// <summary>
		/// Rewrites the existing lines of both lists into the new mode, hex or text, so old and new
		/// lines match. m_IsHex is set last, because both tests compare the old mode with the
		/// checkbox.
		/// </summary>
		private void cbSendHex_CheckedChanged(object sender, EventArgs e)
		{
			if (!m_IsHex && cbSendHex.Checked) 
			{
				for (int i = 0; i < listBox1.Items.Count; i++)
				{
					string str1 = listBox1.Items[i].ToString();
					listBox1.Items[i] = vmPubVarFuncs.StringToHexString(str1,true);
				}
				for (int i = 0; i < listBox2.Items.Count; i++)
				{
					string str1 = listBox2.Items[i].ToString();
					listBox2.Items[i] = vmPubVarFuncs.StringToHexString(str1,true);
				}
			}
			if (m_IsHex && !cbSendHex.Checked)
			{
				for (int i = 0; i < listBox1.Items.Count; i++)
				{
					string str1 = listBox1.Items[i].ToString();
					listBox1.Items[i] = vmPubVarFuncs.HexStringToString(str1);
				}
				for (int i = 0; i < listBox2.Items.Count; i++)
				{
					string str1 = listBox2.Items[i].ToString();
					listBox2.Items[i] = vmPubVarFuncs.HexStringToString(str1);
				}

			}
			m_IsHex = cbSendHex.Checked;
		}
		
		private void chkLogToFile_CheckedChanged(object sender, EventArgs e)
		{
			m_SaveToLogFile = chkLogToFile.Checked ;
		}
		/// <summary>
		/// The file, path and row-count controls are enabled only while the log page is on, since
		/// LogMsgShow writes nothing when it is off.
		/// </summary>
		private void LogEnable_CheckedChanged(object sender, EventArgs e)
		{
			m_LogToMsgForm = LogEnable.Checked ;
			chkLogToFile.Enabled = m_LogToMsgForm;
			tbxLogFile.Enabled = m_LogToMsgForm;
			tbxLogMaxRows.Enabled = m_LogToMsgForm;
		}
		
		private void tbxLogFile_TextChanged(object sender, EventArgs e)
		{
			m_LogFilePath = tbxLogFile.Text;
		}
		
		private void tbxLogMaxRows_TextChanged(object sender, EventArgs e)
		{    
			// TryParse writes 0 when parsing fails, and the clamp turns that into 1; for example,
			// "abc" gives 1.
			int.TryParse(tbxLogMaxRows.Text, out m_LogMaxRows);
			if (m_LogMaxRows <1) m_LogMaxRows = 1;
		}
		
		private void tbxServerIP_TextChanged(object sender, EventArgs e)
		{
			m_IpAddr = tbxServerIP.Text;
		}
		private void tbxPortNr_TextChanged(object sender, EventArgs e)
		{    
			// As with the row count, text that does not parse becomes port 1.
			int.TryParse(tbxPortNr.Text, out m_PortNr);
			if (m_PortNr <1) m_PortNr = 1;
		}
		private void tbxIdleTimeout_TextChanged(object sender, EventArgs e)
		{    
			 // Unparsable text falls back to 100. Any parsed number, even a negative one, is kept.
			 if(!int.TryParse(tbxIdleTimeout.Text, out m_FrameTimeout)) m_FrameTimeout = 100;

		}
		/// <summary>
		/// The button is green while the cursor is over it and dark goldenrod otherwise. When
		/// collapsed, it is drawn as a flat bar: Inflate(0, -3) turns 10 by 10 into 10 by 4, moved
		/// down 3 pixels.
		/// </summary>
		private void vmTcpClient_Paint(object sender, PaintEventArgs e)
		{
			if (m_Rect.Contains(m_cursorPoint))
			{
				if(m_ExpandedHeight==0) e.Graphics.FillRectangle(Brushes.Green, m_Rect);
				else
				{
					var r2 = m_Rect;
					r2.Inflate(0, -3);
					e.Graphics.FillRectangle(Brushes.Green, r2);

				}
			}
			else
			{
				if(m_ExpandedHeight==0) e.Graphics.FillRectangle(Brushes.DarkGoldenrod, m_Rect);
				else
				{
					var r2 = m_Rect;
					r2.Inflate(0, -3);
					e.Graphics.FillRectangle(Brushes.DarkGoldenrod, r2);

				}

			}
		}
		private void vmTcpClient_Resize(object sender, EventArgs e)
		{
			// Keeps the collapse button in the same place relative to the right edge after a
			// resize.
			var rect = this.tabControl1.GetTabRect(0);
			m_Rect = new Rectangle(this.Width - 14, rect.Top + (rect.Height - 10) / 2, 10, 10);
		}
		private void vmTcpClient_MouseClick(object sender, MouseEventArgs e)
		{
			// A click on the button toggles between collapsed and expanded.
			if(m_Rect.Contains(e.Location)) Collapse = !Collapse;
		}
		private void vmTcpClient_MouseMove(object sender, MouseEventArgs e)
		{
			m_cursorPoint = e.Location;
			// Only the button area is repainted, so its hover colour follows the cursor.
			Invalidate(m_Rect, true);
		}
		
		/// <summary>
		/// 监测网络，如果断开，则关闭连接，直至正常后连接。
		/// </summary>
		private void MonitorThreadProc()
		{
			var rtyCnt = 60;
			while (true)
			{
				Thread.Sleep(50);
				if (m_MonitorCancel.Token.IsCancellationRequested)
				{
					break;
				}

				rtyCnt--;
				if (rtyCnt < 0)
				{
					rtyCnt = 60 ;
					if((DateTime.Now - m_LastDataTime).TotalMilliseconds < 3000 || m_AutoRecover==false ) continue;	//最近三秒内收到数据,暂停检测
					int ms  = Ping();
					if (ms < 0) Stop();
					if (ms >= 0 && !IsConnected() ) Start();
				}
 			}
			System.Console.WriteLine(StringTable.GetString(1210));
		}
		private void cbAutoRecover_CheckedChanged(object sender, EventArgs e)
		{
			m_AutoRecover  = cbAutoRecover.Checked;
		}
		private void btnLicense_Click(object sender, EventArgs e)
		{
			// The button text, set in Load, decides whether the activation form or the license
			// info form opens.
			if (btnLicense.Text == StringTable.GetString(1288))
			{
				ActivationForm f = new ActivationForm ();
				f.ShowDialog();
			}
			else
			{
				LicenseInfoForm f = new LicenseInfoForm (vmLicenseVerification.License );
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Posted by Stop to reset the button text and status, and to repaint the status light red.
		/// </summary>
		private void ShowStopped()
		{
			LogStart.Text = StringTable.GetString(480);
			toolStripStatusLabel.Text = StringTable.GetString(3564);
			tabPage2.Refresh();
		}

		private void ClearReceivedList()
		{
			listBox1.Items.Clear();
		}

		private void ClearSentList()
		{
			listBox2.Items.Clear();
		}

		private void OnSocketNotConnected(TcpChannel sender, TcpChannelNotifyEventArgs e)
		{
			ErrMsg = sender.RemoteEP.ToString() + StringTable.GetString(3578);
		}

		private void OnProcessingException(TcpChannel sender, TcpChannelNotifyEventArgs e)
		{
			ReportChannelEvent(StringTable.GetString(3610), sender, e);
		}

		private void OnConnectionAttempt(TcpChannel sender, TcpChannelNotifyEventArgs e)
		{
			ReportChannelEvent(StringTable.GetString(3668), sender, e);
		}

		private void OnConnectionFailed(TcpChannel sender, TcpChannelNotifyEventArgs e)
		{
			ReportChannelEvent(StringTable.GetString(3710), sender, e);
		}

		/// <summary>
		/// When the channel reports that no data was read, the link is stopped through Stop on the
		/// channel's thread.
		/// </summary>
		private void OnNoDataRead(TcpChannel sender, TcpChannelNotifyEventArgs e)
		{
			Stop();
		}

		/// <summary>
		/// Selects the combo entry that matches the current bytes. Any other pattern leaves the
		/// selection unchanged. The selection fires comboBox1_SelectedIndexChanged, which stores
		/// the same bytes again.
		/// </summary>
		private void ShowHeader()
		{
			switch (m_HeadBytes.Length)
			{
				case 0:
					comboBox1.SelectedIndex = 0;
					break;
				case 1:
					if (m_HeadBytes[0] == 2) comboBox1.SelectedIndex = 1;
					break;
			}
		}

		/// <summary>
		/// Matches one-byte tails 3, 13 and 10 and the pair 13, 10 to combo entries 1 to 4; empty
		/// selects 0.
		/// </summary>
		private void ShowTailer()
		{
			switch (m_TailBytes.Length)
			{
				case 0:
					comboBox2.SelectedIndex = 0;
					break;
				case 1:
					switch (m_TailBytes[0])
					{
						case 3:
							comboBox2.SelectedIndex = 1;
							break;
						case 13:
							comboBox2.SelectedIndex = 2;
							break;
						case 10:
							comboBox2.SelectedIndex = 3;
							break;
					}
					break;
				case 2:
					if (m_TailBytes[0] == 13 && m_TailBytes[1] == 10) comboBox2.SelectedIndex = 4;
					break;
			}
		}
        
		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// CloseAll runs only when disposing and components exist; InitializeComponent always
			// creates components.
			if (disposing && (components != null))
			{
				CloseAll();
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(vmTcpClient));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbAutoRecover = new System.Windows.Forms.CheckBox();
			this.tbxServerIP = new System.Windows.Forms.TextBox();
			this.tbxPortNr = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.LogEnable = new System.Windows.Forms.CheckBox();
			this.tbxLogMaxRows = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.tbxLogFile = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.chkLogToFile = new System.Windows.Forms.CheckBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.tbxIdleTimeout = new System.Windows.Forms.TextBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label28 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.cbShowContents = new System.Windows.Forms.CheckBox();
			this.btnClearTesting = new System.Windows.Forms.Button();
			this.btnClearReceived = new System.Windows.Forms.Button();
			this.cbAutoPing = new System.Windows.Forms.CheckBox();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.AutoCom_btnSend = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.cbSendHex = new System.Windows.Forms.CheckBox();
			this.LogStart = new System.Windows.Forms.Button();
			this.tbxSendContents = new System.Windows.Forms.TextBox();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.listBox3 = new System.Windows.Forms.ListBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.btnLicense = new System.Windows.Forms.Button();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label33 = new System.Windows.Forms.Label();
			this.linkLabel3 = new System.Windows.Forms.LinkLabel();
			this.label9 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.tabPage4.SuspendLayout();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage3);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Controls.Add(this.groupBox5);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cbAutoRecover);
			this.groupBox2.Controls.Add(this.tbxServerIP);
			this.groupBox2.Controls.Add(this.tbxPortNr);
			this.groupBox2.Controls.Add(this.label25);
			this.groupBox2.Controls.Add(this.label22);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// cbAutoRecover
			// 
			resources.ApplyResources(this.cbAutoRecover, "cbAutoRecover");
			this.cbAutoRecover.Name = "cbAutoRecover";
			this.cbAutoRecover.UseVisualStyleBackColor = true;
			this.cbAutoRecover.CheckedChanged += new System.EventHandler(this.cbAutoRecover_CheckedChanged);
			// 
			// tbxServerIP
			// 
			resources.ApplyResources(this.tbxServerIP, "tbxServerIP");
			this.tbxServerIP.Name = "tbxServerIP";
			this.toolTip1.SetToolTip(this.tbxServerIP, resources.GetString("tbxServerIP.ToolTip"));
			this.tbxServerIP.TextChanged += new System.EventHandler(this.tbxServerIP_TextChanged);
			// 
			// tbxPortNr
			// 
			resources.ApplyResources(this.tbxPortNr, "tbxPortNr");
			this.tbxPortNr.Name = "tbxPortNr";
			this.tbxPortNr.TextChanged += new System.EventHandler(this.tbxPortNr_TextChanged);
			// 
			// label25
			// 
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.LogEnable);
			this.groupBox1.Controls.Add(this.tbxLogMaxRows);
			this.groupBox1.Controls.Add(this.label31);
			this.groupBox1.Controls.Add(this.tbxLogFile);
			this.groupBox1.Controls.Add(this.label32);
			this.groupBox1.Controls.Add(this.chkLogToFile);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// LogEnable
			// 
			resources.ApplyResources(this.LogEnable, "LogEnable");
			this.LogEnable.Name = "LogEnable";
			this.LogEnable.UseVisualStyleBackColor = true;
			this.LogEnable.CheckedChanged += new System.EventHandler(this.LogEnable_CheckedChanged);
			// 
			// tbxLogMaxRows
			// 
			resources.ApplyResources(this.tbxLogMaxRows, "tbxLogMaxRows");
			this.tbxLogMaxRows.Name = "tbxLogMaxRows";
			this.tbxLogMaxRows.TextChanged += new System.EventHandler(this.tbxLogMaxRows_TextChanged);
			// 
			// label31
			// 
			resources.ApplyResources(this.label31, "label31");
			this.label31.Name = "label31";
			this.toolTip1.SetToolTip(this.label31, resources.GetString("label31.ToolTip"));
			// 
			// tbxLogFile
			// 
			resources.ApplyResources(this.tbxLogFile, "tbxLogFile");
			this.tbxLogFile.Name = "tbxLogFile";
			this.tbxLogFile.TextChanged += new System.EventHandler(this.tbxLogFile_TextChanged);
			// 
			// label32
			// 
			resources.ApplyResources(this.label32, "label32");
			this.label32.Name = "label32";
			this.toolTip1.SetToolTip(this.label32, resources.GetString("label32.ToolTip"));
			// 
			// chkLogToFile
			// 
			resources.ApplyResources(this.chkLogToFile, "chkLogToFile");
			this.chkLogToFile.Name = "chkLogToFile";
			this.toolTip1.SetToolTip(this.chkLogToFile, resources.GetString("chkLogToFile.ToolTip"));
			this.chkLogToFile.UseVisualStyleBackColor = true;
			this.chkLogToFile.CheckedChanged += new System.EventHandler(this.chkLogToFile_CheckedChanged);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.comboBox2);
			this.groupBox5.Controls.Add(this.tbxIdleTimeout);
			this.groupBox5.Controls.Add(this.comboBox1);
			this.groupBox5.Controls.Add(this.label28);
			this.groupBox5.Controls.Add(this.label27);
			this.groupBox5.Controls.Add(this.label23);
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// comboBox2
			// 
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.FormattingEnabled = true;
			this.comboBox2.Items.AddRange(new object[] {
            resources.GetString("comboBox2.Items"),
            resources.GetString("comboBox2.Items1"),
            resources.GetString("comboBox2.Items2"),
            resources.GetString("comboBox2.Items3"),
            resources.GetString("comboBox2.Items4")});
			resources.ApplyResources(this.comboBox2, "comboBox2");
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			// 
			// tbxIdleTimeout
			// 
			resources.ApplyResources(this.tbxIdleTimeout, "tbxIdleTimeout");
			this.tbxIdleTimeout.Name = "tbxIdleTimeout";
			this.toolTip1.SetToolTip(this.tbxIdleTimeout, resources.GetString("tbxIdleTimeout.ToolTip"));
			this.tbxIdleTimeout.TextChanged += new System.EventHandler(this.tbxIdleTimeout_TextChanged);
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1")});
			resources.ApplyResources(this.comboBox1, "comboBox1");
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label28
			// 
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			this.toolTip1.SetToolTip(this.label28, resources.GetString("label28.ToolTip"));
			// 
			// label27
			// 
			resources.ApplyResources(this.label27, "label27");
			this.label27.Name = "label27";
			this.toolTip1.SetToolTip(this.label27, resources.GetString("label27.ToolTip"));
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			this.toolTip1.SetToolTip(this.label23, resources.GetString("label23.ToolTip"));
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.cbShowContents);
			this.tabPage2.Controls.Add(this.btnClearTesting);
			this.tabPage2.Controls.Add(this.btnClearReceived);
			this.tabPage2.Controls.Add(this.cbAutoPing);
			this.tabPage2.Controls.Add(this.listBox2);
			this.tabPage2.Controls.Add(this.pictureBox1);
			this.tabPage2.Controls.Add(this.label3);
			this.tabPage2.Controls.Add(this.AutoCom_btnSend);
			this.tabPage2.Controls.Add(this.label4);
			this.tabPage2.Controls.Add(this.label5);
			this.tabPage2.Controls.Add(this.cbSendHex);
			this.tabPage2.Controls.Add(this.LogStart);
			this.tabPage2.Controls.Add(this.tbxSendContents);
			this.tabPage2.Controls.Add(this.listBox1);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			this.tabPage2.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPage2_Paint);
			// 
			// cbShowContents
			// 
			resources.ApplyResources(this.cbShowContents, "cbShowContents");
			this.cbShowContents.Name = "cbShowContents";
			this.cbShowContents.UseVisualStyleBackColor = true;
			this.cbShowContents.CheckedChanged += new System.EventHandler(this.cbShowContents_CheckedChanged);
			// 
			// btnClearTesting
			// 
			resources.ApplyResources(this.btnClearTesting, "btnClearTesting");
			this.btnClearTesting.Name = "btnClearTesting";
			this.btnClearTesting.UseVisualStyleBackColor = true;
			this.btnClearTesting.Click += new System.EventHandler(this.btnClearTesting_Click);
			// 
			// btnClearReceived
			// 
			resources.ApplyResources(this.btnClearReceived, "btnClearReceived");
			this.btnClearReceived.Name = "btnClearReceived";
			this.btnClearReceived.UseVisualStyleBackColor = true;
			this.btnClearReceived.Click += new System.EventHandler(this.btnClearReceived_Click);
			// 
			// cbAutoPing
			// 
			resources.ApplyResources(this.cbAutoPing, "cbAutoPing");
			this.cbAutoPing.Name = "cbAutoPing";
			this.toolTip1.SetToolTip(this.cbAutoPing, resources.GetString("cbAutoPing.ToolTip"));
			this.cbAutoPing.UseVisualStyleBackColor = true;
			this.cbAutoPing.CheckedChanged += new System.EventHandler(this.cbAutoPing_CheckedChanged);
			// 
			// listBox2
			// 
			this.listBox2.FormattingEnabled = true;
			resources.ApplyResources(this.listBox2, "listBox2");
			this.listBox2.Name = "listBox2";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// AutoCom_btnSend
			// 
			resources.ApplyResources(this.AutoCom_btnSend, "AutoCom_btnSend");
			this.AutoCom_btnSend.Name = "AutoCom_btnSend";
			this.AutoCom_btnSend.UseVisualStyleBackColor = true;
			this.AutoCom_btnSend.Click += new System.EventHandler(this.AutoCom_btnSend_Click);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// cbSendHex
			// 
			resources.ApplyResources(this.cbSendHex, "cbSendHex");
			this.cbSendHex.Name = "cbSendHex";
			this.cbSendHex.UseVisualStyleBackColor = true;
			this.cbSendHex.CheckedChanged += new System.EventHandler(this.cbSendHex_CheckedChanged);
			// 
			// LogStart
			// 
			resources.ApplyResources(this.LogStart, "LogStart");
			this.LogStart.Name = "LogStart";
			this.LogStart.UseVisualStyleBackColor = true;
			this.LogStart.Click += new System.EventHandler(this.LogStart_Click);
			// 
			// tbxSendContents
			// 
			resources.ApplyResources(this.tbxSendContents, "tbxSendContents");
			this.tbxSendContents.Name = "tbxSendContents";
			// 
			// listBox1
			// 
			this.listBox1.FormattingEnabled = true;
			resources.ApplyResources(this.listBox1, "listBox1");
			this.listBox1.Name = "listBox1";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.btnSave);
			this.tabPage4.Controls.Add(this.btnClear);
			this.tabPage4.Controls.Add(this.listBox3);
			resources.ApplyResources(this.tabPage4, "tabPage4");
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClear
			// 
			resources.ApplyResources(this.btnClear, "btnClear");
			this.btnClear.Name = "btnClear";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// listBox3
			// 
			this.listBox3.FormattingEnabled = true;
			resources.ApplyResources(this.listBox3, "listBox3");
			this.listBox3.Name = "listBox3";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.btnLicense);
			this.tabPage3.Controls.Add(this.pictureBox2);
			this.tabPage3.Controls.Add(this.label33);
			this.tabPage3.Controls.Add(this.linkLabel3);
			this.tabPage3.Controls.Add(this.label9);
			this.tabPage3.Controls.Add(this.label2);
			this.tabPage3.Controls.Add(this.label8);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// btnLicense
			// 
			resources.ApplyResources(this.btnLicense, StringTable.GetString(3054));
			this.btnLicense.Name = StringTable.GetString(3054);
			this.btnLicense.UseVisualStyleBackColor = true;
			this.btnLicense.Click += new System.EventHandler(this.btnLicense_Click);
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, StringTable.GetString(3080));
			this.pictureBox2.Name = StringTable.GetString(3080);
			this.pictureBox2.TabStop = false;
			// 
			// label33
			// 
			resources.ApplyResources(this.label33, StringTable.GetString(3106));
			this.label33.Name = StringTable.GetString(3106);
			// 
			// linkLabel3
			// 
			resources.ApplyResources(this.linkLabel3, "linkLabel3");
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.TabStop = true;
			this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// openFileDialog1
			// 
			resources.ApplyResources(this.openFileDialog1, StringTable.GetString(3206));
			// 
			// timer1
			// 
			this.timer1.Interval = 3000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Name = "statusStrip1";
			// 
			// toolStripStatusLabel
			// 
			this.toolStripStatusLabel.ForeColor = System.Drawing.Color.Red;
			this.toolStripStatusLabel.Name = "toolStripStatusLabel";
			resources.ApplyResources(this.toolStripStatusLabel, "toolStripStatusLabel");
			// 
			// BottomToolStripPanel
			// 
			resources.ApplyResources(this.BottomToolStripPanel, "BottomToolStripPanel");
			this.BottomToolStripPanel.Name = "BottomToolStripPanel";
			this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			// 
			// TopToolStripPanel
			// 
			resources.ApplyResources(this.TopToolStripPanel, "TopToolStripPanel");
			this.TopToolStripPanel.Name = "TopToolStripPanel";
			this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			// 
			// RightToolStripPanel
			// 
			resources.ApplyResources(this.RightToolStripPanel, "RightToolStripPanel");
			this.RightToolStripPanel.Name = "RightToolStripPanel";
			this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			// 
			// LeftToolStripPanel
			// 
			resources.ApplyResources(this.LeftToolStripPanel, "LeftToolStripPanel");
			this.LeftToolStripPanel.Name = "LeftToolStripPanel";
			this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			// 
			// ContentPanel
			// 
			resources.ApplyResources(this.ContentPanel, "ContentPanel");
			// 
			// vmTcpClient
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.statusStrip1);
			this.Name = "vmTcpClient";
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Load += new System.EventHandler(this.vmTcpClient_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.vmTcpClient_Paint);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.vmTcpClient_MouseClick);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.vmTcpClient_MouseMove);
			this.Resize += new System.EventHandler(this.vmTcpClient_Resize);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.tabPage4.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The type parameter can be any EventArgs subtype despite its name; onLineStateChanged
		/// uses it with vmTcpIpNotifyEventArgs.
		/// </summary>
		[Serializable]
		public delegate void TcpIpEventHandler<TcpIpNotifyEventArgs>(vmTcpClient sender, TcpIpNotifyEventArgs e) where TcpIpNotifyEventArgs : EventArgs;

		/// <summary>
		/// The handler type of OnDataComing, which passes the control itself as sender.
		/// </summary>
		[Serializable]
		public delegate void vmTcpClientEventHandler<TEventArgs>(vmTcpClient sender, TEventArgs e) where TEventArgs : EventArgs;
	}
}
