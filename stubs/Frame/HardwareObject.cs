// Stand-in for the HostCoreServer framework, not the framework itself.
// It is the host's hardware object, for the example and the tests.

namespace torneTec.HostCoreServer.HWSystem.Frame
{
    /// <summary>
    ///     A hardware object with its properties.
    /// </summary>
    public class HardwareObject : IHardwareObject
    {
        /// <summary>
        ///     Holds the properties.
        /// </summary>
        public HardwareObject(INode properties)
        {
            Properties = properties;
        }

        /// <summary>
        ///     The properties of the hardware object.
        /// </summary>
        public INode Properties { get; }
    }
}
