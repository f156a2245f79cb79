namespace Singletons
{
    internal sealed class InstanceHolder67
    {
        /// <summary>
        /// The bytes a write can take at once: the pipe's write packet size.
        /// </summary>
        internal static int GetValue(PipeStream pipe)
        {
            return pipe.MaxWritePacket;
        }
    }
}
