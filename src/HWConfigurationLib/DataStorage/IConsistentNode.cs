using System.Collections.Generic;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     A node of the consistent data model; enumerates its direct children in the order added.
    ///     Paths are relative to the node and separated by a backslash.
    /// </summary>
    public interface IConsistentNode : IConsistentElement, IEnumerable<IConsistentElement>
    {
        /// <summary>
        ///     Appends a child and makes this node its parent.
        /// </summary>
        void Add(IConsistentElement element);

        /// <summary>
        ///     Gets the node at the path; false and null when there is none.
        /// </summary>
        bool TryGetNode(string path, out IConsistentNode node);

        /// <summary>
        ///     Gets the value at the path; false and null when there is none.
        /// </summary>
        bool TryGetValue(string path, out IConsistentValue value);

        /// <summary>
        ///     Tells whether a node or value stands at the path.
        /// </summary>
        bool Contains(string path);
    }
}
