/*
 * Holds a byte array of 32-bit values that other classes read by byte offset, such as PipeStream's
 * bounds and pipe bits. The static constructor runs once, on first use of the class. It decodes a
 * base64 string into a manifest resource name, opens that resource in the executing assembly, and
 * passes the stream with key 97 to ResourceDecryptor.Decrypt.
 */
using System;
using System.IO;
using System.Text;

namespace Singletons
{
    internal sealed class ResourceKeyLoader
    {
        internal readonly int resourceKeyLength;
        internal static readonly byte[] resourceKeyBytes;

        static ResourceKeyLoader()
        {
            if (ResourceKeyLoader.resourceKeyBytes == null)
            {
                string str = "QWR2YW5jZWREaWFnbm9zdGljcy5TbWFydFByb1VTQkRyaXZlciU=";
                byte[] array = Convert.FromBase64String(str);
                str = Encoding.UTF8.GetString(array, 0, array.Length);
                Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(str);
                ResourceKeyLoader.resourceKeyBytes = ResourceDecryptor.Decrypt(97L, stream);
            }
        }

        /// <summary>
        /// The 32-bit value stored at that byte offset of the loaded bytes.
        /// </summary>
        internal static int GetValue(int offset)
        {
            // Reads four bytes from offset in machine byte order, e.g. GetValue(216) uses bytes
            // 216 to 219; offsets used step by 4.
            return BitConverter.ToInt32(ResourceKeyLoader.resourceKeyBytes, offset);
        }
    }
}
