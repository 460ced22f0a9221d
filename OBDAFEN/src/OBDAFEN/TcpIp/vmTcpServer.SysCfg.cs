/*
 * Holds settings persistence, the background sender and most input-box handlers. Settings are
 * stored in two formats: an XML file through LoadSysCfgFromXML and SaveSysCfgToXML, and INI files
 * named after the control in the startup folder through the Nini library. Each loader ends with
 * UpdateConfigView, which pushes the fields into the controls. AsyncSendBufferData runs on the
 * thread Start creates: it drains the per-endpoint queues that Set fills, wraps each message in
 * head and tail, and sends it on the channel held in epInfos. Connection events keep epInfos and
 * the client combo box in step, and the change handlers write edits straight into the fields
 * without saving.
 */
using System;
using System.IO;
using System.Xml;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Nini.Config;
using System.Collections.Generic;
using System.Diagnostics;

namespace OBDAFEN.TcpIp
{
    public partial class vmTcpServer
    {
        /// <summary>
        /// 从指定的配置文件路径中读取配置信息并显示之
        /// </summary>
        /// <param name="path"></param>
        public void LoadSysCfgFromXML( string path )
        {
            // There are two catch levels: the inner one catches a bad element and still applies
            // what was read before it, and the outer one catches a file that can't be opened and
            // only logs.
            try
            {
                // Head and tail are read into this 4-byte buffer, so at most four bytes are kept
                // and the filter below drops any 0x00 byte.
                byte[] tmp = new byte[4];
                using ( XmlReader reader = XmlReader.Create( path ) )
                {
                    try
                    {
                        while ( reader.Read() )
                        {
                            if ( reader.NodeType != XmlNodeType.Element )
                                continue;

                            // 只读取：节点类型为元素的节点
                            switch ( reader.Name )
                            {
                                case "ip":
                                    // The address is not checked against localIps here; Start
                                    // rejects it later if the machine lacks it.
                                    localNetworkAddress = reader.ReadElementContentAsString();
                                    break;
                                case "port":
                                    port = reader.ReadElementContentAsInt();
                                    break;
                                case "idletime":
                                    idleTime = reader.ReadElementContentAsInt();
                                    break;
                                case "head":
                                    Array.Clear( tmp , 0 , tmp.Length );
                                    // Example: "02" written for STX fills tmp as { 2, 0, 0, 0 },
                                    // and the filter leaves { 2 }.
                                    reader.ReadElementContentAsBinHex( tmp , 0 , tmp.Count() );
                                    head = tmp.Where( x => x != 0 ).ToArray();
                                    break;
                                case "tail":
                                    Array.Clear( tmp , 0 , tmp.Length );
                                    reader.ReadElementContentAsBinHex( tmp , 0 , tmp.Count() );
                                    tail = tmp.Where( x => x != 0 ).ToArray();
                                    break;
                                case "save":
                                    // bool.ToString writes "True" or "False", so the text is
                                    // lowercased before the compare; any other text counts as
                                    // false.
                                    bSaveToLogFile = reader.ReadElementContentAsString().ToLower() == "true";
                                    break;
                                case "path":
                                    logFilePath = reader.ReadElementContentAsString();
                                    break;
                                case "rows":
                                    maxLogShownLines = reader.ReadElementContentAsInt();
                                    break;
                                case "log":
                                    bShowLog = reader.ReadElementContentAsString().ToLower() == "true";
                                    break;
                            } // switch (reader.Name)
                        } // while
                    }
                    catch ( Exception ex )
                    {
                        Console.WriteLine( ex.Message );
                    }

                    // packageLimitLength has no element in this format, so it keeps its current
                    // value.
                    UpdateConfigView();
                }
            }
            catch ( Exception ex )
            {
                LogMsg( ex.Message );
            }
        }

