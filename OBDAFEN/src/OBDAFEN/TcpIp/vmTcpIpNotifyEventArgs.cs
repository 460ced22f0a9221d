using System;

namespace OBDAFEN.TcpIp
{
    /// <summary>
    /// Tells the subscribers of vmTcpClient.onLineStateChanged whether the line is now connected.
    /// </summary>
    public class vmTcpIpNotifyEventArgs : EventArgs
    {
        private bool _connected;
        public bool Connected
        {
            get
            {
                return _connected;
            }
        }
        public vmTcpIpNotifyEventArgs(bool connected)
        {
            _connected = connected;
        }
    }
}
