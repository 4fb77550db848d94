/*
 * Offers one static entry point that returns, for a node, the consistent values produced by a new
 * iterator.
 */
using System.Collections.Generic;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    internal class IteratorFactory
    {
        internal static IEnumerable<IConsistentValue> CreateConsistentValueIterator(IConsistentNode node)
        {
            // A new iterator is created on every call rather than reused.
            return new ConsistentValueIterator().CopyDataModelValues(node);
        }
    }
}
