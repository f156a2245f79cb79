using System;
using System.Runtime.InteropServices;

namespace Singletons
{
    /// <summary>
    /// P/Invoke declarations for the WinUSB pipe calls. The interface handle comes from
    /// UsbDevice.GetDeviceHandle; the pipe id carries the direction bit of its endpoint.
    /// </summary>
    internal sealed class WinUsbApi
    {
        [DllImport("winusb.dll", EntryPoint = "WinUsb_ReadPipe", SetLastError = true)]
        internal static extern bool ReadPipe(IntPtr interfaceHandle, byte pipeId, IntPtr buffer, uint bufferLength, out uint lengthTransferred, IntPtr overlapped);

        [DllImport("winusb.dll", EntryPoint = "WinUsb_ReadPipe", SetLastError = true)]
        internal static extern bool ReadPipe(IntPtr interfaceHandle, byte pipeId, out byte buffer, uint bufferLength, out uint lengthTransferred, IntPtr overlapped);

        [DllImport("winusb.dll", EntryPoint = "WinUsb_WritePipe", SetLastError = true)]
        internal static extern bool WritePipe(IntPtr interfaceHandle, byte pipeId, IntPtr buffer, uint bufferLength, out uint lengthTransferred, IntPtr overlapped);

        [DllImport("winusb.dll", EntryPoint = "WinUsb_WritePipe", SetLastError = true)]
        internal static extern bool WritePipe(IntPtr interfaceHandle, byte pipeId, ref byte buffer, uint bufferLength, out uint lengthTransferred, IntPtr overlapped);

        /// <summary>
        /// valueLength gives the size of value on the way in and the size written on the way out.
        /// </summary>
        [DllImport("winusb.dll", EntryPoint = "WinUsb_GetPipePolicy", SetLastError = true)]
        internal static extern bool GetPipePolicy(IntPtr interfaceHandle, byte pipeId, uint policyType, ref uint valueLength, out uint value);

        [DllImport("winusb.dll", EntryPoint = "WinUsb_GetPipePolicy", SetLastError = true)]
        internal static extern bool GetPipePolicy(IntPtr interfaceHandle, byte pipeId, uint policyType, ref uint valueLength, out byte value);

        [DllImport("winusb.dll", EntryPoint = "WinUsb_SetPipePolicy", SetLastError = true)]
        internal static extern bool SetPipePolicy(IntPtr interfaceHandle, byte pipeId, uint policyType, uint valueLength, ref uint value);

        [DllImport("winusb.dll", EntryPoint = "WinUsb_SetPipePolicy", SetLastError = true)]
        internal static extern bool SetPipePolicy(IntPtr interfaceHandle, byte pipeId, uint policyType, uint valueLength, ref byte value);

        /// <summary>
        /// The pipe policy types of winusbio.h.
        /// </summary>
        internal enum PipePolicyType : uint
        {
            ShortPacketTerminate = 0x01,
            AutoClearStall = 0x02,
            PipeTransferTimeout = 0x03,
            IgnoreShortPackets = 0x04,
            AllowPartialReads = 0x05,
            AutoFlush = 0x06,
            RawIO = 0x07,
            MaximumTransferSize = 0x08,
            ResetPipeOnResume = 0x09
        }
    }
}
