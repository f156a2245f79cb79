using System;

namespace Singletons
{
    internal sealed class InstanceHolder28
    {
        /// <summary>
        /// The exception UsbDevice.GetDeviceHandle throws for a device with no open handle.
        /// </summary>
        internal static InvalidOperationException Create(string message)
        {
            return new InvalidOperationException(message);
        }
    }
}
