// Stand-in for the HostCoreServer framework, not the framework itself.

using System.Collections.Generic;

namespace torneTec.HostCoreServer.HWSystem.Frame
{
    /// <summary>
    ///     A node of a hardware object's properties, holding nodes and values. Paths are separated by a backslash.
    /// </summary>
    public interface INode
    {
        /// <summary>
        ///     The name of the node.
        /// </summary>
        string Name { get; }

        /// <summary>
        ///     The direct subnodes.
        /// </summary>
        ICollection<INode> Nodes { get; }

        /// <summary>
        ///     The direct values.
        /// </summary>
        ICollection<IValue> Values { get; }

        /// <summary>
        ///     Adds a value.
        /// </summary>
        void Add(IValue value);

        /// <summary>
        ///     Adds a node.
        /// </summary>
        void Add(INode node);

        /// <summary>
        ///     Adds the nodes of the path that are missing and returns the last.
        /// </summary>
        INode AddNode(string path);

        /// <summary>
        ///     Changes the value or adds a configured one.
        /// </summary>
        IValue AddOrUpdateValue(string name, object value, bool readOnly);

        /// <summary>
        ///     Changes the value or adds a configured one with a unit.
        /// </summary>
        IValue AddOrUpdateValue(string name, object value, string unit, bool readOnly);

        /// <summary>
        ///     Changes the value or adds a measured one with a unit.
        /// </summary>
        IValue AddOrUpdateValue(string name, object value, string unit);

        /// <summary>
        ///     Changes the value or adds a measured one.
        /// </summary>
        IValue AddOrUpdateValue(string name, object value);

        /// <summary>
        ///     Adds a measured value.
        /// </summary>
        IValue AddValue(string name, object value);

        /// <summary>
        ///     Adds a measured value with a unit.
        /// </summary>
        IValue AddValue(string name, object value, string unit);

        /// <summary>
        ///     Adds a configured value with a unit.
        /// </summary>
        IValue AddValue(string name, object value, string unit, bool readOnly);

        /// <summary>
        ///     Adds a configured value.
        /// </summary>
        IValue AddValue(string name, object value, bool readOnly);

        /// <summary>
        ///     Adds a node that records the version of its subtree.
        /// </summary>
        INode AddVersionNode(string name, int version, string migrater);

        /// <summary>
        ///     Tells whether a node or value stands at the path.
        /// </summary>
        bool Contains(string path);

        /// <summary>
        ///     Gets the node at the path.
        /// </summary>
        INode GetNode(string name);

        /// <summary>
        ///     Gets the value at the path.
        /// </summary>
        IValue GetValue(string name);

        /// <summary>
        ///     Gets the values whose paths match the wildcard path.
        /// </summary>
        IList<IValue> GetValues(string path);

        /// <summary>
        ///     Gets the node at the path, if there is one.
        /// </summary>
        bool TryGetNode(string path, out INode node);

        /// <summary>
        ///     Gets the value at the path, if there is one.
        /// </summary>
        bool TryGetValue(string path, out IValue value);
    }
}
