/*
 * Tests drive a UsbDeviceMonitor through the static UsbHost stub by plugging, unplugging and
 * broadcasting raw messages. They then check both the monitor's device list and the change events
 * captured by its handler. Parallelization is disabled because every test goes through that one
 * static host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Singletons.Tests
{
    public class UsbDeviceMonitorTests
    {
        /// <summary>
        /// A fresh GUID per test instance keeps each test's devices and registered windows apart
        /// from those of other tests in the shared host.
        /// </summary>
        private readonly Guid classGuid = Guid.NewGuid();
        /// <summary>
        /// Records the events in the order they are raised, so a test can check the only or the
        /// last change.
        /// </summary>
        private readonly List<DeviceChangeEventArgs> changes = new List<DeviceChangeEventArgs>();

        private UsbDeviceMonitor StartMonitor()
        {
            UsbDeviceMonitor monitor = new UsbDeviceMonitor(this.classGuid);
            monitor.AddDeviceChangedHandler((sender, e) => this.changes.Add(e));
            return monitor;
        }

        private static string[] Paths(UsbDeviceMonitor monitor)
        {
            return monitor.GetDevices().Select(device => device.GetDevicePath()).ToArray();
        }

        [Fact]
        public void ListsPresentDevicesAndFollowsPlugAndUnplugUntilDisposed()
        {
            UsbHost.Plug(this.classGuid, @"\\?\usb#vid_1234&pid_0001#A");
            UsbDeviceMonitor monitor = this.StartMonitor();
            // A was plugged before the monitor existed, so it must come from the initial listing;
            // the single event checked next is B's.
            Assert.Equal(new[] { @"\\?\usb#vid_1234&pid_0001#A" }, Paths(monitor));

            UsbHost.Plug(this.classGuid, @"\\?\usb#vid_1234&pid_0001#B");
            Assert.Equal(@"\\?\usb#vid_1234&pid_0001#B", this.changes.Single().DeviceName);
            Assert.True(this.changes.Single().IsAttach);
            Assert.Equal(new[] { @"\\?\usb#vid_1234&pid_0001#A", @"\\?\usb#vid_1234&pid_0001#B" }, Paths(monitor));

            UsbHost.Unplug(@"\\?\usb#vid_1234&pid_0001#A");
            Assert.Equal(@"\\?\usb#vid_1234&pid_0001#A", this.changes.Last().DeviceName);
            Assert.False(this.changes.Last().IsAttach);
            Assert.Equal(new[] { @"\\?\usb#vid_1234&pid_0001#B" }, Paths(monitor));

            // Once disposed, the monitor must raise no third event for B's removal and leave no
            // window registered for the GUID.
            monitor.Dispose();
            UsbHost.Unplug(@"\\?\usb#vid_1234&pid_0001#B");
            Assert.Equal(2, this.changes.Count);
            Assert.Empty(UsbHost.RegisteredWindows(this.classGuid));
        }

        [Fact]
        public void IgnoresOtherDeviceChangeMessages()
        {
            using (UsbDeviceMonitor monitor = this.StartMonitor())
            {
                // DBT_DEVNODES_CHANGED, with and without a structure, then an arrival of a port
                // rather than a device interface.
                UsbHost.Broadcast(this.classGuid, 0x0007, UsbHost.DeviceTypeInterface, null);
                UsbHost.Broadcast(this.classGuid, 0x0007, UsbHost.DeviceTypeInterface, "COM3");
                UsbHost.Broadcast(this.classGuid, UsbHost.DeviceArrival, 3, "COM3");
                // None of the three messages may raise an event or add a device.
                Assert.Empty(this.changes);
                Assert.Empty(monitor.GetDevices());
            }
        }

        [Fact]
        public void MatchesListedPathsIgnoringCase()
        {
            UsbHost.Plug(this.classGuid, @"\\?\USB#VID_1234&PID_0001#C");
            using (UsbDeviceMonitor monitor = this.StartMonitor())
            {
                // The arrival names C in lowercase while the host listed it in uppercase: the list
                // must keep one entry, yet an attach event is still raised.
                UsbHost.Broadcast(this.classGuid, UsbHost.DeviceArrival, UsbHost.DeviceTypeInterface, @"\\?\usb#vid_1234&pid_0001#c");
                Assert.Single(monitor.GetDevices());
                Assert.True(this.changes.Single().IsAttach);

                // Removal by the lowercase path must drop the uppercase entry.
                UsbHost.Unplug(@"\\?\usb#vid_1234&pid_0001#c");
                Assert.Empty(monitor.GetDevices());
                Assert.False(this.changes.Last().IsAttach);
            }
        }

        [Fact]
        public void DeviceTextIsTheFormattersElseThePath()
        {
            UsbDevice device = new UsbDevice(@"\\?\usb#vid_1234&pid_0001#D");
            Assert.Equal(@"\\?\usb#vid_1234&pid_0001#D", device.ToString());
            // With a formatter set, ToString returns its result instead of the bare path.
            device.GetMyString = dev => "SmartPro at " + dev.GetDevicePath();
            Assert.Equal(@"SmartPro at \\?\usb#vid_1234&pid_0001#D", device.ToString());
        }
    }
}
