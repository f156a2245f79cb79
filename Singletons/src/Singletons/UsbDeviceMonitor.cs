/*
 * Watches one device interface class. The constructor creates a DeviceNotificationWindow and
 * registers its handle for arrivals and removals of that GUID. Only if registration succeeds does
 * it subscribe OnDeviceChanged, build the device list and its read-only view, and add a UsbDevice
 * for each path FindDev returns. Handlers added here go into the monitor's own deviceChanged list,
 * using the same compare-and-swap loop as the window.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;

namespace Singletons
{
    public sealed partial class UsbDeviceMonitor : IDisposable
    {
        private readonly DeviceNotificationWindow notificationWindow;
        private IntPtr notificationHandle;
        private Collection<UsbDevice> devices;
        private UsbDeviceCollection deviceCollection;
        private EventHandler<DeviceChangeEventArgs> deviceChanged;

        /// <summary>
        /// Null when registration failed, because the list and its view are created only after a
        /// non-zero notification handle.
        /// </summary>
        public UsbDeviceCollection GetDevices()
        {
            return this.deviceCollection;
        }

        public void AddDeviceChangedHandler(EventHandler<DeviceChangeEventArgs> handler)
        {
            EventHandler<DeviceChangeEventArgs> current = this.deviceChanged;
            EventHandler<DeviceChangeEventArgs> expected;
            do
            {
                expected = current;
                EventHandler<DeviceChangeEventArgs> combined = (EventHandler<DeviceChangeEventArgs>)Delegate.Combine(expected, handler);
                current = Interlocked.CompareExchange<EventHandler<DeviceChangeEventArgs>>(ref this.deviceChanged, combined, expected);
            }
            while ((object)current != (object)expected);
        }

        public void RemoveDeviceChangedHandler(EventHandler<DeviceChangeEventArgs> handler)
        {
            EventHandler<DeviceChangeEventArgs> current = this.deviceChanged;
            EventHandler<DeviceChangeEventArgs> expected;
            do
            {
                expected = current;
                EventHandler<DeviceChangeEventArgs> remaining = (EventHandler<DeviceChangeEventArgs>)Delegate.Remove(expected, handler);
                current = Interlocked.CompareExchange<EventHandler<DeviceChangeEventArgs>>(ref this.deviceChanged, remaining, expected);
            }
            while ((object)current != (object)expected);
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Tells the GC not to call a finalizer for this object after Dispose(true) has run.
            GC.SuppressFinalize(this);
        }

        public UsbDeviceMonitor(Guid guid)
        {
            // The window must exist first, since its Handle is the registration recipient; reading
            // Handle creates the window.
            notificationWindow = new DeviceNotificationWindow();

            notificationHandle = DeviceInterfaceHelper.UsbNotifyInit(notificationWindow.Handle, guid);
            // Zero means registration failed; the monitor is then left with no handler, device
            // list or view.
            if (notificationHandle != IntPtr.Zero)
            {
                notificationWindow.AddDeviceChangedHandler(new EventHandler<DeviceChangeEventArgs>(OnDeviceChanged));
                devices = new Collection<UsbDevice>();
                // The view is made before the list is filled; this works because it wraps devices
                // rather than copying it.
                deviceCollection = new UsbDeviceCollection(devices);
                // Devices present now are listed once here; later changes arrive as broadcasts to
                // the window.
                string[] paths = DeviceInterfaceHelper.FindDev(guid);
                for (int index = 0; index < paths.Length; index++)
                {
                    // Each UsbDevice starts with an invalid handle; creating one opens nothing.
                    devices.Add(new UsbDevice(paths[index]));
                }
            }
        }
    }
}
