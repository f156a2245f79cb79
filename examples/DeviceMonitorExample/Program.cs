using System;
using Singletons;
using Stubs;

namespace DeviceMonitorExample
{
    /// <summary>
    /// Watches one interface class on the stand-in USB host: the first path is present before the
    /// monitor starts, the others are plugged in after it, then the first is unplugged.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            Guid classGuid;
            if (args.Length < 3 || !Guid.TryParse(args[0], out classGuid))
            {
                Console.Error.WriteLine("usage: DeviceMonitorExample.exe <interface class GUID> <device path> <device path>...");
                return 2;
            }
            UsbHost.Plug(classGuid, args[1]);
            using (UsbDeviceMonitor monitor = new UsbDeviceMonitor(classGuid))
            {
                PrintDevices(monitor);
                monitor.AddDeviceChangedHandler(delegate(object sender, DeviceChangeEventArgs e)
                {
                    Console.WriteLine("DeviceChanged: {0} IsAttach={1}", e.DeviceName, e.IsAttach);
                });
                for (int index = 2; index < args.Length; index++)
                {
                    UsbHost.Plug(classGuid, args[index]);
                    PrintDevices(monitor);
                }
                UsbHost.Unplug(args[1]);
                PrintDevices(monitor);
            }
            return 0;
        }

        private static void PrintDevices(UsbDeviceMonitor monitor)
        {
            Console.WriteLine("Devices: {0}", string.Join(", ", monitor.GetDevices()));
        }
    }
}
