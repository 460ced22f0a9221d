/*
 * Pairs a TCP channel with a timestamp that starts at creation and can be reassigned later through
 * sentTime.
 */
using IL.TcpCommunicationLib;
using System;
using System.Diagnostics;

namespace OBDAFEN.TcpIp
{
    public class EpInfo
    {
        public TcpChannel Channel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _sentTime;
        public DateTime sentTime
        {
            get
            {
                return _sentTime;
            }
            set
            {
                _sentTime = value;
            }
        }
        public EpInfo(TcpChannel chnl)
        {
            Channel = chnl;
            // Local clock time, not UTC, so the stamp starts equal to when this entry was built.
            sentTime = DateTime.Now;
        }
    }
}
