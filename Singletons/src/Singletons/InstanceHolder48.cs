using System.IO;

namespace Singletons
{
    internal sealed class InstanceHolder48
    {
        internal static MemoryStream Create(int capacity)
        {
            return new MemoryStream(capacity);
        }
    }
}
