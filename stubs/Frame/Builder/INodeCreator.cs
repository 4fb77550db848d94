// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.HostCoreServer.HWSystem.Frame.Builder
{
    /// <summary>
    ///     Creates the property nodes of hardware objects; the host finds it by its <see cref="DataStorageAttribute" />.
    /// </summary>
    public interface INodeCreator
    {
        /// <summary>
        ///     Creates a root node.
        /// </summary>
        INode CreateNode(string name);
    }
}
