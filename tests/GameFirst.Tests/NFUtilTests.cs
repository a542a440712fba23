/*
 * Builds 28-byte sockaddr buffers by hand and checks NFUtil.convertAddress and addressToString
 * together. The address family goes in byte 0, and the port goes in bytes 2 and 3 with the high
 * byte first.
 */
using System.Net.Sockets;
using GameFirst_IV_3;
using Xunit;

namespace GameFirst.Tests
{
    // NFUtil turns the driver's 28-byte Windows sockaddr into the "address:port" text EventHandler splits.
    public class NFUtilTests
    {
        [Fact]
        public void IPv4AddressAndPort()
        {
            byte[] sockaddr = new byte[28];
            sockaddr[0] = (byte)AddressFamily.InterNetwork;
            // 0x1f90 is 8080, because 0x1f times 256 plus 0x90 gives 7936 plus 144.
            sockaddr[2] = 0x1f; // port 8080, network order
            sockaddr[3] = 0x90;
            sockaddr[4] = 127;
            sockaddr[7] = 1;

            Assert.Equal("127.0.0.1:8080", NFUtil.addressToString(NFUtil.convertAddress(sockaddr)));
        }

        [Fact]
        public void IPv6AddressAndPort()
        {
            byte[] sockaddr = new byte[28];
            sockaddr[0] = (byte)AddressFamily.InterNetworkV6;
            // 0x01bb is 256 plus 187, which is 443. The 16-byte IPv6 address takes bytes 8 to 23,
            // so setting only byte 23 gives ::1.
            sockaddr[2] = 0x01; // port 443, network order
            sockaddr[3] = 0xbb;
            sockaddr[23] = 1; // ::1

            Assert.Equal("[::1]:443", NFUtil.addressToString(NFUtil.convertAddress(sockaddr)));
        }

        [Fact]
        public void NoAddressIsTheIPv4AnyAddress()
        {
            // A null buffer gives the IPv4 any address with port 0.
            Assert.Equal("0.0.0.0:0", NFUtil.addressToString(NFUtil.convertAddress(null)));
        }
    }
}
