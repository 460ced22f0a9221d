using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OBDAFEN.TcpIp;
using Xunit;

namespace OBDAFEN.Tests
{
    /// <summary>
    /// Every test class joins this collection, so the tests run one at a time.
    /// </summary>
    [CollectionDefinition("UI", DisableParallelization = true)]
    public class UiCollection : ICollectionFixture<TempRoot>
    {
    }

    /// <summary>
    /// Removes the temp folders of the run (log folders, XML files) when the tests are done.
    /// </summary>
    public class TempRoot : IDisposable
    {
        public void Dispose()
        {
            try
            {
                if (Directory.Exists(Host.Root))
                    Directory.Delete(Host.Root, true);
            }
            catch (IOException)
            {
                // A log file still being written; the folder is in the temp folder anyway.
            }
        }
    }

    /// <summary>
    /// Hosting, pumping, ports, temp folders and the one reflection helper used by the tests.
    /// </summary>
    internal static class Host
    {
        /// <summary>
        /// Shows the controls on a new form, as a host program does; dispose the form to free them.
        /// </summary>
        public static Form Show(params Control[] controls)
        {
            var form = new Form
            {
                StartPosition = FormStartPosition.Manual,
                Location = new System.Drawing.Point(0, 0),
                Size = new System.Drawing.Size(1100, 900),
                ShowInTaskbar = false
            };
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            panel.Controls.AddRange(controls);
            form.Controls.Add(panel);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Pumps the message loop until the condition holds or ms have passed; false on timeout.
        /// </summary>
        public static bool Pump(Func<bool> until, int ms = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (true)
            {
                Application.DoEvents();
                if (until())
                    return true;
                if (watch.ElapsedMilliseconds > ms)
                    return false;
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Pumps for ms, for checks that something does NOT happen.
        /// </summary>
        public static void Idle(int ms)
        {
            Pump(() => false, ms);
        }

        /// <summary>
        /// The next package from get, or "" when none comes within 2 s.
        /// </summary>
        public static string Next(Func<string> get)
        {
            string s = "";
            Pump(() => (s = get()) != "", 2000);
            return s;
        }

        public static int FreeTcpPort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static int FreeUdpPort()
        {
            using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)u.Client.LocalEndPoint).Port;
        }

        public static readonly string Root = Path.Combine(Path.GetTempPath(), "obdafen-tests-" + Process.GetCurrentProcess().Id);

        /// <summary>
        /// A fresh, empty folder under Root.
        /// </summary>
        public static string NewTempDir()
        {
            string dir = Path.Combine(Root, Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A unique control Name, so settings and log files of different tests never meet.
        /// </summary>
        public static string UniqueName(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// A private child control of a control (its log list, its hex check box...), by field name.
        /// </summary>
        public static T Part<T>(Control control, string field) where T : Control
        {
            var f = control.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.NotNull(f);
            return (T)f.GetValue(control);
        }

        /// <summary>
        /// The items of a list box as text.
        /// </summary>
        public static string[] Lines(ListBox box)
        {
            return box.Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        /// <summary>
        /// Deletes the settings files SaveSettings wrote for a control of this Name: next to
        /// Application.StartupPath, or in its parent where a hidden-string placeholder stands for
        /// the path separator.
        /// </summary>
        public static void DeleteSettingsFiles(string name)
        {
            string dir = Application.StartupPath;
            foreach (var d in new[] { dir, Path.GetDirectoryName(dir) })
                foreach (var f in Directory.GetFiles(d, "*" + name + "*"))
                    File.Delete(f);
        }

        public static vmTcpServer TcpServer(int port)
        {
            var s = new vmTcpServer { Name = UniqueName("tcpServer"), LogFilePath = NewTempDir() };
            s.LocalUsingIpAddr = "127.0.0.1";
            s.PortNum = port;
            return s;
        }

        public static vmTcpClient TcpClient(string ip, int port)
        {
            return new vmTcpClient { Name = UniqueName("tcpClient"), LogFilePath = NewTempDir(), IpAddr = ip, PortNum = port };
        }

        public static vmUdpServer UdpServer(int port)
        {
            var s = new vmUdpServer { Name = UniqueName("udpServer"), LogFilePath = NewTempDir() };
            s.LocalUsingIpAddr = "127.0.0.1";
            s.PortNum = port;
            return s;
        }

        public static vmUdpClient UdpClient(string ip, int port)
        {
            return new vmUdpClient { Name = UniqueName("udpClient"), LogFilePath = NewTempDir(), IpAddr = ip, RemotePortNum = port };
        }
    }
}
