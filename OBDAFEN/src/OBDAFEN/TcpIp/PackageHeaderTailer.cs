/*
 * Lists the optional start and end markers for a TCP/IP package; None is each enum's default
 * value.
 */
namespace OBDAFEN.TcpIp {
    public enum PackageHeader { None, STX }
    public enum PackageTailer { None, ETX, CR, LF, CRLF }
}
