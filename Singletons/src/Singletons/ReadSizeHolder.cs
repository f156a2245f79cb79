namespace Singletons
{
    internal sealed class ReadSizeHolder
    {
        /// <summary>
        /// The bytes a read can deliver at once: the pipe's read packet size.
        /// </summary>
        internal static int GetValue(PipeStream pipe)
        {
            return pipe.MaxReadPacket;
        }
    }
}
