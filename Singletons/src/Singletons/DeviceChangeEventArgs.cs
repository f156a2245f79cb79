namespace Singletons
{
    /// <summary>
    /// The event arg class
    /// </summary>
    public sealed class DeviceChangeEventArgs : System.EventArgs
    {
        private string deviceName;
        private bool isAttach;
        private UsbDevice usbDevice;

        public string DeviceName
        {
            get
            {
                return this.deviceName;
            }
            internal set
            {
                this.deviceName = value;
            }
        }

        public bool IsAttach
        {
            get
            {
                return this.isAttach;
            }
            internal set
            {
                this.isAttach = value;
            }
        }

        /// <summary>
        /// Created by the notification window from a broadcast. isAttach is true only when that
        /// message's wParam was DBT_DEVICEARRIVAL. The device reference always starts null.
        /// </summary>
        public DeviceChangeEventArgs(string deviceName, bool isAttach)
        {
            this.deviceName = deviceName;
            this.isAttach = isAttach;
            this.usbDevice = null;
        }

        /// <summary>
        /// Internal, so subscribers outside this assembly see only the name and the attach flag.
        /// </summary>
        internal UsbDevice UsbDevice
        {
            get
            {
                return usbDevice;
            }
            set
            {
                usbDevice = value;
            }
        }
    }
}