        /// <summary>
        /// 将界面配置保存到指定的路径中
        /// </summary>
        /// <param name="path"></param>
        public void SaveSysCfgToXML( string path )
        {
            // Writes the elements the XML loader matches by name, without the package limit.
            XmlTextWriter writer = new XmlTextWriter( path , Encoding.UTF8 );
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement( "config" );

            writer.WriteElementString( "ip" , this.localNetworkAddress );
            writer.WriteElementString( "port" , this.port.ToString() );
            writer.WriteElementString( "idletime" , this.idleTime.ToString() );
            writer.WriteStartElement( "head" );
            // An empty head writes an empty element, which the loader turns back into an empty
            // array.
            writer.WriteBinHex( this.head , 0 , this.head.Count() );
            writer.WriteEndElement();
            writer.WriteStartElement( "tail" );
            writer.WriteBinHex( this.tail , 0 , this.tail.Count() );
            writer.WriteEndElement();
            writer.WriteElementString( "log" , this.bShowLog.ToString() );
            writer.WriteElementString( "save" , this.bSaveToLogFile.ToString() );
            writer.WriteElementString( "path" , this.logFilePath );
            writer.WriteElementString( "rows" , this.maxLogShownLines.ToString() );

            writer.WriteEndElement();
            writer.WriteEndDocument();

            writer.Close();
        }

        /// <summary>
        /// 链接到作者主页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_LinkClicked( object sender , LinkLabelLinkClickedEventArgs e )
        {
            Process.Start( "https://www.vendor.example/" );
        }

        /// <summary>
        /// 异步发送缓存报文的线程
        /// </summary>
        private void AsyncSendBufferData()
        {
            // Polls every 20 ms until Stop, Start or ReleaseConnections cancels the token; the
            // cancel is seen only at the top of a pass, so a pass in progress finishes its sends
            // first.
            while ( true )
            {
                Thread.Sleep( 20 );
                if ( asyncSendThreadToken.Token.IsCancellationRequested )
                    break;

                byte[] bytes;
                try
                {
                    // A copy taken under the lock is walked, so Set may add queues meanwhile.
                    KeyValuePair<string , Queue<byte[]>>[] queues;
                    lock ( bytesCacheQueue )
                        queues = bytesCacheQueue.ToArray();
                    foreach ( var item in queues )
                    {
                        string toEp = item.Key;

                        // Indexed through the live dictionary rather than the copy; empty queues
                        // are skipped, so sentTime below changes only for endpoints that had data.
                        if ( bytesCacheQueue[toEp].Count() == 0 )
                            continue;

                        // A negative licenseCountdown rises by 20 for each non-empty queue
                        // visited, not per elapsed time: from the constructor's -1800000 it takes
                        // 90000 such visits to reach zero, and the application then exits.
                        if ( licenseCountdown < 0 )
                        {
                            licenseCountdown += 20;
                            if ( licenseCountdown >= 0 )
                                Application.Exit();
                        }

                        while ( bytesCacheQueue[toEp].Count() > 0 )
                        {
                            // Only the dequeue is locked, so Set can enqueue meanwhile, and this
                            // loop also sends messages added during it.
                            lock ( bytesCacheQueue )
                                bytes = bytesCacheQueue[toEp].Dequeue();

                            // Example: with head { 2 } and tail { 3 }, message { 65, 66 } goes out
                            // as { 2, 65, 66, 3 }.
                            var packData = bytes.ToList();

                            if ( head.Length != 0 )
                                packData.InsertRange( 0 , head );
                            if ( tail.Length != 0 )
                                packData.AddRange( tail );

                            EpInfo info;
                            lock ( epInfos )
                                info = epInfos[toEp];
                            // A key dropped from epInfos by an idle timeout throws here; the catch
                            // reports through ErrMsg and the thread goes on with the next pass.
                            info.Channel.Send( packData.ToArray() );

                            // The sent list and the log show the message without head and tail. str
                            // is this message's own, as the posted callback runs later.
                            string str = bHexShow ? OBDAFEN.PubVarFuncs.vmPubVarFuncs.BytesToHexString( bytes , true ) : System.Text.Encoding.Default.GetString( bytes );
                            if ( this.IsHandleCreated && bShowTransContents )
                                this.BeginInvoke( new Action( () =>
                                {
                                    lsbSent.Items.Add( str );
                                    if ( lsbSent.Items.Count > 50 )
                                        lsbSent.Items.RemoveAt( 0 );

                                    lsbSent.TopIndex = lsbSent.Items.Count - lsbSent.Height / lsbSent.ItemHeight;
                                } ) );

                            // Logged even when the sent list is hidden, as long as EnableLog is
                            // on.
                            LogMsg( "to: " + toEp + " - " + str );
                        }
                        lock ( epInfos )
                            epInfos[toEp].sentTime = DateTime.Now;
                    }
                }
                catch ( Exception ex )
                {
                    ErrMsg = ex.Message + ": " + ex.StackTrace;
                }
            }

            // Releases the WaitOne in Stop, Start or ReleaseConnections that waits for this thread
            // to end.
            cancelAsyncSendThreadEvent.Set();
        }

