// Stand-in for the IL.TcpCommunicationLib TCP library, which can't be had here: the handler
// delegate and event data that the OBDAFEN TCP controls use.
using System;

namespace IL.TcpCommunicationLib
{
    /// <summary>
    /// Handler for channel events. It is called on a background thread of the channel (or of the
    /// listener, or of the caller of Connect/Send), never marshalled to a UI thread.
    /// </summary>
    public delegate void TcpChannelEventHandler<T>( TcpChannel sender , T e ) where T : EventArgs;

    /// <summary>
    /// One chunk of bytes as read from the socket. Chunks follow the socket reads, not the
    /// sender's messages: one message may arrive in several chunks, or several in one.
    /// </summary>
    public class TcpChannelReceivedEventArgs : EventArgs
    {
        public TcpChannelReceivedEventArgs( byte[] bytes )
        {
            BtsReceived = bytes ?? new byte[0];
        }

        /// <summary>
        /// The bytes read; a new array per chunk, owned by the handler.
        /// </summary>
        public byte[] BtsReceived { get; private set; }

        public bool AreBytesAvailable
        {
            get { return BtsReceived.Length > 0; }
        }
    }

    /// <summary>
    /// A notification: a text saying what happened, and the exception behind it if any.
    /// </summary>
    public class TcpChannelNotifyEventArgs : EventArgs
    {
        public TcpChannelNotifyEventArgs( string data , Exception ex )
        {
            Data = data;
            Ex = ex;
        }

        public string Data { get; private set; }

        /// <summary>
        /// The exception behind the notification, or null.
        /// </summary>
        public Exception Ex { get; private set; }
    }
}
