namespace Singletons
{
    /// <summary>
    /// The monitor calls UsbNotifyInit and FindDev through this type.
    /// </summary>
    internal sealed class ReservedMarker
    {
    }
}
