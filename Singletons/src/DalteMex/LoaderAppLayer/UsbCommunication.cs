using System;
using DalteMex.SmartProUSBDriver;
using Singletons;

namespace DalteMex.LoaderAppLayer
{
    public sealed class UsbCommunication
    {
        /// <summary>
        /// The interface class of the device's WinUSB interface.
        /// </summary>
        public static readonly Guid DeviceInterfaceGuid = new Guid("8f1a6c3e-2b4d-4e7f-9a05-6c1d3e2f4b70");

        /// <summary>
        /// Reads the device's reply from its first pipe into buffer. Returns 0 when the device
        /// answered, else the CommErrorCode that tells why not.
        /// </summary>
        public static int ReadFirmwareVersionAppMode(byte[] buffer)
        {
            using (UsbDeviceMonitor monitor = new UsbDeviceMonitor(UsbCommunication.DeviceInterfaceGuid))
            {
                UsbDeviceCollection devices = monitor.GetDevices();
                if (devices == null || devices.Count == 0)
                {
                    return (int)CommErrorCode.DEVICE_NOTCONNECTED;
                }
                PipeCollection pipes = devices[0].ReadEP();
                if (pipes == null || pipes.Count == 0)
                {
                    return (int)CommErrorCode.DEVICE_IO_CHANNEL_NOTEXIST;
                }
                return pipes[0].Read(buffer, 0, buffer.Length) > 0 ? 0 : (int)CommErrorCode.DEVICE_CONN_ERROR;
            }
        }
    }
}
