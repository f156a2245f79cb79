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
        /// Both streams are first set to FieldHolder.EmptyStream and then replaced by
        /// InstanceHolder48.Create(0). upperBound and lowerBound equal int.MaxValue and
        /// int.MinValue.
        /// </summary>
        static ResourceDecryptor()
        {
            ResourceDecryptor.firstStream = FieldHolder.EmptyStream;
            ResourceDecryptor.secondStream = FieldHolder.EmptyStream;
            ResourceDecryptor.upperBound = 2147483647;
            ResourceDecryptor.lowerBound = -2147483648;
            ResourceDecryptor.firstStream = InstanceHolder48.Create(0);
            ResourceDecryptor.secondStream = InstanceHolder48.Create(0);
            ResourceDecryptor.lockObject = InstanceHolder34.Create();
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
