// Stand-in for the NetFilter SDK's .NET API (nfapinet), which drives the NetFilter kernel driver: a device that
// is not rebuilt here. It holds only the members GameFirst IV calls, so that the program's code runs without the
// driver: no packet is filtered, and the posted data is accepted as it is.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace nfapinet
{
    public enum NF_STATUS
    {
        NF_STATUS_SUCCESS = 0
    }

    [Flags]
    public enum NF_FILTERING_FLAG
    {
        NF_FILTER = 16,
        NF_INDICATE_CONNECT_REQUESTS = 32
    }

    public struct NF_RULE
    {
        public uint filteringFlag;
        public uint processId;
    }

    public struct NF_TCP_CONN_INFO
    {
        public uint processId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
        public byte[] localAddress;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
        public byte[] remoteAddress;
    }

    public struct NF_UDP_CONN_INFO
    {
        public uint processId;
    }

    public struct NF_UDP_CONN_REQUEST
    {
    }

    public interface NF_EventHandler
    {
        void threadStart();
        void threadEnd();
        void tcpConnectRequest(ulong id, ref NF_TCP_CONN_INFO connInfo);
        void tcpConnected(ulong id, NF_TCP_CONN_INFO connInfo);
        void tcpClosed(ulong id, NF_TCP_CONN_INFO connInfo);
        void tcpReceive(ulong id, IntPtr buf, int len);
        void tcpSend(ulong id, IntPtr buf, int len);
        void tcpCanReceive(ulong id);
        void tcpCanSend(ulong id);
        void udpCreated(ulong id, NF_UDP_CONN_INFO connInfo);
        void udpConnectRequest(ulong id, ref NF_UDP_CONN_REQUEST connReq);
        void udpClosed(ulong id, NF_UDP_CONN_INFO connInfo);
        void udpReceive(ulong id, IntPtr remoteAddress, IntPtr buf, int len, IntPtr options, int optionsLen);
        void udpSend(ulong id, IntPtr remoteAddress, IntPtr buf, int len, IntPtr options, int optionsLen);
        void udpCanReceive(ulong id);
        void udpCanSend(ulong id);
    }

    public static class NFAPI
    {
        private static NF_EventHandler handler;
        private static readonly List<NF_RULE> rules = new List<NF_RULE>();

        /// <summary>
        /// Unlike the SDK's nf_init, which connects to the named driver and returns an error status
        /// when it cannot, this stub ignores driverName, calls threadStart at once and always
        /// reports success.
        /// </summary>
        public static NF_STATUS nf_init(string driverName, NF_EventHandler eventHandler)
        {
            handler = eventHandler;
            handler.threadStart();
            return NF_STATUS.NF_STATUS_SUCCESS;
        }

        public static void nf_free()
        {
            if (handler != null)
            {
                handler.threadEnd();
                handler = null;
            }
        }

        /// <summary>
        /// The rule is only stored and toHead is ignored; the SDK passes the rule to the driver, at
        /// the head of its list when toHead is nonzero.
        /// </summary>
        public static NF_STATUS nf_addRule(NF_RULE rule, int toHead)
        {
            lock (rules)
            {
                rules.Add(rule);
            }
            return NF_STATUS.NF_STATUS_SUCCESS;
        }

        public static string nf_getProcessName(uint processId)
        {
            try
            {
                return Process.GetProcessById((int)processId).MainModule.FileName;
            }
            catch (Exception)
            {
                return "System";
            }
        }

        /// <summary>
        /// The post calls here drop the buffer and report success, whereas the SDK's hand the data
        /// back to the driver for delivery.
        /// </summary>
        public static NF_STATUS nf_tcpPostSend(ulong id, IntPtr buf, int len)
        {
            return NF_STATUS.NF_STATUS_SUCCESS;
        }

        public static NF_STATUS nf_tcpPostReceive(ulong id, IntPtr buf, int len)
        {
            return NF_STATUS.NF_STATUS_SUCCESS;
        }

        public static NF_STATUS nf_udpPostSend(ulong id, IntPtr remoteAddress, IntPtr buf, int len, IntPtr options)
        {
            return NF_STATUS.NF_STATUS_SUCCESS;
        }

        public static NF_STATUS nf_udpPostReceive(ulong id, IntPtr remoteAddress, IntPtr buf, int len, IntPtr options)
        {
            return NF_STATUS.NF_STATUS_SUCCESS;
        }
    }
}
