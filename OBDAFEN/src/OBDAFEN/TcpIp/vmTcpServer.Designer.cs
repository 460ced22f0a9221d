namespace OBDAFEN.TcpIp
{
    partial class vmTcpServer
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            ReleaseConnections();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(vmTcpServer));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbLocalIp = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbLogVisiable = new System.Windows.Forms.CheckBox();
            this.tbMaxLogRow = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbLogPath = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbLogUseFile = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxPackTail = new System.Windows.Forms.ComboBox();
            this.tbLimitLength = new System.Windows.Forms.TextBox();
            this.comboBoxPackHead = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cbShowTrans = new System.Windows.Forms.CheckBox();
            this.btnClrSent = new System.Windows.Forms.Button();
            this.btnClrRecv = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cbClient = new System.Windows.Forms.ComboBox();
            this.lsbSent = new System.Windows.Forms.ListBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lbFromEP = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.cbShowHex = new System.Windows.Forms.CheckBox();
            this.btnSwitch = new System.Windows.Forms.Button();
            this.tbInput = new System.Windows.Forms.TextBox();
            this.lsbRecv = new System.Windows.Forms.ListBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnOpenLog = new System.Windows.Forms.Button();
            this.btnClrLog = new System.Windows.Forms.Button();
            this.lsbOut = new System.Windows.Forms.ListBox();
            this.rtfHelp = new System.Windows.Forms.TabPage();
            this.btnActivate = new System.Windows.Forms.Button();
            this.lbSysInfo = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label13 = new System.Windows.Forms.Label();
            this.lbCompany = new System.Windows.Forms.Label();
            this.lbCurrentVersion = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lbStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.rtfHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.rtfHelp);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point( 0, 0 );
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size( 264, 381 );
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size( 256, 355 );
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基本";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbLocalIp);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.tbPort);
            this.groupBox2.Location = new System.Drawing.Point(9, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(231, 87);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "监听";
            // 
            // cbLocalIp
            // 
            this.cbLocalIp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocalIp.FormattingEnabled = true;
            this.cbLocalIp.Location = new System.Drawing.Point(89, 17);
            this.cbLocalIp.Name = "cbLocalIp";
            this.cbLocalIp.Size = new System.Drawing.Size(122, 20);
            this.cbLocalIp.TabIndex = 10;
            this.cbLocalIp.SelectedIndexChanged += new System.EventHandler(this.cbLocalIp_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "端口:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "地址:";
            // 
            // tbPort
            // 
            this.tbPort.Location = new System.Drawing.Point(89, 49);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(122, 21);
            this.tbPort.TabIndex = 3;
            this.tbPort.Text = "4660";
            this.tbPort.TextChanged += new System.EventHandler(this.tbPort_TextChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbLogVisiable);
            this.groupBox3.Controls.Add(this.tbMaxLogRow);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.tbLogPath);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.cbLogUseFile);
            this.groupBox3.Location = new System.Drawing.Point(9, 235);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(231, 110);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "日志";
            // 
            // cbLogVisiable
            // 
            this.cbLogVisiable.AutoSize = true;
            this.cbLogVisiable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbLogVisiable.Location = new System.Drawing.Point(28, 19);
            this.cbLogVisiable.Name = "cbLogVisiable";
            this.cbLogVisiable.Size = new System.Drawing.Size(72, 16);
            this.cbLogVisiable.TabIndex = 18;
            this.cbLogVisiable.Text = "显示日志";
            this.cbLogVisiable.UseVisualStyleBackColor = true;
            this.cbLogVisiable.CheckedChanged += new System.EventHandler(this.cbLogVisiable_CheckedChanged);
            // 
            // tbMaxLogRow
            // 
            this.tbMaxLogRow.Location = new System.Drawing.Point(89, 81);
            this.tbMaxLogRow.Name = "tbMaxLogRow";
            this.tbMaxLogRow.Size = new System.Drawing.Size(63, 21);
            this.tbMaxLogRow.TabIndex = 17;
            this.tbMaxLogRow.Text = "10000";
            this.tbMaxLogRow.TextChanged += new System.EventHandler(this.tbMaxLogRow_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 16;
            this.label2.Text = "日志行";
            // 
            // tbLogPath
            // 
            this.tbLogPath.Location = new System.Drawing.Point(89, 48);
            this.tbLogPath.Name = "tbLogPath";
            this.tbLogPath.Size = new System.Drawing.Size(112, 21);
            this.tbLogPath.TabIndex = 13;
            this.tbLogPath.Text = ".\\logs";
            this.tbLogPath.TextChanged += new System.EventHandler(this.tbLogPath_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(31, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "日志路径";
            this.toolTip.SetToolTip(this.label3, "支持绝对路径和相对路径");
            // 
            // cbLogUseFile
            // 
            this.cbLogUseFile.AutoSize = true;
            this.cbLogUseFile.Location = new System.Drawing.Point(117, 19);
            this.cbLogUseFile.Name = "cbLogUseFile";
            this.cbLogUseFile.Size = new System.Drawing.Size(84, 16);
            this.cbLogUseFile.TabIndex = 2;
            this.cbLogUseFile.Text = "保存日志";
            this.toolTip.SetToolTip(this.cbLogUseFile, "保存日志到文件");
            this.cbLogUseFile.UseVisualStyleBackColor = true;
            this.cbLogUseFile.CheckedChanged += new System.EventHandler(this.cbLogUseFile_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxPackTail);
            this.groupBox1.Controls.Add(this.tbLimitLength);
            this.groupBox1.Controls.Add(this.comboBoxPackHead);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(9, 102);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(231, 122);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "报文";
            // 
            // comboBoxPackTail
            // 
            this.comboBoxPackTail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPackTail.FormattingEnabled = true;
            this.comboBoxPackTail.Items.AddRange(new object[] {
            "无",
            "ETX",
            "CR",
            "LF",
            "CRLF"});
            this.comboBoxPackTail.Location = new System.Drawing.Point(89, 52);
            this.comboBoxPackTail.Name = "comboBoxPackTail";
            this.comboBoxPackTail.Size = new System.Drawing.Size(122, 20);
            this.comboBoxPackTail.TabIndex = 11;
            this.toolTip.SetToolTip( this.comboBoxPackTail , "格式的最后一个符" );
            this.comboBoxPackTail.SelectedIndexChanged += new System.EventHandler(this.comboBoxPackTail_SelectedIndexChanged);
            // 
            // tbLimitLength
            // 
            this.tbLimitLength.Location = new System.Drawing.Point(89, 83);
            this.tbLimitLength.Name = "tbLimitLength";
            this.tbLimitLength.Size = new System.Drawing.Size(122, 21);
            this.tbLimitLength.TabIndex = 8;
            this.tbLimitLength.Text = "100";
            this.toolTip.SetToolTip( this.tbLimitLength , "超过会截断报文" );
            this.tbLimitLength.TextChanged += new System.EventHandler(this.tbLimitLength_TextChanged);
            // 
            // comboBoxPackHead
            // 
            this.comboBoxPackHead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPackHead.FormattingEnabled = true;
            this.comboBoxPackHead.Items.AddRange(new object[] {
            "无",
            "STX"});
            this.comboBoxPackHead.Location = new System.Drawing.Point(89, 21);
            this.comboBoxPackHead.Name = "comboBoxPackHead";
            this.comboBoxPackHead.Size = new System.Drawing.Size(122, 20);
            this.comboBoxPackHead.TabIndex = 10;
            this.toolTip.SetToolTip( this.comboBoxPackHead , "格式的第一个字符" );
            this.comboBoxPackHead.SelectedIndexChanged += new System.EventHandler(this.comboBoxPackHead_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "限制";
            this.toolTip.SetToolTip( this.label1 , "报文最大长度" );
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(42, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "包尾:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(42, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "包头:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cbShowTrans);
            this.tabPage2.Controls.Add(this.btnClrSent);
            this.tabPage2.Controls.Add(this.btnClrRecv);
            this.tabPage2.Controls.Add(this.pictureBox1);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.cbClient);
            this.tabPage2.Controls.Add(this.lsbSent);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.lbFromEP);
            this.tabPage2.Controls.Add(this.btnSend);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.cbShowHex);
            this.tabPage2.Controls.Add(this.btnSwitch);
            this.tabPage2.Controls.Add(this.tbInput);
            this.tabPage2.Controls.Add(this.lsbRecv);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size( 256, 352 );
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "测试";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPage2_Paint);
            // 
            // cbShowTrans
            // 
            this.cbShowTrans.AutoSize = true;
            this.cbShowTrans.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbShowTrans.Location = new System.Drawing.Point(147, 11);
            this.cbShowTrans.Name = "cbShowTrans";
            this.cbShowTrans.Size = new System.Drawing.Size( 96, 16);
            this.cbShowTrans.TabIndex = 27;
            this.cbShowTrans.Text = "显示收发";
            this.cbShowTrans.UseVisualStyleBackColor = true;
            this.cbShowTrans.CheckedChanged += new System.EventHandler(this.cbShowTrans_CheckedChanged);
            // 
            // btnClrSent
            // 
            this.btnClrSent.Location = new System.Drawing.Point( 75 , 176 );
            this.btnClrSent.Name = "btnClrSent";
            this.btnClrSent.Size = new System.Drawing.Size( 39 , 20 );
            this.btnClrSent.TabIndex = 23;
            this.btnClrSent.Text = "清空";
            this.btnClrSent.UseVisualStyleBackColor = true;
            this.btnClrSent.Click += new System.EventHandler(this.btnClrSent_Click);
            // 
            // btnClrRecv
            // 
            this.btnClrRecv.Location = new System.Drawing.Point( 75 , 56 );
            this.btnClrRecv.Name = "btnClrRecv";
            this.btnClrRecv.Size = new System.Drawing.Size( 39 , 20 );
            this.btnClrRecv.TabIndex = 22;
            this.btnClrRecv.Text = "清空";
            this.btnClrRecv.UseVisualStyleBackColor = true;
            this.btnClrRecv.Click += new System.EventHandler(this.btnClrRecv_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(92, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size( 20, 20);
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(13, 301);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 17;
            this.label10.Text = "连接至：";
            // 
            // cbClient
            // 
            this.cbClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbClient.FormattingEnabled = true;
            this.cbClient.Location = new System.Drawing.Point(73, 297);
            this.cbClient.Name = "cbClient";
            this.cbClient.Size = new System.Drawing.Size(171, 20);
            this.cbClient.TabIndex = 16;
            this.toolTip.SetToolTip( this.cbClient , "切换客户端连接porch" );
            // 
            // lsbSent
            // 
            this.lsbSent.FormattingEnabled = true;
            this.lsbSent.ItemHeight = 12;
            this.lsbSent.Location = new System.Drawing.Point(5, 202);
            this.lsbSent.Name = "lsbSent";
            this.lsbSent.Size = new System.Drawing.Size( 246, 88);
            this.lsbSent.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 179);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 14;
            this.label9.Text = "行：";
            // 
            // lbFromEP
            // 
            this.lbFromEP.AutoSize = true;
            this.lbFromEP.Location = new System.Drawing.Point(128, 60);
            this.lbFromEP.Name = "lbFromEP";
            this.lbFromEP.Size = new System.Drawing.Size(65, 12);
            this.lbFromEP.TabIndex = 11;
            this.lbFromEP.Text = "label11";
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(195, 323);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size( 49, 23);
            this.btnSend.TabIndex = 9;
            this.btnSend.Text = "发送";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 60);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 7;
            this.label8.Text = "最后来自：";
            // 
            // cbShowHex
            // 
            this.cbShowHex.AutoSize = true;
            this.cbShowHex.Location = new System.Drawing.Point(147, 32);
            this.cbShowHex.Name = "cbShowHex";
            this.cbShowHex.Size = new System.Drawing.Size( 84, 16);
            this.cbShowHex.TabIndex = 6;
            this.cbShowHex.Text = "HEX显示";
            this.cbShowHex.UseVisualStyleBackColor = true;
            this.cbShowHex.CheckedChanged += new System.EventHandler(this.cbShowHex_CheckedChanged);
            // 
            // btnSwitch
            // 
            this.btnSwitch.Location = new System.Drawing.Point(11, 10);
            this.btnSwitch.Name = "btnSwitch";
            this.btnSwitch.Size = new System.Drawing.Size( 75, 23);
            this.btnSwitch.TabIndex = 3;
            this.btnSwitch.Text = "未启用";
            this.btnSwitch.UseVisualStyleBackColor = true;
            this.btnSwitch.Click += new System.EventHandler(this.btnSwitch_Click);
            // 
            // tbInput
            // 
            this.tbInput.Location = new System.Drawing.Point(10, 325);
            this.tbInput.Name = "tbInput";
            this.tbInput.Size = new System.Drawing.Size( 179, 21);
            this.tbInput.TabIndex = 2;
            // 
            // lsbRecv
            // 
            this.lsbRecv.FormattingEnabled = true;
            this.lsbRecv.ItemHeight = 12;
            this.lsbRecv.Location = new System.Drawing.Point(6, 81);
            this.lsbRecv.Name = "lsbRecv";
            this.lsbRecv.Size = new System.Drawing.Size( 246, 88);
            this.lsbRecv.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btnOpenLog);
            this.tabPage3.Controls.Add(this.btnClrLog);
            this.tabPage3.Controls.Add(this.lsbOut);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size( 256, 352 );
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "日志";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btnOpenLog
            // 
            this.btnOpenLog.Location = new System.Drawing.Point(5, 328);
            this.btnOpenLog.Name = "btnOpenLog";
            this.btnOpenLog.Size = new System.Drawing.Size( 92, 23);
            this.btnOpenLog.TabIndex = 6;
            this.btnOpenLog.Text = "查看日志文件";
            this.btnOpenLog.UseVisualStyleBackColor = true;
            this.btnOpenLog.Click += new System.EventHandler(this.btnOpenLog_Click);
            // 
            // btnClrLog
            // 
            this.btnClrLog.Location = new System.Drawing.Point(178, 328);
            this.btnClrLog.Name = "btnClrLog";
            this.btnClrLog.Size = new System.Drawing.Size( 75, 23);
            this.btnClrLog.TabIndex = 5;
            this.btnClrLog.Text = "清空";
            this.btnClrLog.UseVisualStyleBackColor = true;
            this.btnClrLog.Click += new System.EventHandler(this.btnClrLog_Click);
            // 
            // lsbOut
            // 
            this.lsbOut.FormattingEnabled = true;
            this.lsbOut.HorizontalScrollbar = true;
            this.lsbOut.ItemHeight = 12;
            this.lsbOut.Location = new System.Drawing.Point(2, 3);
            this.lsbOut.Name = "lsbOut";
            this.lsbOut.Size = new System.Drawing.Size( 255, 316);
            this.lsbOut.TabIndex = 4;
            // 
            // rtfHelp
            // 
            this.rtfHelp.Controls.Add(this.btnActivate);
            this.rtfHelp.Controls.Add(this.lbSysInfo);
            this.rtfHelp.Controls.Add(this.linkLabel1);
            this.rtfHelp.Controls.Add(this.label13);
            this.rtfHelp.Controls.Add(this.lbCompany);
            this.rtfHelp.Controls.Add(this.lbCurrentVersion);
            this.rtfHelp.Controls.Add(this.pictureBox2);
            this.rtfHelp.Location = new System.Drawing.Point(4, 22);
            this.rtfHelp.Name = "rtfHelp";
            this.rtfHelp.Padding = new System.Windows.Forms.Padding(3);
            this.rtfHelp.Size = new System.Drawing.Size( 256, 352 );
            this.rtfHelp.TabIndex = 3;
            this.rtfHelp.Text = "帮助";
            this.rtfHelp.UseVisualStyleBackColor = true;
            // 
            // btnActivate
            // 
            this.btnActivate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnActivate.Location = new System.Drawing.Point(161, 315);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(75, 23);
            this.btnActivate.TabIndex = 15;
            this.btnActivate.Text = "点击查看更多功能";
            this.btnActivate.UseVisualStyleBackColor = true;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // lbSysInfo
            // 
            this.lbSysInfo.AutoSize = true;
            this.lbSysInfo.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSysInfo.Location = new System.Drawing.Point(23, 42);
            this.lbSysInfo.Name = "lbSysInfo";
            this.lbSysInfo.Size = new System.Drawing.Size(206, 29);
            this.lbSysInfo.TabIndex = 14;
            this.lbSysInfo.Text = "TCP服务器调试工具";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(63, 249);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(125, 12);
            this.linkLabel1.TabIndex = 13;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "linkLabel1";
            this.linkLabel1.Visible = false;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(55, 221);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(149, 12);
            this.label13.TabIndex = 12;
            this.label13.Text = "官方网站";
            // 
            // lbCompany
            // 
            this.lbCompany.AutoSize = true;
            this.lbCompany.Location = new System.Drawing.Point(105, 166);
            this.lbCompany.Name = "lbCompany";
            this.lbCompany.Size = new System.Drawing.Size(101, 12);
            this.lbCompany.TabIndex = 11;
            this.lbCompany.Text = "©OBDAFEN Co., Ltd.";
            // 
            // lbCurrentVersion
            // 
            this.lbCurrentVersion.AutoSize = true;
            this.lbCurrentVersion.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCurrentVersion.Location = new System.Drawing.Point(82, 135);
            this.lbCurrentVersion.Name = "lbCurrentVersion";
            this.lbCurrentVersion.Size = new System.Drawing.Size(154, 24);
            this.lbCurrentVersion.TabIndex = 10;
            this.lbCurrentVersion.Text = "1.0.0.180105";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(16, 135);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size( 63, 44);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "用户控件(*.bmp)|*.bmp";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 381);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(264, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "就绪";
            // 
            // lbStatus
            // 
            this.lbStatus.ForeColor = System.Drawing.Color.Red;
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(32, 17);
            this.lbStatus.Text = "就绪";
            // 
            // vmTcpServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "vmTcpServer";
            this.Size = new System.Drawing.Size( 264, 403);
            this.Load += new System.EventHandler(this.vmTcpServer_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.vmTcpServer_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.vmTcpServer_MouseClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.vmTcpServer_MouseMove);
            this.Resize += new System.EventHandler(this.vmTcpServer_Resize);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.rtfHelp.ResumeLayout(false);
            this.rtfHelp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cbLocalIp;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbPort;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox cbLogUseFile;
        private System.Windows.Forms.TextBox tbMaxLogRow;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbLogPath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbLogVisiable;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBoxPackTail;
        private System.Windows.Forms.TextBox tbLimitLength;
        private System.Windows.Forms.ComboBox comboBoxPackHead;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.CheckBox cbShowTrans;
        private System.Windows.Forms.Button btnClrSent;
        private System.Windows.Forms.Button btnClrRecv;
        private System.Windows.Forms.CheckBox cbShowHex;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnSwitch;
        private System.Windows.Forms.TextBox tbInput;
        private System.Windows.Forms.ListBox lsbRecv;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btnOpenLog;
        private System.Windows.Forms.Button btnClrLog;
        private System.Windows.Forms.ListBox lsbOut;
        private System.Windows.Forms.TabPage rtfHelp;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.Label lbSysInfo;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lbCurrentVersion;
        private System.Windows.Forms.Label lbCompany;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ComboBox cbClient;
        private System.Windows.Forms.ListBox lsbSent;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbFromEP;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbStatus;
    }
}
