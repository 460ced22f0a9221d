namespace OBDAFEN.TcpIp
{
    partial class vmUdpClient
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
            if (disposing && (components != null))
            {
                StopForceful();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(vmUdpClient));
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.gbxSocketConfig = new System.Windows.Forms.GroupBox();
            this.TxtLocalPortNum = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.txtIpAddr = new System.Windows.Forms.TextBox();
            this.txtPortNum = new System.Windows.Forms.TextBox();
            this.Label10 = new System.Windows.Forms.Label();
            this.Label11 = new System.Windows.Forms.Label();
            this.FileLogGroup = new System.Windows.Forms.GroupBox();
            this.ChkShowLog = new System.Windows.Forms.CheckBox();
            this.txtLogMaxLines = new System.Windows.Forms.TextBox();
            this.Label16 = new System.Windows.Forms.Label();
            this.txtLogPath = new System.Windows.Forms.TextBox();
            this.Label17 = new System.Windows.Forms.Label();
            this.chkSaveToFile = new System.Windows.Forms.CheckBox();
            this.PackageFormatGrp = new System.Windows.Forms.GroupBox();
            this.txtInterval = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.cbxTailer = new System.Windows.Forms.ComboBox();
            this.cbxHead = new System.Windows.Forms.ComboBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.chkShowPing = new System.Windows.Forms.CheckBox();
            this.chkShowTrans = new System.Windows.Forms.CheckBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnClearIn = new System.Windows.Forms.Button();
            this.chkTimer = new System.Windows.Forms.CheckBox();
            this.lstOut = new System.Windows.Forms.ListBox();
            this.picStart = new System.Windows.Forms.PictureBox();
            this._Label1_4 = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this._Label1_3 = new System.Windows.Forms.Label();
            this._Label1_2 = new System.Windows.Forms.Label();
            this.chkInputHex = new System.Windows.Forms.CheckBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.lstIn = new System.Windows.Forms.ListBox();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.btnViewLog = new System.Windows.Forms.Button();
            this.btnClearLog = new System.Windows.Forms.Button();
            this.lbxLog = new System.Windows.Forms.ListBox();
            this.UserControl_ = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label18 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.Label15 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.TabControl1.SuspendLayout();
            this.TabPage3.SuspendLayout();
            this.gbxSocketConfig.SuspendLayout();
            this.FileLogGroup.SuspendLayout();
            this.PackageFormatGrp.SuspendLayout();
            this.TabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStart)).BeginInit();
            this.TabPage2.SuspendLayout();
            this.UserControl_.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.StatusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControl1
            // 
            this.TabControl1.Controls.Add(this.TabPage3);
            this.TabControl1.Controls.Add(this.TabPage1);
            this.TabControl1.Controls.Add(this.TabPage2);
            this.TabControl1.Controls.Add(this.UserControl_);
            this.TabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl1.Location = new System.Drawing.Point(0, 0);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(264, 381);
            this.TabControl1.TabIndex = 1;
            // 
            // TabPage3
            // 
            this.TabPage3.Controls.Add(this.gbxSocketConfig);
            this.TabPage3.Controls.Add(this.FileLogGroup);
            this.TabPage3.Controls.Add(this.PackageFormatGrp);
            this.TabPage3.Location = new System.Drawing.Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage3.Size = new System.Drawing.Size(256, 355);
            this.TabPage3.TabIndex = 0;
            this.TabPage3.Text = "参数与日志";
            this.TabPage3.UseVisualStyleBackColor = true;
            // 
            // gbxSocketConfig
            // 
            this.gbxSocketConfig.Controls.Add(this.TxtLocalPortNum);
            this.gbxSocketConfig.Controls.Add(this.Label7);
            this.gbxSocketConfig.Controls.Add(this.txtIpAddr);
            this.gbxSocketConfig.Controls.Add(this.txtPortNum);
            this.gbxSocketConfig.Controls.Add(this.Label10);
            this.gbxSocketConfig.Controls.Add(this.Label11);
            this.gbxSocketConfig.Location = new System.Drawing.Point(6, 5);
            this.gbxSocketConfig.Name = "gbxSocketConfig";
            this.gbxSocketConfig.Size = new System.Drawing.Size(240, 112);
            this.gbxSocketConfig.TabIndex = 13;
            this.gbxSocketConfig.TabStop = false;
            this.gbxSocketConfig.Text = "连接设置";
            // 
            // TxtLocalPortNum
            // 
            this.TxtLocalPortNum.Location = new System.Drawing.Point(93, 78);
            this.TxtLocalPortNum.Name = "TxtLocalPortNum";
            this.TxtLocalPortNum.Size = new System.Drawing.Size(111, 21);
            this.TxtLocalPortNum.TabIndex = 8;
            this.TxtLocalPortNum.Text = "-1";
            this.TxtLocalPortNum.TextChanged += new System.EventHandler(this.TextLocalPortNum_TextChanged);
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label7.Location = new System.Drawing.Point(20, 80);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(65, 12);
            this.Label7.TabIndex = 9;
            this.Label7.Text = "本地端口号";
            this.ToolTip1.SetToolTip(this.Label7, "-1:不指定");
            // 
            // txtIpAddr
            // 
            this.txtIpAddr.Location = new System.Drawing.Point(93, 15);
            this.txtIpAddr.Name = "txtIpAddr";
            this.txtIpAddr.Size = new System.Drawing.Size(111, 21);
            this.txtIpAddr.TabIndex = 2;
            this.txtIpAddr.Text = "172.22.7.17";
            this.txtIpAddr.TextChanged += new System.EventHandler(this.TextDeviceAddr_txtChanged);
            // 
            // txtPortNum
            // 
            this.txtPortNum.Location = new System.Drawing.Point(93, 47);
            this.txtPortNum.Name = "txtPortNum";
            this.txtPortNum.Size = new System.Drawing.Size(111, 21);
            this.txtPortNum.TabIndex = 3;
            this.txtPortNum.Text = "2008";
            this.txtPortNum.TextChanged += new System.EventHandler(this.UpdatePortNum);
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label10.Location = new System.Drawing.Point(20, 20);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(65, 12);
            this.Label10.TabIndex = 4;
            this.Label10.Text = "远端IP地址";
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label11.Location = new System.Drawing.Point(20, 51);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(65, 12);
            this.Label11.TabIndex = 5;
            this.Label11.Text = "远端端口号";
            // 
            // FileLogGroup
            // 
            this.FileLogGroup.Controls.Add(this.ChkShowLog);
            this.FileLogGroup.Controls.Add(this.txtLogMaxLines);
            this.FileLogGroup.Controls.Add(this.Label16);
            this.FileLogGroup.Controls.Add(this.txtLogPath);
            this.FileLogGroup.Controls.Add(this.Label17);
            this.FileLogGroup.Controls.Add(this.chkSaveToFile);
            this.FileLogGroup.Location = new System.Drawing.Point(6, 238);
            this.FileLogGroup.Name = "FileLogGroup";
            this.FileLogGroup.Size = new System.Drawing.Size(240, 106);
            this.FileLogGroup.TabIndex = 12;
            this.FileLogGroup.TabStop = false;
            this.FileLogGroup.Text = "日志";
            // 
            // ChkShowLog
            // 
            this.ChkShowLog.AutoSize = true;
            this.ChkShowLog.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ChkShowLog.Location = new System.Drawing.Point(29, 18);
            this.ChkShowLog.Name = "ChkShowLog";
            this.ChkShowLog.Size = new System.Drawing.Size(72, 16);
            this.ChkShowLog.TabIndex = 17;
            this.ChkShowLog.Text = "显示日志";
            this.ChkShowLog.UseVisualStyleBackColor = true;
            this.ChkShowLog.CheckedChanged += new System.EventHandler(this.chkenLog_ckChanges);
            // 
            // txtLogMaxLines
            // 
            this.txtLogMaxLines.Location = new System.Drawing.Point(93, 75);
            this.txtLogMaxLines.Name = "txtLogMaxLines";
            this.txtLogMaxLines.Size = new System.Drawing.Size(48, 21);
            this.txtLogMaxLines.TabIndex = 15;
            this.txtLogMaxLines.Text = "1000";
            this.txtLogMaxLines.TextChanged += new System.EventHandler(this.UpdateMaxLogShownLines);
            // 
            // Label16
            // 
            this.Label16.AutoSize = true;
            this.Label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label16.Location = new System.Drawing.Point(9, 79);
            this.Label16.Name = "Label16";
            this.Label16.Size = new System.Drawing.Size(77, 12);
            this.Label16.TabIndex = 14;
            this.Label16.Text = "最大显示行数";
            // 
            // txtLogPath
            // 
            this.txtLogPath.Location = new System.Drawing.Point(93, 43);
            this.txtLogPath.Name = "txtLogPath";
            this.txtLogPath.Size = new System.Drawing.Size(111, 21);
            this.txtLogPath.TabIndex = 13;
            this.txtLogPath.Text = "logs";
            this.txtLogPath.TextChanged += new System.EventHandler(this.txtLogPath_txtChanged);
            // 
            // Label17
            // 
            this.Label17.AutoSize = true;
            this.Label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label17.Location = new System.Drawing.Point(33, 46);
            this.Label17.Name = "Label17";
            this.Label17.Size = new System.Drawing.Size(53, 12);
            this.Label17.TabIndex = 5;
            this.Label17.Text = "日志目录";
            // 
            // chkSaveToFile
            // 
            this.chkSaveToFile.AutoSize = true;
            this.chkSaveToFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkSaveToFile.Location = new System.Drawing.Point(127, 18);
            this.chkSaveToFile.Name = "chkSaveToFile";
            this.chkSaveToFile.Size = new System.Drawing.Size(84, 16);
            this.chkSaveToFile.TabIndex = 2;
            this.chkSaveToFile.Text = "存储日志文件";
            this.chkSaveToFile.UseVisualStyleBackColor = true;
            this.chkSaveToFile.CheckedChanged += new System.EventHandler(this.SaveToLogFile_CheckedChanged);
            // 
            // PackageFormatGrp
            // 
            this.PackageFormatGrp.Controls.Add(this.txtInterval);
            this.PackageFormatGrp.Controls.Add(this.Label8);
            this.PackageFormatGrp.Controls.Add(this.cbxTailer);
            this.PackageFormatGrp.Controls.Add(this.cbxHead);
            this.PackageFormatGrp.Controls.Add(this.Label5);
            this.PackageFormatGrp.Controls.Add(this.Label6);
            this.PackageFormatGrp.Location = new System.Drawing.Point(6, 126);
            this.PackageFormatGrp.Name = "PackageFormatGrp";
            this.PackageFormatGrp.Size = new System.Drawing.Size(240, 106);
            this.PackageFormatGrp.TabIndex = 11;
            this.PackageFormatGrp.TabStop = false;
            this.PackageFormatGrp.Text = "包格式";
            // 
            // txtInterval
            // 
            this.txtInterval.Location = new System.Drawing.Point(92, 75);
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.Size = new System.Drawing.Size(111, 21);
            this.txtInterval.TabIndex = 12;
            this.txtInterval.Text = "-1";
            this.ToolTip1.SetToolTip(this.txtInterval, "");
            this.txtInterval.TextChanged += new System.EventHandler(this.txtTimeInterval_txtChanged);
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label8.Location = new System.Drawing.Point(8, 80);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(77, 12);
            this.Label8.TabIndex = 13;
            this.Label8.Text = "";
            this.ToolTip1.SetToolTip(this.Label8, "");
            // 
            // cbxTailer
            // 
            this.cbxTailer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTailer.FormattingEnabled = true;
            this.cbxTailer.Items.AddRange(new object[] {
            "无",
            "ETX",
            "CR",
            "LF",
            "CR+LF"});
            this.cbxTailer.Location = new System.Drawing.Point(93, 44);
            this.cbxTailer.Name = "cbxTailer";
            this.cbxTailer.Size = new System.Drawing.Size(111, 20);
            this.cbxTailer.TabIndex = 11;
            this.cbxTailer.SelectedIndexChanged += new System.EventHandler(this.cbxTailer_comIndexChanged);
            // 
            // cbxHead
            // 
            this.cbxHead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxHead.FormattingEnabled = true;
            this.cbxHead.Items.AddRange(new object[] {
            "无",
            "STX"});
            this.cbxHead.Location = new System.Drawing.Point(93, 17);
            this.cbxHead.Name = "cbxHead";
            this.cbxHead.Size = new System.Drawing.Size(111, 20);
            this.cbxHead.TabIndex = 10;
            this.cbxHead.SelectedIndexChanged += new System.EventHandler(this.cbxHead_comIndexChanged);
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label5.Location = new System.Drawing.Point(44, 47);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(41, 12);
            this.Label5.TabIndex = 9;
            this.Label5.Text = "包尾：";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label6.Location = new System.Drawing.Point(44, 22);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(41, 12);
            this.Label6.TabIndex = 8;
            this.Label6.Text = "包头：";
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.chkShowPing);
            this.TabPage1.Controls.Add(this.chkShowTrans);
            this.TabPage1.Controls.Add(this.btnClear);
            this.TabPage1.Controls.Add(this.btnClearIn);
            this.TabPage1.Controls.Add(this.chkTimer);
            this.TabPage1.Controls.Add(this.lstOut);
            this.TabPage1.Controls.Add(this.picStart);
            this.TabPage1.Controls.Add(this._Label1_4);
            this.TabPage1.Controls.Add(this.btnSend);
            this.TabPage1.Controls.Add(this._Label1_3);
            this.TabPage1.Controls.Add(this._Label1_2);
            this.TabPage1.Controls.Add(this.chkInputHex);
            this.TabPage1.Controls.Add(this.btnStart);
            this.TabPage1.Controls.Add(this.txtInput);
            this.TabPage1.Controls.Add(this.lstIn);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage1.Size = new System.Drawing.Size(252, 351);
            this.TabPage1.TabIndex = 1;
            this.TabPage1.Text = "收发测试";
            this.TabPage1.UseVisualStyleBackColor = true;
            this.TabPage1.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPicture);
            // 
            // chkShowPing
            // 
            this.chkShowPing.AutoSize = true;
            this.chkShowPing.Location = new System.Drawing.Point(155, 52);
            this.chkShowPing.Name = "chkShowPing";
            this.chkShowPing.Size = new System.Drawing.Size(72, 16);
            this.chkShowPing.TabIndex = 27;
            this.chkShowPing.Text = "收发心跳";
            this.chkShowPing.UseVisualStyleBackColor = true;
            this.chkShowPing.CheckedChanged += new System.EventHandler(this.chkShowPing_ckChanges);
            // 
            // chkShowTrans
            // 
            this.chkShowTrans.AutoSize = true;
            this.chkShowTrans.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkShowTrans.Location = new System.Drawing.Point(155, 10);
            this.chkShowTrans.Name = "chkShowTrans";
            this.chkShowTrans.Size = new System.Drawing.Size(96, 16);
            this.chkShowTrans.TabIndex = 26;
            this.chkShowTrans.Text = "清空测试区";
            this.chkShowTrans.UseVisualStyleBackColor = true;
            this.chkShowTrans.Click += new System.EventHandler(this.chkShowTrans_ChkChanged);
            // 
            // btnClear
            // 
            this.btnClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClear.Location = new System.Drawing.Point(71, 194);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(39, 20);
            this.btnClear.TabIndex = 25;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnClearIn
            // 
            this.btnClearIn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClearIn.Location = new System.Drawing.Point(71, 80);
            this.btnClearIn.Name = "btnClearIn";
            this.btnClearIn.Size = new System.Drawing.Size(39, 20);
            this.btnClearIn.TabIndex = 24;
            this.btnClearIn.Text = "清空";
            this.btnClearIn.UseVisualStyleBackColor = true;
            this.btnClearIn.Click += new System.EventHandler(this.btnClearIn_Click);
            // 
            // chkTimer
            // 
            this.chkTimer.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkTimer.AutoSize = true;
            this.chkTimer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkTimer.Location = new System.Drawing.Point(9, 39);
            this.chkTimer.Name = "chkTimer";
            this.chkTimer.Size = new System.Drawing.Size(63, 22);
            this.chkTimer.TabIndex = 16;
            this.chkTimer.Text = "显示";
            this.chkTimer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkTimer.UseVisualStyleBackColor = true;
            this.chkTimer.Click += new System.EventHandler(this.chkTimer_Click);
            // 
            // lstOut
            // 
            this.lstOut.FormattingEnabled = true;
            this.lstOut.ItemHeight = 12;
            this.lstOut.Location = new System.Drawing.Point(3, 215);
            this.lstOut.Name = "lstOut";
            this.lstOut.Size = new System.Drawing.Size(246, 100);
            this.lstOut.TabIndex = 13;
            // 
            // picStart
            // 
            this.picStart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picStart.Location = new System.Drawing.Point(90, 12);
            this.picStart.Name = "picStart";
            this.picStart.Size = new System.Drawing.Size(20, 20);
            this.picStart.TabIndex = 12;
            this.picStart.TabStop = false;
            // 
            // _Label1_4
            // 
            this._Label1_4.AutoSize = true;
            this._Label1_4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._Label1_4.Location = new System.Drawing.Point(131, 83);
            this._Label1_4.Name = "_Label1_4";
            this._Label1_4.Size = new System.Drawing.Size(65, 12);
            this._Label1_4.TabIndex = 11;
            this._Label1_4.Text = "最近收到：";
            // 
            // btnSend
            // 
            this.btnSend.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSend.Location = new System.Drawing.Point(194, 320);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(49, 23);
            this.btnSend.TabIndex = 9;
            this.btnSend.Text = "发送";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // _Label1_3
            // 
            this._Label1_3.AutoSize = true;
            this._Label1_3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._Label1_3.Location = new System.Drawing.Point(7, 198);
            this._Label1_3.Name = "_Label1_3";
            this._Label1_3.Size = new System.Drawing.Size(41, 12);
            this._Label1_3.TabIndex = 8;
            this._Label1_3.Text = "发送：";
            // 
            // _Label1_2
            // 
            this._Label1_2.AutoSize = true;
            this._Label1_2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._Label1_2.Location = new System.Drawing.Point(7, 83);
            this._Label1_2.Name = "_Label1_2";
            this._Label1_2.Size = new System.Drawing.Size(41, 12);
            this._Label1_2.TabIndex = 7;
            this._Label1_2.Text = "接收：";
            // 
            // chkInputHex
            // 
            this.chkInputHex.AutoSize = true;
            this.chkInputHex.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkInputHex.Location = new System.Drawing.Point(155, 30);
            this.chkInputHex.Name = "chkInputHex";
            this.chkInputHex.Size = new System.Drawing.Size(84, 16);
            this.chkInputHex.TabIndex = 6;
            this.chkInputHex.Text = "16进制输入";
            this.chkInputHex.UseVisualStyleBackColor = true;
            this.chkInputHex.Click += new System.EventHandler(this.chkHex_ckChanges);
            // 
            // btnStart
            // 
            this.btnStart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnStart.Location = new System.Drawing.Point(9, 10);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(63, 22);
            this.btnStart.TabIndex = 3;
            this.btnStart.Text = "启动";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(9, 322);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(179, 21);
            this.txtInput.TabIndex = 2;
            // 
            // lstIn
            // 
            this.lstIn.FormattingEnabled = true;
            this.lstIn.ItemHeight = 12;
            this.lstIn.Location = new System.Drawing.Point(6, 102);
            this.lstIn.Name = "lstIn";
            this.lstIn.Size = new System.Drawing.Size(246, 88);
            this.lstIn.TabIndex = 0;
            // 
            // TabPage2
            // 
            this.TabPage2.Controls.Add(this.btnViewLog);
            this.TabPage2.Controls.Add(this.btnClearLog);
            this.TabPage2.Controls.Add(this.lbxLog);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Size = new System.Drawing.Size(252, 351);
            this.TabPage2.TabIndex = 2;
            this.TabPage2.Text = "日志";
            this.TabPage2.UseVisualStyleBackColor = true;
            // 
            // btnViewLog
            // 
            this.btnViewLog.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnViewLog.Location = new System.Drawing.Point(3, 324);
            this.btnViewLog.Name = "btnViewLog";
            this.btnViewLog.Size = new System.Drawing.Size(92, 23);
            this.btnViewLog.TabIndex = 3;
            this.btnViewLog.Text = "查看日志文件";
            this.btnViewLog.UseVisualStyleBackColor = true;
            this.btnViewLog.Click += new System.EventHandler(this.PickFile);
            // 
            // btnClearLog
            // 
            this.btnClearLog.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClearLog.Location = new System.Drawing.Point(173, 322);
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.Size = new System.Drawing.Size(75, 23);
            this.btnClearLog.TabIndex = 2;
            this.btnClearLog.Text = "清空";
            this.btnClearLog.UseVisualStyleBackColor = true;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            // 
            // lbxLog
            // 
            this.lbxLog.FormattingEnabled = true;
            this.lbxLog.HorizontalScrollbar = true;
            this.lbxLog.ItemHeight = 12;
            this.lbxLog.Location = new System.Drawing.Point(1, 3);
            this.lbxLog.Name = "lbxLog";
            this.lbxLog.Size = new System.Drawing.Size(252, 316);
            this.lbxLog.TabIndex = 1;
            // 
            // UserControl_
            // 
            this.UserControl_.Controls.Add(this.pictureBox1);
            this.UserControl_.Controls.Add(this.label18);
            this.UserControl_.Controls.Add(this.linkLabel1);
            this.UserControl_.Controls.Add(this.Label15);
            this.UserControl_.Controls.Add(this.Label12);
            this.UserControl_.Controls.Add(this.Label14);
            this.UserControl_.Location = new System.Drawing.Point(4, 22);
            this.UserControl_.Name = "UserControl_";
            this.UserControl_.Padding = new System.Windows.Forms.Padding(3);
            this.UserControl_.Size = new System.Drawing.Size(252, 351);
            this.UserControl_.TabIndex = 3;
            this.UserControl_.Text = "关于本控件";
            this.UserControl_.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(13, 135);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(63, 44);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("宋体", 18F);
            this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label18.Location = new System.Drawing.Point(30, 42);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(183, 29);
            this.label18.TabIndex = 8;
            this.label18.Text = "TCP/IP通讯控件";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.linkLabel1.Location = new System.Drawing.Point(63, 249);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(125, 12);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.obdafen.example/ctrls/";
            this.linkLabel1.Visible = false;
            // 
            // Label15
            // 
            this.Label15.AutoSize = true;
            this.Label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label15.Location = new System.Drawing.Point(55, 221);
            this.Label15.Name = "Label15";
            this.Label15.Size = new System.Drawing.Size(149, 12);
            this.Label15.TabIndex = 6;
            this.Label15.Text = "Copyright 2005-2010, Obdafen.Net";
            // 
            // Label12
            // 
            this.Label12.AutoSize = true;
            this.Label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label12.Location = new System.Drawing.Point(105, 166);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(101, 12);
            this.Label12.TabIndex = 5;
            this.Label12.Text = "support@mail.example";
            // 
            // Label14
            // 
            this.Label14.AutoSize = true;
            this.Label14.Font = new System.Drawing.Font("宋体", 18F);
            this.Label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label14.Location = new System.Drawing.Point(82, 135);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(154, 24);
            this.Label14.TabIndex = 4;
            this.Label14.Text = "talmeVan 1.0";
            // 
            // StatusStrip1
            // 
            this.StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StsLabel});
            this.StatusStrip1.Location = new System.Drawing.Point(0, 381);
            this.StatusStrip1.Name = "StatusStrip1";
            this.StatusStrip1.Size = new System.Drawing.Size(264, 22);
            this.StatusStrip1.TabIndex = 2;
            this.StatusStrip1.Text = "123";
            // 
            // StsLabel
            // 
            this.StsLabel.ForeColor = System.Drawing.Color.Red;
            this.StsLabel.Name = "StsLabel";
            this.StsLabel.Size = new System.Drawing.Size(32, 17);
            this.StsLabel.Text = "错误";
            // 
            // Timer1
            // 
            this.Timer1.Interval = 3000;
            this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.Filter = "所有文件|*.*";
            // 
            // vmUdpClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.TabControl1);
            this.Controls.Add(this.StatusStrip1);
            this.Name = "vmUdpClient";
            this.Size = new System.Drawing.Size(264, 403);
            this.Load += new System.EventHandler(this.vmUdpClient_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintCollapseBtn);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GetMouseClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GetMouseLocation);
            this.Resize += new System.EventHandler(this.UpdateCollapseBtn);
            this.TabControl1.ResumeLayout(false);
            this.TabPage3.ResumeLayout(false);
            this.gbxSocketConfig.ResumeLayout(false);
            this.gbxSocketConfig.PerformLayout();
            this.FileLogGroup.ResumeLayout(false);
            this.FileLogGroup.PerformLayout();
            this.PackageFormatGrp.ResumeLayout(false);
            this.PackageFormatGrp.PerformLayout();
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStart)).EndInit();
            this.TabPage2.ResumeLayout(false);
            this.UserControl_.ResumeLayout(false);
            this.UserControl_.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.StatusStrip1.ResumeLayout(false);
            this.StatusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TabControl TabControl1;
        private System.Windows.Forms.TabPage TabPage3;
        private System.Windows.Forms.GroupBox gbxSocketConfig;
        private System.Windows.Forms.TextBox txtIpAddr;
        private System.Windows.Forms.TextBox txtPortNum;
        private System.Windows.Forms.Label Label10;
        private System.Windows.Forms.Label Label11;
        private System.Windows.Forms.GroupBox FileLogGroup;
        private System.Windows.Forms.CheckBox ChkShowLog;
        private System.Windows.Forms.TextBox txtLogMaxLines;
        private System.Windows.Forms.Label Label16;
        private System.Windows.Forms.TextBox txtLogPath;
        private System.Windows.Forms.Label Label17;
        private System.Windows.Forms.CheckBox chkSaveToFile;
        private System.Windows.Forms.GroupBox PackageFormatGrp;
        private System.Windows.Forms.ComboBox cbxTailer;
        private System.Windows.Forms.ComboBox cbxHead;
        private System.Windows.Forms.Label Label5;
        private System.Windows.Forms.Label Label6;
        private System.Windows.Forms.TabPage TabPage1;
        private System.Windows.Forms.CheckBox chkShowTrans;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnClearIn;
        private System.Windows.Forms.CheckBox chkTimer;
        private System.Windows.Forms.ListBox lstOut;
        private System.Windows.Forms.PictureBox picStart;
        private System.Windows.Forms.Label _Label1_4;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label _Label1_3;
        private System.Windows.Forms.Label _Label1_2;
        private System.Windows.Forms.CheckBox chkInputHex;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.ListBox lstIn;
        private System.Windows.Forms.TabPage TabPage2;
        private System.Windows.Forms.Button btnViewLog;
        private System.Windows.Forms.Button btnClearLog;
        private System.Windows.Forms.ListBox lbxLog;
        private System.Windows.Forms.TabPage UserControl_;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label Label15;
        private System.Windows.Forms.Label Label12;
        private System.Windows.Forms.Label Label14;
        private System.Windows.Forms.StatusStrip StatusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel StsLabel;
        private System.Windows.Forms.Timer Timer1;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog1;
        private System.Windows.Forms.ToolTip ToolTip1;
        private System.Windows.Forms.CheckBox chkShowPing;
        private System.Windows.Forms.TextBox TxtLocalPortNum;
        private System.Windows.Forms.Label Label7;
        private System.Windows.Forms.TextBox txtInterval;
        private System.Windows.Forms.Label Label8;
    }
}
