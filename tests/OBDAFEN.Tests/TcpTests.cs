/*
 * Drives the TCP server and client controls over loopback sockets. The tests cover framed exchange
 * both ways, line-state callbacks, refusal of unknown or idle end points, port ownership between
 * servers, the sent list and reconnection, the local-address combo, and recovery after the peer
 * drops. Each test takes its own free ports and shows its controls through Host.Show inside using.
 * Cross-thread effects are awaited with Host.Pump conditions, and fixed Host.Idle pauses are used
 * where there is nothing to poll. Raw Socket, TcpClient and TcpListener peers give known end
 * points or let a test close a link on purpose. One test reads the private m_SendThread field by
 * reflection.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using OBDAFEN.TcpIp;
using Xunit;

namespace OBDAFEN.Tests
{
    [Collection("UI")]
    public class TcpTests
    {
        [Fact]
        public void ClientAndServerExchangeFramedMessages()
        {
            int port = Host.FreeTcpPort();
            var server = Host.TcpServer(port);
            var client = Host.TcpClient("127.0.0.1", port);
            // Both ends must agree on head and tail; STX plus CRLF frames each message, so "hello"
            // arrives whole and is handed over without the framing bytes.
            server.PackageHeader = client.PackageHeader = PackageHeader.STX;
            server.PackageTailer = client.PackageTailer = PackageTailer.CRLF;
            var coming = new List<string>();
            // The event may fire on another thread, so the list is locked both here and where the
            // test reads it.
            server.OnDataComing += (s, e) => { lock (coming) coming.Add(e.EndPoint); };
            using (Host.Show(server, client))
            {
                Assert.True(server.Start());
                Assert.True(client.Start());
                Assert.True(Host.Pump(() => server.ConnectedEndPoints.Count == 1));
                // The server names each connection by its end-point text, which is the key for
                // both Get and Set.
                string ep = server.ConnectedEndPoints[0];

                client.Set("hello");
                Assert.True(Host.Pump(() => { lock (coming) return coming.Count == 1; }));
                Assert.Equal(ep, coming[0]);
                // Get hands over the waiting package and removes it, so a second call on the same
                // end point returns an empty string.
                Assert.Equal("hello", server.Get(ep));
                Assert.Equal("", server.Get(ep));

                Assert.True(server.Set(ep, "world"));
                string got = "";
                // The client's Get is polled until it returns something, and the assignment inside
                // the lambda keeps that value for the next assert.
                Assert.True(Host.Pump(() => (got = client.Get()) != ""));
                Assert.Equal("world", got);
            }
        }

        [Fact]
        public void ClientReportsLineStateOnStartAndStop()
        {
            int port = Host.FreeTcpPort();
            var server = Host.TcpServer(port);
            var client = Host.TcpClient("127.0.0.1", port);
            var states = new List<bool>();
            // onLineStateChanged is assigned, not subscribed with +=, so it replaces any handler
            // already there.
            client.onLineStateChanged = (c, e) => { lock (states) states.Add(e.Connected); };
            using (Host.Show(server, client))
            {
                Assert.True(server.Start());
                Assert.True(client.Start());
                // The change is reported before Start returns: the list is read at once, with no
                // pump.
                Assert.Equal(new[] { true }, states);
                client.Stop();
                Assert.Equal(new[] { true, false }, states);
                Assert.False(client.IsConnected());
            }
        }

        [Fact]
        public void ServerRefusesUnknownEndPointsAndDropsIdleClients()
        {
            int port = Host.FreeTcpPort();
            var server = Host.TcpServer(port);
            server.IdleTime = 1;
            using (Host.Show(server))
            using (var sock = new TcpClient())
            {
                Assert.True(server.Start());
                // Never connected, by full end point and by fragment (a port).
                Assert.False(server.Set("127.0.0.1:1", "x"));
                Assert.Contains("127.0.0.1:1", server.ErrMsg);
                Assert.False(server.Set("1", "x"));
                Assert.StartsWith("没有此连接点", server.ErrMsg);

                // A client silent past IdleTime (1 s) is dropped, and Set to it is refused.
                sock.Connect("127.0.0.1", port);
                // The raw client's local end point is what the server sees as the remote end, so
                // its text is the key.
                string ep = sock.Client.LocalEndPoint.ToString();
                Assert.True(Host.Pump(() => server.ConnectedEndPoints.Contains(ep)));
                // The wait limit here is longer than the idle time, which leaves room for the drop
                // to happen.
                Assert.True(Host.Pump(() => server.ConnectedEndPoints.Count == 0, 3000));
                Assert.False(server.Set(ep, "x"));
                Assert.Contains(ep, server.ErrMsg);
            }
        }

        [Fact]
        public void ClientDropsSetBeforeStart()
        {
            int port = Host.FreeTcpPort();
            var server = Host.TcpServer(port);
            var client = Host.TcpClient("127.0.0.1", port);
            using (Host.Show(server, client))
            {
                client.EnableLog = true;
                var log = Host.Part<ListBox>(client, "listBox3");
                Host.Idle(100);
                // The count is taken after the idle, so lines logged while starting up don't
                // affect the check below.
                int lines = log.Items.Count;
                // Its log line is a hidden-string placeholder, so only its coming is checked.
                client.Set("early");
                Assert.True(Host.Pump(() => log.Items.Count == lines + 1));

                // Start empties the queue as well; the log line above shows Set itself refused.
                Assert.True(server.Start());
                Assert.True(client.Start());
                Assert.True(Host.Pump(() => server.ConnectedEndPoints.Count == 1));
                Host.Idle(300);
                // An empty Get shows that "early" was neither kept nor delivered once the link
                // came up.
                Assert.Equal("", server.Get(server.ConnectedEndPoints[0]));
            }
        }

        [Fact]
        public void ServersStartAndStopOnlyTheirOwnPorts()
        {
            int port1 = Host.FreeTcpPort(), port2 = Host.FreeTcpPort();
            var first = Host.TcpServer(port1);
            var second = Host.TcpServer(port2);
            // taken asks for the same port as second, which is already listening when taken
            // starts.
            var taken = Host.TcpServer(port2);
            using (Host.Show(first, second, taken))
            {
                Assert.True(first.Start());
                Assert.True(second.Start());
                // The port is in use, so nothing of this one listens.
                Assert.False(taken.Start());
                Assert.False(taken.IsStarted());

                // Stopping first closes only port1: a connect there is refused with
                // SocketException, while port2 still accepts.
                first.Stop();
                using (var sock = new TcpClient())
                    Assert.Throws<SocketException>(() => sock.Connect("127.0.0.1", port1));
                using (var sock = new TcpClient())
                    sock.Connect("127.0.0.1", port2);
            }
        }

        [Fact]
        public void ServerShowsEachSentMessageAndReachesAReconnectedClient()
        {
            int port = Host.FreeTcpPort();
            var server = Host.TcpServer(port);
            server.ShowTransContents = true;
            using (Host.Show(server))
            {
                Assert.True(server.Start());
                // Binding the raw socket to a chosen loopback port fixes the end-point text, so
                // the reconnect below reuses the same key.
                var local = new IPEndPoint(IPAddress.Loopback, Host.FreeTcpPort());
                string ep = local.ToString();
                using (var old = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    old.Bind(local);
                    old.Connect("127.0.0.1", port);
                    Assert.True(Host.Pump(() => server.ConnectedEndPoints.Contains(ep)));

                    // Queued together, each message is shown as itself in the sent list.
                    server.Set(ep, "a");
                    server.Set(ep, "b");
                    server.Set(ep, "c");
                    var sent = Host.Part<ListBox>(server, "lsbSent");
                    Assert.True(Host.Pump(() => sent.Items.Count == 3));
                    Assert.Equal(new[] { "a", "b", "c" }, Host.Lines(sent));
                    // Linger on with a zero timeout makes the close at the end of using reset the
                    // connection, so the port can be bound again at once rather than staying in
                    // TIME_WAIT.
                    old.LingerState = new LingerOption(true, 0);
                }

                // The same end point connects again: messages go to the new connection.
                using (var again = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    again.Bind(local);
                    again.Connect("127.0.0.1", port);
                    // The pause lets the server accept the new connection under the old key before
                    // Set.
                    Host.Idle(300);
                    Assert.True(server.Set(ep, "x"));
                    again.ReceiveTimeout = 2000;
                    var buffer = new byte[16];
                    // With head and tail left unset, exactly the one byte of x arrives and no
                    // framing bytes come with it.
                    Assert.Equal("x", Encoding.ASCII.GetString(buffer, 0, again.Receive(buffer)));
                }
            }
        }

        [Fact]
        public void ServerListShowsTheLocalAddressInUse()
        {
            var server = Host.TcpServer(Host.FreeTcpPort());
            using (Host.Show(server))
            {
                var list = Host.Part<ComboBox>(server, "cbLocalIp");
                // The combo's selection follows LocalUsingIpAddr, loopback at first and then an
                // address taken from LocalIpAddrs.
                Assert.Equal("127.0.0.1", list.SelectedItem);
                string other = server.LocalIpAddrs.Split(',')[0];
                server.LocalUsingIpAddr = other;
                Assert.Equal(other, list.SelectedItem);
            }
        }

        [Fact]
        public void AutoRecoverEndsTheDroppedLinksSendThread()
        {
            int port = Host.FreeTcpPort();
            // A plain TcpListener is the peer, so the test can close the accepted socket itself.
            var listener = new TcpListener(IPAddress.Loopback, port);
            var client = Host.TcpClient("127.0.0.1", port);
            client.AutoRecover = true;
            // The private field is read so that the old thread object can be compared against its
            // replacement and checked with IsAlive.
            var sender = typeof(vmTcpClient).GetField("m_SendThread", BindingFlags.Instance | BindingFlags.NonPublic);
            listener.Start();
            try
            {
                using (Host.Show(client))
                {
                    Assert.True(client.Start());
                    var old = (Thread)sender.GetValue(client);
                    // The server drops the link; nobody calls Stop, and the monitor reconnects (~3 s).
                    listener.AcceptSocket().Close();
                    // The check passes only when a new thread object has replaced the old one and
                    // the link is up again; 10000 allows for the reconnect delay.
                    Assert.True(Host.Pump(() => sender.GetValue(client) != old && client.IsConnected(), 10000));
                    // The old thread must then finish on its own, with nobody calling Stop.
                    Assert.True(Host.Pump(() => !old.IsAlive, 1000));
                    client.Stop();
                }
            }
            finally
            {
                // The listener stops in finally, so the port is freed even if an assert failed.
                listener.Stop();
            }
        }
    }
}