        /// <summary>
        /// 修改包头字符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxPackHead_SelectedIndexChanged( object sender , EventArgs e )
        {
            // Indexes follow the designer's items (none, STX); keep them in step with
            // ShowHeadSelection, which maps bytes back to an index.
            switch ( comboBoxPackHead.SelectedIndex )
            {
                case 0:
                    head = new byte[] { };
                    break;
                case 1:
                    head = new byte[] { 0x02 };
                    break;
            }
        }

        /// <summary>
        /// 修改包尾字符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxPackTail_SelectedIndexChanged( object sender , EventArgs e )
        {
            // Indexes follow the designer's items none, ETX, CR, LF, CRLF, the same order
            // ShowTailSelection uses for the reverse mapping.
            switch ( comboBoxPackTail.SelectedIndex )
            {
                case 0:
                    tail = new byte[] { };
                    break;
                case 1:
                    tail = new byte[] { 0x03 };
                    break;
                case 2:
                    tail = new byte[] { 0x0d };
                    break;
                case 3:
                    tail = new byte[] { 0x0a };
                    break;
                case 4:
                    tail = new byte[] { 0x0D , 0x0A };
                    break;

            }
        }

        /// <summary>
        /// 清空接收列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClrRecv_Click( object sender , EventArgs e )
        {
            lsbRecv.Items.Clear();
        }

        /// <summary>
        /// 清空发送列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClrSent_Click( object sender , EventArgs e )
        {
            lsbSent.Items.Clear();
        }

        /// <summary>
        /// 清空日志列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClrLog_Click( object sender , EventArgs e )
        {
            lsbOut.Items.Clear();
        }

        /// <summary>
        /// checkbox测试显示勾选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbShowTrans_CheckedChanged( object sender , EventArgs e )
        {
            // Gates only the received and sent lists; bShowLog governs logging.
            bShowTransContents = cbShowTrans.Checked;
        }

        /// <summary>
        /// 将收发列表中的报文在16进制与文本间转换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbShowHex_CheckedChanged( object sender , EventArgs e )
        {
            // bHexShow still holds the old mode here, so each branch runs only on an actual
            // change; it is updated at the end.
            if ( bHexShow == false && cbShowHex.Checked == true )
            {
                for ( int i = 0 ; i < lsbRecv.Items.Count ; i++ )
                {
                    string strItem = lsbRecv.Items[i].ToString();
                    // Items already in the lists are rewritten in place, so old and new entries
                    // share one format.
                    lsbRecv.Items[i] = OBDAFEN.PubVarFuncs.vmPubVarFuncs.StringToHexString( strItem , true );
                }

                for ( int i = 0 ; i < lsbSent.Items.Count ; i++ )
                {
                    string strItem = lsbSent.Items[i].ToString();
                    lsbSent.Items[i] = OBDAFEN.PubVarFuncs.vmPubVarFuncs.StringToHexString( strItem , true );
                }
            }

            if ( bHexShow == true && cbShowHex.Checked == false )
            {
                for ( int i = 0 ; i < lsbRecv.Items.Count ; i++ )
                {
                    string strItem = lsbRecv.Items[i].ToString();
                    lsbRecv.Items[i] = OBDAFEN.PubVarFuncs.vmPubVarFuncs.HexStringToString( strItem );
                }

                for ( int i = 0 ; i < lsbSent.Items.Count ; i++ )
                {
                    string strItem = lsbSent.Items[i].ToString();
                    lsbSent.Items[i] = OBDAFEN.PubVarFuncs.vmPubVarFuncs.HexStringToString( strItem );
                }
            }
            bHexShow = cbShowHex.Checked;
        }

