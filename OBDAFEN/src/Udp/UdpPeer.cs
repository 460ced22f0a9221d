/*
 * Holds a UdpClient together with a remote IPEndPoint in one struct with public, settable fields.
 */
using System.Net;
using System.Net.Sockets;

namespace Udp {
    struct UdpPeer {
        #region Fields (2) 

        public UdpClient Client;

        public IPEndPoint RemoteEndPoint;

        #endregion Fields 
    }
}
