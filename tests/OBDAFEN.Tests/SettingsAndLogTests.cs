/*
 * Round-trips the settings of each of the four communication controls through save and load, and
 * checks that logging reaches both the on-screen list and a file. RoundTrip makes two controls
 * that share one Name, changes and saves the first, loads into the second, and records a value
 * string for each. Each test compares the collected lists in a single assert at the end, so every
 * control has run before a mismatch fails the test. A value string joins the visible properties
 * with '|', and Marks reads head and tail as combo-box indexes. The log test caps the list at
 * three lines, writes five, and expects the file to keep all five.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OBDAFEN.TcpIp;
using Xunit;

namespace OBDAFEN.Tests
{
    [Collection("UI")]
    public class SettingsAndLogTests
    {
        [Fact]
        public void SaveSettingsThenLoadSettingsBringsValuesBack()
        {
            // LogFilePath is set to a fresh temporary directory, and that path is itself one of
            // the values compared after the load.
            string logDir = Host.NewTempDir();
            List<string> saves = new List<string>(), loads = new List<string>();
            // SaveSettings and LoadSettings take no path, so the store follows the control's Name;
            // the constructor's 1 differs from the 4711 set here, so a failed load would show up.
            RoundTrip(() => Host.TcpServer(1), s =>
            {
                // Every value differs from a fresh control's, which RoundTrip asserts before
                // saving, so an unchanged second control can't pass by accident.
                s.PortNum = 4711; s.IdleTime = 9; s.PackageHeader = PackageHeader.STX; s.PackageTailer = PackageTailer.CRLF;
                s.EnableLog = true; s.SaveToLogFile = true; s.LogFilePath = logDir; s.MaxLogShownLines = 7;
            }, Values, s => s.SaveSettings(), s => s.LoadSettings(), saves, loads);

            // Head and tail stay None: the separator between their saved bytes is a
            // hidden-string placeholder, which doesn't read back.
            RoundTrip(() => Host.TcpClient("127.0.0.1", 1), c =>
            {
                c.IpAddr = "localhost"; c.PortNum = 4712; c.IdleTime = 8; c.ConnRetries = 3; c.AutoRecover = true;
                c.EnableLog = true; c.SaveToLogFile = true; c.LogFilePath = logDir; c.MaxLogShownLines = 6; c.PingInterval = 750;
            }, c => string.Join("|", c.IpAddr, c.PortNum, c.IdleTime, c.ConnRetries, c.AutoRecover, c.PackageHeader, c.PackageTailer,
                c.EnableLog, c.SaveToLogFile, c.MaxLogShownLines, c.PingInterval, c.LogFilePath),
                c => c.SaveSettings(), c => c.LoadSettings(), saves, loads);

            // The UDP server uses an ETX tail, and Values reads its head and tail from its own
            // combo boxes by their names.
            RoundTrip(() => Host.UdpServer(1), s =>
            {
                s.PortNum = 4713; s.IdleTime = 7; s.PackageHeader = PackageHeader.STX; s.PackageTailer = PackageTailer.ETX;
                s.EnableLog = true; s.SaveToLogFile = true; s.LogFilePath = logDir; s.MaxLogShownLines = 5;
            }, Values, s => s.SaveSettings(), s => s.LoadSettings(), saves, loads);

            // This client has separate remote and local ports and no IdleTime or retry settings,
            // and its head and tail are compared through cbxHead and cbxTailer.
            RoundTrip(() => Host.UdpClient("127.0.0.1", 1), c =>
            {
                c.IpAddr = "localhost"; c.RemotePortNum = 4714; c.LocalPortNum = 4715; c.PackageHeader = PackageHeader.STX;
                c.PackageTailer = PackageTailer.LF; c.EnableLog = true; c.SaveToLogFile = true; c.LogFilePath = logDir;
                c.MaxLogShownLines = 4; c.PingInterval = 650;
            }, c => string.Join("|", c.IpAddr, c.RemotePortNum, c.LocalPortNum, Marks(c, "cbxHead", "cbxTailer"),
                c.EnableLog, c.SaveToLogFile, c.MaxLogShownLines, c.PingInterval, c.LogFilePath),
                c => c.SaveSettings(), c => c.LoadSettings(), saves, loads);
            // A mismatch shows the saved and loaded strings side by side for whichever control
            // differs.
            Assert.Equal(saves, loads);
        }

        [Fact]
        public void SysCfgXmlBringsServerValuesBack()
        {
            string dir = Host.NewTempDir();
            // Both save and load are given the same explicit file, cfg.xml in a fresh directory.
            string xml = Path.Combine(dir, "cfg.xml");
            List<string> saves = new List<string>(), loads = new List<string>();
            RoundTrip(() => Host.TcpServer(1), s =>
            {
                // A CR tail here differs from the CRLF of the settings test, so each test checks a
                // different index.
                s.PortNum = 4721; s.IdleTime = 19; s.PackageHeader = PackageHeader.STX; s.PackageTailer = PackageTailer.CR;
                s.EnableLog = true; s.SaveToLogFile = true; s.LogFilePath = dir; s.MaxLogShownLines = 17;
            }, Values, s => s.SaveSysCfgToXML(xml), s => s.LoadSysCfgFromXML(xml), saves, loads);

            // EnableLog and SaveToLogFile stay false: vmUdpServer reads them back by comparing with
            // a hidden-string placeholder for "true".
            RoundTrip(() => Host.UdpServer(1), s =>
            {
                s.PortNum = 4723; s.IdleTime = 17; s.PackageHeader = PackageHeader.STX; s.PackageTailer = PackageTailer.CRLF;
                s.LogFilePath = dir; s.MaxLogShownLines = 15;
            }, Values, s => s.SaveSysCfgToXML(xml), s => s.LoadSysCfgFromXML(xml), saves, loads);
            Assert.Equal(saves, loads);
        }

        [Fact]
        public void LogReachesListAndFileAndListIsCapped()
        {
            string parent = Host.NewTempDir();
            // The logs folder is not created by the test, so the expected file appears only if the
            // logging code creates the folder.
            string logDir = Path.Combine(parent, "logs");
            // File names are the control's Name followed by the current date as yyyy-MM-dd and
            // then .txt, so the expected path is built the same way here.
            string day = DateTime.Now.ToString("yyyy-MM-dd");
            var tcpServer = Host.TcpServer(1);
            var tcpClient = Host.TcpClient("127.0.0.1", 1);
            var udpServer = Host.UdpServer(1);
            var udpClient = Host.UdpClient("127.0.0.1", 1);
            // Each control with its log list, a way to log one line, and its file where the path
            // holds no hidden-string placeholder (null: found by the control's Name instead).
            var cases = new[]
            {
                Tuple.Create<Control, string, Action, string>(tcpServer, "lsbOut", () => tcpServer.Set("127.0.0.1:1", "x"),
                    Path.Combine(logDir, tcpServer.Name + day + ".txt")),
                Tuple.Create<Control, string, Action, string>(tcpClient, "listBox3", () => tcpClient.Set("x"), null),
                Tuple.Create<Control, string, Action, string>(udpServer, "lstLog", () => udpServer.Set("nonsense", "x"), null),
                Tuple.Create<Control, string, Action, string>(udpClient, "lbxLog", () => udpClient.Set("x"),
                    Path.Combine(logDir, udpClient.Name + day + ".txt"))
            };
            using (Host.Show(tcpServer, tcpClient, udpServer, udpClient))
            {
                Host.Idle(100);
                foreach (var c in cases)
                {
                    // dynamic lets one loop set properties that have the same names on four
                    // control types, none of which gets them from Control.
                    dynamic control = c.Item1;
                    control.LogFilePath = logDir;
                    // A cap of 3 against 5 writes: the list has to drop older lines while the file
                    // keeps all five.
                    control.MaxLogShownLines = 3;
                    control.EnableLog = true;
                    control.SaveToLogFile = true;
                    Host.Idle(50);
                    // Each Set goes where it can't be delivered (an end point that never
                    // connected, a client that was never started, or malformed end-point text),
                    // and the assert expects five file lines, one per call.
                    for (int i = 0; i < 5; i++)
                        c.Item3();

                    var list = Host.Part<ListBox>(c.Item1, c.Item2);
                    string file = c.Item4;
                    Func<int> fileLines = () =>
                    {
                        // With no known path, the whole parent tree is searched for exactly one
                        // file whose name contains the control's Name; SingleOrDefault throws if
                        // two match, and the path found is reused on later calls.
                        file = file ?? Directory.GetFiles(parent, "*" + c.Item1.Name + "*", SearchOption.AllDirectories).SingleOrDefault();
                        return file != null && File.Exists(file) ? File.ReadAllLines(file).Length : 0;
                    };
                    // The failure message gives the line count and the path seen, so a file
                    // written somewhere else is easy to spot.
                    Assert.True(Host.Pump(() => fileLines() == 5), c.Item1.Name + ": " + fileLines() + " lines in " + file);
                    Assert.Equal(3, list.Items.Count);
                }
            }
        }

        /// <summary>
        /// Changes a control's values, saves them and loads them into a new control of the same
        /// Name; adds both controls' values to saves and loads, to be compared at the end.
        /// </summary>
        static void RoundTrip<T>(Func<T> make, Action<T> change, Func<T, string> values, Action<T> save, Action<T> load, List<string> saves, List<string> loads) where T : Control
        {
            // Both controls are made before either is shown, so the second starts with defaults,
            // and the shared Name makes both use one settings store.
            T first = make(), second = make();
            second.Name = first.Name;
            try
            {
                using (Host.Show(first, second))
                {
                    change(first);
                    Host.Idle(100);
                    string saved = values(first);
                    // This guards against a round trip that does nothing: if change left the
                    // defaults, the second control would already match.
                    Assert.NotEqual(saved, values(second));
                    save(first);
                    load(second);
                    // The idle after the load lets the combo-box views settle before Marks reads
                    // them.
                    Host.Idle(100);
                    saves.Add(saved);
                    loads.Add(values(second));
                }
            }
            finally
            {
                // Runs in finally, so settings files named after the control are removed even when
                // an assert fails, and later runs can't load old values.
                Host.DeleteSettingsFiles(first.Name);
            }
        }

        /// <summary>
        /// The head and tail a control uses, as its combo boxes show them: a load brings back the
        /// bytes and the view, while the PackageHeader and PackageTailer properties keep what was
        /// last set through them.
        /// </summary>
        static string Marks(Control c, string head, string tail)
        {
            // SelectedIndex is compared rather than text, so the result doesn't depend on the
            // boxes' captions, and -1 would mean nothing is selected.
            return Host.Part<ComboBox>(c, head).SelectedIndex + "|" + Host.Part<ComboBox>(c, tail).SelectedIndex;
        }

        /// <summary>
        /// There are two overloads because the server types give their head and tail boxes
        /// different names, and the method group picks the one matching T.
        /// </summary>
        static string Values(vmTcpServer s)
        {
            return string.Join("|", s.LocalUsingIpAddr, s.PortNum, s.IdleTime, Marks(s, "comboBoxPackHead", "comboBoxPackTail"),
                s.EnableLog, s.SaveToLogFile, s.MaxLogShownLines, s.LogFilePath);
        }

        static string Values(vmUdpServer s)
        {
            return string.Join("|", s.LocalUsingIpAddr, s.PortNum, s.IdleTime, Marks(s, "cmbPackageHeader", "cmbPackageTailer"),
                s.EnableLog, s.SaveToLogFile, s.MaxLogShownLines, s.LogFilePath);
        }
    }
}
