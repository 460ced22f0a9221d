/*
 * Exposes the server settings as designer properties that read and write the same fields the
 * settings files and input boxes use. Setters that touch controls check IsHandleCreated and post
 * the change with BeginInvoke, so they can run on any thread and before the control exists. The
 * posted change then fires the box's own change handler, which writes the value back into the
 * field. The header and tailer setters turn the enum into the byte arrays used for framing and
 * sending, and Collapse shrinks the control to its tab row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace OBDAFEN.TcpIp
{
    public partial class vmTcpServer
    {
        /// <summary>
        /// 本机IP地址,可能是多个,以','分隔
        /// </summary>
        [Description("本机IP地址,可能是多个,以','分隔")]
        [Category("连接")]
        public string LocalIpAddrs
        {
            get
            {
                // Each address is prefixed with a comma and the first comma dropped: addresses A
                // and B build ",A,B" and return "A,B"; an empty list returns an empty string.
                string str = "";
                foreach ( var item in localIps )
                    str = str + "," + item;
                return str.Length == 0 ? "" : str.Substring( 1 );
            }
        }

        /// <summary>
        /// 获取当前的连接点的列表。该列表在远端成功连接后更新，启动后清空。
        /// </summary>
        [Category( "连接" )]
        [Description( "获取当前的连接点的列表。该列表在远端成功连接后更新，启动后清空。" )]
        public List<string> ConnectedEndPoints
        {
            get
            {
                // A new list of the current connection keys, so callers may change it without
                // touching the tracked connections.
                List<string> list = new List<string>();
                foreach ( var epInfo in epInfos )
                    list.Add( epInfo.Key );
                return list;
            }
        }

        /// <summary>
        /// 当前使用的本机IP地址,该地址必须是本地IP地址之一
        /// </summary>
        [Category( "连接" )]
        [Description( "当前使用的本机IP地址,该地址必须是本地IP地址之一" )]
        public string LocalUsingIpAddr
        {
            get { return localNetworkAddress; }
            set
            {
                // Only an address in the local list is taken; any other value leaves the field as
                // is and reports through ErrMsg, which shows only while logging is on.
                if ( localIps.Contains( value ) )
                {
                    localNetworkAddress = value;
                    // Unlike the other setters, this one writes the combo box directly instead of
                    // posting through BeginInvoke.
                    if ( IsHandleCreated )
                        cbLocalIp.SelectedItem = localNetworkAddress;
                }
                else
                    ErrMsg = "本机无此Ip地址";
            }
        }

        /// <summary>
        /// 远端设备的TCPIP端口号
        /// </summary>
        [Description( "远端设备的TCPIP端口号" )]
        [Category( "连接" )]
        public int PortNum
        {
            get { return port; }
            set
            {
                // The value takes effect at the next Start, which copies port into listenPort.
                port = value;
                if ( this.IsHandleCreated )
                {
                    this.BeginInvoke( new Action( // 这样属性能与显示同步：
                        delegate () { tbPort.Text = value.ToString(); } ) );
                }
            }
        }

        /// <summary>
        /// 空闲时间，当在此时间内没有接收到数据，则断开连接，-1表示不断开连接
        /// </summary>
        [Category( "连接" )]
        [Description( "空闲时间，当在此时间内没有接收到数据，则断开连接，-1表示不断开连接" )]
        public int IdleTime
        {
            // Start hands idleTime to the listener only when it opens the port, so a change
            // applies from the next start.
            get { return idleTime; }
            set
            {
                // Only the field changes: tbLimitLength is the package limit box, not this idle
                // time, and the control has no box for it.
                idleTime = value;
            }
        }

        /// <summary>
        /// 在测试页显示收发的内容信息。在选择不显示时，也可记录到日志文件。
        /// </summary>
        [Description( "在测试页显示收发的内容信息。在选择不显示时，也可记录到日志文件。" )]
        [Category( "连接" )]
        public bool ShowTransContents
        {
            get { return bShowTransContents; }
            set
            {
                bShowTransContents = value;
                if ( this.IsHandleCreated )
                    this.BeginInvoke( new Action( () => { cbShowTrans.Checked = value; } ) );
            }
        }

        /// <summary>
        /// 数据包的包头,可以为空，或者STX(0x02）
        /// </summary>
        [Description( "数据包的包头,可以为空，或者STX(0x02）" )]
        [Category( "报文格式" )]
        [TypeConverter( typeof( PackageHeaderConverter ) )]
        public PackageHeader PackageHeader
        {
            get { return packHeader; }
            set
            {
                packHeader = value;
                // Only head is used for framing and sending; the combo box and the settings
                // loaders set head without touching packHeader.
                switch ( value )
                {
                    case PackageHeader.None:
                        head = new byte[0];
                        break;
                    case PackageHeader.STX:
                        head = new byte[] { 2 };
                        break;
                }
                // The posted combo selection fires comboBoxPackHead_SelectedIndexChanged, which
                // writes the same bytes back into head.
                UpdateHeadView();
            }
        }

        /// <summary>
        /// 数据包的包尾，可以为空，也可以是ETX(0x03),回车、换行、回车换行
        /// </summary>
        [Description( "数据包的包尾，可以为空，也可以是ETX(0x03),回车、换行、回车换行" )]
        [TypeConverter( typeof( PackageTailerConverter ) )]
        [Category( "报文格式" )]
        public PackageTailer PackageTailer
        {
            get { return packTail; }
            set
            {
                packTail = value;
                // Example: CRLF gives { 13, 10 }, which the sender appends after each queued
                // message and ShowTailSelection maps back to the fifth combo entry.
                switch ( value )
                {
                    case PackageTailer.None:
                        tail = new byte[0];
                        break;
                    case PackageTailer.ETX:
                        tail = new byte[] { 3 };
                        break;
                    case PackageTailer.CR:
                        tail = new byte[] { 13 };
                        break;
                    case PackageTailer.LF:
                        tail = new byte[] { 10 };
                        break;
                    case PackageTailer.CRLF:
                        tail = new byte[] { 13 , 10 };
                        break;
                }
                UpdateTailView();
            }
        }

        /// <summary>
        /// 是否显示日志到日志页面
        /// </summary>
        [Description( "是否显示日志到日志页面" )]
        [Category( "日志" )]
        public bool EnableLog
        {
            get { return bShowLog; }
            set
            {
                // When false, LogMsg returns at once, so nothing is listed or written to file,
                // even with SaveToLogFile on.
                bShowLog = value;

                if ( this.IsHandleCreated )
                    this.BeginInvoke( new Action( () => { cbLogVisiable.Checked = value; } ) );
            }
        }

        /// <summary>
        /// 是否保存日志到指定目录中，文件名为年月日的文本文件
        /// </summary>
        [Description( "是否保存日志到指定目录中，文件名为年月日的文本文件" )]
        [Category( "日志" )]
        public bool SaveToLogFile
        {
            get { return bSaveToLogFile; }
            set
            {
                // Has effect only while EnableLog is true, since SaveLogToFile is reached only
                // through LogMsg.
                bSaveToLogFile = value;
                if ( this.IsHandleCreated )
                    this.BeginInvoke( new Action( () => { cbLogUseFile.Checked = value; } ) );
            }
        }

        /// <summary>
        /// 用于存放日志文件的文件夹，如果不存在，则创建之
        /// </summary>
        [Category( "日志" )]
        [Description( "用于存放日志文件的文件夹，如果不存在，则创建之" )]
        public string LogFilePath
        {
            get { return logFilePath; }
            set
            {
                logFilePath = value;
                if ( this.IsHandleCreated )
                    this.BeginInvoke( new Action( () => { tbLogPath.Text = value; } ) );
            }
        }

        /// <summary>
        /// 日志列表中显示的最大行数，超过此行数的旧日志会删除
        /// </summary>
        [Category( "日志" )]
        [Description( "日志列表中显示的最大行数，超过此行数的旧日志会删除" )]
        public int MaxLogShownLines
        {
            get { return maxLogShownLines; }
            set
            {
                // LogMsg removes one old line per new entry, so lowering this on a full list
                // shortens it one line at a time.
                maxLogShownLines = value;
                if ( this.IsHandleCreated )
                    this.BeginInvoke( new Action( () => { tbMaxLogRow.Text = value.ToString(); } ) );
            }
        }

        /// <summary>
        /// 缩小或还原显示
        /// </summary>
        [Description( "缩小或还原显示" )]
        [Category( "显示" )]
        public bool Collapse
        {
            get { return expandedHeight != 0; }
            set
            {
                // expandedHeight doubles as the flag: 0 means expanded. Collapsing keeps only the
                // tab row and status strip, e.g. a tab row bottom of 22 plus a 22 px strip gives
                // 44 px.
                if ( value && expandedHeight == 0 )
                {
                    expandedHeight = this.Height;
                    Rectangle rect = tabControl1.GetTabRect( 0 );
                    this.Height = rect.Bottom + statusStrip1.Height;
                    this.BringToFront();
                }
                if ( !value && expandedHeight > 0 )
                {
                    this.Height = expandedHeight;
                    expandedHeight = 0;
                }

                // Repaints so vmTcpServer_Paint redraws the collapse button as a square or a bar
                // for the new state.
                this.Invalidate();
            }
        }

    }
}
