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
            server.PackageHeader = client.PackageHeader = PackageHeader.STX;
            server.PackageTailer = client.PackageTailer = PackageTailer.CRLF;
            var coming = new List<string>();
            server.OnDataComing += (s, e) => { lock (coming) coming.Add(e.EndPoint); };
            using (Host.Show(server, client))
            {
                Assert.True(server.Start());
                Assert.True(client.Start());
                Assert.True(Host.Pump(() => server.ConnectedEndPoints.Count == 1));
                string ep = server.ConnectedEndPoints[0];

                client.Set("hello");
                Assert.True(Host.Pump(() => { lock (coming) return coming.Count == 1; }));
                Assert.Equal(ep, coming[0]);
                Assert.Equal("hello", server.Get(ep));
                Assert.Equal("", server.Get(ep));

                Assert.True(server.Set(ep, "world"));
                string got = "";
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
            client.onLineStateChanged = (c, e) => { lock (states) states.Add(e.Connected); };
            using (Host.Show(server, client))
            {
                Assert.True(server.Start());
                Assert.True(client.Start());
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
                string ep = sock.Client.LocalEndPoint.ToString();
                Assert.True(Host.Pump(() => server.ConnectedEndPoints.Contains(ep)));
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
                int lines = log.Items.Count;
                // Its log line is a hidden-string placeholder, so only its coming is checked.
                client.Set("early");
                Assert.True(Host.Pump(() => log.Items.Count == lines + 1));

                // Start empties the queue as well; the log line above shows Set itself refused.
                Assert.True(server.Start());
                Assert.True(client.Start());
                Assert.True(Host.Pump(() => server.ConnectedEndPoints.Count == 1));
                Host.Idle(300);
                Assert.Equal("", server.Get(server.ConnectedEndPoints[0]));
            }
        }

        [Fact]
        public void AutoRecoverEndsTheDroppedLinksSendThread()
        {
            int port = Host.FreeTcpPort();
            var listener = new TcpListener(IPAddress.Loopback, port);
            var client = Host.TcpClient("127.0.0.1", port);
            client.AutoRecover = true;
            var sender = typeof(vmTcpClient).GetField("m_ChkThread", BindingFlags.Instance | BindingFlags.NonPublic);
            listener.Start();
            try
            {
                using (Host.Show(client))
                {
                    Assert.True(client.Start());
                    var old = (Thread)sender.GetValue(client);
                    // The server drops the link; nobody calls Stop, and the monitor reconnects (~3 s).
                    listener.AcceptSocket().Close();
                    Assert.True(Host.Pump(() => sender.GetValue(client) != old && client.IsConnected(), 10000));
                    Assert.True(Host.Pump(() => !old.IsAlive, 1000));
                    client.Stop();
                }
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}