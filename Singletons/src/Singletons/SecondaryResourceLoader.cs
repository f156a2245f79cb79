/*
 * Holds a byte array of zero-terminated UTF-8 strings that other classes read by start index, such
 * as PipeStream's parameter names and UsbDevice's invalid-handle message. The static constructor
 * loads it once, the same way ResourceKeyLoader does, from the manifest resource named by another
 * base64 string.
 */
using System;
using System.IO;
using System.Text;

namespace Singletons
{
    internal sealed class SecondaryResourceLoader
    {
        internal static readonly byte[] secondaryResourceBytes;

        static SecondaryResourceLoader()
        {
            if (SecondaryResourceLoader.secondaryResourceBytes == null)
            {
                string str = "QWR2YW5jZWREaWFnbm9zdGljcy5TbWFydFByb1VTQkRyaXZlciQ=";
                byte[] array = Convert.FromBase64String(str);
                str = Encoding.UTF8.GetString(array, 0, array.Length);
                Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(str);
                SecondaryResourceLoader.secondaryResourceBytes = ResourceDecryptor.Decrypt(97L, stream);
            }
        }

        /// <summary>
        /// The UTF-8 text that starts at that index of the loaded bytes and ends at the next zero.
        /// </summary>
        internal static string GetString(int index)
        {
            // end is the first zero at or after index; e.g. a zero at 26 makes GetString(14)
            // return bytes 14 to 25. With no zero after index, IndexOf gives -1 and the negative
            // length makes GetString throw.
            int end = Array.IndexOf(SecondaryResourceLoader.secondaryResourceBytes, (byte)0, index);
            return Encoding.UTF8.GetString(SecondaryResourceLoader.secondaryResourceBytes, index, end - index);
        }
    }
}
