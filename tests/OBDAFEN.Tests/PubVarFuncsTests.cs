/*
 * Tests the shared hex helpers directly, and checks behaviour shared by the communication controls
 * through their public members and named child controls. The hex tests cover conversion of bytes
 * and text with and without spaces, null input, and parsing space-separated pairs back to text. A
 * TCP server test sends CRLF-framed lines over a loopback socket and toggles the hex check box to
 * see the received list redrawn. Other tests ping loopback and an unresolvable name, check the
 * local address list, and drive the activation and licence-information forms. Being in the xUnit
 * "UI" collection, these tests don't run in parallel with other classes of that collection.
 */
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using OBDAFEN.ActivationControls;
using OBDAFEN.PubVarFuncs;
using OBDAFEN.TcpIp;
using Xunit;

namespace OBDAFEN.Tests
{
    /// <summary>
    /// Hex text, ping and local addresses, and the licence check and dialogs.
    /// </summary>
    [Collection("UI")]
    public class PubVarFuncsTests
    {
        /// <summary>
        /// Each byte becomes two upper-case hex digits, and the bool sets whether one space
        /// separates pairs: three bytes give eight characters with spaces and six without.
        /// </summary>
        [Fact]
        public void HexFunctionsFollowTheirRules()
        {
            var bytes = new byte[] { 0x02, 0x41, 0xFF };
            Assert.Equal("02 41 FF", vmPubVarFuncs.BytesToHexString(bytes, true));
            Assert.Equal("0241FF", vmPubVarFuncs.BytesToHexString(bytes, false));
            // Null input gives an empty string rather than an exception, for both the byte form
            // and the text form.
            Assert.Equal("", vmPubVarFuncs.BytesToHexString(null, true));
            // Each character is written as its ASCII code: 'A' is 0x41 and 'B' is 0x42.
            Assert.Equal("41 42", vmPubVarFuncs.StringToHexString("AB", true));
            Assert.Equal("4142", vmPubVarFuncs.StringToHexString("AB", false));
            Assert.Equal("", vmPubVarFuncs.StringToHexString(null, true));

            // Parsing tolerates a double space between pairs and a trailing space.
            Assert.Equal("AB", vmPubVarFuncs.HexStringToString("41  42 "));
            // Lower-case digits are accepted: 4a is 0x4A, the code of 'J'.
            Assert.Equal("J", vmPubVarFuncs.HexStringToString("4a"));
            // Anything but space-separated pairs gives "", the run-together form included.
            foreach (var bad in new[] { "414243", "41 4", "41 4G", "  ", "", null })
                Assert.Equal("", vmPubVarFuncs.HexStringToString(bad));
        }

        [Fact]
        public void HexSwitchTurnsShownLinesIntoHexAndBack()
        {
            int port = Host.FreeTcpPort();
            var server = Host.TcpServer(port);
            // With a CRLF tail, the four bytes "AB\r\n" form one package, and the received list
            // shows only AB, without the tail bytes.
            server.PackageTailer = PackageTailer.CRLF;
            // Turned on so that received contents reach lsbRecv, where the test reads them.
            server.ShowTransContents = true;
            using (Host.Show(server))
            using (var sock = new TcpClient())
            {
                var recv = Host.Part<ListBox>(server, "lsbRecv");
                var hex = Host.Part<CheckBox>(server, "cbShowHex");
                Assert.True(server.Start());
                sock.Connect("127.0.0.1", port);
                var stream = sock.GetStream();
                stream.Write(Encoding.ASCII.GetBytes("AB\r\n"), 0, 4);
                Assert.True(Host.Pump(() => recv.Items.Count == 1));
                Assert.Equal(new[] { "AB" }, Host.Lines(recv));

                // Checking the box redraws lines already in the list, with no pump in between: the
                // stored AB is shown at once as 41 42.
                hex.Checked = true;
                Assert.Equal(new[] { "41 42" }, Host.Lines(recv));
                // Lines coming while the switch is on are shown as hex too.
                stream.Write(Encoding.ASCII.GetBytes("CD\r\n"), 0, 4);
                Assert.True(Host.Pump(() => recv.Items.Count == 2));
                Assert.Equal(new[] { "41 42", "43 44" }, Host.Lines(recv));

                // Unchecking converts every line back to text, including CD, which arrived while
                // hex was on.
                hex.Checked = false;
                Assert.Equal(new[] { "AB", "CD" }, Host.Lines(recv));
            }
        }

        [Fact]
        public void PingAnswersAndAddressesMustBeLocal()
        {
            // Both clients point at a name under the reserved .invalid top-level domain, which
            // never resolves, so their ping and start have to fail.
            using (var server = Host.TcpServer(Host.FreeTcpPort()))
            using (var tcpClient = Host.TcpClient("no-such-host.invalid", 1))
            using (var udpClient = Host.UdpClient("no-such-host.invalid", 1))
            {
                // A loopback ping gives a time from 0 to 1000, and a host that doesn't resolve
                // gives -1.
                Assert.InRange(server.Ping("127.0.0.1"), 0, 1000);
                Assert.Equal(-1, server.Ping("no-such-host.invalid"));

                // Clients whose host doesn't answer a ping don't start.
                Assert.Equal(-1, tcpClient.Ping());
                Assert.False(tcpClient.Start());
                Assert.False(tcpClient.IsConnected());
                Assert.Equal(-1, udpClient.Ping());
                Assert.False(udpClient.Start());
                Assert.False(udpClient.IsStarted);

                // LocalIpAddrs is a comma-separated list that includes loopback, and the address
                // in use starts as 127.0.0.1.
                Assert.Contains("127.0.0.1", server.LocalIpAddrs.Split(','));
                Assert.Equal("127.0.0.1", server.LocalUsingIpAddr);
                server.LocalUsingIpAddr = "203.0.113.9";
                Assert.Equal("127.0.0.1", server.LocalUsingIpAddr);
                Assert.Equal("本机无此Ip地址", server.ErrMsg);
            }
        }

        [Fact]
        public void ThereIsNoLicenceAndActivationIsRefused()
        {
            // days starts at a nonzero value only to pass something by ref; the assert is on the
            // return value of -1.
            int days = 7;
            Assert.Equal(-1, vmPubVarFuncs.IsLegalSoftware(ref days));

            using (var form = new ActivationForm())
            {
                // Application.DoEvents processes pending window messages after the click, before
                // the result label is read.
                form.Show();
                Host.Part<TextBox>(form, "tbCode").Text = "ABCD-EFGH-1234";
                Host.Part<Button>(form, "btnSubmit").PerformClick();
                Application.DoEvents();
                string result = Host.Part<Label>(form, "lbResult").Text;
                Assert.StartsWith("激活失败", result);
                // The label shows the fixed failure prefix followed by the text of
                // vmLicenseVerification.RefusalReason.
                Assert.Contains(vmLicenseVerification.RefusalReason, result);
            }

            // The form is built from the current licence object, and with no licence granted its
            // label shows the no-licence text.
            using (var form = new LicenseInfoForm(vmLicenseVerification.License))
            {
                form.Show();
                Application.DoEvents();
                Assert.True(form.Visible);
                Assert.Equal("无授权。", Host.Part<Label>(form, "lbLicense").Text);
            }
        }
    }
}
