// Stand-in for the Windows USB host: plugs and unplugs devices for the driver library under Mono.
// It changes the device table of libusbhost.so (usbhost.c), then does what Windows does: sends
// WM_DEVICECHANGE with a DEV_BROADCAST_DEVICEINTERFACE to each window registered for the class.
// Mono cannot post that message, so the window's WndProc runs on its own thread through
// Control.Invoke, as Windows' dispatch would.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Stubs
{
    internal static class UsbHost
    {
        internal const int DeviceArrival = 0x8000;
        internal const int DeviceRemoveComplete = 0x8004;
        internal const int DeviceTypeInterface = 5;
        private const int WmDeviceChange = 0x0219;
        private const int NameOffset = 28;
        private const int MaxWindows = 64;
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        [DllImport("libusbhost.so")]
        private static extern int usbhost_attach(ref Guid classGuid, string path);

        [DllImport("libusbhost.so")]
        private static extern int usbhost_detach(string path, out Guid classGuid);

        [DllImport("libusbhost.so")]
        private static extern int usbhost_windows(ref Guid classGuid, IntPtr[] windows, int capacity);

        internal static void Plug(Guid classGuid, string path)
        {
            usbhost_attach(ref classGuid, path);
            Broadcast(classGuid, DeviceArrival, DeviceTypeInterface, path);
        }

        internal static void Unplug(string path)
        {
            Guid classGuid;
            if (usbhost_detach(path, out classGuid) != 0)
            {
                Broadcast(classGuid, DeviceRemoveComplete, DeviceTypeInterface, path);
            }
        }

        internal static IntPtr[] RegisteredWindows(Guid classGuid)
        {
            IntPtr[] windows = new IntPtr[MaxWindows];
            Array.Resize(ref windows, usbhost_windows(ref classGuid, windows, MaxWindows));
            return windows;
        }

        /// <summary>
        /// Sends one WM_DEVICECHANGE, with any wParam and device type, to the class's windows. A null
        /// path sends no broadcast structure, a zero lParam, as Windows does for DBT_DEVNODES_CHANGED.
        /// </summary>
        internal static void Broadcast(Guid classGuid, int wParam, int deviceType, string path)
        {
            Encoding encoding = Marshal.SystemDefaultCharSize == 1 ? Encoding.UTF8 : Encoding.Unicode;
            byte[] name = encoding.GetBytes(path + "\0");
            IntPtr broadcast = Marshal.AllocHGlobal(NameOffset + name.Length);
            Marshal.WriteInt32(broadcast, 0, NameOffset + name.Length);
            Marshal.WriteInt32(broadcast, 4, deviceType);
            Marshal.WriteInt32(broadcast, 8, 0);
            Marshal.Copy(classGuid.ToByteArray(), 0, broadcast + 12, 16);
            Marshal.Copy(name, 0, broadcast + NameOffset, name.Length);
            foreach (IntPtr window in RegisteredWindows(classGuid))
            {
                Control control = Control.FromHandle(window);
                object[] arguments = { Message.Create(window, WmDeviceChange, new IntPtr(wParam), path == null ? IntPtr.Zero : broadcast) };
                control.Invoke(new MethodInvoker(delegate { WndProc.Invoke(control, arguments); }));
            }
            Marshal.FreeHGlobal(broadcast);
        }
    }
}
