using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace OBDAFEN.PubVarFuncs
{
    /// <summary>
    /// 公共函数: hex text, ping, local addresses and the licence check used by the controls.
    /// </summary>
    public static class vmPubVarFuncs
    {
        /// <summary>
        /// ICMP echo timeout in milliseconds.
        /// </summary>
        private const int PingTimeout = 1000;

        /// <summary>
        /// Each byte as two upper-case hex digits, separated by a space when withSpace is true
        /// ("02 41 42"), run together otherwise ("024142"). Null gives "".
        /// </summary>
        public static string BytesToHexString(byte[] bytes, bool withSpace)
        {
            if (bytes == null || bytes.Length == 0)
                return "";

            StringBuilder sb = new StringBuilder(bytes.Length * 3);
            for (int i = 0; i < bytes.Length; i++)
            {
                if (withSpace && i > 0)
                    sb.Append(' ');
                sb.Append(bytes[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The text's bytes in Encoding.Default as hex, see BytesToHexString. Null gives "".
        /// </summary>
        public static string StringToHexString(string text, bool withSpace)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            return BytesToHexString(Encoding.Default.GetBytes(text), withSpace);
        }

        /// <summary>
        /// The reverse of StringToHexString(text, true): space-separated pairs of hex digits
        /// ("41 42") decoded with Encoding.Default. Anything else, including the run-together
        /// form ("4142"), gives "".
        /// </summary>
        public static string HexStringToString(string hex)
        {
            if (string.IsNullOrEmpty(hex))
                return "";

            string[] pairs = hex.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (pairs.Length == 0)
                return "";

            byte[] bytes = new byte[pairs.Length];
            for (int i = 0; i < pairs.Length; i++)
            {
                if (pairs[i].Length != 2
                    || !byte.TryParse(pairs[i], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out bytes[i]))
                    return "";
            }
            return Encoding.Default.GetString(bytes);
        }

        /// <summary>
        /// Sends an ICMP echo to host. True, with the round trip in milliseconds in ms, when the
        /// host answers; false (ms untouched) when it doesn't or can't be resolved.
        /// </summary>
        public static bool IsNetGood(string host, ref int ms)
        {
            if (string.IsNullOrEmpty(host))
                return false;

            try
            {
                using (Ping ping = new Ping())
                {
                    PingReply reply = ping.Send(host, PingTimeout);
                    if (reply == null || reply.Status != IPStatus.Success)
                        return false;
                    ms = (int)reply.RoundtripTime;
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// This machine's IPv4 addresses: the interface addresses first, then 127.0.0.1.
        /// </summary>
        public static string[] GetLocalIP()
        {
            List<string> ips = new List<string>();
            try
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.OperationalStatus == OperationalStatus.Down)
                        continue;
                    foreach (UnicastIPAddressInformation ua in ni.GetIPProperties().UnicastAddresses)
                    {
                        if (ua.Address.AddressFamily != AddressFamily.InterNetwork || IPAddress.IsLoopback(ua.Address))
                            continue;
                        string ip = ua.Address.ToString();
                        if (!ips.Contains(ip))
                            ips.Add(ip);
                    }
                }
            }
            catch (Exception)
            {
                // Interfaces can't be listed: only the loopback remains.
            }

            ips.Add(IPAddress.Loopback.ToString());
            return ips.ToArray();
        }

        /// <summary>
        /// The licence check. -1 no licence, 0 licensed, 1 licensed but to be renewed in days
        /// days, 2 a serial number to enter.
        /// </summary>
        public static int IsLegalSoftware(ref int days)
        {
            return OBDAFEN.ActivationControls.vmLicenseVerification.Verify(ref days);
        }
    }
}
