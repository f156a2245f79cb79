using System.IO;

namespace Singletons
{
    internal sealed class EmptyStreamHolder
    {
        /// <summary>
        /// Shared empty stream that ResourceDecryptor's fields hold until their own streams are made.
        /// </summary>
        internal static MemoryStream EmptyStream = new MemoryStream();
    }
}