        /// <summary>
        /// 远端建立连接后订阅通知并加入连接点列表
        /// </summary>
        /// <param name="tcpServerSender"></param>
        /// <param name="e"></param>
        private void TcpServer_OnAccepted( IL.TcpCommunicationLib.TcpChannel tcpServerSender , EventArgs e )
        {
            // Runs on the library's thread; combo box work is posted to the UI thread, and epInfos
            // is changed under its lock.
            SubscribeChannelNotify( tcpServerSender );
            if ( IsHandleCreated )
                this.BeginInvoke( new Action( () =>
                {
                    int i;
                    for ( i = 0 ; i < cbClient.Items.Count ; i++ )
                    {
                        string str = cbClient.Items[i].ToString();
                        if ( str == tcpServerSender.Id )
                            break;
                    }
                    // The search ends with i equal to Count when the Id is new: with items A and B
                    // and a new C, i reaches 2, Add returns 2, and C is selected.
                    if ( i == cbClient.Items.Count )
                        i = cbClient.Items.Add( tcpServerSender.Id );
                    cbClient.SelectedIndex = i;
                } ) );
            // The idle handler is hooked only when the Id is new or comes with a new channel (a
            // reconnect), so a repeated accept of the same channel adds no second subscription.
            lock ( epInfos )
                if ( !epInfos.ContainsKey( tcpServerSender.Id ) || epInfos[tcpServerSender.Id].Channel != tcpServerSender )
                {
                    tcpServerSender.onNoDataRead += new IL.TcpCommunicationLib.TcpChannelEventHandler<IL.TcpCommunicationLib.TcpChannelNotifyEventArgs>( TcpServer_OnNoDataRead );
                    epInfos[tcpServerSender.Id] = new EpInfo( tcpServerSender );
                }
        }

        /// <summary>
        /// 网络连接超过空闲设定时间
        /// </summary>
        /// <param name="tcpClientSender"></param>
        /// <param name="e"></param>
        private void TcpServer_OnNoDataRead( IL.TcpCommunicationLib.TcpChannel tcpClientSender , IL.TcpCommunicationLib.TcpChannelNotifyEventArgs e )
        {
            lock ( epInfos )
            {
                // After removal, Set and the sender no longer find this endpoint; its framer and
                // send queue stay in their dictionaries.
                epInfos.Remove( tcpClientSender.Id );

                if ( this.IsHandleCreated )
                    this.BeginInvoke( new Action( () =>
                    {
                        try
                        {
                            // Errors here go to the console only.
                            cbClient.Items.Remove( tcpClientSender.Id );
                        }
                        catch ( Exception ex )
                        {
                            Console.WriteLine( "cbClient.Items.Removing(...)引发的异常：" + ex.Message );
                        }
                    } ) );
            }
        }

        /// <summary>
        /// 启动后重设连接点列表
        /// </summary>
        private void ShowStartedState()
        {
            // Refresh makes tabPage2_Paint redraw the status lamp from bStart.
            cbClient.Items.Clear();
            btnSwitch.Text = "关闭";
            tabPage2.Refresh();
            lbStatus.Text = "waiting connection";
        }

        /// <summary>
        /// 关闭后重设连接点列表
        /// </summary>
        private void ShowStoppedState()
        {
            cbClient.Items.Clear();
            btnSwitch.Text = "未启用";
            tabPage2.Refresh();
            lbStatus.Text = "Tcp服务已关闭";
        }

        /// <summary>
        /// 清空接收列表
        /// </summary>
        private void ClearRecvList() => lsbRecv.Items.Clear();

        /// <summary>
        /// 清空发送列表
        /// </summary>
        private void ClearSentList() => lsbSent.Items.Clear();

