/*
 * Shapes per-process TCP and UDP traffic from the packet-filter library's callbacks. Each data
 * chunk is posted straight on, dropped, held against a per-second byte cap, or parked in a
 * numbered priority queue that one of four loop threads drains every 10, 50, 100 or 1000 ms.
 * Connection ids map to process paths in idlist and udpidlist, and the executable name found there
 * keys every rule list. messageControl rereads the rule files under database\ on each pass, writes
 * the session and process logs and hands byte tallies to MainWindow. teaming_list.log rules add
 * host routes per remote address, which teamingIPControl later deletes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using nfapinet;
using System.Net.NetworkInformation;
using System.Threading;
using System.Net;
using System.Windows;
using System.Collections.Generic;
namespace GameFirst_IV_3
{
    /// <summary>
    /// The library calls the public tcp* and udp* members of NF_EventHandler on this class.
    /// threadStart must run before any chunk above priority 1 can leave its queue, because only the
    /// loops it starts drain priorities 2 to 5.
    /// </summary>
    public class EventHandler : NF_EventHandler
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct IP_ADDRESS_STRING
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string Address;
        }
        /// <summary>
        /// One node of a native linked list of address and mask pairs. IP_ADAPTER_INFO embeds the
        /// first node inline, and Next points at any further node. Only the first node's IpAddress
        /// is read in this class.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct IP_ADDR_STRING
        {
            public IntPtr Next;

            public IP_ADDRESS_STRING IpAddress;

            public IP_ADDRESS_STRING IpMask;

            public Int32 Context;
        }
        /// <summary>
        /// Managed mirror of one adapter record filled in by GetAdaptersInfo. Field order and sizes
        /// must match the native layout exactly, because Marshal.PtrToStructure reads it byte for
        /// byte from the buffer. Next links each record to the one after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct IP_ADAPTER_INFO
        {
            public IntPtr Next;

            public Int32 ComboIndex;

            /// <summary>
            /// 256 + 4 = 260 characters, one byte each under the Ansi charset. Changing this
            /// constant shifts the offset of every field that follows.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_ADAPTER_NAME_LENGTH + 4)]
            public string AdapterName;

            /// <summary>
            /// 128 + 4 = 132 single-byte characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_ADAPTER_DESCRIPTION_LENGTH + 4)]
            public string AdapterDescription;

            public UInt32 AddressLength;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_ADAPTER_ADDRESS_LENGTH)]
            public byte[] Address;

            public Int32 Index;

            /// <summary>
            /// Compared with the MIB_IF_TYPE_* constants in tcpConnected to choose which adapters
            /// can supply a gateway.
            /// </summary>
            public UInt32 Type;

            public UInt32 DhcpEnabled;

            public IntPtr CurrentIpAddress;

            /// <summary>
            /// The first address of this list is the one tcpConnected compares with a connection's
            /// local address.
            /// </summary>
            public IP_ADDR_STRING IpAddressList;

            /// <summary>
            /// tcpConnected reads only the first gateway, which goes into the session line.
            /// </summary>
            public IP_ADDR_STRING GatewayList;

            public IP_ADDR_STRING DhcpServer;

            /// <summary>
            /// A bool field marshals by default as a 4-byte Win32 BOOL. That size keeps the WINS
            /// entries and lease fields after it at their native offsets.
            /// </summary>
            public bool HaveWins;

            public IP_ADDR_STRING PrimaryWinsServer;

            public IP_ADDR_STRING SecondaryWinsServer;

            public Int32 LeaseObtained;

            public Int32 LeaseExpires;
        }
        /// <summary>
        /// The Ansi charset makes the ByValTStr fields one byte per character. The size argument is
        /// in bytes. When the buffer is too small, the call returns ERROR_BUFFER_OVERFLOW and
        /// writes the size it needs back through the ref argument. A return of 0 means the buffer
        /// was filled.
        /// </summary>
        [DllImport("iphlpapi.dll", CharSet = CharSet.Ansi)]
        private static extern int GetAdaptersInfo(IntPtr pAdapterInfo, ref Int64 pBufOutLen);
        /// <summary>
        /// Native size limits. They fix the string and array lengths in IP_ADAPTER_INFO above, so
        /// they must stay in step with that layout.
        /// </summary>
        private const int MAX_ADAPTER_DESCRIPTION_LENGTH = 128;
        /// <summary>
        /// tcpConnected reacts to this return code by reallocating to the reported size and calling
        /// GetAdaptersInfo once more.
        /// </summary>
        private const int ERROR_BUFFER_OVERFLOW = 111;
        private const int MAX_ADAPTER_NAME_LENGTH = 256;
        private const int MAX_ADAPTER_ADDRESS_LENGTH = 8;
        /// <summary>
        /// Interface type codes for IP_ADAPTER_INFO.Type. tcpConnected tests only the Ethernet, PPP
        /// and 71 values.
        /// </summary>
        private const int MIB_IF_TYPE_OTHER = 1;
        private const int MIB_IF_TYPE_ETHERNET = 6;
        private const int MIB_IF_TYPE_TOKENRING = 9;
        private const int MIB_IF_TYPE_FDDI = 15;
        private const int MIB_IF_TYPE_PPP = 23;
        private const int MIB_IF_TYPE_LOOPBACK = 24;
        private const int MIB_IF_TYPE_SLIP = 28;
        private const int MIB_IF_TYPE_WIFI = 71;
        /// <summary>
        /// One busy flag per receive priority, shared by that priority's id queue and data queue.
        /// The insert_/get_ receive methods spin until the flag reads false, set it around a single
        /// Enqueue or Dequeue, then clear it.
        /// </summary>
        private bool TCP_receive_buffer1busy = false;
        private bool TCP_receive_buffer2busy = false;
        private bool TCP_receive_buffer3busy = false;
        private bool TCP_receive_buffer4busy = false;
        private bool TCP_receive_buffer5busy = false;
        private bool TCP_receive_buffer6busy = false;
        // QUEUE用來暫存資料的id
        private Queue<UInt64> TCP_receive_priority1Queue_id = new Queue<UInt64>();
        // QUEUE用來暫存資料
        private Queue<byte[]> TCP_receive_priority1Queue = new Queue<byte[]>();
        // QUEUE用來暫存資料的id
        private Queue<UInt64> TCP_receive_priority2Queue_id = new Queue<UInt64>();
        // QUEUE用來暫存資料
        private Queue<byte[]> TCP_receive_priority2Queue = new Queue<byte[]>();
        // QUEUE用來暫存資料的id
        private Queue<UInt64> TCP_receive_priority3Queue_id = new Queue<UInt64>();
        // QUEUE用來暫存資料
        private Queue<byte[]> TCP_receive_priority3Queue = new Queue<byte[]>();
        // QUEUE用來暫存資料的id
        private Queue<UInt64> TCP_receive_priority4Queue_id = new Queue<UInt64>();
        // QUEUE用來暫存資料
        private Queue<byte[]> TCP_receive_priority4Queue = new Queue<byte[]>();
        // QUEUE用來暫存資料的id
        private Queue<UInt64> TCP_receive_priority5Queue_id = new Queue<UInt64>();
        // QUEUE用來暫存資料
        private Queue<byte[]> TCP_receive_priority5Queue = new Queue<byte[]>();
        // QUEUE用來暫存資料的id
        private Queue<UInt64> TCP_receive_priority6Queue_id = new Queue<UInt64>();
        // QUEUE用來暫存資料
        private Queue<byte[]> TCP_receive_priority6Queue = new Queue<byte[]>();
        // QUEUE用來暫存資料的id
        private Queue<UInt64> TCP_send_priority1Queue_id = new Queue<UInt64>();
        // QUEUE用來暫存資料
        private Queue<byte[]> TCP_send_priority1Queue = new Queue<byte[]>();
        // QUEUE用來暫存資料的id
        private Queue<UInt64> TCP_send_priority2Queue_id = new Queue<UInt64>();
        // QUEUE用來暫存資料
        private Queue<byte[]> TCP_send_priority2Queue = new Queue<byte[]>();
        // QUEUE用來暫存資料的id
        private Queue<UInt64> TCP_send_priority3Queue_id = new Queue<UInt64>();
        // QUEUE用來暫存資料
        private Queue<byte[]> TCP_send_priority3Queue = new Queue<byte[]>();
        // QUEUE用來暫存資料的id
        private Queue<UInt64> TCP_send_priority4Queue_id = new Queue<UInt64>();
        // QUEUE用來暫存資料
        private Queue<byte[]> TCP_send_priority4Queue = new Queue<byte[]>();
        // QUEUE用來暫存資料的id
        private Queue<UInt64> TCP_send_priority5Queue_id = new Queue<UInt64>();
        // QUEUE用來暫存資料
        private Queue<byte[]> TCP_send_priority5Queue = new Queue<byte[]>();
        // QUEUE用來暫存資料的id
        private Queue<UInt64> TCP_send_priority6Queue_id = new Queue<UInt64>();
        // QUEUE用來暫存資料
        private Queue<byte[]> TCP_send_priority6Queue = new Queue<byte[]>();
        /// <summary>
        /// Send-side busy flags, read and written only by the four insert_/get_ send methods.
        /// </summary>
        private bool TCP_send_buffer1busy = false;
        private bool TCP_send_buffer2busy = false;
        private bool TCP_send_buffer3busy = false;
        private bool TCP_send_buffer4busy = false;
        private bool TCP_send_buffer5busy = false;
        private bool TCP_send_buffer6busy = false;
        /// <summary>
        /// Slots 0 to 6 hold, in order: the four drain loops P2 to P5, messageControl,
        /// teamingIPControl and speedcontrol. threadEnd aborts whichever slots are filled.
        /// </summary>
        private Thread[] ThreadControl = new Thread[7];
        /// <summary>
        /// Lines of the form id;gateway;time, queued by tcpConnected and appended to session_id.log
        /// by messageControl.
        /// </summary>
        private Queue<string> Session_Message = new Queue<string>();
        
        /// <summary>
        /// Receive tallies. Each row is {time, "RECEIVE", id, process path or name, byte count as
        /// text, protocol}. Index 4 grows while more data arrives for the same id. messageControl
        /// turns each row into one text line and clears the list. UDP receives land here too, with
        /// "UDP" at index 5.
        /// </summary>
        private List<string[]> TCP_TransMessage = new List<string[]>();
        /// <summary>
        /// Send tallies with the same row layout and "SEND" at index 1. sendMessageFlag guards
        /// every change, including messageControl's copy-and-clear.
        /// </summary>
        private List<string[]> TCP_SendMessage = new List<string[]>();
        
        private Queue<string> UDP_TransMessage = new Queue<string>();
        

        /// <summary>
        /// Rows {process id as text, executable name} for processes seen opening connections, minus
        /// a fixed exclusion set. messageControl writes them to Process_data.log, and tcpClosed
        /// uses them to turn a process id back into a name.
        /// </summary>
        private List<string[]> Process_List = new List<string[]>();
        /// <summary>
        /// Rows {connection id as text, full process path}. Every lookup splits the path on '\' and
        /// keeps the last segment, so rules are compared with bare executable names.
        /// </summary>
        private List<string[]> idlist = new List<string[]>();
        /// <summary>
        /// Rows from teaming_list.log split on ';'. The connect paths read index 0 as the
        /// executable name, 1 as the gateway address and 2 as the interface number.
        /// </summary>
        private List<string[]> teamlist = new List<string[]>();
        /// <summary>
        /// Rows {executable name, priority text} from qos_list.log. tcpReceive and tcpSend clamp
        /// the priority to 1..5. The UDP paths only test for the exact text "5".
        /// </summary>
        private List<string[]> qoslist = new List<string[]>();
        /// <summary>
        /// Executable names whose TCP traffic skips the queues, caps and blocklist.
        /// </summary>
        private List<string> whitelist = new List<string>();
        /// <summary>
        /// Rows with a cap value at index 1 and an executable name at index 2. TcpReceiveFunction
        /// turns the cap into bytes per one-second window. speedcontrolup below plays the same role
        /// for TcpSendFunction.
        /// </summary>
        private List<string[]> speedcontroldown = new List<string[]>();
        private List<string[]> speedcontrolup = new List<string[]>();
        /// <summary>
        /// Entries {remote address, gateway, seconds since close, closed flag}, one per address
        /// that TeamingControl added a route for. teamingIPFlag guards the entries.
        /// </summary>
        private List<object[]> teamingIPList = new List<object[]>();
        /// <summary>
        /// Executable names from block_list.log, one per line. The field stays null until that file
        /// is first read, and every reader tests it for null.
        /// </summary>
        private string[] blocklist = null;
        /// <summary>
        /// Each Mutex here can be re-entered by the thread that owns it. Every WaitOne needs a
        /// matching ReleaseMutex on that same thread, or the mutex stays held and other threads
        /// wait forever.
        /// </summary>
        private readonly Mutex transMessageFlag = new Mutex();
        private readonly Mutex sendMessageFlag = new Mutex();
        private readonly Mutex qoslistFlag = new Mutex();
        private readonly Mutex whitelistFlag = new Mutex();
        private readonly Mutex teaminglistFlag = new Mutex();
        private readonly Mutex blockFlag = new Mutex();
        /// <summary>
        /// Ids of TCP connections whose remote address is loopback. tcpConnectRequest adds them and
        /// tcpClosed removes them.
        /// </summary>
        private List<ulong> bypassData = new List<ulong>();
        private readonly Mutex bypassflag = new Mutex();
        /// <summary>
        /// Counts teamingIPControl passes, about one per second.
        /// </summary>
        private int timer = 0;
        private readonly Mutex teamingIPFlag = new Mutex();
        private readonly Mutex InterfaceListFlag = new Mutex();
        private List<string[]> interfaceList = new List<string[]>();
        private readonly Mutex idlistflag = new Mutex();
        private readonly Mutex processflag = new Mutex();
        /// <summary>
        /// Bytes counted in the current second against download caps. All capped processes share
        /// this one counter. speedcontrol zeroes it every second.
        /// </summary>
        private int trbyte = 0;
        // QUEUE用來暫存資料
        private Queue<byte[]> tmpsendQueue = new Queue<byte[]>();
        // QUEUE用來暫存資料的id
        private Queue<UInt64> tmpsendIDQueue = new Queue<UInt64>();
        /// <summary>
        /// Upload counterpart of trbyte, counted by TcpSendFunction and zeroed by speedcontrol.
        /// </summary>
        private int sendbyte = 0;
        /// <summary>
        /// Rows {UDP socket id as text, full process path}. udpCreated fills it and udpClosed
        /// empties it.
        /// </summary>
        private List<string[]> udpidlist = new List<string[]>();
        private readonly Mutex udpidlistFlag = new Mutex();
        /// <summary>
        /// UDP bytes posted in the current second for listed processes with a "5" rule.
        /// P5packetControl zeroes it after each one-second sleep. sendCount is the send-side
        /// counterpart.
        /// </summary>
        private int receiveCount = 0;
        private int sendCount = 0;
        // one priority queue pair at a time: the packet callbacks put in, the P2..P5 threads take out
        private readonly object receiveQueueLock = new object();
        /// <summary>
        /// Send-side pair lock. tcpSend takes it to insert, and the drain loops take it to remove.
        /// It makes the two queue operations of one chunk happen back to back, so the nth id always
        /// belongs to the nth buffer.
        /// </summary>
        private readonly object sendQueueLock = new object();

        /// <summary>
        /// Appends a connection id to receive priority queue useBuffer (1..6). The call spins, with
        /// no sleep, until that priority's busy flag is clear. A value outside 1..6 matches no
        /// case, so flag stays false and the call never returns. The matching buffer must go in
        /// through insert_receive_Data under receiveQueueLock, so both queues keep the same order.
        /// </summary>
        public void insert_receive_id(int useBuffer, UInt64 id)
        {
            bool flag = false;
            // Each pass tries the chosen queue once. The method returns as soon as it found the
            // flag clear and did its Enqueue.
            while (true)
            {
                switch (useBuffer)
                {
                    case 1:
                        {
                            if (TCP_receive_buffer1busy == false)
                            {
                                TCP_receive_buffer1busy = true;
                                TCP_receive_priority1Queue_id.Enqueue(id);
                                TCP_receive_buffer1busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (TCP_receive_buffer2busy == false)
                            {
                                TCP_receive_buffer2busy = true;                                
                                TCP_receive_priority2Queue_id.Enqueue(id);
                                TCP_receive_buffer2busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 3:
                        {
                            if (TCP_receive_buffer3busy == false)
                            {
                                TCP_receive_buffer3busy = true;
                                TCP_receive_priority3Queue_id.Enqueue(id);
                                TCP_receive_buffer3busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 4:
                        {
                            if (TCP_receive_buffer4busy == false)
                            {
                                TCP_receive_buffer4busy = true;
                                TCP_receive_priority4Queue_id.Enqueue(id);
                                TCP_receive_buffer4busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 5:
                        {
                            if (TCP_receive_buffer5busy == false)
                            {
                                TCP_receive_buffer5busy = true;
                                TCP_receive_priority5Queue_id.Enqueue(id);
                                TCP_receive_buffer5busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 6:
                        {
                            if (TCP_receive_buffer6busy == false)
                            {
                                TCP_receive_buffer6busy = true;
                                TCP_receive_priority6Queue_id.Enqueue(id);
                                TCP_receive_buffer6busy = false;
                                flag = true;
                            }
                            break;
                        }
                }
                if (flag)
                    return;
            }
        }
        /// <summary>
        /// Removes and returns the oldest id of receive priority useBuffer. Queue.Dequeue throws
        /// InvalidOperationException on an empty queue, which is why every drain loop checks both
        /// Count values before calling. The 0 starting value is overwritten on every path that
        /// returns.
        /// </summary>
        public UInt64 get_receive_id(int useBuffer)
        {
            bool flag = false;
            UInt64 data = 0;
            while (true)
            {
                switch (useBuffer)
                {
                    case 1:
                        {
                            if (TCP_receive_buffer1busy == false)
                            {
                                TCP_receive_buffer1busy = true;
                                
                                data = TCP_receive_priority1Queue_id.Dequeue();
                                TCP_receive_buffer1busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (TCP_receive_buffer2busy == false)
                            {
                                TCP_receive_buffer2busy = true;
                                data = TCP_receive_priority2Queue_id.Dequeue();
                                TCP_receive_buffer2busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 3:
                        {
                            if (TCP_receive_buffer3busy == false)
                            {
                                TCP_receive_buffer3busy = true;
                                data = TCP_receive_priority3Queue_id.Dequeue();
                                TCP_receive_buffer3busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 4:
                        {
                            if (TCP_receive_buffer4busy == false)
                            {
                                TCP_receive_buffer4busy = true;
                                data = TCP_receive_priority4Queue_id.Dequeue();
                                TCP_receive_buffer4busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 5:
                        {
                            if (TCP_receive_buffer5busy == false)
                            {
                                TCP_receive_buffer5busy = true;
                                data = TCP_receive_priority5Queue_id.Dequeue();
                                TCP_receive_buffer5busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 6:
                        {
                            if (TCP_receive_buffer6busy == false)
                            {
                                TCP_receive_buffer6busy = true;
                                data = TCP_receive_priority6Queue_id.Dequeue();
                                TCP_receive_buffer6busy = false;
                                flag = true;
                            }
                            break;
                        }
                }
                if (flag)
                {
                    break;
                }
            }
            return data;

        }
        /// <summary>
        /// Data-queue twin of insert_receive_id. The array reference itself is queued, so the
        /// caller must not reuse or change the array afterwards. tcpReceive allocates a fresh one
        /// for each chunk.
        /// </summary>
        public void insert_receive_Data(int useBuffer, byte[] packet)
        {
            bool flag = false;
            while (true)
            {
                switch (useBuffer)
                {
                    case 1:
                        {
                            if (TCP_receive_buffer1busy == false)
                            {
                                TCP_receive_buffer1busy = true;
                                TCP_receive_priority1Queue.Enqueue(packet);
                                TCP_receive_buffer1busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (TCP_receive_buffer2busy == false)
                            {
                                TCP_receive_buffer2busy = true;                                
                                TCP_receive_priority2Queue.Enqueue(packet);
                                TCP_receive_buffer2busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 3:
                        {
                            if (TCP_receive_buffer3busy == false)
                            {
                                TCP_receive_buffer3busy = true;
                                TCP_receive_priority3Queue.Enqueue(packet);
                                TCP_receive_buffer3busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 4:
                        {
                            if (TCP_receive_buffer4busy == false)
                            {
                                TCP_receive_buffer4busy = true;
                                TCP_receive_priority4Queue.Enqueue(packet);
                                TCP_receive_buffer4busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 5:
                        {
                            if (TCP_receive_buffer5busy == false)
                            {
                                TCP_receive_buffer5busy = true;
                                TCP_receive_priority5Queue.Enqueue(packet);
                                TCP_receive_buffer5busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 6:
                        {
                            if (TCP_receive_buffer6busy == false)
                            {
                                TCP_receive_buffer6busy = true;
                                TCP_receive_priority6Queue.Enqueue(packet);
                                TCP_receive_buffer6busy = false;
                                flag = true;
                            }
                            break;
                        }
                }
                if (flag)
                    return;
            }
        }
        /// <summary>
        /// Takes the oldest buffer of that priority. The drain loops call it together with
        /// get_receive_id inside one lock. Because both queues were filled in the same order, the
        /// two results belong to the same chunk.
        /// </summary>
        public byte[] get_receive_Data(int useBuffer)
        {
            bool flag = false;
            byte[] data = null;
            while (true)
            {
                switch (useBuffer)
                {
                    case 1:
                        {
                            if (TCP_receive_buffer1busy == false)
                            {
                                TCP_receive_buffer1busy = true;
                                
                                data = TCP_receive_priority1Queue.Dequeue();
                                TCP_receive_buffer1busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (TCP_receive_buffer2busy == false)
                            {
                                TCP_receive_buffer2busy = true;                                
                                data = TCP_receive_priority2Queue.Dequeue();
                                TCP_receive_buffer2busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 3:
                        {
                            if (TCP_receive_buffer3busy == false)
                            {
                                TCP_receive_buffer3busy = true;                                
                                data = TCP_receive_priority3Queue.Dequeue();
                                TCP_receive_buffer3busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 4:
                        {
                            if (TCP_receive_buffer4busy == false)
                            {
                                TCP_receive_buffer4busy = true;                                
                                data = TCP_receive_priority4Queue.Dequeue();
                                TCP_receive_buffer4busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 5:
                        {
                            if (TCP_receive_buffer5busy == false)
                            {
                                TCP_receive_buffer5busy = true;                                
                                data = TCP_receive_priority5Queue.Dequeue();
                                TCP_receive_buffer5busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 6:
                        {
                            if (TCP_receive_buffer6busy == false)
                            {
                                TCP_receive_buffer6busy = true;                                
                                data = TCP_receive_priority6Queue.Dequeue();
                                TCP_receive_buffer6busy = false;
                                flag = true;
                            }
                            break;
                        }
                }
                if (flag)
                {
                    break;
                }
            }
            return data;

        }
        /// <summary>
        /// Send-side copy of insert_receive_id, guarded by the send busy flags. tcpSend calls it
        /// only with priorities 2 to 5.
        /// </summary>
        public void insert_send_id(int useBuffer, UInt64 id)
        {
            bool flag = false;
            while (true)
            {
                switch (useBuffer)
                {
                    case 1:
                        {
                            if (TCP_send_buffer1busy == false)
                            {
                                TCP_send_buffer1busy = true;
                                TCP_send_priority1Queue_id.Enqueue(id);
                                TCP_send_buffer1busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (TCP_send_buffer2busy == false)
                            {
                                TCP_send_buffer2busy = true;                                
                                TCP_send_priority2Queue_id.Enqueue(id);
                                TCP_send_buffer2busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 3:
                        {
                            if (TCP_send_buffer3busy == false)
                            {
                                TCP_send_buffer3busy = true;
                                TCP_send_priority3Queue_id.Enqueue(id);
                                TCP_send_buffer3busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 4:
                        {
                            if (TCP_send_buffer4busy == false)
                            {
                                TCP_send_buffer4busy = true;
                                TCP_send_priority4Queue_id.Enqueue(id);
                                TCP_send_buffer4busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 5:
                        {
                            if (TCP_send_buffer5busy == false)
                            {
                                TCP_send_buffer5busy = true;
                                TCP_send_priority5Queue_id.Enqueue(id);
                                TCP_send_buffer5busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 6:
                        {
                            if (TCP_send_buffer6busy == false)
                            {
                                TCP_send_buffer6busy = true;
                                TCP_send_priority6Queue_id.Enqueue(id);
                                TCP_send_buffer6busy = false;
                                flag = true;
                            }
                            break;
                        }
                }
                if (flag)
                    return;
            }
        }
        /// <summary>
        /// Oldest id of send priority useBuffer. It has the same empty-queue precondition as
        /// get_receive_id.
        /// </summary>
        public UInt64 get_send_id(int useBuffer)
        {
            bool flag = false;
            UInt64 data = 0;
            while (true)
            {
                switch (useBuffer)
                {
                    case 1:
                        {
                            if (TCP_send_buffer1busy == false)
                            {
                                TCP_send_buffer1busy = true;
                                
                                data = TCP_send_priority1Queue_id.Dequeue();
                                TCP_send_buffer1busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (TCP_send_buffer2busy == false)
                            {
                                TCP_send_buffer2busy = true;
                                data = TCP_send_priority2Queue_id.Dequeue();
                                TCP_send_buffer2busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 3:
                        {
                            if (TCP_send_buffer3busy == false)
                            {
                                TCP_send_buffer3busy = true;
                                data = TCP_send_priority3Queue_id.Dequeue();
                                TCP_send_buffer3busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 4:
                        {
                            if (TCP_send_buffer4busy == false)
                            {
                                TCP_send_buffer4busy = true;
                                data = TCP_send_priority4Queue_id.Dequeue();
                                TCP_send_buffer4busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 5:
                        {
                            if (TCP_send_buffer5busy == false)
                            {
                                TCP_send_buffer5busy = true;
                                data = TCP_send_priority5Queue_id.Dequeue();
                                TCP_send_buffer5busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 6:
                        {
                            if (TCP_send_buffer6busy == false)
                            {
                                TCP_send_buffer6busy = true;
                                data = TCP_send_priority6Queue_id.Dequeue();
                                TCP_send_buffer6busy = false;
                                flag = true;
                            }
                            break;
                        }
                }
                if (flag)
                {
                    break;
                }
            }
            return data;

        }
        /// <summary>
        /// Queues an outbound buffer. tcpSend passes a freshly copied array, which then belongs to
        /// the queue.
        /// </summary>
        public void insert_send_Data(int useBuffer, byte[] packet)
        {
            bool flag = false;
            while (true)
            {
                switch (useBuffer)
                {
                    case 1:
                        {
                            if (TCP_send_buffer1busy == false)
                            {
                                TCP_send_buffer1busy = true;
                                TCP_send_priority1Queue.Enqueue(packet);
                                TCP_send_buffer1busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (TCP_send_buffer2busy == false)
                            {
                                TCP_send_buffer2busy = true;                                
                                TCP_send_priority2Queue.Enqueue(packet);
                                TCP_send_buffer2busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 3:
                        {
                            if (TCP_send_buffer3busy == false)
                            {
                                TCP_send_buffer3busy = true;
                                TCP_send_priority3Queue.Enqueue(packet);
                                TCP_send_buffer3busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 4:
                        {
                            if (TCP_send_buffer4busy == false)
                            {
                                TCP_send_buffer4busy = true;
                                TCP_send_priority4Queue.Enqueue(packet);
                                TCP_send_buffer4busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 5:
                        {
                            if (TCP_send_buffer5busy == false)
                            {
                                TCP_send_buffer5busy = true;
                                TCP_send_priority5Queue.Enqueue(packet);
                                TCP_send_buffer5busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 6:
                        {
                            if (TCP_send_buffer6busy == false)
                            {
                                TCP_send_buffer6busy = true;
                                TCP_send_priority6Queue.Enqueue(packet);
                                TCP_send_buffer6busy = false;
                                flag = true;
                            }
                            break;
                        }
                }
                if (flag)
                    return;
            }
        }
        /// <summary>
        /// Oldest outbound buffer of that priority. The drain loop pairs it with get_send_id under
        /// sendQueueLock.
        /// </summary>
        public byte[] get_send_Data(int useBuffer)
        {
            bool flag = false;
            byte[] data = null;
            while (true)
            {
                switch (useBuffer)
                {
                    case 1:
                        {
                            if (TCP_send_buffer1busy == false)
                            {
                                TCP_send_buffer1busy = true;
                                
                                data = TCP_send_priority1Queue.Dequeue();
                                TCP_send_buffer1busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (TCP_send_buffer2busy == false)
                            {
                                TCP_send_buffer2busy = true;                                
                                data = TCP_send_priority2Queue.Dequeue();
                                TCP_send_buffer2busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 3:
                        {
                            if (TCP_send_buffer3busy == false)
                            {
                                TCP_send_buffer3busy = true;                                
                                data = TCP_send_priority3Queue.Dequeue();
                                TCP_send_buffer3busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 4:
                        {
                            if (TCP_send_buffer4busy == false)
                            {
                                TCP_send_buffer4busy = true;
                                
                                data = TCP_send_priority4Queue.Dequeue();
                                TCP_send_buffer4busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 5:
                        {
                            if (TCP_send_buffer5busy == false)
                            {
                                TCP_send_buffer5busy = true;
                                data = TCP_send_priority5Queue.Dequeue();
                                TCP_send_buffer5busy = false;
                                flag = true;
                            }
                            break;
                        }
                    case 6:
                        {
                            if (TCP_send_buffer6busy == false)
                            {
                                TCP_send_buffer6busy = true;
                                data = TCP_send_priority6Queue.Dequeue();
                                TCP_send_buffer6busy = false;
                                flag = true;
                            }
                            break;
                        }
                }
                if (flag)
                {
                    break;
                }
            }
            return data;

        }
        /// <summary>
        /// Drain loop for priority 2. Each pass takes at most one queued send and one queued
        /// receive, then sleeps 10 ms. So each direction moves at most about 100 chunks a second
        /// here, against about 20 in P3, 10 in P4 and 1 in P5.
        /// </summary>
        private void P2packetControl()
        {
            while (true) 
            {
                // Both queues must hold an entry, so that neither Dequeue below runs on an empty
                // queue.
                if (TCP_send_priority2Queue.Count > 0 & TCP_send_priority2Queue_id.Count > 0)// QUEUE已經有資料要發送        
                {

                    byte[] data;
                    UInt64 id;
                    lock (sendQueueLock) //id and data leave together
                    {
                        data = get_send_Data(2);
                        id = get_send_id(2);
                    }

                    // tcpSend always queues a non-null array. The test guards the Length reads
                    // below.
                    if (data != null)// QUEUE暫存有資料要發送                
                    {
                        // TcpSendFunction posts the bytes and returns true on every path, so the
                        // tally below always runs. If the process is over its upload cap, this
                        // thread waits inside the call, which also delays this pass's receive
                        // side.
                        bool sendchk = TcpSendFunction(id, data, data.Length);
                        if (sendchk)
                        {
                            // The tally row needs the process path, taken from the idlist entry
                            // whose id text matches. If the connection has already left idlist,
                            // nothing is recorded.
                            for (int i = 0; i < idlist.Count; i++)
                            {
                                if (idlist[i][0] == id.ToString())
                                {
                                    sendMessageFlag.WaitOne(); //messageControl takes the list under it
                                    try
                                    {
                                        if (TCP_SendMessage.Count > 0)
                                        {
                                            bool chk = false;
                                            try
                                            {
                                                for (int j = 0; j < TCP_SendMessage.Count; j++)
                                                {
                                                    if (TCP_SendMessage[j][2] == id.ToString())
                                                    {
                                                        // Adds this chunk to the running total kept as text.
                                                        // For example, a row holding "1500" and a 500-byte
                                                        // chunk become "2000".
                                                        TCP_SendMessage[j][4] = (Convert.ToInt32(TCP_SendMessage[j][4]) + data.Length).ToString();
                                                        chk = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            catch { }
                                            if (!chk)
                                            {
                                                // The first chunk for this id since messageControl
                                                // last cleared the list starts a new row, with this
                                                // chunk's length as its count.
                                                string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "SEND", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                                TCP_SendMessage.Add(str);
                                            }

                                        }
                                        else
                                        {
                                            string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "SEND", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                            TCP_SendMessage.Add(str);
                                        }
                                    }
                                    catch (Exception ) { }
                                    // Released only after the search and the Add. This keeps
                                    // messageControl from clearing the list between the two.
                                    sendMessageFlag.ReleaseMutex();
                                    break;
                                }
                            }


                        }

                    }
                }
                // Receive side of the same pass. A chunk that tcpReceive parked at priority 2
                // leaves the filter here.
                if (TCP_receive_priority2Queue.Count > 0 & TCP_receive_priority2Queue_id.Count > 0)// QUEUE已經有資料要接收        
                {

                    byte[] data;
                    UInt64 id;
                    lock (receiveQueueLock) //id and data leave together
                    {
                        data = get_receive_Data(2);
                        id = get_receive_id(2);
                    }

                    if (data != null)// QUEUE暫存有資料要接收                
                    {
                        // TcpReceiveFunction posts the bytes on the receive path, first waiting
                        // out the download cap if one applies, and returns true.
                        bool rchk = TcpReceiveFunction(id, data, data.Length);
                        if (rchk)
                        {
                            for (int i = 0; i < idlist.Count; i++)
                            {
                                if (idlist[i][0] == id.ToString())
                                {
                                    try
                                    {
                                        // The same row rule as the send side: add to this id's
                                        // existing count, or start a new RECEIVE row.
                                        if (TCP_TransMessage.Count > 0)
                                        {
                                            bool chk = false;
                                            try
                                            {
                                                for (int j = 0; j < TCP_TransMessage.Count; j++)
                                                {
                                                    if (TCP_TransMessage[j][2] == id.ToString())
                                                    {
                                                        TCP_TransMessage[j][4] = (Convert.ToInt32(TCP_TransMessage[j][4]) + data.Length).ToString();
                                                        chk = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            catch { }
                                            if (!chk)
                                            {
                                                string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                                TCP_TransMessage.Add(str);
                                            }

                                        }
                                        else
                                        {
                                            string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                            TCP_TransMessage.Add(str);
                                        }
                                    }
                                    catch (Exception ) { }
                                    break;
                                }
                            }


                        }

                    }
                }

                // This 10 ms pause sets the priority-2 rate. The other drain loops differ only in
                // their priority number and this pause.
                Thread.Sleep(10);
            }
        }
        /// <summary>
        /// Same steps as P2packetControl for priority 3. With a 50 ms pause it moves about 20
        /// chunks per direction per second.
        /// </summary>
        private void P3packetControl()
        {
            while (true) 
            {
                if (TCP_send_priority3Queue.Count > 0 & TCP_send_priority3Queue_id.Count > 0)// QUEUE已經有資料要發送        
                {

                    byte[] data;
                    UInt64 id;
                    // Id and data come out under one lock, in the order tcpSend put them in.
                    lock (sendQueueLock) //id and data leave together
                    {
                        data = get_send_Data(3);
                        id = get_send_id(3);
                    }

                    if (data != null)// QUEUE暫存有資料要發送                
                    {
                        // A capped process can hold this thread here until speedcontrol opens the
                        // next window.
                        bool sendchk = TcpSendFunction(id, data, data.Length);

                        if (sendchk)
                        {
                            for (int i = 0; i < idlist.Count; i++)
                            {
                                if (idlist[i][0] == id.ToString())
                                {
                                    // Taken for the whole search-and-add, as in the other drain
                                    // loops.
                                    sendMessageFlag.WaitOne(); //messageControl takes the list under it
                                    try
                                    {
                                        if (TCP_SendMessage.Count > 0)
                                        {
                                            bool chk = false;
                                            try
                                            {
                                                for (int j = 0; j < TCP_SendMessage.Count; j++)
                                                {
                                                    if (TCP_SendMessage[j][2] == id.ToString())
                                                    {
                                                        TCP_SendMessage[j][4] = (Convert.ToInt32(TCP_SendMessage[j][4]) + data.Length).ToString();
                                                        chk = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            catch { }
                                            if (!chk)
                                            {
                                                string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "SEND", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                                TCP_SendMessage.Add(str);
                                            }

                                        }
                                        else
                                        {
                                            string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "SEND", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                            TCP_SendMessage.Add(str);
                                        }
                                    }
                                    catch (Exception ) { }
                                    sendMessageFlag.ReleaseMutex();
                                    break;
                                }
                            }


                        }                        

                    }
                }
                // Priority-3 receive chunks from tcpReceive leave here.
                if (TCP_receive_priority3Queue.Count > 0 & TCP_receive_priority3Queue_id.Count > 0)// QUEUE已經有資料要接收        
                {

                    byte[] data;
                    UInt64 id;
                    lock (receiveQueueLock) //id and data leave together
                    {
                        data = get_receive_Data(3);
                        id = get_receive_id(3);
                    }

                    if (data != null)// QUEUE暫存有資料要接收                
                    {
                        // Posts the chunk, possibly after the download-cap wait.
                        bool rchk = TcpReceiveFunction(id, data, data.Length);
                        if (rchk)
                        {
                            for (int i = 0; i < idlist.Count; i++)
                            {
                                if (idlist[i][0] == id.ToString())
                                {
                                    try
                                    {
                                        if (TCP_TransMessage.Count > 0)
                                        {
                                            bool chk = false;
                                            try
                                            {
                                                for (int j = 0; j < TCP_TransMessage.Count; j++)
                                                {
                                                    if (TCP_TransMessage[j][2] == id.ToString())
                                                    {
                                                        TCP_TransMessage[j][4] = (Convert.ToInt32(TCP_TransMessage[j][4]) + data.Length).ToString();
                                                        chk = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            catch { }
                                            if (!chk)
                                            {
                                                string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                                TCP_TransMessage.Add(str);
                                            }

                                        }
                                        else
                                        {
                                            string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                            TCP_TransMessage.Add(str);
                                        }
                                    }
                                    catch (Exception ) { }
                                    break;
                                }
                            }


                        }                        

                    }
                }

                // A 50 ms pause gives priority 3 about a fifth of priority 2's rate.
                Thread.Sleep(50);
            }
        }
        /// <summary>
        /// Priority-4 drain. Its 100 ms pause limits each direction to about 10 chunks a second.
        /// </summary>
        private void P4packetControl()
        {
            while (true)
            {
                if (TCP_send_priority4Queue.Count > 0 & TCP_send_priority4Queue_id.Count > 0)// QUEUE已經有資料要發送        
                {

                    byte[] data;
                    UInt64 id;
                    // The pair lock keeps ids and buffers aligned even though tcpSend may be
                    // inserting at the same moment.
                    lock (sendQueueLock) //id and data leave together
                    {
                        data = get_send_Data(4);
                        id = get_send_id(4);
                    }

                    if (data != null)// QUEUE暫存有資料要發送                
                    {
                        // Posts the queued outbound chunk under the upload cap.
                        bool sendchk = TcpSendFunction(id, data, data.Length);
                        
                        if (sendchk)
                        {
                            for (int i = 0; i < idlist.Count; i++)
                            {
                                if (idlist[i][0] == id.ToString())
                                {
                                    sendMessageFlag.WaitOne(); //messageControl takes the list under it
                                    try
                                    {
                                        if (TCP_SendMessage.Count > 0)
                                        {
                                            bool chk = false;
                                            try
                                            {
                                                for (int j = 0; j < TCP_SendMessage.Count; j++)
                                                {
                                                    if (TCP_SendMessage[j][2] == id.ToString())
                                                    {
                                                        TCP_SendMessage[j][4] = (Convert.ToInt32(TCP_SendMessage[j][4]) + data.Length).ToString();
                                                        chk = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            catch { }
                                            if (!chk)
                                            {
                                                string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "SEND", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                                TCP_SendMessage.Add(str);
                                            }

                                        }
                                        else
                                        {
                                            string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "SEND", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                            TCP_SendMessage.Add(str);
                                        }
                                    }
                                    catch (Exception ) { }
                                    sendMessageFlag.ReleaseMutex();
                                    break;
                                }
                            }


                        }                        

                    }
                }
                // Receive side for priority 4.
                if (TCP_receive_priority4Queue.Count > 0 & TCP_receive_priority4Queue_id.Count > 0)// QUEUE已經有資料要接收        
                {

                    byte[] data;
                    UInt64 id;
                    lock (receiveQueueLock) //id and data leave together
                    {
                        data = get_receive_Data(4);
                        id = get_receive_id(4);
                    }

                    if (data != null)// QUEUE暫存有資料要接收                
                    {
                        // The returned flag is always true, so the tally block runs after every
                        // post.
                        bool rchk = TcpReceiveFunction(id, data, data.Length);
                        if (rchk)
                        {
                            for (int i = 0; i < idlist.Count; i++)
                            {
                                if (idlist[i][0] == id.ToString())
                                {
                                    try
                                    {
                                        if (TCP_TransMessage.Count > 0)
                                        {
                                            bool chk = false;
                                            try
                                            {
                                                for (int j = 0; j < TCP_TransMessage.Count; j++)
                                                {
                                                    if (TCP_TransMessage[j][2] == id.ToString())
                                                    {
                                                        TCP_TransMessage[j][4] = (Convert.ToInt32(TCP_TransMessage[j][4]) + data.Length).ToString();
                                                        chk = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            catch { }
                                            if (!chk)
                                            {
                                                string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                                TCP_TransMessage.Add(str);
                                            }

                                        }
                                        else
                                        {
                                            string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                            TCP_TransMessage.Add(str);
                                        }
                                    }
                                    catch (Exception ) { }
                                    break;
                                }
                            }


                        }
                        
                    }
                }
                // 100 ms pause between passes.
                Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Priority-5 drain, paced by a one-second sleep. The same sleep is the one-second clock
        /// for the UDP byte counters.
        /// </summary>
        private void P5packetControl()
        {
            while (true)
            {
                if (TCP_send_priority5Queue.Count > 0 & TCP_send_priority5Queue_id.Count > 0)// QUEUE已經有資料要發送        
                {

                    byte[] data;
                    UInt64 id;
                    lock (sendQueueLock) //id and data leave together
                    {
                        data = get_send_Data(5);
                        id = get_send_id(5);
                    }

                    if (data != null)// QUEUE暫存有資料要發送                
                    {
                        // Outbound priority-5 chunk, at most about one per second.
                        bool sendchk = TcpSendFunction(id, data, data.Length);
                        if (sendchk)
                        {
                            for (int i = 0; i < idlist.Count; i++)
                            {
                                if (idlist[i][0] == id.ToString())
                                {
                                    sendMessageFlag.WaitOne(); //messageControl takes the list under it
                                    try
                                    {
                                        if (TCP_SendMessage.Count > 0)
                                        {
                                            bool chk = false;
                                            try
                                            {
                                                for (int j = 0; j < TCP_SendMessage.Count; j++)
                                                {
                                                    if (TCP_SendMessage[j][2] == id.ToString())
                                                    {
                                                        TCP_SendMessage[j][4] = (Convert.ToInt32(TCP_SendMessage[j][4]) + data.Length).ToString();
                                                        chk = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            catch { }
                                            if (!chk)
                                            {
                                                string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "SEND", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                                TCP_SendMessage.Add(str);
                                            }

                                        }
                                        else
                                        {
                                            string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "SEND", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                            TCP_SendMessage.Add(str);
                                        }
                                    }
                                    catch (Exception ) { }
                                    sendMessageFlag.ReleaseMutex();
                                    break;
                                }
                            }


                        }

                    }
                }
                // Inbound priority-5 chunk, at most about one per second.
                if (TCP_receive_priority5Queue.Count > 0 & TCP_receive_priority5Queue_id.Count > 0)// QUEUE已經有資料要接收        
                {

                    byte[] data;
                    UInt64 id;
                    lock (receiveQueueLock) //id and data leave together
                    {
                        data = get_receive_Data(5);
                        id = get_receive_id(5);
                    }

                    if (data != null)// QUEUE暫存有資料要接收                
                    {
                        // Posts the chunk subject to the download cap.
                        bool rchk = TcpReceiveFunction(id, data, data.Length);
                        if (rchk)
                        {
                            for (int i = 0; i < idlist.Count; i++)
                            {
                                if (idlist[i][0] == id.ToString())
                                {
                                    try
                                    {
                                        if (TCP_TransMessage.Count > 0)
                                        {
                                            bool chk = false;
                                            try
                                            {
                                                for (int j = 0; j < TCP_TransMessage.Count; j++)
                                                {
                                                    if (TCP_TransMessage[j][2] == id.ToString())
                                                    {
                                                        TCP_TransMessage[j][4] = (Convert.ToInt32(TCP_TransMessage[j][4]) + data.Length).ToString();
                                                        chk = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            catch { }
                                            if (!chk)
                                            {
                                                string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                                TCP_TransMessage.Add(str);
                                            }

                                        }
                                        else
                                        {
                                            string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), idlist[i][1], data.Length.ToString(), "TCP" };
                                            TCP_TransMessage.Add(str);
                                        }
                                    }
                                    catch (Exception ) { }
                                    break;
                                }

                            }


                        }
                        
                    }
                }
                // This sleep plus the work before it makes each window a little longer than one
                // second. After it, udpReceive and udpSend may again pass about 1000000 bytes each
                // for listed processes.
                Thread.Sleep(1000);
                receiveCount = 0;
                sendCount = 0;
            }
        }
        /// <summary>
        /// Housekeeping loop. It publishes the tallies, writes the session and process logs, then
        /// rereads every rule file. Each file read retries with no delay until it succeeds. The
        /// qos, white, block and teaming reads hold that list's mutex the whole time, so packet
        /// callbacks that want the same mutex wait until the read succeeds.
        /// </summary>
        private void messageControl()
        {
            while (true)
            {
                // The counts are read without a lock. A row added just after this check is picked
                // up on a later pass.
                if (TCP_TransMessage.Count > 0 || TCP_SendMessage.Count > 0)
                {
                    List<string> messageList = new List<string>();
                    // Each list is copied to strings and cleared under its own mutex. A tally that
                    // arrives meanwhile waits for the release and then lands in the emptied list,
                    // so it is not lost between the copy and the Clear.
                    transMessageFlag.WaitOne();
                    try
                    {
                        for (int i = 0; i < TCP_TransMessage.Count; i++)
                        {
                            // For example, {t, "RECEIVE", "42", p, "3000", "TCP"} becomes
                            // TIME=t;TYPE=RECEIVE;TRANID=42;PROCESSNAME=p;LEN=3000;TYPE=TCP, with
                            // the TYPE key appearing twice.
                            string str = "TIME=" + TCP_TransMessage[i][0] + ";TYPE=" + TCP_TransMessage[i][1] + ";TRANID=" + TCP_TransMessage[i][2] + ";PROCESSNAME=" + TCP_TransMessage[i][3] + ";LEN=" + TCP_TransMessage[i][4] + ";TYPE=" + TCP_TransMessage[i][5];
                            messageList.Add(str);
                        }
                        TCP_TransMessage.Clear();
                    }
                    finally
                    {
                        transMessageFlag.ReleaseMutex();
                    }
                    sendMessageFlag.WaitOne();
                    try
                    {
                        for (int i = 0; i < TCP_SendMessage.Count; i++)
                        {
                            string str = "TIME=" + TCP_SendMessage[i][0] + ";TYPE=" + TCP_SendMessage[i][1] + ";TRANID=" + TCP_SendMessage[i][2] + ";PROCESSNAME=" + TCP_SendMessage[i][3] + ";LEN=" + TCP_SendMessage[i][4] + ";TYPE=" + TCP_SendMessage[i][5];
                            messageList.Add(str);
                        }
                        TCP_SendMessage.Clear();
                    }
                    finally
                    {
                        sendMessageFlag.ReleaseMutex();
                    }
                    // Handover to MainWindow. The loop spins without sleeping until datareading is
                    // false, sets it, replaces NFtmprawdata with this batch and clears the flag.
                    // Anything MainWindow had not taken from the previous batch is overwritten.
                    // Exceptions are swallowed and the attempt repeats.
                    while (true)
                    {
                        try
                        {
                            if (!MainWindow.datareading)
                            {
                                MainWindow.datareading = true;
                                MainWindow.NFtmprawdata.Clear();
                                for (int i = 0; i < messageList.Count; i++)
                                {
                                    MainWindow.NFtmprawdata.Add(messageList[i]);
                                }
                                MainWindow.datareading = false;
                                break;
                            }
                        }
                        catch (Exception ) { }
                    }
                    messageList.Clear();
                }
                // Session lines are appended to a path relative to the process's current
                // directory. On failure, for example a locked file, the whole write starts again.
                // Lines already written are not repeated, because Dequeue has removed them.
                if (Session_Message.Count > 0)
                {
                    while (true)
                    {
                        try
                        {
                            using (StreamWriter sw = new StreamWriter("database\\tmp\\session_id.log", true))
                            {
                                while (Session_Message.Count > 0)
                                {
                                    sw.WriteLine(Session_Message.Dequeue());
                                }
                            }
                        }
                        catch (Exception ) { continue; }
                        break;
                    }
                }
                // Process_data.log is rewritten from scratch with one pid;name line per entry,
                // leaving out entries named System. Retries run with no delay.
                if (Process_List.Count > 0)
                {
                    while (true)
                    {
                        try
                        {
                            using (StreamWriter sw = new StreamWriter("database\\tmp\\Process_data.log", false))
                            {
                                for (int j = 0; j < Process_List.Count; j++)
                                {
                                    if (Process_List[j][1] != "System")
                                    {
                                        string str = Process_List[j][0] + ";" + Process_List[j][1];
                                        sw.WriteLine(str);
                                    }
                                }
                            }
                        }
                        catch (Exception ) { continue; }
                        break;
                    }
                }
                // Each nonblank line of qos_list.log becomes the ';' fields of one qoslist row.
                // The clear and refill run under qoslistFlag, and the TCP and UDP paths read the
                // list under the same mutex, so none of them sees a half-filled list.
                if (File.Exists("database\\qos_list.log"))
                {
                    qoslistFlag.WaitOne();
                    try
                    {
                        while (true)
                        {
                            qoslist.Clear();
                            try
                            {
                                StreamReader streamreader4 = new StreamReader("database\\qos_list.log");
                                string[] qoslists = streamreader4.ReadToEnd().Split(new Char[] { '\n' });
                                for (int i = 0; i < qoslists.Length; i++)
                                {
                                    // The second test compares with the two characters backslash
                                    // and r, not with a carriage return. Carriage returns are
                                    // stripped by the Regex.Replace on the next numbered line
                                    // instead.
                                    if (qoslists[i] != "")
                                        if (qoslists[i] != "\\r")
                                        {
                                            string[] setQos = System.Text.RegularExpressions.Regex.Replace(qoslists[i], @"\r", String.Empty).Split(new Char[] { ';' });
                                            qoslist.Add(setQos);
                                        }
                                }
                                streamreader4.Close();
                                break;
                            }
                            catch
                            {
                            }
                        }
                    }
                    finally
                    {
                        qoslistFlag.ReleaseMutex();
                    }
                }
                // The download caps are reparsed on every pass, with no mutex around
                // speedcontroldown.
                if (File.Exists("database\\setspeed_list_down.log"))
                {
                    while (true)
                    {
                        try
                        {
                            speedcontroldown.Clear();
                            string[] tmpspeedcontroldown;
                            using (StreamReader streamreader4 = new StreamReader("database\\setspeed_list_down.log"))
                            {
                                tmpspeedcontroldown = streamreader4.ReadToEnd().Split(new Char[] { '\n' });
                            }
                            for (int i = 0; i < tmpspeedcontroldown.Length; i++)
                            {
                                if (tmpspeedcontroldown[i] != "")
                                {
                                    // For example, a line "a;4;b" gives {"a","4","b"}. Index 2 is
                                    // the name TcpReceiveFunction matches, and 4 is its cap.
                                    string[] setd = System.Text.RegularExpressions.Regex.Replace(tmpspeedcontroldown[i], @"\r", String.Empty).Split(new Char[] { ';' });
                                    double up;
                                    if (setd.Length > 1 && double.TryParse(setd[1], out up)) //a line without a number is no cap
                                    {
                                        setd[1] = up.ToString();
                                        speedcontroldown.Add(setd);
                                    }
                                }
                            }
                        }
                        catch (Exception ) { continue; }
                        break;
                    }
                }
                // Upload caps, parsed exactly like the download file into speedcontrolup.
                if (File.Exists("database\\setspeed_list_up.log"))
                {
                    while (true)
                    {
                        try
                        {
                            speedcontrolup.Clear();
                            string[] tmpspeedcontrolup;
                            using (StreamReader streamreader4 = new StreamReader("database\\setspeed_list_up.log"))
                            {
                                tmpspeedcontrolup = streamreader4.ReadToEnd().Split(new Char[] { '\n' });
                            }
                            for (int i = 0; i < tmpspeedcontrolup.Length; i++)
                            {
                                if (tmpspeedcontrolup[i] != "")
                                {
                                    // The row has the same layout as the download rows: index 1 is
                                    // the cap and index 2 the process name TcpSendFunction
                                    // matches.
                                    string[] setu = System.Text.RegularExpressions.Regex.Replace(tmpspeedcontrolup[i], @"\r", String.Empty).Split(new Char[] { ';' });
                                    double up;
                                    if (setu.Length > 1 && double.TryParse(setu[1], out up)) //a line without a number is no cap
                                    {
                                        setu[1] = up.ToString();
                                        speedcontrolup.Add(setu);
                                    }
                                }
                            }
                        }
                        catch (Exception ) { continue; }
                        break;
                    }
                }
                // Each nonblank line, with carriage returns removed, becomes one whitelist name.
                // The list is rebuilt under whitelistFlag, which tcpReceive and tcpSend also take.
                if (File.Exists("database\\white_list.log"))
                {
                    whitelistFlag.WaitOne();
                    try
                    {
                        while (true)
                        {
                            whitelist.Clear();
                            try
                            {
                                StreamReader streamreader4 = new StreamReader("database\\white_list.log");
                                string[] whitelists = streamreader4.ReadToEnd().Split(new Char[] { '\n' });
                                for (int i = 0; i < whitelists.Length; i++)
                                {
                                    if (whitelists[i] != "")
                                        if (whitelists[i] != "\\r")
                                        {
                                            string setWhite = System.Text.RegularExpressions.Regex.Replace(whitelists[i], @"\r", String.Empty);
                                            whitelist.Add(setWhite);
                                        }
                                }
                                streamreader4.Close();
                                break;
                            }
                            catch
                            {
                            }
                        }
                    }
                    finally
                    {
                        whitelistFlag.ReleaseMutex();
                    }
                }
                // Every line of block_list.log, blank ones included, becomes an entry with
                // carriage returns removed. The new array replaces the previous one.
                if (File.Exists("database\\block_list.log"))
                {
                    blockFlag.WaitOne();
                    try
                    {
                        while (true)
                        {
                            try
                            {
                                StreamReader stream5 = new StreamReader("database\\block_list.log");
                                string[] blocklists = stream5.ReadToEnd().Split(new Char[] { '\n' });
                                blocklist = new string[blocklists.Length];
                                for (int i = 0; i < blocklists.Length; i++)
                                {
                                    blocklist[i] = System.Text.RegularExpressions.Regex.Replace(blocklists[i], @"\r", String.Empty);
                                }
                                stream5.Close();
                                break;
                            }
                            catch
                            {
                            }
                        }
                    }
                    finally
                    {
                        blockFlag.ReleaseMutex();
                    }
                }
                // Every line, blank or not, becomes a teamlist row. A blank line yields the
                // one-field row {""}. The lookups read indexes 1 and 2 only after index 0 has
                // matched a name.
                if (File.Exists("database\\teaming_list.log"))
                {
                    teaminglistFlag.WaitOne();
                    try
                    {
                        while (true)
                        {
                            teamlist.Clear();
                            try
                            {
                                StreamReader streamreader4 = new StreamReader("database\\teaming_list.log");
                                string[] teamlists = streamreader4.ReadToEnd().Split(new Char[] { '\n' });
                                for (int i = 0; i < teamlists.Length; i++)
                                {

                                    string[] settteam = System.Text.RegularExpressions.Regex.Replace(teamlists[i], @"\r", String.Empty).Split(new Char[] { ';' });

                                    teamlist.Add(settteam);
                                }
                                streamreader4.Close();
                                break;
                            }
                            catch
                            {
                            }
                        }
                    }
                    finally
                    {
                        teaminglistFlag.ReleaseMutex();
                    }
                    // This one-second pause sits inside the teaming_list.log branch. So the loop
                    // pauses only when that file exists; otherwise the next pass, with its file
                    // reads, starts at once.
                    Thread.Sleep(1000);
                }

            }
        }
        /// <summary>
        /// Opens a new one-second window for the TCP caps. Zeroing trbyte and sendbyte is what lets
        /// threads waiting in TcpReceiveFunction and TcpSendFunction go on.
        /// </summary>
        private void speedcontrol()
        {
            while (true)
            {
                trbyte = 0;
                sendbyte = 0;
                Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Starts the seven loops. IsBackground is left false, so they are foreground threads and
        /// keep the process running until threadEnd aborts them.
        /// </summary>
        public void threadStart()
        {
            ThreadControl[0] = new Thread(P2packetControl);
            ThreadControl[0].Start();
            ThreadControl[1] = new Thread(P3packetControl);
            ThreadControl[1].Start();
            ThreadControl[2] = new Thread(P4packetControl);
            ThreadControl[2].Start();
            ThreadControl[3] = new Thread(P5packetControl);
            ThreadControl[3].Start();
            ThreadControl[4] = new Thread(messageControl);
            ThreadControl[4].Start();
            ThreadControl[5] = new Thread(teamingIPControl);
            ThreadControl[5].Start();
            ThreadControl[6] = new Thread(speedcontrol);
            ThreadControl[6].Start();
        }

        /// <summary>
        /// Aborts every loop that was started. Slots still null, as when this runs before
        /// threadStart, are skipped.
        /// </summary>
        public void threadEnd()
        {
            for (int i = 0; i < ThreadControl.Length; i++)
            {
                if (ThreadControl[i] != null)
                {
                    ThreadControl[i].Abort();
                }
            }
        }

        /// <summary>
        /// Called for each outgoing TCP connection request while connInfo is left unchanged. With
        /// MainWindow.onoff set, a loopback remote marks the id for bypass. When teaming rules
        /// exist, the process's executable name selects the gateway and interface that
        /// TeamingControl uses to route the remote address.
        /// </summary>
        public void tcpConnectRequest(ulong id, ref NF_TCP_CONN_INFO connInfo)
        {
            if (MainWindow.onoff)
            {
                string[] remoteipchk = NFUtil.addressToString(NFUtil.convertAddress(connInfo.remoteAddress)).Split(new Char[] { ':' });
                // Element 0 of the ':' split is taken as the remote address.
                if (remoteipchk[0] == "127.0.0.1")
                {
                    bypassflag.WaitOne();
                    try
                    {
                        bypassData.Add(id);
                    }
                    finally
                    {
                        bypassflag.ReleaseMutex();
                    }
                }
                string remote = NFUtil.addressToString(NFUtil.convertAddress(connInfo.remoteAddress));
                string dstip = remote.Split(new Char[] { ':' })[0];
                try
                {
                    if (teamlist.Count > 0)
                    {
                        string ip = null;
                        string interfaceNUM = null;
                        for (int i = 0; i < teamlist.Count; i++)
                        {
                            string pname = null;
                            // The full path from nf_getProcessName is split on '\' and its last
                            // segment kept, so a path ending in \bin\game.exe gives game.exe. The
                            // name is recomputed on every pass of the loop.
                            pname = NFAPI.nf_getProcessName(connInfo.processId).Split(new char[] { '\\' })[NFAPI.nf_getProcessName(connInfo.processId).Split(new char[] { '\\' }).Length - 1];
                            if (teamlist[i] != null)
                                if (teamlist[i][0] == pname)
                                {
                                    ip = teamlist[i][1];
                                    interfaceNUM = teamlist[i][2];
                                    break;
                                }
                        }
                        // Runs even when no rule matched. The gateway then stays null, and
                        // TeamingControl's Connected branch, which needs a non-null gateway, adds
                        // no route.
                        TeamingControl("Connected", dstip, ip, interfaceNUM, "");
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Adds or deletes the host route for one remote address. ip is the remote address, ip2 the
        /// gateway and interfaceNUM the interface number. Any type except "TCP" first looks the
        /// address up in teamingIPList. "Connected" adds a route only for an address not yet
        /// listed, and "Disconnect" deletes only for one that is listed.
        /// </summary>
        private void TeamingControl(string mode, string ip, string ip2, string interfaceNUM, string type)
        {
            bool flag = false;
            if (type != "TCP")
            {
                teamingIPFlag.WaitOne();
                try
                {
                    // For an address already listed, flag is set and slot 1 of its entry is
                    // overwritten with 0.
                    for (int i = 0; i < teamingIPList.Count; i++)
                    {
                        if (teamingIPList[i][0].ToString() == ip)
                        {
                            flag = true;
                            teamingIPList[i][1] = 0;
                            break;
                        }
                    }
                }
                finally
                {
                    teamingIPFlag.ReleaseMutex();
                }
            }
            // A connect for an address already listed adds nothing. So repeated datagrams to one
            // address run route at most once while the entry exists.
            if (mode == "Connected" & flag == false && ip != null && ip2 != null)
            {

                // Loopback destinations never get a route.
                if (ip != "127.0.0.1")
                {
                    if (type != "TCP")
                    {
                        // A new entry starts with zero seconds and closed flag false.
                        // teamingIPControl ages it only after a Disconnect has set the flag.
                        object[] o = { ip, ip2, 0, false };
                        teamingIPFlag.WaitOne();
                        try
                        {
                            teamingIPList.Add(o);
                        }
                        finally
                        {
                            teamingIPFlag.ReleaseMutex();
                        }
                    }
                    Process routecmd = new Process();
                    routecmd.StartInfo.FileName = "route";
                    IPAddress routeIP;
                    IPAddress routeGateway;
                    int routeInterface;
                    if (interfaceNUM != null && IPAddress.TryParse(ip, out routeIP) && IPAddress.TryParse(ip2, out routeGateway) && int.TryParse(interfaceNUM, out routeInterface))
                    {
                        routecmd.StartInfo.Arguments = "add " + routeIP + " mask 255.255.255.255 " + routeGateway + " metric 1 IF " + routeInterface;
                        routecmd.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        routecmd.Start();
                        // WaitForExit blocks the calling thread until route finishes. For packet
                        // callbacks, that is the thread handling the current packet.
                        routecmd.WaitForExit();
                        routecmd.Close();
                    }
                    // A further 100 ms pause on the caller follows each new address, whether or
                    // not route ran.
                    Thread.Sleep(100);
                }
            }
            else if (mode == "Disconnect" & flag == true && ip != null && ip2 != null)
            {
                // Marks every entry for this address as closed, so teamingIPControl starts
                // counting its seconds.
                for (int i = 0; i < teamingIPList.Count; i++)
                {
                    if (teamingIPList[i][0].ToString() == ip)
                    {
                        teamingIPList[i][3] = true;
                    }
                }
                Process routecmd = new Process();
                routecmd.StartInfo.FileName = "route";
                IPAddress routeIP;
                if (IPAddress.TryParse(ip, out routeIP))
                {
                    // "-p delete" with only the address removes its route right away.
                    // teamingIPControl reaches this branch again for the same address when the
                    // entry ages out.
                    routecmd.StartInfo.Arguments = "-p delete " + routeIP;
                    routecmd.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    routecmd.Start();
                    routecmd.WaitForExit();
                    routecmd.Close();
                }
                Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Once a second, ages closed entries. Slot 2 counts passes while slot 3 is true, and goes
        /// back to 0 while it is false. When the count passes 30, on the 31st pass, the route is
        /// deleted through TeamingControl and the entry is removed. i-- keeps the next entry from
        /// being skipped.
        /// </summary>
        public void teamingIPControl()
        {
            while (true)
            {
                teamingIPFlag.WaitOne();
                try
                {
                    for (int i = 0; i < teamingIPList.Count; i++)
                    {
                        if (Convert.ToBoolean(teamingIPList[i][3]))
                        {
                            teamingIPList[i][2] = Convert.ToInt32(teamingIPList[i][2]) + 1;
                        }
                        else
                        {
                            teamingIPList[i][2] = 0;
                        }
                        if (Convert.ToInt32(teamingIPList[i][2]) > 30)
                        {
                            if (teamingIPList[i][1] != null)
                            {
                                // This thread already holds teamingIPFlag, and TeamingControl
                                // takes the same Mutex again, which a Mutex allows its owner. type
                                // null differs from "TCP", so the lookup finds the entry and the
                                // Disconnect branch runs.
                                TeamingControl("Disconnect", teamingIPList[i][0].ToString(), teamingIPList[i][1].ToString(), "", null);
                                teamingIPList.Remove(teamingIPList[i]);
                                i--;
                            }
                        }
                    }
                }
                finally
                {
                    teamingIPFlag.ReleaseMutex();
                }
                Thread.Sleep(1000);
                timer++;
            }
        }
        /// <summary>
        /// Runs once a TCP connection is up. It records the id and process path in idlist, adds the
        /// process to Process_List unless it is already there or excluded, then finds the adapter
        /// whose address equals the connection's local address and queues a session line with that
        /// adapter's gateway. It throws InvalidOperationException if the adapter list cannot be
        /// read.
        /// </summary>
        public void tcpConnected(ulong id, NF_TCP_CONN_INFO connInfo)
        {

            string pname = NFAPI.nf_getProcessName(connInfo.processId);
            // Rows are keyed by id and path together, and a pair already present is not added
            // twice.
            if (idlist.Count < 1)
            {
                var str = new string[] { id.ToString(), pname };
                idlistflag.WaitOne();
                try
                {
                    idlist.Add(str);
                }
                finally
                {
                    idlistflag.ReleaseMutex();
                }
            }
            else
            {
                bool flag = false;
                for (int i = 0; i < idlist.Count; i++)
                {
                    if (pname == idlist[i][1] && id.ToString() == idlist[i][0])
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag == false)
                {
                    var str = new string[] { id.ToString(), pname };
                    idlistflag.WaitOne();
                    try
                    {
                        idlist.Add(str);
                    }
                    finally
                    {
                        idlistflag.ReleaseMutex();
                    }
                }
            }
            bool chk = false;
            // The known-process check compares executable names only. A second process with the
            // same name but another pid is therefore not added.
            if (Process_List.Count > 0)
            {
                processflag.WaitOne();
                try
                {
                    for (int i = 0; i < Process_List.Count; i++)
                    {
                        string[] ppnm = NFAPI.nf_getProcessName(connInfo.processId).Split(new char[] { '\\' });
                        if (ppnm[ppnm.Length - 1] == Process_List[i][1])
                        {
                            chk = true;
                            break;
                        }
                        else
                            chk = false;
                    }
                }
                finally
                {
                    processflag.ReleaseMutex();
                }
            }
            if (!chk)
            {
                string[] pnm = NFAPI.nf_getProcessName(connInfo.processId).Split(new char[] { '\\' });
                string pid = connInfo.processId.ToString();
                // These seven executable names are never added to Process_List; the empty braces
                // turn a match into a no-op.
                if (pnm[pnm.Length - 1] == "GameFirst_IV_Beta_GUI.exe" || pnm[pnm.Length - 1] == "mysqld.exe" || pnm[pnm.Length - 1] == "GameFirst IV Service.exe" || pnm[pnm.Length - 1] == "php-cgi.exe" || pnm[pnm.Length - 1] == "svchost.exe" || pnm[pnm.Length - 1] == "spoolsv.exe" || pnm[pnm.Length - 1] == "wmpnetwk.exe") { }
                else
                {
                    string[] po = { pid, pnm[pnm.Length - 1] };
                    processflag.WaitOne();
                    try
                    {
                        Process_List.Add(po);
                    }
                    finally
                    {
                        processflag.ReleaseMutex();
                    }
                }
            }
            string srclogout = null;
            SocketAddress tmpsrcsocketaddress = NFUtil.convertAddress(connInfo.localAddress);
            string[] localip = NFUtil.addressToString(tmpsrcsocketaddress).Split(new Char[] { ':' });
            // Starts with room for one adapter record. With more adapters, the call reports
            // ERROR_BUFFER_OVERFLOW and leaves the needed size in BufLen.
            long BufLen = Marshal.SizeOf(typeof(IP_ADAPTER_INFO));
            IntPtr pBuf = Marshal.AllocHGlobal((IntPtr)new IntPtr(BufLen));
            int ret = GetAdaptersInfo(pBuf, ref BufLen);

            if (ret == ERROR_BUFFER_OVERFLOW)
            {
                // ReAllocHGlobal may move the block, so pBuf takes its return value before the
                // retry.
                pBuf = Marshal.ReAllocHGlobal(pBuf, new IntPtr(BufLen));
                ret = GetAdaptersInfo(pBuf, ref BufLen);
            }
            if (ret == 0)
            {
                // Walks the native linked list. Each record is copied out with PtrToStructure, and
                // Next leads to the following record until it is zero.
                IntPtr p = pBuf;
                do
                {
                    IP_ADAPTER_INFO ai = (IP_ADAPTER_INFO)Marshal.PtrToStructure(
                    p, typeof(IP_ADAPTER_INFO));
                    // Only the first address of an Ethernet or type-71 adapter is compared. A
                    // match queues "id;gateway;time" and ends the walk.
                    if (ai.Type == MIB_IF_TYPE_ETHERNET || ai.Type == MIB_IF_TYPE_WIFI)
                    {
                        string tmpIP = ai.IpAddressList.IpAddress.Address.ToString();
                        string tmpGateway = ai.GatewayList.IpAddress.Address.ToString();
                        if (localip[0] == tmpIP)
                        {
                            srclogout = id + ";" + tmpGateway + ";" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            Session_Message.Enqueue(srclogout);
                            break;
                        }
                    }
                    // A PPP adapter queues a line with its gateway without comparing addresses,
                    // and the walk continues. So one connection can queue several lines.
                    if (ai.Type == MIB_IF_TYPE_PPP)
                    {
                        string tmpGateway = ai.GatewayList.IpAddress.Address.ToString();

                        srclogout = id + ";" + tmpGateway + ";" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Session_Message.Enqueue(srclogout);

                    }
                    p = ai.Next;
                } while (p != IntPtr.Zero);
                // Freed after the walk, whether it ended by break or at the end of the list.
                Marshal.FreeHGlobal(pBuf);
            }
            else
            {
                Marshal.FreeHGlobal(pBuf);
                // The exception leaves the callback after idlist and Process_List have already
                // been updated.
                throw new InvalidOperationException("GetAdaptersInfo failed: " + ret);
            }
        }
        /// <summary>
        /// Undoes the per-connection state. It drops the id from bypassData and idlist. When
        /// teaming rules exist, it maps the process id through Process_List and teamlist to a
        /// gateway and asks TeamingControl to delete the route for the remote address.
        /// </summary>
        public void tcpClosed(ulong id, NF_TCP_CONN_INFO connInfo)
        {
            bypassflag.WaitOne();
            try
            {
                bypassData.Remove(id);
            }
            finally
            {
                bypassflag.ReleaseMutex();
            }
            idlistflag.WaitOne();
            try
            {
                for (int i = 0; i < idlist.Count; i++)
                {
                    if (idlist[i] != null)
                        if (idlist[i][0] == id.ToString())
                        {
                            // The nested WaitOne re-enters a Mutex this thread already owns. The
                            // inner release undoes only that level, and the outer finally releases
                            // the rest.
                            idlistflag.WaitOne();
                            try
                            {
                                idlist.Remove(idlist[i]);
                            }
                            finally
                            {
                                idlistflag.ReleaseMutex();
                            }
                        }
                }
            }

            finally
            {
                idlistflag.ReleaseMutex();
            }
            string remote = NFUtil.addressToString(NFUtil.convertAddress(connInfo.remoteAddress));
            string dstip = remote.Split(new Char[] { ':' })[0];
            try
            {
                if (teamlist.Count > 0)
                {
                    string ip = null;
                    for (int i = 0; i < Process_List.Count; i++)
                    {
                        // Process_List[i][0] holds the pid as text, so it compares with
                        // connInfo.processId.ToString(). The break leaves only the inner teamlist
                        // loop, so a later row with the same pid can overwrite ip.
                        if (connInfo.processId.ToString() == Process_List[i][0])
                            for (int j = 0; j < teamlist.Count; j++)
                            {

                                if (teamlist[j][0] == Process_List[i][1])
                                {
                                    ip = teamlist[j][1];
                                    break;
                                }
                            }
                    }
                    // With no match, ip stays null and the Disconnect branch, which needs a
                    // non-null gateway, does nothing.
                    TeamingControl("Disconnect", dstip, ip, null, "");
                }
            }
            catch { }
        }
        /// <summary>
        /// Hands a managed buffer back to the filter on the receive path. fixed pins the array, so
        /// the garbage collector cannot move it while nf_tcpPostReceive reads through the pointer.
        /// This needs the project to allow unsafe code.
        /// </summary>
        public unsafe void tcpReceiveout(ulong id, byte[] buf)
        {
            fixed (byte* pPacket = buf)
            {
                NFAPI.nf_tcpPostReceive(id, (IntPtr)pPacket, buf.Length);
            }
        }
        /// <summary>
        /// Entry point for inbound TCP data. The bytes are posted at once when filtering is off,
        /// for three named executables, for whitelisted names, for loopback ids and for an empty
        /// name. Otherwise the qos rule picks a priority. Priority 1 goes through
        /// TcpReceiveFunction now, and 2 to 5 is queued for a drain loop. A blocked name, or a
        /// queue over 10000 entries, means the bytes are neither posted nor queued.
        /// </summary>
        public void tcpReceive(ulong id, IntPtr buf, int len)
        {
            if (MainWindow.onoff)
            {
                // A managed copy is needed because queued bytes are posted later by another
                // thread, after this callback has returned.
                byte[] rcv_buffer = new byte[len];
                Marshal.Copy(buf, rcv_buffer, 0, len);
                string pname = null;
                idlistflag.WaitOne();
                try
                {
                    for (int i = 0; i < idlist.Count; i++)
                    {
                        if (idlist[i] != null)
                            if (id.ToString() == idlist[i][0])
                            {
                                // The last path segment is the executable name that the rule lists
                                // use. If the id is not in idlist, pname stays null and no rule
                                // matches it.
                                pname = idlist[i][1].Split(new char[] { '\\' })[idlist[i][1].Split(new char[] { '\\' }).Length - 1];
                                break;
                            }
                    }
                }
                finally
                {
                    idlistflag.ReleaseMutex();
                }
                if (pname == "IxChariot.exe" || pname == "endpoint.exe" || pname == "iperf3.exe")
                {
                    tcpReceiveout(id, rcv_buffer);
                }
                else
                {
                    int qos = 1;
                    // The rule list is copied under qoslistFlag so the matching below runs without
                    // holding it. Only the list is new; its rows are the same arrays.
                    List<string[]> tmpqoslist = new List<string[]>();
                    qoslistFlag.WaitOne();
                    try
                    {
                        if (qoslist.Count > 0)
                        {
                            for (int i = 0; i < qoslist.Count; i++)
                            {
                                try
                                {
                                    tmpqoslist.Add(qoslist[i]);
                                }
                                catch (Exception ) { }
                            }
                        }
                    }
                    finally
                    {
                        qoslistFlag.ReleaseMutex();
                    }

                    bool whitechk = false;
                    whitelistFlag.WaitOne();
                    try
                    {
                        for (int i = 0; i < whitelist.Count; i++)
                        {
                            if (pname == whitelist[i])
                            {
                                whitechk = true;
                                break;
                            }
                        }
                    }
                    finally
                    {
                        whitelistFlag.ReleaseMutex();
                    }
                    if (!whitechk)
                    {
                        // Loopback connections recorded in bypassData are treated like whitelisted
                        // ones.
                        bypassflag.WaitOne();
                        try
                        {
                            for (int i = 0; i < bypassData.Count; i++)
                            {
                                if (bypassData[i] == id)
                                {
                                    whitechk = true;
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            bypassflag.ReleaseMutex();
                        }
                    }
                    if (pname != "")
                    {
                        if (!whitechk)
                        {
                            if (tmpqoslist.Count > 0)
                            {
                                // The loop stops at the first row that names this process. Rows
                                // naming other processes set qos back to 1, so only a match that
                                // ends the loop leaves a higher priority.
                                for (int i = 0; i < tmpqoslist.Count; i++)
                                {
                                    if (tmpqoslist[i] != null)
                                        if (tmpqoslist[i].Length > 1)
                                            if (pname == tmpqoslist[i][0])
                                            {
                                                /////BT修正開始/////
                                                if (pname == "uTorrent.exe" || pname == "utorrentie.exe" || pname == "BitTorrent.exe" || pname == "BitComet.exe" || pname == "BitSpirit.exe" || pname == "emule.exe")
                                                {
                                                    // For the six executable names tested here, the rule
                                                    // is all or nothing: "1" keeps priority 1, and any
                                                    // other value gives 5.
                                                    if (tmpqoslist[i][1] == "1")
                                                    {
                                                        qos = 1;
                                                    }
                                                    else
                                                        qos = 5;

                                                }
                                                else
                                                    qos = Math.Min(Math.Max(Convert.ToInt32(tmpqoslist[i][1]), 1), 5); //only priorities 1 to 5 are passed on or drained
                                                // Before this break, the priority text was clamped.
                                                // For example, "7" gives 5, "0" gives 1 and "3"
                                                // stays 3.
                                                break;
                                                /////BT修正結束/////
                                            }
                                            else
                                                qos = 1;
                                }
                            }
                            else
                            {
                                qos = 1;
                            }
                            // Priority 1 is never queued. Unless the name is blocked, the chunk is
                            // posted right away, subject only to the download cap.
                            if (qos == 1)
                            {

                                bool blockchk = false;
                                blockFlag.WaitOne();
                                if (blocklist != null)
                                {
                                    for (int i = 0; i < blocklist.Length; i++)
                                    {
                                        if (blocklist[i] == pname)
                                        {
                                            blockchk = true;
                                            break;
                                        }
                                    }
                                }
                                blockFlag.ReleaseMutex();
                                if (!blockchk)
                                {
                                    // This callback may wait inside TcpReceiveFunction until
                                    // speedcontrol resets trbyte.
                                    bool checkSpeed = TcpReceiveFunction(id, rcv_buffer, len);
                                    if (checkSpeed)
                                    {
                                        // The receive tally is updated while idlistflag is held,
                                        // with the same row rule as the drain loops.
                                        idlistflag.WaitOne();
                                        try
                                        {
                                            for (int i = 0; i < idlist.Count; i++)
                                            {
                                                if (idlist[i][0] == id.ToString())
                                                {
                                                    try
                                                    {
                                                        if (TCP_TransMessage.Count > 0)
                                                        {
                                                            bool chk = false;
                                                            try
                                                            {
                                                                for (int j = 0; j < TCP_TransMessage.Count; j++)
                                                                {
                                                                    if (TCP_TransMessage[j][2] == id.ToString())
                                                                    {
                                                                        TCP_TransMessage[j][4] = (Convert.ToInt32(TCP_TransMessage[j][4]) + rcv_buffer.Length).ToString();
                                                                        chk = true;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            catch { }
                                                            if (!chk)
                                                            {
                                                                string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), idlist[i][1], rcv_buffer.Length.ToString(), "TCP" };
                                                                TCP_TransMessage.Add(str);
                                                            }

                                                        }
                                                        else
                                                        {
                                                            string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), idlist[i][1], rcv_buffer.Length.ToString(), "TCP" };
                                                            TCP_TransMessage.Add(str);
                                                        }
                                                    }
                                                    catch { }
                                                    break;
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            idlistflag.ReleaseMutex();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                bool blockchk = false;
                                blockFlag.WaitOne();
                                if (blocklist != null)
                                {
                                    for (int i = 0; i < blocklist.Length; i++)
                                    {
                                        if (blocklist[i] == pname)
                                        {
                                            blockchk = true;
                                            break;
                                        }
                                    }
                                }
                                blockFlag.ReleaseMutex();
                                // Depth limit per priority. A chunk arriving when the id queue or
                                // the data queue already holds more than 10000 entries is neither
                                // queued nor posted.
                                int max = 10000;
                                if (!blockchk)
                                {
                                    bool isFull = false;
                                    // qos is 2 to 5 on this branch, so case 1 is not reached from
                                    // here.
                                    switch (qos)
                                    {
                                        case 1:
                                            {
                                                if (TCP_receive_priority1Queue_id.Count > max || TCP_receive_priority1Queue.Count > max)
                                                {
                                                    isFull = true;
                                                    break;
                                                }
                                                else
                                                    break;
                                            }
                                        case 2:
                                            {
                                                if (TCP_receive_priority2Queue_id.Count > max || TCP_receive_priority2Queue.Count > max)
                                                {
                                                    isFull = true;
                                                    break;
                                                }
                                                else
                                                    break;
                                            }
                                        case 3:
                                            {
                                                if (TCP_receive_priority3Queue_id.Count > max || TCP_receive_priority3Queue.Count > max)
                                                {
                                                    isFull = true;
                                                    break;
                                                }
                                                else
                                                    break;
                                            }
                                        case 4:
                                            {
                                                if (TCP_receive_priority4Queue_id.Count > max || TCP_receive_priority4Queue.Count > max)
                                                {
                                                    isFull = true;
                                                    break;
                                                }
                                                else
                                                    break;
                                            }
                                        case 5:
                                            {
                                                if (TCP_receive_priority5Queue_id.Count > max || TCP_receive_priority5Queue.Count > max)
                                                {
                                                    isFull = true;
                                                    break;
                                                }
                                                else
                                                    break;
                                            }

                                        default:
                                            break;
                                    }
                                    // Both queue operations run under one lock, so the id and the
                                    // buffer take the same position in their queues.
                                    if (!isFull)
                                    {
                                        lock (receiveQueueLock) //id and data enter together
                                        {
                                            insert_receive_id(qos, id);
                                            insert_receive_Data(qos, rcv_buffer);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Whitelisted or loopback connections: posted at once, with no cap,
                            // blocklist or queue.
                            tcpReceiveout(id, rcv_buffer);
                        }
                    }
                    else
                    {
                        // An empty process name bypasses every rule.
                        tcpReceiveout(id, rcv_buffer);
                    }
                }

            }
            else
            {
                // Filtering is off: the chunk is copied and posted unchanged.
                byte[] rcv_buffer = new byte[len];
                Marshal.Copy(buf, rcv_buffer, 0, len);
                tcpReceiveout(id, rcv_buffer);
            }
        }
        /// <summary>
        /// Posts one receive chunk under a shared per-second download budget. A connection whose id
        /// is not in idlist is posted with no accounting. If a speedcontroldown row names the
        /// process, len is added to trbyte. While trbyte exceeds that row's cap, the call sleeps in
        /// 10 ms steps. It then counts len into the new window and posts the chunk. Every path
        /// returns true.
        /// </summary>
        private bool TcpReceiveFunction(ulong id, byte[] mbuf, int len)
        {
            string pname = null;
            bool found = false;
            idlistflag.WaitOne();
            double speed;
            try
            {
                for (int i = 0; i < idlist.Count; i++)
                {
                    if (idlist[i] != null)
                        if (idlist[i][0] == id.ToString())
                        {
                            pname = idlist[i][1].Split(new char[] { '\\' })[idlist[i][1].Split(new char[] { '\\' }).Length - 1];
                            found = true;
                            break;
                        }
                }
            }
            finally
            {
                idlistflag.ReleaseMutex();
            }
            speed = double.MaxValue; //no line in setspeed_list: no cap
            for (int i = 0; i < speedcontroldown.Count; i++)
            {
                try
                {
                    // Rows need index 2 for the process name. A two-field row throws there, and
                    // the catch moves on to the next row.
                    if (speedcontroldown[i].Length > 1)
                        if (speedcontroldown[i][2] == pname)
                        {
                            // trbyte is one counter for all capped processes, each compared with
                            // its own cap.
                            trbyte += len;
                            speed = Convert.ToDouble(speedcontroldown[i][1]);
                            // The cap value is multiplied by 1024*1024 and divided by 8, so 4
                            // gives 524288 bytes per window. A cap of 0 makes any counted chunk
                            // exceed it, letting roughly one chunk through per window.
                            speed = speed * 1024 * 1024 / 8;
                            break;
                        }
                }
                catch (Exception ) { }
            }



            // A connection missing from idlist, for example one tcpClosed already removed while
            // its data sat in a queue, is posted without accounting.
            if (found == false)
            {
                tcpReceiveout(id, mbuf);
            }
            else if (found == true)
            {
                if (found == true && trbyte <= speed)
                {
                    tcpReceiveout(id, mbuf);
                    return true;
                }
                else if (found == true && trbyte > speed)
                {
                    while (trbyte > speed) //over the cap: hold the data until speedcontrol starts the next second
                    {
                        Thread.Sleep(10);
                    }
                    // After the wait, the chunk is counted into the new window before it is
                    // posted.
                    trbyte += len;
                    tcpReceiveout(id, mbuf);
                    return true;
                }
            }
            return true;
        }
        /// <summary>
        /// Send-path twin of tcpReceiveout. It pins the array for the duration of nf_tcpPostSend.
        /// </summary>
        public unsafe void tcpSendout(ulong id, byte[] buf)
        {
            fixed (byte* pPacket = buf)
            {
                NFAPI.nf_tcpPostSend(id, (IntPtr)pPacket, buf.Length);
            }
        }
        /// <summary>
        /// Outbound counterpart of tcpReceive. Here only two named executables skip the rules. A
        /// bypassData id only sets qos to 1, and the qos matching below can still replace it.
        /// Queued priorities have no depth limit.
        /// </summary>
        public void tcpSend(ulong id, IntPtr buf, int len)
        {
            if (MainWindow.onoff)
            {
                byte[] rcv_buffer = new byte[len];
                Marshal.Copy(buf, rcv_buffer, 0, len);


                string pname = null;
                idlistflag.WaitOne();
                try
                {
                    for (int i = 0; i < idlist.Count; i++)
                    {
                        if (idlist[i] != null)
                            if (id.ToString() == idlist[i][0])
                            {
                                pname = idlist[i][1].Split(new char[] { '\\' })[idlist[i][1].Split(new char[] { '\\' }).Length - 1];
                                break;
                            }
                    }
                }
                finally
                {
                    idlistflag.ReleaseMutex();
                }
                if (pname == "IxChariot.exe" || pname == "endpoint.exe")
                {
                    tcpSendout(id, rcv_buffer);
                }
                else
                {
                    List<string[]> tmpqoslist = new List<string[]>();
                    qoslistFlag.WaitOne();
                    try
                    {
                        if (qoslist.Count > 0)
                        {

                            for (int i = 0; i < qoslist.Count; i++)
                            {
                                // Each copy retries in a loop until the Add succeeds.
                                while (true)
                                {
                                    try
                                    {
                                        tmpqoslist.Add(qoslist[i]);
                                        break;
                                    }
                                    catch (Exception ) { }
                                }
                            }
                        }
                    }
                    finally
                    {
                        qoslistFlag.ReleaseMutex();
                    }
                    int qos = 1;
                    bool whitechk = false;
                    whitelistFlag.WaitOne();
                    try
                    {
                        for (int i = 0; i < whitelist.Count; i++)
                        {
                            if (pname == whitelist[i])
                            {
                                whitechk = true;
                                break;
                            }
                        }
                    }
                    finally
                    {
                        whitelistFlag.ReleaseMutex();
                    }
                    if (!whitechk)
                    {
                        bypassflag.WaitOne();
                        try
                        {
                            for (int i = 0; i < bypassData.Count; i++)
                            {
                                if (bypassData[i] == id)
                                {
                                    // This value can be replaced by the qos rule matching below.
                                    qos = 1;
                                }
                            }
                        }
                        finally
                        {
                            bypassflag.ReleaseMutex();
                        }
                    }
                    if (pname != "")
                    {
                        if (!whitechk)
                        {
                            if (tmpqoslist.Count > 0)
                            {
                                for (int i = 0; i < tmpqoslist.Count; i++)
                                {
                                    if (tmpqoslist[i].Length > 1)
                                        if (pname == tmpqoslist[i][0])
                                        {
                                            if (pname == "uTorrent.exe" || pname == "utorrentie.exe" || pname == "BitTorrent.exe" || pname == "BitComet.exe" || pname == "BitSpirit.exe" || pname == "emule.exe")
                                            {
                                                if (tmpqoslist[i][1] == "1")
                                                {
                                                    qos = 1;
                                                }
                                                else
                                                    qos = 5;

                                            }
                                            else
                                                qos = Math.Min(Math.Max(Convert.ToInt32(tmpqoslist[i][1]), 1), 5); //only priorities 1 to 5 are passed on or drained
                                            // A clamped priority of 2 to 5 sends the chunk to that
                                            // priority's queue and drain loop. For example, "2"
                                            // queues it for P2packetControl.
                                            break;
                                        }
                                        else
                                            qos = 1;
                                }
                            }
                            else
                            {
                                qos = 1;
                            }
                            if (qos == 1)
                            {
                                bool blockchk = false;
                                if (blocklist != null)
                                {
                                    for (int i = 0; i < blocklist.Length; i++)
                                    {
                                        if (blocklist[i] == pname)
                                        {
                                            blockchk = true;
                                            break;
                                        }
                                    }
                                }
                                if (!blockchk)
                                {
                                    // Priority 1 sends are posted here, possibly after waiting out
                                    // the upload cap.
                                    bool checkSpeed = TcpSendFunction(id, rcv_buffer, len);
                                    if (checkSpeed)
                                    {
                                        // Tallies the chunk by its id exactly as the drain loops
                                        // do, using len as the size.
                                        for (int i = 0; i < idlist.Count; i++)
                                        {
                                            if (idlist[i][0] == id.ToString())
                                            {
                                                sendMessageFlag.WaitOne(); //messageControl takes the list under it
                                                try
                                                {
                                                    if (TCP_SendMessage.Count > 0)
                                                    {
                                                        bool chk = false;
                                                        try
                                                        {
                                                            for (int j = 0; j < TCP_SendMessage.Count; j++)
                                                            {
                                                                if (TCP_SendMessage[j][2] == id.ToString())
                                                                {
                                                                    TCP_SendMessage[j][4] = (Convert.ToInt32(TCP_SendMessage[j][4]) + len).ToString();
                                                                    chk = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        catch { }
                                                        if (!chk)
                                                        {
                                                            string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "SEND", id.ToString(), idlist[i][1], len.ToString(), "TCP" };
                                                            TCP_SendMessage.Add(str);
                                                        }

                                                    }
                                                    else
                                                    {
                                                        string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "SEND", id.ToString(), idlist[i][1], len.ToString(), "TCP" };
                                                        TCP_SendMessage.Add(str);
                                                    }
                                                }
                                                catch (Exception ) { }
                                                sendMessageFlag.ReleaseMutex();
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                bool blockchk = false;
                                if (blocklist != null)
                                {
                                    for (int i = 0; i < blocklist.Length; i++)
                                    {
                                        if (blocklist[i] == pname)
                                        {
                                            blockchk = true;
                                            break;
                                        }
                                    }
                                }
                                // A blocked name's chunk is neither queued nor posted.
                                if (!blockchk)
                                {
                                    lock (sendQueueLock) //id and data enter together
                                    {
                                        insert_send_id(qos, id);
                                        insert_send_Data(qos, rcv_buffer);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Whitelisted names: posted at once.
                            tcpSendout(id, rcv_buffer);
                        }
                    }
                    else
                    {
                        // An empty process name: posted at once.
                        tcpSendout(id, rcv_buffer);
                    }
                }
            }
            else
            {
                // Filtering is off: copied and posted unchanged.
                byte[] rcv_buffer = new byte[len];
                Marshal.Copy(buf, rcv_buffer, 0, len);
                tcpSendout(id, rcv_buffer);
            }
        }
        /// <summary>
        /// Upload twin of TcpReceiveFunction, using speedcontrolup and sendbyte. For example, a cap
        /// of 1 allows 131072 bytes per window before callers wait. Every path returns true.
        /// </summary>
        private bool TcpSendFunction(ulong id, byte[] mbuf, int len)
        {
            string pname = null;
            bool found = false;
            for (int i = 0; i < idlist.Count; i++)
            {
                if (idlist[i] != null)
                    if (idlist[i][0] == id.ToString())
                    {
                        pname = idlist[i][1].Split(new char[] { '\\' })[idlist[i][1].Split(new char[] { '\\' }).Length - 1];
                        found = true;
                        break;
                    }
            }
            double speed;
            speed = double.MaxValue; //no line in setspeed_list: no cap
            for (int i = 0; i < speedcontrolup.Count; i++)
            {
                try
                {
                    if (speedcontrolup[i].Length > 1)
                        if (speedcontrolup[i][2] == pname)
                        {
                            // sendbyte is counted only for processes that have an upload row;
                            // other processes never add to it.
                            sendbyte += len;
                            speed = Convert.ToDouble(speedcontrolup[i][1]);
                            speed = speed * 1024 * 1024 / 8;
                            break;
                        }
                }
                catch (Exception ) { }
            }



            // A connection missing from idlist is posted with no accounting.
            if (found == false)
            {
                tcpSendout(id, mbuf);
            }
            else if (found == true)
            {
                if (found == true && sendbyte <= speed)
                {
                    tcpSendout(id, mbuf);
                    return true;
                }
                else if (found == true && sendbyte > speed)
                {
                    while (sendbyte > speed) //over the cap: hold the data until speedcontrol starts the next second
                    {
                        Thread.Sleep(10);
                    }
                    // Counted again, into the fresh window, before posting.
                    sendbyte += len;
                    tcpSendout(id, mbuf);
                    return true;
                }
            }
            return true;
        }
        /// <summary>
        /// Left empty: this notification changes nothing here.
        /// </summary>
        public void tcpCanReceive(ulong id)
        {
        }

        /// <summary>
        /// Left empty, like tcpCanReceive.
        /// </summary>
        public void tcpCanSend(ulong id)
        {
        }
        /// <summary>
        /// Records the UDP socket id and process path in udpidlist, unless that pair is already
        /// there. It also adds the process to Process_List, with the same seven exclusions as
        /// tcpConnected, holding processflag for the whole check and add.
        /// </summary>
        public void udpCreated(ulong id, NF_UDP_CONN_INFO connInfo)
        {
            string pname = NFAPI.nf_getProcessName(connInfo.processId);
            udpidlistFlag.WaitOne();
            try
            {
                if (udpidlist.Count < 1)
                {
                    var str = new string[] { id.ToString(), pname };
                    udpidlist.Add(str);
                }
                else
                {
                    bool chk = false;
                    for (int i = 0; i < udpidlist.Count; i++)
                    {
                        if (udpidlist[i] != null)
                            if (pname == udpidlist[i][1] && id.ToString() == udpidlist[i][0])
                            {
                                chk = true;
                                break;
                            }
                    }
                    if (chk == false)
                    {
                        var str = new string[] { id.ToString(), pname };
                        udpidlist.Add(str);
                    }
                }
            }
            finally
            {
                udpidlistFlag.ReleaseMutex();
            }
            bool ppchk = false;
            processflag.WaitOne();
            try
            {
                if (Process_List.Count > 0)
                {
                    for (int i = 0; i < Process_List.Count; i++)
                    {
                        // Compares executable names only, so one entry covers every socket of a
                        // process name.
                        string[] ppnm = NFAPI.nf_getProcessName(connInfo.processId).Split(new char[] { '\\' });
                        if (ppnm[ppnm.Length - 1] == Process_List[i][1])
                        {
                            ppchk = true;
                            break;
                        }
                        else
                            ppchk = false;
                    }
                }

                if (!ppchk)
                {
                    string[] pnm = NFAPI.nf_getProcessName(connInfo.processId).Split(new char[] { '\\' });
                    string pid = connInfo.processId.ToString();
                    // The same seven excluded executable names as in tcpConnected.
                    if (pnm[pnm.Length - 1] == "GameFirst_IV_Beta_GUI.exe" || pnm[pnm.Length - 1] == "mysqld.exe" || pnm[pnm.Length - 1] == "GameFirst IV Service.exe" || pnm[pnm.Length - 1] == "php-cgi.exe" || pnm[pnm.Length - 1] == "svchost.exe" || pnm[pnm.Length - 1] == "spoolsv.exe" || pnm[pnm.Length - 1] == "wmpnetwk.exe") { }
                    else
                    {
                        string[] po = { pid, pnm[pnm.Length - 1] };
                        Process_List.Add(po);
                    }
                }
            }
            finally
            {
                processflag.ReleaseMutex();
            }
        }

        /// <summary>
        /// connReq is left unchanged.
        /// </summary>
        public void udpConnectRequest(ulong id, ref NF_UDP_CONN_REQUEST connReq)
        {

        }

        /// <summary>
        /// Removes the udpidlist rows for this socket id under udpidlistFlag.
        /// </summary>
        public void udpClosed(ulong id, NF_UDP_CONN_INFO connInfo)
        {
            udpidlistFlag.WaitOne();
            try
            {
                for (int i = 0; i < udpidlist.Count; i++)
                {
                    if (udpidlist[i] != null)
                        if (udpidlist[i][0] == id.ToString())
                        {
                            udpidlist.Remove(udpidlist[i]);
                        }
                }
            }
            finally
            {
                udpidlistFlag.ReleaseMutex();
            }
        }

        /// <summary>
        /// Handles one inbound datagram. With filtering on, it finds the process name, checks the
        /// blocklist, runs the teaming route step for the sender's address, and posts and tallies
        /// the datagram unless it is blocked. For the six fixed names with a qos rule of exactly
        /// "5", datagrams pass only while receiveCount is under 1000000 in the current
        /// P5packetControl window. A blocked datagram is neither posted nor tallied.
        /// </summary>
        public void udpReceive(ulong id, IntPtr remoteAddress, IntPtr buf, int len, IntPtr options, int optionsLen)
        {
            if (MainWindow.onoff)
            {
                string pname = null;
                udpidlistFlag.WaitOne();
                try
                {
                    for (int i = 0; i < udpidlist.Count; i++)
                    {
                        if (udpidlist[i] != null)
                            if (id.ToString() == udpidlist[i][0])
                            {
                                pname = udpidlist[i][1].Split(new char[] { '\\' })[udpidlist[i][1].Split(new char[] { '\\' }).Length - 1];
                                break;
                            }
                    }
                }
                finally
                {
                    udpidlistFlag.ReleaseMutex();
                }
                bool blockchk = false;
                blockFlag.WaitOne();
                try
                {
                    if (blocklist != null)
                    {
                        for (int i = 0; i < blocklist.Length; i++)
                        {
                            if (blocklist[i] == pname)
                            {
                                blockchk = true;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    blockFlag.ReleaseMutex();
                }
                // 28 bytes is the size of an IPv6 sockaddr_in6, so either address family fits in
                // the copy.
                byte[] ipaddr = new byte[28];
                Marshal.Copy(remoteAddress, ipaddr, 0, 28);
                string remoteipnport = NFUtil.addressToString(NFUtil.convertAddress(ipaddr));
                string dstip = remoteipnport.Split(new Char[] { ':' })[0];
                try
                {
                    if (teamlist.Count > 0)
                    {
                        string ip = null;
                        string interfaceNUM = null;
                        for (int i = 0; i < teamlist.Count; i++)
                        {
                            if (teamlist[i] != null)
                            {
                                if (teamlist[i][0] == pname)
                                {
                                    ip = teamlist[i][1];
                                    interfaceNUM = teamlist[i][2];
                                    break;
                                }
                            }
                        }
                        // Type "UDP" makes TeamingControl look the address up first. So only a
                        // datagram to an address not yet listed can run route.
                        TeamingControl("Connected", dstip, ip, interfaceNUM, "UDP");
                    }
                }
                catch { }
                if (!blockchk)
                {
                    bool qoschk = false;
                    qoslistFlag.WaitOne();
                    try
                    {
                        for (int i = 0; i < qoslist.Count; i++)
                        {
                            if (pname == qoslist[i][0])
                            {
                                // Only the exact text "5" counts. A rule of "7", which the TCP
                                // paths would clamp to 5, leaves qoschk false.
                                if (qoslist[i][1] == "5")
                                {
                                    qoschk = true;
                                    break;
                                }
                            }
                        }
                    }
                    finally
                    {
                        qoslistFlag.ReleaseMutex();
                    }
                    if (pname == "uTorrent.exe" || pname == "utorrentie.exe" || pname == "BitTorrent.exe" || pname == "BitComet.exe" || pname == "BitSpirit.exe" || pname == "emule.exe")
                    {
                        if (qoschk)
                        {
                            // The check comes before len is added, so the datagram that crosses
                            // the limit still passes. At 999500 bytes, a 1400-byte datagram is
                            // posted and the count becomes 1000900. The rest of that window's
                            // datagrams are neither posted nor tallied.
                            if (receiveCount < 1000000)
                            {
                                try
                                {
                                    // Exceptions from posting are swallowed, and the datagram is
                                    // still tallied.
                                    NFAPI.nf_udpPostReceive(id, remoteAddress, buf, len, options);
                                }
                                catch { }
                                // UDP tallies go into the TCP receive list under transMessageFlag,
                                // with "UDP" at index 5.
                                transMessageFlag.WaitOne();
                                try
                                {
                                    if (TCP_TransMessage.Count > 0)
                                    {
                                        bool chk = false;
                                        try
                                        {
                                            for (int i = 0; i < TCP_TransMessage.Count; i++)
                                            {
                                                if (TCP_TransMessage[i][2] == id.ToString())
                                                {
                                                    TCP_TransMessage[i][4] = (Convert.ToInt32(TCP_TransMessage[i][4]) + len).ToString();
                                                    chk = true;
                                                    break;
                                                }
                                            }
                                        }
                                        catch { }
                                        if (!chk)
                                        {
                                            string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), pname, len.ToString(), "UDP" };
                                            TCP_TransMessage.Add(str);
                                        }

                                    }
                                    else
                                    {
                                        string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), pname, len.ToString(), "UDP" };
                                        TCP_TransMessage.Add(str);
                                    }
                                }
                                finally
                                {
                                    transMessageFlag.ReleaseMutex();
                                }
                                receiveCount += len;
                            }
                        }
                        else
                        {
                            // Listed names without a "5" rule are posted with no limit.
                            try
                            {
                                NFAPI.nf_udpPostReceive(id, remoteAddress, buf, len, options);
                            }
                            catch { }
                            transMessageFlag.WaitOne();
                            try
                            {
                                if (TCP_TransMessage.Count > 0)
                                {
                                    bool chk = false;
                                    try
                                    {
                                        for (int i = 0; i < TCP_TransMessage.Count; i++)
                                        {
                                            if (TCP_TransMessage[i][2] == id.ToString())
                                            {
                                                TCP_TransMessage[i][4] = (Convert.ToInt32(TCP_TransMessage[i][4]) + len).ToString();
                                                chk = true;
                                                break;
                                            }
                                        }
                                    }
                                    catch { }
                                    if (!chk)
                                    {
                                        string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), pname, len.ToString(), "UDP" };
                                        TCP_TransMessage.Add(str);
                                    }

                                }
                                else
                                {
                                    string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), pname, len.ToString(), "UDP" };
                                    TCP_TransMessage.Add(str);
                                }
                            }
                            finally
                            {
                                transMessageFlag.ReleaseMutex();
                            }
                        }
                    }
                    else
                    {
                        // All other processes are posted and tallied with no limit.
                        try
                        {
                            NFAPI.nf_udpPostReceive(id, remoteAddress, buf, len, options);
                        }
                        catch { }
                        transMessageFlag.WaitOne();
                        try
                        {
                            if (TCP_TransMessage.Count > 0)
                            {
                                bool chk = false;
                                try
                                {
                                    for (int i = 0; i < TCP_TransMessage.Count; i++)
                                    {
                                        if (TCP_TransMessage[i][2] == id.ToString())
                                        {
                                            TCP_TransMessage[i][4] = (Convert.ToInt32(TCP_TransMessage[i][4]) + len).ToString();
                                            chk = true;
                                            break;
                                        }
                                    }
                                }
                                catch { }
                                if (!chk)
                                {
                                    string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), pname, len.ToString(), "UDP" };
                                    TCP_TransMessage.Add(str);
                                }

                            }
                            else
                            {
                                string[] str = new string[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "RECEIVE", id.ToString(), pname, len.ToString(), "UDP" };
                                TCP_TransMessage.Add(str);
                            }
                        }
                        finally
                        {
                            transMessageFlag.ReleaseMutex();
                        }
                    }
                }
            }
            else
            {
                // Filtering is off: the datagram is posted unchanged and not tallied.
                try
                {
                    NFAPI.nf_udpPostReceive(id, remoteAddress, buf, len, options);
                }
                catch { }
            }
        }
        /// <summary>
        /// Outbound datagram path, following udpReceive's steps without tallying. The limit counter
        /// is sendCount, and blockFlag is held together with qoslistFlag while the qos rule is
        /// read.
        /// </summary>
        public void udpSend(ulong id, IntPtr remoteAddress, IntPtr buf, int len, IntPtr options, int optionsLen)
        {
            if (MainWindow.onoff)
            {
                string pname = null;
                udpidlistFlag.WaitOne();
                try
                {
                    for (int i = 0; i < udpidlist.Count; i++)
                    {
                        if (udpidlist[i] != null)
                            if (id.ToString() == udpidlist[i][0])
                            {
                                pname = udpidlist[i][1].Split(new char[] { '\\' })[udpidlist[i][1].Split(new char[] { '\\' }).Length - 1];
                                break;
                            }
                    }
                }
                finally
                {
                    udpidlistFlag.ReleaseMutex();
                }
                bool blockchk = false;
                blockFlag.WaitOne();
                try
                {
                    if (blocklist != null)
                    {
                        for (int i = 0; i < blocklist.Length; i++)
                        {
                            if (blocklist[i] != null)
                            {
                                if (blocklist[i] == pname)
                                {
                                    blockchk = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    blockFlag.ReleaseMutex();
                }
                // Same 28-byte address copy as udpReceive, giving the destination whose route the
                // teaming step handles.
                byte[] ipaddr = new byte[28];
                Marshal.Copy(remoteAddress, ipaddr, 0, 28);
                string remoteipnport = NFUtil.addressToString(NFUtil.convertAddress(ipaddr));
                string dstip = remoteipnport.Split(new Char[] { ':' })[0];
                try
                {
                    if (teamlist.Count > 0)
                    {
                        string ip = null;
                        string interfaceNUM = null;
                        for (int i = 0; i < teamlist.Count; i++)
                        {
                            if (teamlist[i] != null)
                            {
                                if (teamlist[i][0] == pname)
                                {
                                    ip = teamlist[i][1];
                                    interfaceNUM = teamlist[i][2];
                                    break;
                                }
                            }
                        }
                        TeamingControl("Connected", dstip, ip, interfaceNUM, "UDP");
                    }
                }
                catch { }
                if (!blockchk)
                {
                    bool qoschk = false;
                    blockFlag.WaitOne();
                    qoslistFlag.WaitOne();
                    try
                    {
                        for (int i = 0; i < qoslist.Count; i++)
                        {
                            if (pname == qoslist[i][0])
                            {
                                if (qoslist[i][1] == "5")
                                {
                                    qoschk = true;
                                    break;
                                }
                            }
                        }
                    }
                    finally
                    {
                        blockFlag.ReleaseMutex();
                        qoslistFlag.ReleaseMutex();
                    }
                    // The qos test and the fixed name list are combined into one condition.
                    // Outside that case, every unblocked datagram is posted.
                    if (qoschk && (pname == "uTorrent.exe" || pname == "utorrentie.exe" || pname == "BitTorrent.exe" || pname == "BitComet.exe" || pname == "BitSpirit.exe" || pname == "emule.exe"))
                    {

                            // Same limit rule as udpReceive: the check comes before the add, so
                            // one datagram can carry the count past 1000000.
                            if (sendCount < 1000000)
                            {
                                try
                                {
                                    NFAPI.nf_udpPostSend(id, remoteAddress, buf, len, options);
                                }
                                catch { }

                                sendCount += len;
                            }

                    }
                    else
                    {
                        try
                        {
                            NFAPI.nf_udpPostSend(id, remoteAddress, buf, len, options);
                        }
                        catch { }
                    }
                }
            }
            else
            {
                // Filtering is off: posted without the surrounding try used above, so an exception
                // from nf_udpPostSend reaches the caller.
                NFAPI.nf_udpPostSend(id, remoteAddress, buf, len, options);
            }
        }

        /// <summary>
        /// Left empty: this notification changes nothing here.
        /// </summary>
        public void udpCanReceive(ulong id)
        {
        }

        /// <summary>
        /// Left empty, like udpCanReceive.
        /// </summary>
        public void udpCanSend(ulong id)
        {
        }
    }
    
}
