// Stand-in for the IL.TcpCommunicationLib TCP library, which can't be had here: the client
// channel that vmTcpClient creates and connects.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace IL.TcpCommunicationLib
{
    /// <summary>
    /// A channel that connects out to a server.
    /// </summary>
    public class TcpClient : TcpChannel
    {
        /// <summary>
        /// Connect timeout used when none is given.
        /// </summary>
        private const int DefaultConnectTimeoutSeconds = 5;

        private readonly int connectTimeoutSeconds;
        private readonly int connectRetries;
        private readonly int retryWaitMilliseconds;

        /// <param name="receivedHandler">Gets every chunk read; may be null.</param>
        /// <param name="id">Name of the channel.</param>
        /// <param name="connectTimeoutSeconds">How long one connect attempt may take; zero or -1
        /// means 5 s.</param>
        /// <param name="connectRetries">Further attempts after a failed one; zero or -1 means
        /// none.</param>
        /// <param name="retryWaitMilliseconds">Pause before each further attempt; zero or -1 means
        /// none.</param>
        /// <param name="idleTimeSeconds">See TcpChannel: above zero, onNoDataRead and close after
        /// this long without data.</param>
        /// <param name="sendTimeoutSeconds">See TcpChannel: above zero, a Send stuck this long
        /// fails.</param>
        /// <param name="receiveBufferSize">Socket receive buffer and read chunk size in
        /// bytes.</param>
        /// <param name="sendBufferSize">Socket send buffer size in bytes.</param>
        public TcpClient( TcpChannelEventHandler<TcpChannelReceivedEventArgs> receivedHandler , string id , int connectTimeoutSeconds , int connectRetries , int retryWaitMilliseconds , int idleTimeSeconds , int sendTimeoutSeconds , int receiveBufferSize , int sendBufferSize )
            : base( receivedHandler , id , idleTimeSeconds , sendTimeoutSeconds , receiveBufferSize , sendBufferSize )
        {
            this.connectTimeoutSeconds = connectTimeoutSeconds;
            this.connectRetries = connectRetries;
            this.retryWaitMilliseconds = retryWaitMilliseconds;
        }

        /// <summary>
        /// Raised on the caller's thread before each connect attempt.
        /// </summary>
        public event TcpChannelEventHandler<TcpChannelNotifyEventArgs> onConnectionAttempt;

        /// <summary>
        /// Raised on the caller's thread when a connect attempt fails; Ex says why.
        /// </summary>
        public event TcpChannelEventHandler<TcpChannelNotifyEventArgs> onSocketConnectionFailed;

        /// <summary>
        /// Connects to ip (an address or host name) and port, trying up to 1 + connectRetries
        /// times, and on success starts reading. An existing connection is closed first. Blocks
        /// until connected or out of attempts; returns whether it connected.
        /// </summary>
        public bool Connect( string ip , int port )
        {
            Close();

            int attempts = 1 + Math.Max( connectRetries , 0 );
            int timeoutMs = ( connectTimeoutSeconds > 0 ? connectTimeoutSeconds : DefaultConnectTimeoutSeconds ) * 1000;
            string target = ip + ":" + port;

            for ( int attempt = 1 ; attempt <= attempts ; attempt++ )
            {
                if ( attempt > 1 && retryWaitMilliseconds > 0 )
                    Thread.Sleep( retryWaitMilliseconds );

                Raise( onConnectionAttempt , "Connecting to " + target + ", attempt " + attempt + " of " + attempts , null );

                Socket s = null;
                try
                {
                    IPAddress address = ResolveAddress( ip );
                    var remote = new IPEndPoint( address , port );
                    RemoteEP = remote;

                    s = new Socket( address.AddressFamily , SocketType.Stream , ProtocolType.Tcp );
                    ApplyOptions( s );
                    IAsyncResult pending = s.BeginConnect( remote , null , null );
                    if ( !pending.AsyncWaitHandle.WaitOne( timeoutMs ) )
                        throw new TimeoutException( "No answer from " + target + " within " + timeoutMs + " ms" );
                    s.EndConnect( pending );

                    Attach( s );
                    StartReading();
                    return true;
                }
                catch ( Exception ex )
                {
                    if ( s != null )
                        s.Close();
                    Raise( onSocketConnectionFailed , "Connecting to " + target + " failed, attempt " + attempt + " of " + attempts , ex );
                }
            }
            return false;
        }
    }
}
