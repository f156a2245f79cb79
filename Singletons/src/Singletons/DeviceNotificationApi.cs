/*
 * Holds the Win32 imports used for device-interface notification and enumeration, and the two
 * structure layouts they take. DeviceInterfaceHelper registers a window with
 * RegisterDeviceNotification and enumerates with SetupDiGetClassDevs, SetupDiEnumDeviceInterfaces,
 * SetupDiGetDeviceInterfaceDetail and SetupDiDestroyDeviceInfoList. Each import sets SetLastError,
 * so Marshal.GetLastWin32Error can read the failure code after a call returns.
 */
using System;
using System.Runtime.InteropServices;

namespace Singletons
{
    public sealed class DeviceNotificationApi
    {
        public static int notificationFlag01;
        public static int notificationFlag02;
        public static int notificationFlag03;
        public static int notificationFlag04;
        public static int notificationFlag05;
        public static int notificationFlag06;
        public static int notificationFlag07;
        public static int notificationFlag08;
        public static int notificationFlag09;
        public static int notificationFlag10;
        public static int notificationFlag11;
        public static int notificationFlag12;
        public static int notificationFlag13;

        /// <summary>
        /// CharSet.Auto selects the wide-character entry point on Unicode Windows. Returns zero on
        /// failure, which UsbDeviceMonitor checks.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterDeviceNotification", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern IntPtr RegisterDeviceNotification(IntPtr recipient, ref DevBroadcastDeviceInterface filter, int flags);

        [DllImport("setupapi.dll", EntryPoint = "SetupDiCreateDeviceInfoList", SetLastError = true)]
        public static extern int SetupDiCreateDeviceInfoList(ref Guid classGuid, int parent);

        [DllImport("setupapi.dll", EntryPoint = "SetupDiDestroyDeviceInfoList", SetLastError = true)]
        public static extern bool SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);

        /// <summary>
        /// Returns false once memberIndex passes the last interface; FindDev uses this to end its
        /// loop.
        /// </summary>
        [DllImport("setupapi.dll", EntryPoint = "SetupDiEnumDeviceInterfaces", SetLastError = true)]
        public static extern bool SetupDiEnumDeviceInterfaces(IntPtr deviceInfoSet, IntPtr deviceInfoData, ref Guid interfaceClassGuid, uint memberIndex, out DeviceInterfaceData deviceInterfaceData);

        /// <summary>
        /// Returns INVALID_HANDLE_VALUE (-1) on failure, which FindDev compares against before
        /// enumerating.
        /// </summary>
        [DllImport("setupapi.dll", EntryPoint = "SetupDiGetClassDevs", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern IntPtr SetupDiGetClassDevs(ref Guid classGuid, IntPtr enumerator, IntPtr parent, uint flags);

        /// <summary>
        /// The detail's path is TCHAR. CharSet.Auto pairs with the PtrToStringAuto read in FindDev,
        /// so both use the same character width.
        /// </summary>
        [DllImport("setupapi.dll", EntryPoint = "SetupDiGetDeviceInterfaceDetail", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr deviceInfoSet, ref DeviceInterfaceData deviceInterfaceData, IntPtr detailData, uint detailDataSize, out uint requiredSize, IntPtr deviceInfoData);

        /// <summary>
        /// Takes the handle that RegisterDeviceNotification returned.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "UnregisterDeviceNotification", SetLastError = true)]
        public static extern bool UnregisterDeviceNotification(IntPtr handle);

        /// <summary>
        ///  local declaration for DEV_BROADCAST_DEVICEINTERFACE
        ///  Taken from dbt.h
        ///</summary>
        ///    public struct DEV_BROADCAST_DEVICEINTERFACE 
        ///    {
        ///        DWORD       dbcc_size;
        ///        DWORD       dbcc_devicetype;
        ///        DWORD       dbcc_reserved;
        ///        GUID        dbcc_classguid;
        ///        TCHAR       dbcc_name;
        ///    }
        ///
        public struct DevBroadcastDeviceInterface
        {

            /// <summary>
            /// dbcc_size at offset 0; set to Marshal.SizeOf of this struct before registering.
            /// </summary>
            public int size;


            public int deviceType;


            public int reserved;


            /// <summary>
            /// Offsets: size 0, deviceType 4, reserved 8, classGuid 12 to 27.
            /// </summary>
            public Guid classGuid;


            /// <summary>
            /// The first TCHAR of dbcc_name at offset 28. In a received broadcast the full name
            /// extends past the struct, which is why the window reads it from lParam+28 rather than
            /// through this field.
            /// </summary>
            public short name;
        }

        /// <summary>
        ///  local declaration for _SP_DEVICE_INTERFACE_DATA
        ///  Taken from SetupAPI.h
        ///  typedef struct _SP_DEVICE_INTERFACE_DATA {
        ///    DWORD cbSize;
        ///    GUID  InterfaceClassGuid;
        ///    DWORD Flags;
        ///    ULONG_PTR Reserved;
        ///  } SP_DEVICE_INTERFACE_DATA, *PSP_DEVICE_INTERFACE_DATA;
        ///</summary>
        ///
        public struct DeviceInterfaceData
        {

            /// <summary>
            /// Must hold Marshal.SizeOf of this struct before enumeration: 4+16+4+4 = 28 bytes on
            /// 32-bit, and 32 on 64-bit because the IntPtr is aligned to 8.
            /// </summary>
            public int size;


            public Guid interfaceClassGuid;


            public int flags;


            /// <summary>
            /// IntPtr matches ULONG_PTR, so the struct size follows the process bitness.
            /// </summary>
            public IntPtr reserved;
        }
    }
}
