using System;

namespace Singletons
{
    public sealed partial class UsbDeviceMonitor
    {
        /// <summary>
        /// Keeps the device list in step with the window's broadcasts, then hands the same args on
        /// to the monitor's subscribers. Paths compare case-insensitively, as Windows paths do.
        /// </summary>
        private void OnDeviceChanged(object sender, DeviceChangeEventArgs e)
        {
            UsbDevice listed = null;
            foreach (UsbDevice device in this.devices)
            {
                if (string.Equals(device.GetDevicePath(), e.DeviceName, StringComparison.OrdinalIgnoreCase))
                {
                    listed = device;
                }
            }
            if (e.IsAttach && listed == null)
            {
                listed = new UsbDevice(e.DeviceName);
                this.devices.Add(listed);
            }
            else if (!e.IsAttach && listed != null)
            {
                this.devices.Remove(listed);
            }
            e.UsbDevice = listed;
            EventHandler<DeviceChangeEventArgs> handler = this.deviceChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Unregisters the notification once. The window, a managed object, is only released when
        /// disposing, not from the finalizer.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (this.notificationHandle != IntPtr.Zero)
            {
                DeviceNotificationApi.UnregisterDeviceNotification(this.notificationHandle);
                this.notificationHandle = IntPtr.Zero;
            }
            if (disposing)
            {
                this.notificationWindow.RemoveDeviceChangedHandler(new EventHandler<DeviceChangeEventArgs>(this.OnDeviceChanged));
                this.notificationWindow.Dispose();
            }
        }

        ~UsbDeviceMonitor()
        {
            this.Dispose(false);
        }
    }
}
