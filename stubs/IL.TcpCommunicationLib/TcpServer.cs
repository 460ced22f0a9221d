// Stand-in for the IL.TcpCommunicationLib TCP library, which can't be had here: the listener
// that vmTcpServer starts and stops.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace IL.TcpCommunicationLib
{
    /// <summary>
    /// Listeners by port. Each accepts in the background and turns every connection into a
    /// TcpChannel whose Id is the text of its remote end point.
    /// </summary>
    public static class TcpServer
    {
        /// <summary>
        /// Connections the system may queue before they are accepted.
        /// </summary>
        private const int Backlog = 100;

        /// <summary>
        /// How long Stop waits for the accept thread to end (it may be inside onAccepted).
        /// </summary>
        private const int StopWaitMilliseconds = 2000;

        private static readonly Dictionary<int , Listener> listeners = new Dictionary<int , Listener>();

        /// <summary>
        /// Listens on TcpChannel.LocalHost:port. Each accepted channel gets onError subscribed to
        /// its onSocketNullOrNotConnected, is passed to onAccepted (on the accept thread), and then
        /// starts reading, handing chunks to onReceived. Accept errors later on go to onError with
        /// a null sender. Throws when the port is already listening here or cannot be bound.
        /// </summary>
        /// <param name="idleTimeSeconds">Idle limit of every accepted channel (see
        /// TcpChannel).</param>
        /// <param name="sendTimeoutSeconds">Send timeout of every accepted channel.</param>
        /// <param name="receiveBufferSize">Socket receive buffer and read chunk size of every
        /// accepted channel.</param>
        /// <param name="sendBufferSize">Socket send buffer size of every accepted channel.</param>
        public static void StartAcceptSubscribersOnPort( int port , TcpChannelEventHandler<TcpChannelReceivedEventArgs> onReceived , TcpChannelEventHandler<EventArgs> onAccepted , TcpChannelEventHandler<TcpChannelNotifyEventArgs> onError , int idleTimeSeconds , int sendTimeoutSeconds , int receiveBufferSize , int sendBufferSize )
        {
            lock ( listeners )
            {
                if ( listeners.ContainsKey( port ) )
                    throw new InvalidOperationException( "Already listening on port " + port );

                var listener = new Listener
                {
                    OnReceived = onReceived ,
                    OnAccepted = onAccepted ,
                    OnError = onError ,
                    IdleTimeSeconds = idleTimeSeconds ,
                    SendTimeoutSeconds = sendTimeoutSeconds ,
                    ReceiveBufferSize = receiveBufferSize ,
                    SendBufferSize = sendBufferSize
                };
                listener.Start( port );
                listeners.Add( port , listener );
            }
        }

        /// <summary>
        /// Stops the listener on port and its accept thread. Channels already accepted stay open.
        /// Does nothing when the port is not listening.
        /// </summary>
        public static void StopAcceptSubscribersOnPort( int port )
        {
            Listener listener;
            lock ( listeners )
            {
                if ( !listeners.TryGetValue( port , out listener ) )
                    return;
                listeners.Remove( port );
            }
            listener.Stop();
        }

        private class Listener
        {
            public TcpChannelEventHandler<TcpChannelReceivedEventArgs> OnReceived;
            public TcpChannelEventHandler<EventArgs> OnAccepted;
            public TcpChannelEventHandler<TcpChannelNotifyEventArgs> OnError;
            public int IdleTimeSeconds;
            public int SendTimeoutSeconds;
            public int ReceiveBufferSize;
            public int SendBufferSize;

            private Socket socket;
            private string endPointText;
            private Thread acceptThread;
            private volatile bool stopping;

            public void Start( int port )
            {
                string host = TcpChannel.LocalHost;
                IPAddress address = String.IsNullOrEmpty( host ) ? IPAddress.Any : TcpChannel.ResolveAddress( host );

                socket = new Socket( address.AddressFamily , SocketType.Stream , ProtocolType.Tcp );
                try
                {
                    // Lets a restart bind while old connections on the port linger in TIME_WAIT.
                    // Not on Windows, where the option would let two listeners share the port.
                    if ( Environment.OSVersion.Platform != PlatformID.Win32NT )
                        socket.SetSocketOption( SocketOptionLevel.Socket , SocketOptionName.ReuseAddress , true );
                    var local = new IPEndPoint( address , port );
                    endPointText = local.ToString();
                    socket.Bind( local );
                    socket.Listen( Backlog );
                }
                catch ( Exception )
                {
                    socket.Close();
                    throw;
                }

                acceptThread = new Thread( AcceptLoop );
                acceptThread.IsBackground = true;
                acceptThread.Name = "TcpServer port " + port;
                acceptThread.Start();
            }

            public void Stop()
            {
                stopping = true;
                socket.Close();
                if ( Thread.CurrentThread != acceptThread )
                    acceptThread.Join( StopWaitMilliseconds );
            }

            private void AcceptLoop()
            {
                while ( !stopping )
                {
                    Socket accepted;
                    try
                    {
                        // Polling rather than a bare Accept, so Stop is noticed promptly.
                        if ( !socket.Poll( 100000 , SelectMode.SelectRead ) )
                            continue;
                        accepted = socket.Accept();
                    }
                    catch ( Exception ex )
                    {
                        if ( stopping )
                            return;
                        ReportError( "Accepting on " + endPointText + " failed" , ex );
                        if ( ex is ObjectDisposedException )
                            return;
                        Thread.Sleep( 100 );
                        continue;
                    }

                    if ( stopping )
                    {
                        accepted.Close();
                        return;
                    }
                    Serve( accepted );
                }
            }

            private void Serve( Socket accepted )
            {
                TcpChannel channel;
                try
                {
                    channel = new TcpChannel( OnReceived , accepted.RemoteEndPoint.ToString() , IdleTimeSeconds , SendTimeoutSeconds , ReceiveBufferSize , SendBufferSize );
                    channel.Attach( accepted );
                }
                catch ( Exception ex )
                {
                    // E.g. the peer reset the connection before it could be set up.
                    accepted.Close();
                    ReportError( "Setting up an accepted connection failed" , ex );
                    return;
                }

                if ( OnError != null )
                    channel.onSocketNullOrNotConnected += OnError;

                if ( OnAccepted != null )
                {
                    try
                    {
                        OnAccepted( channel , EventArgs.Empty );
                    }
                    catch ( Exception ex )
                    {
                        channel.ReportException( "The accept handler failed for " + channel.Id , ex );
                    }
                }

                channel.StartReading();
            }

            private void ReportError( string data , Exception ex )
            {
                if ( OnError == null )
                    return;
                try
                {
                    OnError( null , new TcpChannelNotifyEventArgs( data , ex ) );
                }
                catch ( Exception )
                {
                    // Nowhere left to report it.
                }
            }
        }
    }
}
