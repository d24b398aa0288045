/*
 * Sets per-socket TCP keep-alive timing by packing three uint values into a byte buffer and
 * passing it to IOControl with KeepAliveValues.
 */
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace ServerControlTest
{
    public static class SocketExtensions
    {
        public static void SetKeepAliveEx(this Socket socket, uint keepAliveInterval, uint keepAliveTime)
        {
            // Both arguments are taken in seconds and turned into milliseconds, so a keepAliveTime
            // of 30 becomes 30000.
            var keepAliveValues = new TcpKeepAlive
            {
                onoff = 1,
                keepaliveinterval = keepAliveInterval * 1000u,
                keepalivetime = keepAliveTime * 1000u,
            };

            var structSize = Marshal.SizeOf(keepAliveValues);
            var hPtr = Marshal.AllocHGlobal(structSize);
            Marshal.StructureToPtr(keepAliveValues, hPtr, true);
            var byteArr = new byte[structSize];
            Marshal.Copy(hPtr, byteArr, 0, structSize);
            Marshal.FreeHGlobal(hPtr);
            socket.IOControl(IOControlCode.KeepAliveValues, byteArr, null);
        }

        /// <summary>
        /// Field order onoff, time, interval sets the byte order of the buffer passed to IOControl,
        /// because structs use sequential layout by default.
        /// </summary>
        internal struct TcpKeepAlive
        {
            internal uint onoff;
            internal uint keepalivetime;
            internal uint keepaliveinterval;
        }
    }
}
