// Stand-in for the IL.TcpCommunicationLib TCP library, which can't be had here: only the members
// the OBDAFEN TCP controls (vmTcpServer, vmTcpClient, EpInfo) call. A real transport over
// System.Net.Sockets.
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace IL.TcpCommunicationLib
{
    /// <summary>
    /// One TCP connection. Once connected it reads on a background thread of its own and hands
    /// every chunk it reads to the receive handler. All events are raised on background threads.
    /// </summary>
    public class TcpChannel
    {
        /// <summary>
        /// How long one wait for incoming data lasts before the reader checks the idle time and
        /// whether the channel was closed (microseconds).
        /// </summary>
        private const int PollMicroseconds = 100000;

        /// <summary>
        /// Read chunk size when no receive buffer size is given.
        /// </summary>
        private const int DefaultChunkSize = 8192;

        private readonly object stateLock = new object();
        private readonly object sendLock = new object();
        private readonly TcpChannelEventHandler<TcpChannelReceivedEventArgs> receivedHandler;
        private readonly int idleTimeSeconds;
        private readonly int sendTimeoutSeconds;
        private readonly int receiveBufferSize;
        private readonly int sendBufferSize;

        /// <summary>
        /// The connected socket; null when not connected. Whoever swaps it to null closes it.
        /// </summary>
        private Socket socket;

        /// <param name="receivedHandler">Gets every chunk read; may be null.</param>
        /// <param name="id">Name of the channel.</param>
        /// <param name="idleTimeSeconds">Above zero: when nothing arrives for this many seconds,
        /// onNoDataRead is raised and the channel closes. Zero or -1: no idle limit.</param>
        /// <param name="sendTimeoutSeconds">Above zero: a Send that cannot hand its bytes to the
        /// socket within this many seconds fails and drops the connection. Zero or -1: wait as long
        /// as it takes.</param>
        /// <param name="receiveBufferSize">Socket receive buffer and read chunk size in bytes;
        /// zero or -1 keeps the defaults.</param>
        /// <param name="sendBufferSize">Socket send buffer size in bytes; zero or -1 keeps the
        /// default.</param>
        protected internal TcpChannel( TcpChannelEventHandler<TcpChannelReceivedEventArgs> receivedHandler , string id , int idleTimeSeconds , int sendTimeoutSeconds , int receiveBufferSize , int sendBufferSize )
        {
            this.receivedHandler = receivedHandler;
            Id = id;
            this.idleTimeSeconds = idleTimeSeconds;
            this.sendTimeoutSeconds = sendTimeoutSeconds;
            this.receiveBufferSize = receiveBufferSize;
            this.sendBufferSize = sendBufferSize;
        }

        /// <summary>
        /// The address TcpServer binds its listeners to (read when a listener starts). Null or
        /// empty means every local address.
        /// </summary>
        public static string LocalHost { get; set; }

        /// <summary>
        /// The channel's name: the one given to TcpClient, or the RemoteEP text for a channel
        /// accepted by TcpServer.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// The far end. Kept after the connection ends; null on a TcpClient that never tried to
        /// connect.
        /// </summary>
        public IPEndPoint RemoteEP { get; protected set; }

        /// <summary>
        /// The connection was lost (the peer closed it, or a read or send failed), or Send was
        /// called while not connected. Not raised by Close.
        /// </summary>
        public event TcpChannelEventHandler<TcpChannelNotifyEventArgs> onSocketNullOrNotConnected;

        /// <summary>
        /// An exception on the channel's thread, e.g. thrown by the receive handler. Reading goes
        /// on unless the socket itself failed.
        /// </summary>
        public event TcpChannelEventHandler<TcpChannelNotifyEventArgs> onProcessingThreadException;

        /// <summary>
        /// Nothing arrived for the idle time. Raised once, while still connected; the channel
        /// closes right after the handlers return.
        /// </summary>
        public event TcpChannelEventHandler<TcpChannelNotifyEventArgs> onNoDataRead;

        public bool IsConnected()
        {
            lock ( stateLock )
                return socket != null;
        }

        /// <summary>
        /// Ends the connection; the reader thread ends within a moment. Safe to call more than
        /// once and from any thread, a handler included. Raises no event.
        /// </summary>
        public void Close()
        {
            Socket s;
            lock ( stateLock )
            {
                s = socket;
                socket = null;
            }
            if ( s != null )
                CloseSocket( s );
        }

        /// <summary>
        /// Sends all the bytes, blocking until the socket has taken them. Returns false when not
        /// connected (raising onSocketNullOrNotConnected) or when sending fails, which drops the
        /// connection.
        /// </summary>
        public bool Send( byte[] data )
        {
            if ( data == null )
                throw new ArgumentNullException( "data" );

            Socket s;
            lock ( stateLock )
                s = socket;

            if ( s == null )
            {
                Raise( onSocketNullOrNotConnected , "Channel " + Id + " is not connected; " + data.Length + " bytes not sent" , null );
                return false;
            }

            try
            {
                lock ( sendLock )
                {
                    int sent = 0;
                    while ( sent < data.Length )
                        sent += s.Send( data , sent , data.Length - sent , SocketFlags.None );
                }
                return true;
            }
            catch ( Exception ex )
            {
                // Also reached when another thread closed the socket meanwhile; Lost then does
                // nothing.
                Lost( s , "Sending to " + RemoteEP + " failed" , ex );
                return false;
            }
        }

        /// <summary>
        /// Sets the buffer sizes and send timeout on a socket about to be used by this channel.
        /// </summary>
        internal void ApplyOptions( Socket s )
        {
            if ( receiveBufferSize > 0 )
                s.ReceiveBufferSize = receiveBufferSize;
            if ( sendBufferSize > 0 )
                s.SendBufferSize = sendBufferSize;
            if ( sendTimeoutSeconds > 0 )
                s.SendTimeout = sendTimeoutSeconds * 1000;
        }

        /// <summary>
        /// Takes over a connected socket. Reading starts only with StartReading, so that handlers
        /// can be subscribed in between.
        /// </summary>
        internal void Attach( Socket s )
        {
            ApplyOptions( s );
            RemoteEP = (IPEndPoint)s.RemoteEndPoint;
            lock ( stateLock )
                socket = s;
        }

        internal void StartReading()
        {
            Socket s;
            lock ( stateLock )
                s = socket;
            if ( s == null )
                return;

            var reader = new Thread( ReadLoop );
            reader.IsBackground = true;
            reader.Name = "TcpChannel " + Id;
            reader.Start( s );
        }

        /// <summary>
        /// Calls a handler, reporting an exception it throws through onProcessingThreadException
        /// (an exception from that one is dropped), so handlers never break a channel thread.
        /// </summary>
        protected void Raise<T>( TcpChannelEventHandler<T> handler , T e ) where T : EventArgs
        {
            if ( handler == null )
                return;
            try
            {
                handler( this , e );
            }
            catch ( Exception ex )
            {
                ReportException( "An event handler of channel " + Id + " failed" , ex );
            }
        }

        protected void Raise( TcpChannelEventHandler<TcpChannelNotifyEventArgs> handler , string data , Exception ex )
        {
            Raise( handler , new TcpChannelNotifyEventArgs( data , ex ) );
        }

        internal void ReportException( string data , Exception ex )
        {
            var handler = onProcessingThreadException;
            if ( handler == null )
                return;
            try
            {
                handler( this , new TcpChannelNotifyEventArgs( data , ex ) );
            }
            catch ( Exception )
            {
                // Nowhere left to report it.
            }
        }

        internal static IPAddress ResolveAddress( string host )
        {
            IPAddress address;
            if ( IPAddress.TryParse( host , out address ) )
                return address;

            IPAddress[] found = Dns.GetHostAddresses( host );
            foreach ( var candidate in found )
                if ( candidate.AddressFamily == AddressFamily.InterNetwork )
                    return candidate;
            if ( found.Length == 0 )
                throw new SocketException( (int)SocketError.HostNotFound );
            return found[0];
        }

        private void ReadLoop( object state )
        {
            var s = (Socket)state;
            var buffer = new byte[receiveBufferSize > 0 ? receiveBufferSize : DefaultChunkSize];
            var sinceData = Stopwatch.StartNew();

            while ( true )
            {
                int read;
                try
                {
                    lock ( stateLock )
                        if ( socket != s )
                            return; // closed

                    if ( !s.Poll( PollMicroseconds , SelectMode.SelectRead ) )
                    {
                        if ( idleTimeSeconds > 0 && sinceData.Elapsed.TotalSeconds >= idleTimeSeconds )
                        {
                            Raise( onNoDataRead , "No data from " + RemoteEP + " for " + idleTimeSeconds + " s; closing" , null );
                            if ( Detach( s ) )
                                CloseSocket( s );
                            return;
                        }
                        continue;
                    }

                    // Readable with nothing to read means the peer closed.
                    read = s.Receive( buffer );
                }
                catch ( Exception ex )
                {
                    // After our own Close the socket is no longer current and Lost does nothing.
                    if ( !( ex is SocketException || ex is ObjectDisposedException ) && IsCurrent( s ) )
                        ReportException( "Reading from " + RemoteEP + " failed" , ex );
                    Lost( s , "Connection to " + RemoteEP + " broken" , ex );
                    return;
                }

                if ( read == 0 )
                {
                    Lost( s , "Connection closed by " + RemoteEP , null );
                    return;
                }

                sinceData.Restart();
                var chunk = new byte[read];
                Buffer.BlockCopy( buffer , 0 , chunk , 0 , read );
                Raise( receivedHandler , new TcpChannelReceivedEventArgs( chunk ) );
            }
        }

        private bool IsCurrent( Socket s )
        {
            lock ( stateLock )
                return socket == s;
        }

        /// <summary>
        /// Makes s no longer the channel's socket; false when it already was not (closed before).
        /// </summary>
        private bool Detach( Socket s )
        {
            lock ( stateLock )
            {
                if ( socket != s )
                    return false;
                socket = null;
                return true;
            }
        }

        /// <summary>
        /// The connection on s ended without Close: release it and tell the handlers, once.
        /// </summary>
        private void Lost( Socket s , string data , Exception ex )
        {
            if ( !Detach( s ) )
                return;
            CloseSocket( s );
            Raise( onSocketNullOrNotConnected , data , ex );
        }

        private static void CloseSocket( Socket s )
        {
            try
            {
                s.Shutdown( SocketShutdown.Both );
            }
            catch ( Exception )
            {
                // Already broken or closed; Close below still releases it.
            }
            s.Close();
        }
    }
}
