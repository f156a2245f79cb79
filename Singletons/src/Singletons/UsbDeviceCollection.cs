/*
 * Read-only view over the monitor's device list. It wraps the Collection passed in rather than
 * copying it, so devices added to that list later appear through it.
 */
using System.Collections.ObjectModel;

namespace Singletons
{
    public sealed class UsbDeviceCollection : ReadOnlyCollection<UsbDevice>
    {
        internal UsbDeviceCollection(Collection<UsbDevice> devices)
            : base(devices)
        {
        }
    }
}
