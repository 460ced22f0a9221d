/*
 * Drives the UDP server and client controls with loopback datagrams. The tests cover framed
 * exchange, refusal of malformed end points, sends refused before start, forgetting silent peers,
 * the default remote port, and the idle-time text box. They also cover sends to peers never heard
 * from, a failed bind, header bytes loaded from edited XML, and the sent list. The server keys
 * peers by end-point text learned from incoming datagrams, and Set also accepts an exact end point
 * that hasn't sent anything yet. Raw UdpClient and Socket peers give known end points and let a
 * test receive exactly the bytes the server sent.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using OBDAFEN.TcpIp;
using Xunit;

namespace OBDAFEN.Tests
{
    [Collection("UI")]
    public class UdpTests
    {
        [Fact]
        public void ClientAndServerExchangeFramedMessages()
        {
            int port = Host.FreeUdpPort();
            var server = Host.UdpServer(port);
            var client = Host.UdpClient("127.0.0.1", port);
            // Only the tail is set, the same on both ends, so both split datagrams into packages
            // the same way.
            server.PackageTailer = client.PackageTailer = PackageTailer.CRLF;
            using (Host.Show(server, client))
            {
                Assert.True(server.Start());
                Assert.True(client.Start());

                client.Set("hello");
                // The server learns the client's end point from its first datagram, and until then
                // its list is empty.
                Assert.True(Host.Pump(() => server.ConnectedEndPoints.Count == 1));
                string ep = server.ConnectedEndPoints[0];
                string got = "";
                // Get is polled because the package can be handed over a little after the end
                // point shows up.
                Assert.True(Host.Pump(() => (got = server.Get(ep)) != ""));
                Assert.Equal("hello", got);

                Assert.True(server.Set(ep, "world"));
                Assert.True(Host.Pump(() => (got = client.Get()) != ""));
                Assert.Equal("world", got);

                // Nothing more waiting: the byte form answers false and an empty array.
                byte[] bytes;
                // When nothing is waiting, the out form returns false and sets bytes to an empty
                // array, not null.
                Assert.False(server.Get(ep, out bytes));
                Assert.Empty(bytes);
            }
        }

        [Fact]
        public void ServerRefusesMalformedEndPoints()
        {
            var server = Host.UdpServer(Host.FreeUdpPort());
            using (Host.Show(server))
            {
                // Each of these is refused: empty text, text without a port, a non-numeric port,
                // and text with many colons; ErrMsg ends with the exact text given.
                foreach (var ep in new[] { "", "nonsense", "1.2.3:x", "::1:80" })
                {
                    Assert.False(server.Set(ep, "x"));
                    Assert.EndsWith(ep, server.ErrMsg);
                }
            }
        }

        [Fact]
        public void ClientDropsSetBeforeStart()
        {
            int port = Host.FreeUdpPort();
            var server = Host.UdpServer(port);
            var client = Host.UdpClient("127.0.0.1", port);
            using (Host.Show(server, client))
            {
                client.EnableLog = true;
                client.Set("early");
                var log = Host.Part<ListBox>(client, "lbxLog");
                Assert.True(Host.Pump(() => log.Items.Count == 1));
                // The log line is written at the time of the Set call, before any Start.
                Assert.Contains("请先启动服务端通讯端口", log.Items[0].ToString());

                // Start empties the queue as well; the log line above shows Set itself refused.
                Assert.True(server.Start());
                Assert.True(client.Start());
                Host.Idle(300);
                // No datagram reached the server, so the early message was dropped rather than
                // kept and sent on Start.
                Assert.Empty(server.ConnectedEndPoints);
            }
        }

        [Fact]
        public void ServerForgetsEndPointsSilentPastIdleTime()
        {
            int port = Host.FreeUdpPort();
            var server = Host.UdpServer(port);
            // a sends at about 0 s and b at about 2.2 s, so a's age counts as 2 whole seconds,
            // over the limit of 1, and the sweep on b's arrival removes a.
            server.IdleTime = 1;
            using (Host.Show(server))
            using (var a = new UdpClient("127.0.0.1", port))
            using (var b = new UdpClient("127.0.0.1", port))
            {
                Assert.True(server.Start());
                a.Send(new byte[] { 0x41 }, 1);
                Assert.True(Host.Pump(() => server.ConnectedEndPoints.Count == 1));
                // The sweep runs when a datagram comes; a's age must pass IdleTime in whole seconds.
                Host.Idle(2200);
                b.Send(new byte[] { 0x42 }, 1);
                string bEp = b.Client.LocalEndPoint.ToString();
                Assert.True(Host.Pump(() => server.ConnectedEndPoints.Contains(bEp)));
                // The exact match shows that a is gone and b is the only entry.
                Assert.Equal(new[] { bEp }, server.ConnectedEndPoints);
            }
        }

        [Fact]
        public void ClientStartsWithDefaultRemotePort()
        {
            // RemotePortNum left at its default, as a host that only sets the address does.
            var client = new vmUdpClient { Name = Host.UniqueName("udpClient"), LogFilePath = Host.NewTempDir(), IpAddr = "127.0.0.1" };
            using (Host.Show(client))
            {
                // Start has to succeed with only IpAddr set on this client.
                Assert.True(client.Start());
                Assert.True(client.IsStarted);
            }
        }

        [Fact]
        public void ServerIdleTimeBoxHoldsIdleTime()
        {
            int port = Host.FreeUdpPort();
            var server = Host.UdpServer(port);
            server.IdleTime = 5;
            using (Host.Show(server))
            using (var peer = new UdpClient("127.0.0.1", port))
            {
                var box = Host.Part<TextBox>(server, "txtIdleTime");
                Assert.Equal("5", box.Text);
                // The box writes back to IdleTime, and a negative value such as -1 is taken as
                // typed.
                box.Text = "-1";
                Assert.Equal(-1, server.IdleTime);
                // The framers keep their own timeout, so a datagram still becomes a package.
                Assert.True(server.Start());
                peer.Send(new byte[] { 0x41 }, 1);
                // Get with a bare address and no port finds the package that came from the peer.
                Assert.Equal("A", Host.Next(() => server.Get("127.0.0.1")));
            }
        }

        [Fact]
        public void ServerSendsToExactEndPointsNotHeardFrom()
        {
            var server = Host.UdpServer(Host.FreeUdpPort());
            using (Host.Show(server))
            using (var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                Assert.True(server.Start());
                // The peer has sent nothing, and its end point's text holds that of a shorter port.
                string ep = peer.Client.LocalEndPoint.ToString();
                Assert.True(server.Set(ep, new byte[] { 0x41 }));
                // Dropping the last digit gives another valid end point (port 50123 becomes 5012,
                // for example), and Set to it succeeds, but the peer receives only the first and
                // third messages, so B is not sent to the peer.
                Assert.True(server.Set(ep.Substring(0, ep.Length - 1), "B"));
                Assert.True(server.Set(ep, "C"));
                peer.Client.ReceiveTimeout = 2000;
                IPEndPoint from = null;
                // One byte each: with no head or tail set, nothing is added to 0x41 or to C, whose
                // code is 0x43.
                Assert.Equal(new byte[] { 0x41 }, peer.Receive(ref from));
                Assert.Equal(new byte[] { 0x43 }, peer.Receive(ref from));
            }
        }

        [Fact]
        public void ServerStartOnBusyPortLeavesNoSendThread()
        {
            int port = Host.FreeUdpPort();
            var server = Host.UdpServer(port);
            using (Host.Show(server))
            using (var busy = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp) { ExclusiveAddressUse = true })
            {
                // Mono's UdpClient shares its port; an exclusive socket makes the bind fail.
                busy.Bind(new IPEndPoint(IPAddress.Loopback, port));
                Assert.False(server.Start());
                // Queued data waits; no send thread is left to meet the missing socket.
                Assert.True(server.Set("127.0.0.1:" + port, "x"));
                Host.Idle(200);
                Assert.Equal("", server.ErrMsg);
            }
        }

        [Fact]
        public void ServerXmlLoadKeepsOnlyTheTailBytesRead()
        {
            string xml = Path.Combine(Host.NewTempDir(), "cfg.xml");
            var saved = Host.UdpServer(Host.FreeUdpPort());
            var loaded = Host.UdpServer(1);
            saved.PackageHeader = PackageHeader.STX;
            saved.PackageTailer = PackageTailer.ETX;
            using (Host.Show(saved, loaded))
            using (var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                saved.SaveSysCfgToXML(xml);
                // A two-byte header (CR LF), then the one-byte tail (ETX).
                File.WriteAllText(xml, File.ReadAllText(xml).Replace(">02<", ">0D0A<"));
                loaded.LoadSysCfgFromXML(xml);
                Host.Idle(100);
                Assert.True(loaded.Start());
                Assert.True(loaded.Set(peer.Client.LocalEndPoint.ToString(), "A"));
                peer.Client.ReceiveTimeout = 2000;
                IPEndPoint from = null;
                // Trace: header bytes 13 and 10, then 'A' as 0x41, then the ETX tail 3, so the
                // loaded control sends with the edited header and the tail it read.
                Assert.Equal(new byte[] { 13, 10, 0x41, 3 }, peer.Receive(ref from));
            }
        }

        [Fact]
        public void ServerShowsEachSentMessage()
        {
            var server = Host.UdpServer(Host.FreeUdpPort());
            // Turned on so that sent messages are listed in lstSend, where the test reads them.
            server.ShowTransContents = true;
            using (Host.Show(server))
            using (var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                Assert.True(server.Start());
                // The peer sends nothing, and the server sends to its exact end-point text.
                string ep = peer.Client.LocalEndPoint.ToString();
                // Queued together, each message is shown as itself in the sent list.
                server.Set(ep, "a");
                server.Set(ep, "b");
                server.Set(ep, "c");
                var sent = Host.Part<ListBox>(server, "lstSend");
                Assert.True(Host.Pump(() => sent.Items.Count == 3));
                Assert.Equal(new[] { "a", "b", "c" }, Host.Lines(sent));
            }
        }
    }
}
