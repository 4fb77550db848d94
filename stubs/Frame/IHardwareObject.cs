// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.HostCoreServer.HWSystem.Frame
{
    /// <summary>
    ///     A hardware object of the topology.
    /// </summary>
    public interface IHardwareObject
    {
        /// <summary>
        ///     The properties of the hardware object.
        /// </summary>
        INode Properties { get; }
    }
}