        /// <summary>
        /// 将当前配置显示到界面
        /// </summary>
        private void UpdateConfigView()
        {
            try
            {
                // The log folder is created here too, so a path set in a settings file exists
                // before the first log write; a failure only reaches the console.
                if ( !Directory.Exists( logFilePath ) )
                    Directory.CreateDirectory( logFilePath );
            }
            catch ( Exception ex )
            {
                Console.WriteLine( ex.Message + ": " + logFilePath );
            }

            // Assigning the controls fires their change handlers, which parse the text back into
            // the same fields; tbMaxLogRow's handler, for one, raises 0 to 1 on the way.
            cbLocalIp.Text = localNetworkAddress;
            tbPort.Text = port.ToString();
            cbLogUseFile.Checked = bSaveToLogFile;
            cbLogVisiable.Checked = bShowLog;
            tbLogPath.Text = logFilePath;
            tbMaxLogRow.Text = maxLogShownLines.ToString();
            cbShowTrans.Checked = bShowTransContents;
            tbLimitLength.Text = packageLimitLength.ToString();
            UpdateHeadView();
            UpdateTailView();

            if ( bStart )
            {
                btnSwitch.Text = "关闭";
                lbStatus.Text = "服务运行中";
            }
            else
            {
                btnSwitch.Text = "未启用";
                lbStatus.Text = "服务未启动";
            }

            // The client list is rebuilt from the epInfos keys, so it matches the tracked
            // connections after a reload.
            cbClient.Items.Clear();
            foreach ( var item in epInfos )
                cbClient.Items.Add( item.Key );
            tabPage2.Refresh();
        }

        /// <summary>
        /// 加载默认配置文件
        /// </summary>
        public void LoadSettings()
        {
            // The files sit in the startup folder and take the control's Name, so two instances
            // with different names keep separate settings.
            string cfgFile = Application.StartupPath + "\\" + this.Name + ".cfg";
            string iniFile = Application.StartupPath + "\\" + this.Name + ".ini";

            // With one file missing, the other is loaded; with neither, the method returns without
            // touching fields or controls.
            if ( !File.Exists( cfgFile ) || !File.Exists( iniFile ) )
            {
                if ( File.Exists( cfgFile ) )
                    LoadSettings( cfgFile );
                else if ( File.Exists( iniFile ) )
                    LoadSettings( iniFile );

                return;
            }

            var fi1 = new FileInfo( cfgFile );
            var fi2 = new FileInfo( iniFile );
            // With both present, the longer file wins and the .ini wins a tie; SaveSettings writes
            // both with the same content.
            if ( fi1.Length > fi2.Length )
                LoadSettings( cfgFile );
            else
                LoadSettings( iniFile );
        }

        /// <summary>
        /// 存储默认配置文件
        /// </summary>
        public void SaveSettings()
        {
            string cfgFile = Application.StartupPath + "\\" + this.Name + ".cfg";
            string iniFile = Application.StartupPath + "\\" + this.Name + ".ini";

            SaveSettings( cfgFile );
            SaveSettings( iniFile );
        }

        /// <summary>
        /// 从指定的配置文件路径中读取配置信息并显示之
        /// </summary>
        /// <param name="path"></param>
        private void LoadSettings( string path )
        {
            try
            {
                IConfigSource source = new IniConfigSource( path );
                // A missing section leaves config null, so the first Get throws and the catch
                // reports it; fields read before an error keep their new values.
                IConfig config = source.Configs["tcpserver"]; // 获取结点信息，一个section为一个配置

                localNetworkAddress = config.Get( "ip" );
                port = config.GetInt( "port" );
                idleTime = config.GetInt( "idletime" );
                string str = config.Get( "head" ).Trim();
                if ( str.Length > 0 )
                {
                    // Example: "2" gives head { 2 } and "2,3" gives { 2, 3 }; a part over 255 or
                    // not a number throws into the catch.
                    string[] hds = str.Split( ',' );
                    head = new byte[hds.Length];
                    for ( int i = 0 ; i < hds.Length ; i++ )
                        head[i] = Convert.ToByte( hds[i] );
                }
                else
                    head = new byte[] { };

                str = config.Get( "tail" ).Trim();
                if ( str.Length > 0 )
                {
                    string[] tls = str.Split( ',' );
                    tail = new byte[tls.Length];
                    for ( int i = 0 ; i < tls.Length ; i++ )
                        tail[i] = Convert.ToByte( tls[i] );
                }
                else
                    tail = new byte[] { };

                bSaveToLogFile = config.GetBoolean( "save" );
                bShowLog = config.GetBoolean( "log" );
                logFilePath = config.Get( "path" );
                maxLogShownLines = config.GetInt( "rows" );
                packageLimitLength = config.GetInt( "limit" );
            }
            catch ( Exception ex )
            {
                Console.WriteLine( ex.Message + ": " + logFilePath );
                ErrMsg = this.Name + " : " + ex.Message;
            }

            // Runs even after a failed load, showing whatever the fields now hold.
            UpdateConfigView();
        }

