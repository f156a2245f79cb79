/*
 * Wraps the Win32 calls that a device monitor needs. UsbNotifyInit registers a window for
 * WM_DEVICECHANGE broadcasts about one device interface class. FindDev lists the device paths of
 * the interfaces of that class that are present now. It asks SetupAPI for the class's device
 * information set, walks its interfaces by index, and reads each detail structure in two calls:
 * one for the size and one for the data. The set and every per-interface buffer are released
 * inside the method.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Singletons
{
    internal sealed class DeviceInterfaceHelper
    {
        /// <summary>
        /// DBT_DEVTYP_DEVICEINTERFACE: the filter matches a device interface class by GUID; the
        /// window checks the same value in each broadcast.
        /// </summary>
        private const int DeviceTypeInterface = 5;
        /// <summary>
        /// DEVICE_NOTIFY_WINDOW_HANDLE: the recipient passed to RegisterDeviceNotification is a
        /// window handle.
        /// </summary>
        private const int DeviceNotifyWindowHandle = 0;
        /// <summary>
        /// DIGCF_PRESENT limits the set to devices attached now.
        /// </summary>
        private const uint DigcfPresent = 0x02;
        /// <summary>
        /// DIGCF_DEVICEINTERFACE makes the GUID an interface class rather than a setup class.
        /// </summary>
        private const uint DigcfDeviceInterface = 0x10;
        /// <summary>
        /// Byte offset of DevicePath in SP_DEVICE_INTERFACE_DETAIL_DATA, just past the 4-byte
        /// cbSize.
        /// </summary>
        private const int DevicePathOffset = 4;
        private static readonly IntPtr InvalidHandleValue = new IntPtr(-1);

        /// <summary>
        /// Registers the window for the arrivals and removals of that interface class. Returns the
        /// notification handle, or zero on failure.
        /// </summary>
        internal static IntPtr UsbNotifyInit(IntPtr window, Guid guid)
        {
            DeviceNotificationApi.DevBroadcastDeviceInterface filter = new DeviceNotificationApi.DevBroadcastDeviceInterface();
            // dbcc_size must hold the marshalled struct size or the call rejects the filter.
            filter.size = Marshal.SizeOf(filter);
            filter.deviceType = DeviceInterfaceHelper.DeviceTypeInterface;
            filter.classGuid = guid;
            return DeviceNotificationApi.RegisterDeviceNotification(window, ref filter, DeviceInterfaceHelper.DeviceNotifyWindowHandle);
        }

        /// <summary>
        /// The device paths of the present interfaces of that class; empty when none can be listed.
        /// </summary>
        internal static string[] FindDev(Guid guid)
        {
            List<string> paths = new List<string>();
            IntPtr deviceInfoSet = DeviceNotificationApi.SetupDiGetClassDevs(ref guid, IntPtr.Zero, IntPtr.Zero, DeviceInterfaceHelper.DigcfPresent | DeviceInterfaceHelper.DigcfDeviceInterface);
            if (deviceInfoSet == DeviceInterfaceHelper.InvalidHandleValue)
            {
                return paths.ToArray();
            }
            DeviceNotificationApi.DeviceInterfaceData interfaceData = new DeviceNotificationApi.DeviceInterfaceData();
            interfaceData.size = Marshal.SizeOf(interfaceData);
            // Ends when SetupDiEnumDeviceInterfaces returns false, which happens once index passes
            // the last interface (index 0, 1, 2, ... until then).
            for (uint index = 0; DeviceNotificationApi.SetupDiEnumDeviceInterfaces(deviceInfoSet, IntPtr.Zero, ref guid, index, out interfaceData); index++)
            {
                uint requiredSize;
                // First call passes no buffer only to learn requiredSize; its false result is
                // expected and ignored.
                DeviceNotificationApi.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref interfaceData, IntPtr.Zero, 0, out requiredSize, IntPtr.Zero);
                IntPtr detailData = Marshal.AllocHGlobal((int)requiredSize);
                // SP_DEVICE_INTERFACE_DETAIL_DATA's cbSize: the size of the struct with one
                // character of the path, padded on 64-bit.
                Marshal.WriteInt32(detailData, IntPtr.Size == 8 ? 8 : DevicePathOffset + Marshal.SystemDefaultCharSize);
                // Second call fills the buffer. A path is added only if it succeeds, so an
                // interface that fails here is skipped without an error.
                if (DeviceNotificationApi.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref interfaceData, detailData, requiredSize, out requiredSize, IntPtr.Zero))
                {
                    // The text starts right after cbSize: for a buffer at address A, the path is
                    // read from A+4 up to its terminating zero.
                    paths.Add(Marshal.PtrToStringAuto(new IntPtr(detailData.ToInt64() + DeviceInterfaceHelper.DevicePathOffset)));
                }
                Marshal.FreeHGlobal(detailData);
            }
            // The device information set is destroyed after the loop, before the paths are
            // returned.
            DeviceNotificationApi.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            return paths.ToArray();
        }
    }
}
