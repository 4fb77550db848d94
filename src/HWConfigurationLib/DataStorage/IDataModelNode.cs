using torneTec.HostCoreServer.HWSystem.Frame;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     The <see cref="torneTec.HostCoreServer.HWSystem.Frame.INode" /> object representing a hardware object node
    ///     in the hardware configuration tree
    ///     has a property containing a <see cref="IConsistentNode" /> object representing this node.
    /// </summary>
    public interface IDataModelNode : INode
    {
        /// <summary>
        ///     Returns the <see cref="IConsistentNode" /> object contained in this node object.
        /// </summary>
        IConsistentNode ConsistentNode { get; }
    }
}
