namespace OBDAFEN.TcpIp
{
    /// <summary>
    /// 本控件目前仅支持一个监听端口，采用异步的方式来接受数据
    /// 允许列表显示与使用多个客户端建立连接
    /// 但在发送数据时，只能指定IP:PORT来代表同一个客户端中的不同连接
    /// </summary>
    partial class vmUdpServer
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
       
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(vmUdpServer));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageParams = new System.Windows.Forms.TabPage();
            this.grpEndPoint = new System.Windows.Forms.GroupBox();
            this.cmbLocalIpAddr = new System.Windows.Forms.ComboBox();
            this.lblPortNum = new System.Windows.Forms.Label();
            this.lblLocalAddr = new System.Windows.Forms.Label();
            this.txtPortNum = new System.Windows.Forms.TextBox();
            this.grpLog = new System.Windows.Forms.GroupBox();
            this.chkEnableLog = new System.Windows.Forms.CheckBox();
            this.txtMaxLogLines = new System.Windows.Forms.TextBox();
            this.lblMaxLogLines = new System.Windows.Forms.Label();
            this.txtLogFilePath = new System.Windows.Forms.TextBox();
            this.lblLogFilePath = new System.Windows.Forms.Label();
            this.chkSaveToLogFile = new System.Windows.Forms.CheckBox();
            this.grpPackageFormat = new System.Windows.Forms.GroupBox();
            this.cmbPackageTailer = new System.Windows.Forms.ComboBox();
            this.txtIdleTime = new System.Windows.Forms.TextBox();
            this.cmbPackageHeader = new System.Windows.Forms.ComboBox();
            this.lblPackageTailer = new System.Windows.Forms.Label();
            this.lblIdleTime = new System.Windows.Forms.Label();
            this.lblPackageHeader = new System.Windows.Forms.Label();
            this.tabPageTest = new System.Windows.Forms.TabPage();
            this.chkShowTransContents = new System.Windows.Forms.CheckBox();
            this.btnClearSend = new System.Windows.Forms.Button();
            this.btnClearRecv = new System.Windows.Forms.Button();
            this.picStatus = new System.Windows.Forms.PictureBox();
            this.lblTargetEndPoint = new System.Windows.Forms.Label();
            this.cmbTargetEndPoint = new System.Windows.Forms.ComboBox();
            this.lstSend = new System.Windows.Forms.ListBox();
            this.lblSend = new System.Windows.Forms.Label();
            this.lblRemoteEndPoint = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this.lblTestLocalAddr = new System.Windows.Forms.Label();
            this.chkShowHex = new System.Windows.Forms.CheckBox();
            this.btnStartStop = new System.Windows.Forms.Button();
            this.txtSendData = new System.Windows.Forms.TextBox();
            this.lstRecv = new System.Windows.Forms.ListBox();
            this.tabPageLog = new System.Windows.Forms.TabPage();
            this.btnOpenLogFile = new System.Windows.Forms.Button();
            this.btnClearLog = new System.Windows.Forms.Button();
            this.lstLog = new System.Windows.Forms.ListBox();
            this.tabPageVersion = new System.Windows.Forms.TabPage();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lnkWebsite = new System.Windows.Forms.LinkLabel();
            this.lblMorePrograms = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblProductName = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl.SuspendLayout();
            this.tabPageParams.SuspendLayout();
            this.grpEndPoint.SuspendLayout();
            this.grpLog.SuspendLayout();
            this.grpPackageFormat.SuspendLayout();
            this.tabPageTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            this.tabPageLog.SuspendLayout();
            this.tabPageVersion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageParams);
            this.tabControl.Controls.Add(this.tabPageTest);
            this.tabControl.Controls.Add(this.tabPageLog);
            this.tabControl.Controls.Add(this.tabPageVersion);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(264, 403);
            this.tabControl.TabIndex = 1;
            // 
            // tabPageParams
            // 
            this.tabPageParams.Controls.Add(this.grpEndPoint);
            this.tabPageParams.Controls.Add(this.grpLog);
            this.tabPageParams.Controls.Add(this.grpPackageFormat);
            this.tabPageParams.Location = new System.Drawing.Point(4, 22);
            this.tabPageParams.Name = "tabPageParams";
            this.tabPageParams.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageParams.Size = new System.Drawing.Size(256, 377);
            this.tabPageParams.TabIndex = 0;
            this.tabPageParams.Text = "参数";
            this.tabPageParams.UseVisualStyleBackColor = true;
            // 
            // grpEndPoint
            // 
            this.grpEndPoint.Controls.Add(this.cmbLocalIpAddr);
            this.grpEndPoint.Controls.Add(this.lblPortNum);
            this.grpEndPoint.Controls.Add(this.lblLocalAddr);
            this.grpEndPoint.Controls.Add(this.txtPortNum);
            this.grpEndPoint.Location = new System.Drawing.Point(16, 5);
            this.grpEndPoint.Name = "grpEndPoint";
            this.grpEndPoint.Size = new System.Drawing.Size(231, 87);
            this.grpEndPoint.TabIndex = 13;
            this.grpEndPoint.TabStop = false;
            this.grpEndPoint.Text = "端点";
            // 
            // cmbLocalIpAddr
            // 
            this.cmbLocalIpAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLocalIpAddr.FormattingEnabled = true;
            this.cmbLocalIpAddr.Location = new System.Drawing.Point(89, 20);
            this.cmbLocalIpAddr.Name = "cmbLocalIpAddr";
            this.cmbLocalIpAddr.Size = new System.Drawing.Size(122, 20);
            this.cmbLocalIpAddr.TabIndex = 10;
            this.cmbLocalIpAddr.SelectedIndexChanged += new System.EventHandler(this.cmbLocalIpAddr_SelectedIndexChanged);
            // 
            // lblPortNum
            // 
            this.lblPortNum.AutoSize = true;
            this.lblPortNum.Location = new System.Drawing.Point(18, 57);
            this.lblPortNum.Name = "lblPortNum";
            this.lblPortNum.Size = new System.Drawing.Size(65, 12);
            this.lblPortNum.TabIndex = 5;
            this.lblPortNum.Text = "远端端口：";
            // 
            // lblLocalAddr
            // 
            this.lblLocalAddr.AutoSize = true;
            this.lblLocalAddr.Location = new System.Drawing.Point(18, 25);
            this.lblLocalAddr.Name = "lblLocalAddr";
            this.lblLocalAddr.Size = new System.Drawing.Size(65, 12);
            this.lblLocalAddr.TabIndex = 4;
            this.lblLocalAddr.Text = "本机地址：";
            // 
            // txtPortNum
            // 
            this.txtPortNum.Location = new System.Drawing.Point(89, 52);
            this.txtPortNum.Name = "txtPortNum";
            this.txtPortNum.Size = new System.Drawing.Size(122, 21);
            this.txtPortNum.TabIndex = 3;
            this.txtPortNum.Text = "30000";
            this.txtPortNum.TextChanged += new System.EventHandler(this.txtPortNum_TextChanged);
            // 
            // grpLog
            // 
            this.grpLog.Controls.Add(this.chkEnableLog);
            this.grpLog.Controls.Add(this.txtMaxLogLines);
            this.grpLog.Controls.Add(this.lblMaxLogLines);
            this.grpLog.Controls.Add(this.txtLogFilePath);
            this.grpLog.Controls.Add(this.lblLogFilePath);
            this.grpLog.Controls.Add(this.chkSaveToLogFile);
            this.grpLog.Location = new System.Drawing.Point(16, 233);
            this.grpLog.Name = "grpLog";
            this.grpLog.Size = new System.Drawing.Size(231, 117);
            this.grpLog.TabIndex = 12;
            this.grpLog.TabStop = false;
            this.grpLog.Text = "日志";
            // 
            // chkEnableLog
            // 
            this.chkEnableLog.AutoSize = true;
            this.chkEnableLog.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkEnableLog.Location = new System.Drawing.Point(28, 25);
            this.chkEnableLog.Name = "chkEnableLog";
            this.chkEnableLog.Size = new System.Drawing.Size(72, 16);
            this.chkEnableLog.TabIndex = 18;
            this.chkEnableLog.Text = "启用日志";
            this.chkEnableLog.UseVisualStyleBackColor = true;
            this.chkEnableLog.CheckedChanged += new System.EventHandler(this.chkEnableLog_CheckedChanged);
            this.chkEnableLog.TextChanged += new System.EventHandler(this.chkEnableLog_CheckedChanged);
            // 
            // txtMaxLogLines
            // 
            this.txtMaxLogLines.Location = new System.Drawing.Point(89, 82);
            this.txtMaxLogLines.Name = "txtMaxLogLines";
            this.txtMaxLogLines.Size = new System.Drawing.Size(63, 21);
            this.txtMaxLogLines.TabIndex = 17;
            this.txtMaxLogLines.Text = "200";
            this.txtMaxLogLines.TextChanged += new System.EventHandler(this.txtMaxLogLines_TextChanged);
            // 
            // lblMaxLogLines
            // 
            this.lblMaxLogLines.AutoSize = true;
            this.lblMaxLogLines.Location = new System.Drawing.Point(7, 86);
            this.lblMaxLogLines.Name = "lblMaxLogLines";
            this.lblMaxLogLines.Size = new System.Drawing.Size(77, 12);
            this.lblMaxLogLines.TabIndex = 16;
            this.lblMaxLogLines.Text = "最大显示行：";
            // 
            // txtLogFilePath
            // 
            this.txtLogFilePath.Location = new System.Drawing.Point(89, 51);
            this.txtLogFilePath.Name = "txtLogFilePath";
            this.txtLogFilePath.Size = new System.Drawing.Size(112, 21);
            this.txtLogFilePath.TabIndex = 13;
            this.txtLogFilePath.Text = ".\\LOGS";
            this.txtLogFilePath.TextChanged += new System.EventHandler(this.txtLogFilePath_TextChanged);
            // 
            // lblLogFilePath
            // 
            this.lblLogFilePath.AutoSize = true;
            this.lblLogFilePath.Location = new System.Drawing.Point(31, 54);
            this.lblLogFilePath.Name = "lblLogFilePath";
            this.lblLogFilePath.Size = new System.Drawing.Size(53, 12);
            this.lblLogFilePath.TabIndex = 5;
            this.lblLogFilePath.Text = "日志路径";
            this.toolTip.SetToolTip(this.lblLogFilePath, "绝对路径或相对路径");
            // 
            // chkSaveToLogFile
            // 
            this.chkSaveToLogFile.AutoSize = true;
            this.chkSaveToLogFile.Location = new System.Drawing.Point(117, 25);
            this.chkSaveToLogFile.Name = "chkSaveToLogFile";
            this.chkSaveToLogFile.Size = new System.Drawing.Size(84, 16);
            this.chkSaveToLogFile.TabIndex = 2;
            this.chkSaveToLogFile.Text = "保存到文件";
            this.toolTip.SetToolTip(this.chkSaveToLogFile, "以字符串形式保存日志");
            this.chkSaveToLogFile.UseVisualStyleBackColor = true;
            this.chkSaveToLogFile.CheckedChanged += new System.EventHandler(this.chkSaveToLogFile_CheckedChanged);
            this.chkSaveToLogFile.TextChanged += new System.EventHandler(this.chkSaveToLogFile_CheckedChanged);
            // 
            // grpPackageFormat
            // 
            this.grpPackageFormat.Controls.Add(this.cmbPackageTailer);
            this.grpPackageFormat.Controls.Add(this.txtIdleTime);
            this.grpPackageFormat.Controls.Add(this.cmbPackageHeader);
            this.grpPackageFormat.Controls.Add(this.lblPackageTailer);
            this.grpPackageFormat.Controls.Add(this.lblIdleTime);
            this.grpPackageFormat.Controls.Add(this.lblPackageHeader);
            this.grpPackageFormat.Location = new System.Drawing.Point(16, 99);
            this.grpPackageFormat.Name = "grpPackageFormat";
            this.grpPackageFormat.Size = new System.Drawing.Size(231, 121);
            this.grpPackageFormat.TabIndex = 11;
            this.grpPackageFormat.TabStop = false;
            this.grpPackageFormat.Text = "报文格式";
            // 
            // cmbPackageTailer
            // 
            this.cmbPackageTailer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPackageTailer.FormattingEnabled = true;
            this.cmbPackageTailer.Items.AddRange(new object[] {
            "无",
            "ETX — 必须为0x03",
            "CR — 必须为0x13",
            "LF — 必须为0x10",
            "CRLF— 必须为0x1310"});
            this.cmbPackageTailer.Location = new System.Drawing.Point(89, 53);
            this.cmbPackageTailer.Name = "cmbPackageTailer";
            this.cmbPackageTailer.Size = new System.Drawing.Size(122, 20);
            this.cmbPackageTailer.TabIndex = 11;
            this.toolTip.SetToolTip(this.cmbPackageTailer, "传输报文的包尾");
            this.cmbPackageTailer.SelectedIndexChanged += new System.EventHandler(this.cmbPackageTailer_SelectedIndexChanged);
            // 
            // txtIdleTime
            // 
            this.txtIdleTime.Location = new System.Drawing.Point(89, 85);
            this.txtIdleTime.Name = "txtIdleTime";
            this.txtIdleTime.Size = new System.Drawing.Size(122, 21);
            this.txtIdleTime.TabIndex = 8;
            this.txtIdleTime.Text = "-1";
            this.toolTip.SetToolTip(this.txtIdleTime, "客户端空闲时间，如果超过空闲时间，\r\n则发送\'中断连接\'命令中断连接\r\n-1: 表示不需要中断连\r\n接");
            this.txtIdleTime.TextChanged += new System.EventHandler(this.txtIdleTime_TextChanged);
            // 
            // cmbPackageHeader
            // 
            this.cmbPackageHeader.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPackageHeader.FormattingEnabled = true;
            this.cmbPackageHeader.Items.AddRange(new object[] {
            "无",
            "STX — 必须为0x02"});
            this.cmbPackageHeader.Location = new System.Drawing.Point(89, 21);
            this.cmbPackageHeader.Name = "cmbPackageHeader";
            this.cmbPackageHeader.Size = new System.Drawing.Size(122, 20);
            this.cmbPackageHeader.TabIndex = 10;
            this.toolTip.SetToolTip(this.cmbPackageHeader, "传输报文的包头");
            this.cmbPackageHeader.SelectedIndexChanged += new System.EventHandler(this.cmbPackageHeader_SelectedIndexChanged);
            // 
            // lblPackageTailer
            // 
            this.lblPackageTailer.AutoSize = true;
            this.lblPackageTailer.Location = new System.Drawing.Point(42, 56);
            this.lblPackageTailer.Name = "lblPackageTailer";
            this.lblPackageTailer.Size = new System.Drawing.Size(41, 12);
            this.lblPackageTailer.TabIndex = 9;
            this.lblPackageTailer.Text = "包　尾：";
            // 
            // lblIdleTime
            // 
            this.lblIdleTime.AutoSize = true;
            this.lblIdleTime.Location = new System.Drawing.Point(6, 89);
            this.lblIdleTime.Name = "lblIdleTime";
            this.lblIdleTime.Size = new System.Drawing.Size(77, 12);
            this.lblIdleTime.TabIndex = 9;
            this.lblIdleTime.Text = "客户空闲时间：";
            this.toolTip.SetToolTip(this.lblIdleTime, "当此值为0时,表示禁用客户端超时功能\r\n大于0时,侦测每秒每客户端是否接收到数据\r\n如果没有接收到数据,则累加超时计时器,\r\n直至最大超时时间后,关闭连接\r\n小于0,则无超时,永不关闭连接");
            // 
            // lblPackageHeader
            // 
            this.lblPackageHeader.AutoSize = true;
            this.lblPackageHeader.Location = new System.Drawing.Point(42, 26);
            this.lblPackageHeader.Name = "lblPackageHeader";
            this.lblPackageHeader.Size = new System.Drawing.Size(41, 12);
            this.lblPackageHeader.TabIndex = 8;
            this.lblPackageHeader.Text = "包　头：";
            // 
            // tabPageTest
            // 
            this.tabPageTest.Controls.Add(this.chkShowTransContents);
            this.tabPageTest.Controls.Add(this.btnClearSend);
            this.tabPageTest.Controls.Add(this.btnClearRecv);
            this.tabPageTest.Controls.Add(this.picStatus);
            this.tabPageTest.Controls.Add(this.lblTargetEndPoint);
            this.tabPageTest.Controls.Add(this.cmbTargetEndPoint);
            this.tabPageTest.Controls.Add(this.lstSend);
            this.tabPageTest.Controls.Add(this.lblSend);
            this.tabPageTest.Controls.Add(this.lblRemoteEndPoint);
            this.tabPageTest.Controls.Add(this.btnSend);
            this.tabPageTest.Controls.Add(this.lblTestLocalAddr);
            this.tabPageTest.Controls.Add(this.chkShowHex);
            this.tabPageTest.Controls.Add(this.btnStartStop);
            this.tabPageTest.Controls.Add(this.txtSendData);
            this.tabPageTest.Controls.Add(this.lstRecv);
            this.tabPageTest.Location = new System.Drawing.Point(4, 22);
            this.tabPageTest.Name = "tabPageTest";
            this.tabPageTest.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTest.Size = new System.Drawing.Size(256, 377);
            this.tabPageTest.TabIndex = 1;
            this.tabPageTest.Text = "测试";
            this.tabPageTest.UseVisualStyleBackColor = true;
            this.tabPageTest.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPageTest_Paint);
            // 
            // chkShowTransContents
            // 
            this.chkShowTransContents.AutoSize = true;
            this.chkShowTransContents.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkShowTransContents.Location = new System.Drawing.Point(147, 11);
            this.chkShowTransContents.Name = "chkShowTransContents";
            this.chkShowTransContents.Size = new System.Drawing.Size(96, 16);
            this.chkShowTransContents.TabIndex = 27;
            this.chkShowTransContents.Text = "显示收发内容";
            this.chkShowTransContents.UseVisualStyleBackColor = true;
            this.chkShowTransContents.CheckedChanged += new System.EventHandler(this.chkShowTransContents_CheckedChanged);
            // 
            // btnClearSend
            // 
            this.btnClearSend.Location = new System.Drawing.Point(75, 176);
            this.btnClearSend.Name = "btnClearSend";
            this.btnClearSend.Size = new System.Drawing.Size(39, 20);
            this.btnClearSend.TabIndex = 23;
            this.btnClearSend.Text = "清除";
            this.btnClearSend.UseVisualStyleBackColor = true;
            this.btnClearSend.Click += new System.EventHandler(this.btnClearSend_Click);
            // 
            // btnClearRecv
            // 
            this.btnClearRecv.Location = new System.Drawing.Point(75, 56);
            this.btnClearRecv.Name = "btnClearRecv";
            this.btnClearRecv.Size = new System.Drawing.Size(39, 20);
            this.btnClearRecv.TabIndex = 22;
            this.btnClearRecv.Text = "清除";
            this.btnClearRecv.UseVisualStyleBackColor = true;
            this.btnClearRecv.Click += new System.EventHandler(this.btnClearRecv_Click);
            // 
            // picStatus
            // 
            this.picStatus.Location = new System.Drawing.Point(92, 10);
            this.picStatus.Name = "picStatus";
            this.picStatus.Size = new System.Drawing.Size(20, 20);
            this.picStatus.TabIndex = 18;
            this.picStatus.TabStop = false;
            // 
            // lblTargetEndPoint
            // 
            this.lblTargetEndPoint.AutoSize = true;
            this.lblTargetEndPoint.Location = new System.Drawing.Point(13, 301);
            this.lblTargetEndPoint.Name = "lblTargetEndPoint";
            this.lblTargetEndPoint.Size = new System.Drawing.Size(53, 12);
            this.lblTargetEndPoint.TabIndex = 17;
            this.lblTargetEndPoint.Text = "目标端点";
            // 
            // cmbTargetEndPoint
            // 
            this.cmbTargetEndPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTargetEndPoint.FormattingEnabled = true;
            this.cmbTargetEndPoint.Location = new System.Drawing.Point(73, 297);
            this.cmbTargetEndPoint.Name = "cmbTargetEndPoint";
            this.cmbTargetEndPoint.Size = new System.Drawing.Size(171, 20);
            this.cmbTargetEndPoint.TabIndex = 16;
            this.toolTip.SetToolTip(this.cmbTargetEndPoint, "用于指定本机向远端发送数据时，\r\n目标连接点(所谓的目标连接点，实际上是远端\r\nEndPoint,本机必须是连接到远端才有连\r\n接点的存在)");
            // 
            // lstSend
            // 
            this.lstSend.FormattingEnabled = true;
            this.lstSend.ItemHeight = 12;
            this.lstSend.Location = new System.Drawing.Point(5, 202);
            this.lstSend.Name = "lstSend";
            this.lstSend.Size = new System.Drawing.Size(246, 88);
            this.lstSend.TabIndex = 15;
            // 
            // lblSend
            // 
            this.lblSend.AutoSize = true;
            this.lblSend.Location = new System.Drawing.Point(9, 179);
            this.lblSend.Name = "lblSend";
            this.lblSend.Size = new System.Drawing.Size(41, 12);
            this.lblSend.TabIndex = 14;
            this.lblSend.Text = "发送：";
            // 
            // lblRemoteEndPoint
            // 
            this.lblRemoteEndPoint.AutoSize = true;
            this.lblRemoteEndPoint.Location = new System.Drawing.Point(128, 60);
            this.lblRemoteEndPoint.Name = "lblRemoteEndPoint";
            this.lblRemoteEndPoint.Size = new System.Drawing.Size(65, 12);
            this.lblRemoteEndPoint.TabIndex = 11;
            this.lblRemoteEndPoint.Text = "远端端口：";
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(195, 323);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(49, 23);
            this.btnSend.TabIndex = 9;
            this.btnSend.Text = "发送";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // lblTestLocalAddr
            // 
            this.lblTestLocalAddr.AutoSize = true;
            this.lblTestLocalAddr.Location = new System.Drawing.Point(8, 60);
            this.lblTestLocalAddr.Name = "lblTestLocalAddr";
            this.lblTestLocalAddr.Size = new System.Drawing.Size(41, 12);
            this.lblTestLocalAddr.TabIndex = 7;
            this.lblTestLocalAddr.Text = "本机地址：";
            // 
            // chkShowHex
            // 
            this.chkShowHex.AutoSize = true;
            this.chkShowHex.Location = new System.Drawing.Point(147, 32);
            this.chkShowHex.Name = "chkShowHex";
            this.chkShowHex.Size = new System.Drawing.Size(84, 16);
            this.chkShowHex.TabIndex = 6;
            this.chkShowHex.Text = "显示为ASCII";
            this.chkShowHex.UseVisualStyleBackColor = true;
            this.chkShowHex.CheckedChanged += new System.EventHandler(this.chkShowHex_CheckedChanged);
            // 
            // btnStartStop
            // 
            this.btnStartStop.Location = new System.Drawing.Point(11, 9);
            this.btnStartStop.Name = "btnStartStop";
            this.btnStartStop.Size = new System.Drawing.Size(75, 23);
            this.btnStartStop.TabIndex = 3;
            this.btnStartStop.Text = "启动";
            this.btnStartStop.UseVisualStyleBackColor = true;
            this.btnStartStop.Click += new System.EventHandler(this.btnStartStop_Click);
            // 
            // txtSendData
            // 
            this.txtSendData.Location = new System.Drawing.Point(10, 325);
            this.txtSendData.Name = "txtSendData";
            this.txtSendData.Size = new System.Drawing.Size(179, 21);
            this.txtSendData.TabIndex = 2;
            // 
            // lstRecv
            // 
            this.lstRecv.FormattingEnabled = true;
            this.lstRecv.ItemHeight = 12;
            this.lstRecv.Location = new System.Drawing.Point(6, 81);
            this.lstRecv.Name = "lstRecv";
            this.lstRecv.Size = new System.Drawing.Size(246, 88);
            this.lstRecv.TabIndex = 0;
            // 
            // tabPageLog
            // 
            this.tabPageLog.Controls.Add(this.btnOpenLogFile);
            this.tabPageLog.Controls.Add(this.btnClearLog);
            this.tabPageLog.Controls.Add(this.lstLog);
            this.tabPageLog.Location = new System.Drawing.Point(4, 22);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Size = new System.Drawing.Size(256, 377);
            this.tabPageLog.TabIndex = 2;
            this.tabPageLog.Text = "日志";
            this.tabPageLog.UseVisualStyleBackColor = true;
            // 
            // btnOpenLogFile
            // 
            this.btnOpenLogFile.Location = new System.Drawing.Point(5, 328);
            this.btnOpenLogFile.Name = "btnOpenLogFile";
            this.btnOpenLogFile.Size = new System.Drawing.Size(92, 23);
            this.btnOpenLogFile.TabIndex = 6;
            this.btnOpenLogFile.Text = "打开日志文件";
            this.btnOpenLogFile.UseVisualStyleBackColor = true;
            this.btnOpenLogFile.Click += new System.EventHandler(this.btnOpenLogFile_Click);
            // 
            // btnClearLog
            // 
            this.btnClearLog.Location = new System.Drawing.Point(178, 328);
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.Size = new System.Drawing.Size(75, 23);
            this.btnClearLog.TabIndex = 5;
            this.btnClearLog.Text = "清除";
            this.btnClearLog.UseVisualStyleBackColor = true;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            // 
            // lstLog
            // 
            this.lstLog.FormattingEnabled = true;
            this.lstLog.HorizontalScrollbar = true;
            this.lstLog.ItemHeight = 12;
            this.lstLog.Location = new System.Drawing.Point(2, 3);
            this.lstLog.Name = "lstLog";
            this.lstLog.Size = new System.Drawing.Size(255, 316);
            this.lstLog.TabIndex = 4;
            // 
            // tabPageVersion
            // 
            this.tabPageVersion.Controls.Add(this.picLogo);
            this.tabPageVersion.Controls.Add(this.lblTitle);
            this.tabPageVersion.Controls.Add(this.lnkWebsite);
            this.tabPageVersion.Controls.Add(this.lblMorePrograms);
            this.tabPageVersion.Controls.Add(this.lblVersion);
            this.tabPageVersion.Controls.Add(this.lblProductName);
            this.tabPageVersion.Location = new System.Drawing.Point(4, 22);
            this.tabPageVersion.Name = "tabPageVersion";
            this.tabPageVersion.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVersion.Size = new System.Drawing.Size(256, 377);
            this.tabPageVersion.TabIndex = 3;
            this.tabPageVersion.Text = "版本";
            this.tabPageVersion.UseVisualStyleBackColor = true;
            // 
            // picLogo
            // 
            this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("Fcc1mUg7yc.Image")));
            this.picLogo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picLogo.Location = new System.Drawing.Point(14, 134);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(63, 44);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLogo.TabIndex = 15;
            this.picLogo.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(23, 42);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(207, 29);
            this.lblTitle.TabIndex = 14;
            this.lblTitle.Text = "单线程通讯程序";
            // 
            // lnkWebsite
            // 
            this.lnkWebsite.AutoSize = true;
            this.lnkWebsite.Location = new System.Drawing.Point(63, 249);
            this.lnkWebsite.Name = "lnkWebsite";
            this.lnkWebsite.Size = new System.Drawing.Size(125, 12);
            this.lnkWebsite.TabIndex = 13;
            this.lnkWebsite.TabStop = true;
            this.lnkWebsite.Text = "请访问：www.vendor-site.example";
            this.lnkWebsite.Visible = false;
            this.lnkWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite_LinkClicked);
            // 
            // lblMorePrograms
            // 
            this.lblMorePrograms.AutoSize = true;
            this.lblMorePrograms.Location = new System.Drawing.Point(55, 221);
            this.lblMorePrograms.Name = "lblMorePrograms";
            this.lblMorePrograms.Size = new System.Drawing.Size(149, 12);
            this.lblMorePrograms.TabIndex = 12;
            this.lblMorePrograms.Text = "更多的通讯程序，请访问：";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(105, 166);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(101, 12);
            this.lblVersion.TabIndex = 11;
            this.lblVersion.Text = "控件版本：v2.0.0.0";
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblProductName.Location = new System.Drawing.Point(82, 135);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(154, 24);
            this.lblProductName.TabIndex = 10;
            this.lblProductName.Text = "TCPIP UDP类";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "日志文件(*.txt;*.log)|*.txt;*.log";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip.Location = new System.Drawing.Point(0, 381);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(264, 22);
            this.statusStrip.TabIndex = 3;
            this.statusStrip.Text = "提示";
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(32, 17);
            this.lblStatus.Text = "提示";
            // 
            // vmUdpServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.tabControl);
            this.Name = "vmUdpServer";
            this.Size = new System.Drawing.Size(264, 403);
            this.Load += new System.EventHandler(this.vmUdpServer_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.vmUdpServer_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.vmUdpServer_MouseClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.vmUdpServer_MouseMove);
            this.Resize += new System.EventHandler(this.vmUdpServer_Resize);
            this.tabControl.ResumeLayout(false);
            this.tabPageParams.ResumeLayout(false);
            this.grpEndPoint.ResumeLayout(false);
            this.grpEndPoint.PerformLayout();
            this.grpLog.ResumeLayout(false);
            this.grpLog.PerformLayout();
            this.grpPackageFormat.ResumeLayout(false);
            this.grpPackageFormat.PerformLayout();
            this.tabPageTest.ResumeLayout(false);
            this.tabPageTest.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.tabPageLog.ResumeLayout(false);
            this.tabPageVersion.ResumeLayout(false);
            this.tabPageVersion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageParams;
        private System.Windows.Forms.GroupBox grpLog;
        private System.Windows.Forms.TextBox txtLogFilePath;
        private System.Windows.Forms.Label lblLogFilePath;
        private System.Windows.Forms.CheckBox chkSaveToLogFile;
        private System.Windows.Forms.GroupBox grpPackageFormat;
        private System.Windows.Forms.ComboBox cmbPackageTailer;
        private System.Windows.Forms.ComboBox cmbPackageHeader;
        private System.Windows.Forms.Label lblPackageTailer;
        private System.Windows.Forms.Label lblPackageHeader;
        private System.Windows.Forms.Label lblPortNum;
        private System.Windows.Forms.TextBox txtPortNum;
        private System.Windows.Forms.TabPage tabPageTest;
        private System.Windows.Forms.Label lblRemoteEndPoint;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label lblTestLocalAddr;
        private System.Windows.Forms.CheckBox chkShowHex;
        private System.Windows.Forms.Button btnStartStop;
        private System.Windows.Forms.TextBox txtSendData;
        private System.Windows.Forms.ListBox lstRecv;
        private System.Windows.Forms.TabPage tabPageLog;
        private System.Windows.Forms.GroupBox grpEndPoint;
        private System.Windows.Forms.TextBox txtMaxLogLines;
        private System.Windows.Forms.Label lblMaxLogLines;
        private System.Windows.Forms.Label lblTargetEndPoint;
        private System.Windows.Forms.ComboBox cmbTargetEndPoint;
        private System.Windows.Forms.ListBox lstSend;
        private System.Windows.Forms.Label lblSend;
        private System.Windows.Forms.Button btnOpenLogFile;
        private System.Windows.Forms.Button btnClearLog;
        private System.Windows.Forms.ListBox lstLog;
        private System.Windows.Forms.PictureBox picStatus;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TextBox txtIdleTime;
        private System.Windows.Forms.Label lblIdleTime;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TabPage tabPageVersion;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel lnkWebsite;
        private System.Windows.Forms.Label lblMorePrograms;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.Label lblLocalAddr;
        private System.Windows.Forms.ComboBox cmbLocalIpAddr;
        private System.Windows.Forms.Button btnClearSend;
        private System.Windows.Forms.Button btnClearRecv;
        private System.Windows.Forms.CheckBox chkShowTransContents;
        private System.Windows.Forms.CheckBox chkEnableLog;
        private System.Windows.Forms.PictureBox picLogo;
    }
}
