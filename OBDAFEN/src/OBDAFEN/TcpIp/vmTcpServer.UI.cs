/*
 * Builds the control: lays out the designer controls, shows the assembly version in lbCompany,
 * loads the local addresses with the first as default, and starts a negative licenseCountdown when
 * the license check returns -1.
 */
using System;

namespace OBDAFEN.TcpIp
{
    /// <summary>
    /// 从Tcp接收数据
    /// </summary>
    public partial class vmTcpServer
    {
        #region 构造函数

        public vmTcpServer()
        {
            //初始化窗体
            InitializeComponent();

            //版本
            System.Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            lbCompany.Text = "build: v" + ver.Major + "." + ver.Minor + "." + ver.Build + "." + ver.Revision;

            //本机IP列表
            localIps = OBDAFEN.PubVarFuncs.vmPubVarFuncs.GetLocalIP();

            if ( localIps.Length > 0 )
                localNetworkAddress = localIps[0];

            licenseCountdown = 0;
            int flg = 0;

            // Only -1 changes the state; any other result leaves licenseCountdown at 0.
            int retVal = OBDAFEN.PubVarFuncs.vmPubVarFuncs.IsLegalSoftware( ref flg );
            switch ( retVal )
            {
                case -1://未授权
                    licenseCountdown = -1800000;
                    return;
            }

            licenseCountdown = 0;
        }

        #endregion 构造函数        
    }
}
