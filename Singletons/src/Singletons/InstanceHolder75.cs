namespace Singletons
{
    internal sealed class InstanceHolder75
    {
        /// <summary>
        /// UsbDevice.ToString's text when no formatter is set: the device path.
        /// </summary>
        internal static string GetText(UsbDevice device)
        {
            return device.GetDevicePath();
        }
    }
}