        /// <summary>
        /// 将界面配置保存到指定的路径中
        /// </summary>
        /// <param name="path"></param>
        private void SaveSettings( string path )
        {
            IniConfigSource source = new IniConfigSource();
            IConfig config = source.AddConfig( "tcpserver" );
            config.Set( "ip" , this.localNetworkAddress );
            config.Set( "port" , this.port );
            config.Set( "idletime" , this.idleTime );

            // Bytes are written as decimal and joined by commas, the form the loader splits: tail
            // { 13, 10 } builds ",13,10" and stores "13,10".
            string str = "";
            foreach ( var hd in head )
                str = str + "," + hd.ToString();
            config.Set( "head" , str.Length == 0 ? "" : str.Substring( 1 ) );

            str = "";
            foreach ( var hd in tail )
                str = str + "," + hd.ToString();
            config.Set( "tail" , str.Length == 0 ? "" : str.Substring( 1 ) );

            config.Set( "log" , this.bShowLog );
            config.Set( "save" , this.bSaveToLogFile );
            config.Set( "path" , this.logFilePath );
            config.Set( "rows" , this.maxLogShownLines );
            config.Set( "limit" , this.packageLimitLength );

            source.Save( path );
        }

        /// <summary>
        /// 在文本框中变化时，直接写入更改的数据，而暂未保存到默认配置文档中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbLogUseFile_CheckedChanged( object sender , EventArgs e )
        {
            // Takes effect with the next log line; nothing reaches the settings files until
            // SaveSettings or SaveSysCfgToXML runs.
            bSaveToLogFile = cbLogUseFile.Checked;
        }

        /// <summary>
        /// 在文本框中变化时，直接写入更改的数据，而暂未保存到默认配置文档中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbLimitLength_TextChanged( object sender , EventArgs e )
        {
            // Unparsable text falls back to 100; the value reaches only framers created
            // afterwards, since TcpServer_OnReceive passes it at creation.
            if ( !int.TryParse( tbLimitLength.Text , out packageLimitLength ) )
                packageLimitLength = 100;
        }

        /// <summary>
        /// 在文本框中变化时，直接写入更改的数据，而暂未保存到默认配置文档中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbLogVisiable_CheckedChanged( object sender , EventArgs e )
        {
            bShowLog = cbLogVisiable.Checked;
            // Saving and its settings are disabled while logging is off, matching LogMsg, which
            // returns before SaveLogToFile when bShowLog is false.
            cbLogUseFile.Enabled = bShowLog;
            tbLogPath.Enabled = bShowLog;
            tbMaxLogRow.Enabled = bShowLog;
        }

        /// <summary>
        /// 在文本框中变化时，直接写入更改的数据，而暂未保存到默认配置文档中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbLocalIp_SelectedIndexChanged( object sender , EventArgs e )
        {
            // Also fires when UpdateConfigView or the Load handler selects an item, so the field
            // follows whatever the box shows.
            localNetworkAddress = cbLocalIp.Text;
        }

        /// <summary>
        /// 在文本框中变化时，直接写入更改的数据，而暂未保存到默认配置文档中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbPort_TextChanged( object sender , EventArgs e )
        {
            // TryParse sets port to 0 on text that isn't a number, and the next Start reads that
            // value.
            int.TryParse( tbPort.Text , out port );
        }

        /// <summary>
        /// 在文本框中变化时，直接写入更改的数据，而暂未保存到默认配置文档中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbMaxLogRow_TextChanged( object sender , EventArgs e )
        {
            // Unparsable text gives 0, and anything under 1 is raised to 1.
            int.TryParse( tbMaxLogRow.Text , out maxLogShownLines );
            if ( maxLogShownLines < 1 )
                maxLogShownLines = 1;
        }

        /// <summary>
        /// 在文本框中变化时，直接写入更改的数据，而暂未保存到默认配置文档中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbLogPath_TextChanged( object sender , EventArgs e )
        {
            // The folder is not created here; SaveLogToFile and UpdateConfigView create it when
            // needed.
            logFilePath = tbLogPath.Text;
        }
    }
}
