/*
 * Event data holding one endpoint string, set in the constructor and readable but never changed
 * afterward.
 */
using System;

namespace OBDAFEN.TcpIp
{
    public class DataComingEventArgs : EventArgs
    {
        private string _endPoint;
        public string EndPoint
        {
            get
            {
                return _endPoint;
            }
        }
        public DataComingEventArgs(string ep)
        {
            _endPoint = ep;
        }
    }
}
