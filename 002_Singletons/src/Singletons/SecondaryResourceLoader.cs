using System;
using System.IO;
using System.Text;

namespace Singletons
{
    internal sealed class SecondaryResourceLoader
    {
        internal static readonly byte[] secondaryResourceBytes;

        /// <summary>
        /// Same steps as ResourceKeyLoader, but with a different resource name. Both pass 97 to
        /// Decrypt.
        /// </summary>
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
    }
}
