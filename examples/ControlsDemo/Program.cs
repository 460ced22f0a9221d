using System;
using System.Windows.Forms;
using OBDAFEN.TcpIp;

namespace ControlsDemo
{
    /// <summary>
    /// Opens one form with the four controls. The clients talk to the servers on this machine;
    /// their tabs do the rest.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            var tcpServer = new vmTcpServer { LocalUsingIpAddr = "127.0.0.1" };
            var tcpClient = new vmTcpClient { IpAddr = "127.0.0.1", PortNum = tcpServer.PortNum };
            var udpServer = new vmUdpServer { LocalUsingIpAddr = "127.0.0.1" };
            var udpClient = new vmUdpClient { IpAddr = "127.0.0.1", RemotePortNum = udpServer.PortNum };
            var form = new Form { Text = "OBDAFEN controls", AutoSize = true };
            var panel = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill };
            panel.Controls.AddRange(new Control[] { tcpServer, tcpClient, udpServer, udpClient });
            form.Controls.Add(panel);
            Application.Run(form);
        }
    }
}
