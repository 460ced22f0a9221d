using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using OBDAFEN.TcpIp;
using Xunit;

namespace OBDAFEN.Tests
{
    /// <summary>
    /// The framing rules of TcpStreamFramer and UdpStreamFramer, as the servers apply them to
    /// chunks from a plain socket. The silence timeout is the servers' default 100 ms.
    /// </summary>
    [Collection("UI")]
    public class FramingTests
    {
        [Fact]
        public void TcpServerCutsChunksByTheRules()
        {
            int port = Host.FreeTcpPort();
            var server = Host.TcpServer(port);
            using (Host.Show(server))
            using (var sock = new TcpClient())
            {
                Assert.True(server.Start());
                sock.NoDelay = true;
                sock.Connect("127.0.0.1", port);
                string ep = sock.Client.LocalEndPoint.ToString();
                NetworkStream stream = sock.GetStream();
                CheckRules((h, t) => { server.PackageHeader = h; server.PackageTailer = t; },
                    text => stream.Write(Bytes(text), 0, text.Length), () => server.Get(ep));
            }
        }

        [Fact]
        public void UdpServerCutsDatagramsByTheRules()
        {
            int port = Host.FreeUdpPort();
            var server = Host.UdpServer(port);
            using (Host.Show(server))
            using (var sock = new UdpClient("127.0.0.1", port))
            {
                Assert.True(server.Start());
                string ep = sock.Client.LocalEndPoint.ToString();
                CheckRules((h, t) => { server.PackageHeader = h; server.PackageTailer = t; },
                    text => sock.Send(Bytes(text), text.Length), () => server.Get(ep));
            }
        }

        /// <summary>
        /// Sends chunks under each marker setting and reads the packages back one by one.
        /// </summary>
        static void CheckRules(Action<PackageHeader, PackageTailer> mark, Action<string> send, Func<string> get)
        {
            // Neither marker: chunks that follow closely join; the silence cuts. The first package
            // warms the receive path, whose first run can outlast the 100 ms window.
            mark(PackageHeader.None, PackageTailer.None);
            send("warm");
            Assert.Equal("warm", Host.Next(get));
            send("AB");
            send("CD");
            Assert.Equal("ABCD", Host.Next(get));

            // Header only: a package runs up to the next header; the timeout flushes the rest.
            mark(PackageHeader.STX, PackageTailer.None);
            send("\x02" + "AB\x02" + "CD");
            Assert.Equal("AB", Host.Next(get));
            Assert.Equal("CD", Host.Next(get));

            // Tail only: a package ends before each tail; the timeout flushes the rest.
            mark(PackageHeader.None, PackageTailer.CRLF);
            send("AB\r\nCD\r\nEF");
            Assert.Equal("AB", Host.Next(get));
            Assert.Equal("CD", Host.Next(get));
            Assert.Equal("EF", Host.Next(get));

            // Both: a package runs from the header to the tail; bytes outside them are dropped.
            mark(PackageHeader.STX, PackageTailer.ETX);
            send("xx\x02" + "AB\x03yy");
            send("\x02" + "CD\x03");
            Assert.Equal("AB", Host.Next(get));
            Assert.Equal("CD", Host.Next(get));
            // A stray tail ahead of the header is dropped too, and framing goes on.
            send("\x03\x02" + "EF\x03");
            Assert.Equal("EF", Host.Next(get));
            // Chunks sent back to back come out in their order.
            for (int i = 0; i < 20; i++)
                send("\x02" + i + "\x03");
            for (int i = 0; i < 20; i++)
                Assert.Equal(i.ToString(), Host.Next(get));

            // One message split over two chunks (30 ms apart, within the window) comes out whole,
            // and nothing else is left.
            send("\x02" + "AB");
            Thread.Sleep(30);
            send("CD\x03");
            Assert.Equal("ABCD", Host.Next(get));
            Host.Idle(300);
            Assert.Equal("", get());
        }

        static byte[] Bytes(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }
    }
}
