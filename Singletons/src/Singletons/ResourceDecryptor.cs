using System;
using System.IO;

namespace Singletons
{
    internal sealed class ResourceDecryptor
    {
        private static readonly int upperBound;
        private static readonly int lowerBound;
        private static readonly MemoryStream firstStream;
        private static readonly MemoryStream secondStream;
        private static readonly object lockObject;
        private static readonly byte padding;

        /// <summary>
        /// Both streams are first set to EmptyStreamHolder.EmptyStream and then replaced by streams
        /// of their own.
        /// </summary>
        static ResourceDecryptor()
        {
            ResourceDecryptor.firstStream = EmptyStreamHolder.EmptyStream;
            ResourceDecryptor.secondStream = EmptyStreamHolder.EmptyStream;
            ResourceDecryptor.upperBound = int.MaxValue;
            ResourceDecryptor.lowerBound = int.MinValue;
            ResourceDecryptor.firstStream = new MemoryStream(0);
            ResourceDecryptor.secondStream = new MemoryStream(0);
            ResourceDecryptor.lockObject = new object();
        }

        /// <summary>
        /// The driver's encrypted resource is not part of this source, so there is nothing to
        /// decrypt: this always throws.
        /// </summary>
        internal static byte[] Decrypt(long key, Stream stream)
        {
            throw new NotSupportedException("The driver's encrypted resource is not included.");
        }
    }
}
