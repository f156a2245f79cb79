/*
 * Read-only list over a PipeStream array; only code in this assembly can create one.
 */
using System.Collections.ObjectModel;

namespace Singletons
{
    public sealed class PipeCollection : ReadOnlyCollection<PipeStream>
    {
        internal PipeCollection(PipeStream[] pipes)
            : base(pipes)
        {
        }
    }
}
