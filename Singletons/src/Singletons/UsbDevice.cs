/*
 * One device interface, known by its path. It keeps that path, a device handle that starts at -1
 * and that IsHandleValid checks, and the pipes as a PipeCollection. PipeStream calls
 * GetDeviceHandle and the one-byte policy helpers here for each native operation, so no pipe
 * operation runs while the handle is -1. ToString uses a caller-supplied DeviceNameFormatter when
 * one is set.
 */
using System;

namespace Singletons
{
    public sealed class UsbDevice
    {
        private static int counter;
        private static string firstText;
        private static string secondText;
        private Microsoft.Win32.SafeHandles.SafeFileHandle fileHandle;
        private IntPtr deviceHandle;
        private string devicePath;
        private PipeStream[] pipes;
        private PipeCollection pipeCollection;
        private bool isAttached;
        private int defaultReadTimeout;
        private object tag;
        private DeviceNameFormatter nameFormatter;
        /// <summary>
        /// -1 is INVALID_HANDLE_VALUE. IsHandleValid compares only with this, so any other value,
        /// zero included, counts as valid.
        /// </summary>
        private static IntPtr invalidHandle = new IntPtr(-1);

        internal UsbDevice(string path)
        {
            this.devicePath = path;
            this.deviceHandle = UsbDevice.invalidHandle;
            this.isAttached = false;
            this.defaultReadTimeout = 5000;
        }

        /// <summary>
        /// Every pipe operation passes through here, so a device that was never opened fails with
        /// InvalidOperationException.
        /// </summary>
        internal IntPtr GetDeviceHandle()
        {
            if (!this.IsHandleValid())
            {
                throw new InvalidOperationException(SecondaryResourceLoader.GetString(38));
            }
            return this.deviceHandle;
        }

        /// <summary>
        /// Reads a one-byte pipe policy, such as a switch, on the device handle.
        /// </summary>
        internal bool GetPipePolicy(int pipeId, WinUsbApi.PipePolicyType policyType)
        {
            byte value;
            // Asks for a single byte; any non-zero byte comes back as true.
            uint valueLength = 1;
            // The cast keeps the low 8 bits: 0x81 stays 0x81, while 0x181 becomes 0x81.
            WinUsbApi.GetPipePolicy(this.GetDeviceHandle(), (byte)pipeId, (uint)policyType, ref valueLength, out value);
            return value != 0;
        }

        internal void SetPipePolicy(int pipeId, WinUsbApi.PipePolicyType policyType, bool enabled)
        {
            // The policy is written as 1 for enabled and 0 otherwise, with length 1.
            byte value = enabled ? (byte)1 : (byte)0;
            WinUsbApi.SetPipePolicy(this.GetDeviceHandle(), (byte)pipeId, (uint)policyType, 1, ref value);
        }

        public string GetDevicePath()
        {
            return this.devicePath;
        }

        public PipeCollection ReadEP()
        {
            return this.pipeCollection;
        }

        public bool IsHandleValid()
        {
            return this.deviceHandle != UsbDevice.invalidHandle;
        }

        public bool IsAttached
        {
            get
            {
                return this.isAttached;
            }
            private set
            {
                this.isAttached = value;
            }
        }

        public int DefaultReadTimeout
        {
            get
            {
                return this.defaultReadTimeout;
            }
            set
            {
                this.defaultReadTimeout = value;
            }
        }

        /// <summary>
        /// Caller storage; this class never reads it.
        /// </summary>
        public object Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
            }
        }

        public DeviceNameFormatter GetMyString
        {
            get
            {
                return this.nameFormatter;
            }
            set
            {
                this.nameFormatter = value;
            }
        }

        /// <summary>
        /// A caller-supplied formatter takes precedence; otherwise the text is the device path.
        /// </summary>
        public override string ToString()
        {
            if (this.GetMyString != null)
            {
                return this.GetMyString(this);
            }
            return this.GetDevicePath();
        }

        /// <summary>
        /// Receives the device itself, so the formatter can build a name from its path, Tag or
        /// other members.
        /// </summary>
        public delegate string DeviceNameFormatter(UsbDevice dev);
    }
}
