/*
 * Converts raw socket address bytes into a SocketAddress and formats a SocketAddress as text.
 * Together they turn a stored byte buffer into a readable "address:port" string.
 */
using System.Net;
using System.Net.Sockets;

namespace GameFirst_IV_3
{
    public class NFUtil
    {
        public static SocketAddress convertAddress(byte[] buf)
        {
            if (buf == null)
            {
                return new SocketAddress(AddressFamily.InterNetwork);
            }
            // The first byte is taken as the address family, for example 23 for InterNetworkV6.
            // The buffer needs at least 28 bytes, or the copy loop throws.
            SocketAddress sa = new SocketAddress((AddressFamily)buf[0], 28);
            for (int i = 0; i < 28; i++)
            {
                sa[i] = buf[i];
            }
            return sa;
        }

        public static string addressToString(SocketAddress addr)
        {
            IPEndPoint ipEndPoint;
            // IPEndPoint.Create needs a template of the same family, so IPv6 addresses get an IPv6
            // template.
            if (addr.Family == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                ipEndPoint = new IPEndPoint(IPAddress.IPv6None, 0);
            }
            else
            {
                ipEndPoint = new IPEndPoint(0, 0);
            }
            ipEndPoint = (IPEndPoint)ipEndPoint.Create(addr);
            return ipEndPoint.ToString();
        }
    }
}
