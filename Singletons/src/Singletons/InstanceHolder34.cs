namespace Singletons
{
    internal sealed class InstanceHolder34
    {
        /// <summary>
        /// A fresh object, used as ResourceDecryptor's lock.
        /// </summary>
        internal static object Create()
        {
            return new object();
        }
    }
}
