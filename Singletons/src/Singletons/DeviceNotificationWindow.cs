/*
 * A Control whose window receives WM_DEVICECHANGE broadcasts. UsbDeviceMonitor registers this
 * control's Handle through UsbNotifyInit and adds its OnDeviceChanged handler here. For an
 * interface arrival or removal-complete, WndProc reads the interface path out of the broadcast and
 * calls the registered handlers with a new DeviceChangeEventArgs. Handlers are added and removed
 * lock-free, so those calls may come from any thread while the window thread raises the event.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Singletons
{
    internal sealed class DeviceNotificationWindow : Control
    {
        private EventHandler<DeviceChangeEventArgs> deviceChanged;

        public void AddDeviceChangedHandler(EventHandler<DeviceChangeEventArgs> handler)
        {
            EventHandler<DeviceChangeEventArgs> current = this.deviceChanged;
            EventHandler<DeviceChangeEventArgs> expected;
            // Compare-and-swap loop: combine into the list last seen and publish it only if no
            // other thread changed the field meanwhile; otherwise retry with the value
            // CompareExchange returned.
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
            // Same loop for removal; removing a handler that is not in the list leaves the list as
            // it was.
            EventHandler<DeviceChangeEventArgs> expected;
            do
            {
                expected = current;
                EventHandler<DeviceChangeEventArgs> remaining = (EventHandler<DeviceChangeEventArgs>)Delegate.Remove(expected, handler);
                current = Interlocked.CompareExchange<EventHandler<DeviceChangeEventArgs>>(ref this.deviceChanged, remaining, expected);
            }
            while ((object)current != (object)expected);
        }

        /// <summary>
        /// WM_DEVICECHANGE; wParam carries the DBT event and lParam the broadcast header.
        /// </summary>
        private const int WmDeviceChange = 0x219;
        private const int DbtDeviceArrival = 0x8000;
        private const int DbtDeviceRemoveComplete = 0x8004;
        private const int DbtDevtypDeviceInterface = 5;
        /// <summary>
        /// dbcc_devicetype sits 4 bytes into the broadcast, after dbcc_size.
        /// </summary>
        private const int DeviceTypeOffset = 4;
        /// <summary>
        /// dbcc_name follows size, devicetype, reserved and the 16-byte class GUID: 4+4+4+16 = 28.
        /// </summary>
        private const int NameOffset = 28;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == DeviceNotificationWindow.WmDeviceChange)
            {
                int eventType = m.WParam.ToInt32();
                // Other DBT events, such as query-remove, go straight to base.WndProc without
                // raising anything.
                if (eventType == DeviceNotificationWindow.DbtDeviceArrival || eventType == DeviceNotificationWindow.DbtDeviceRemoveComplete)
                {
                    // Only interface broadcasts carry a name at offset 28; other device types are
                    // ignored.
                    if (Marshal.ReadInt32(m.LParam, DeviceNotificationWindow.DeviceTypeOffset) == DeviceNotificationWindow.DbtDevtypDeviceInterface)
                    {
                        // The name is dbcc_name, 28 bytes into lParam, and is read in the
                        // platform's default character set.
                        string deviceName = Marshal.PtrToStringAuto(new IntPtr(m.LParam.ToInt64() + DeviceNotificationWindow.NameOffset));
                        // Handlers run synchronously inside WndProc on the window's thread. The
                        // list is read once, so a handler removed meanwhile leaves no null call.
                        EventHandler<DeviceChangeEventArgs> handler = this.deviceChanged;
                        if (handler != null)
                        {
                            // DBT_DEVICEARRIVAL is an arrival; DBT_DEVICEREMOVECOMPLETE gives
                            // IsAttach false.
                            handler(this, new DeviceChangeEventArgs(deviceName, eventType == DeviceNotificationWindow.DbtDeviceArrival));
                        }
                    }
                }
            }
            // Reached for every message, handled device changes included, so default processing
            // always runs.
            base.WndProc(ref m);
        }
    }
}
