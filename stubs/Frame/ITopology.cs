// Stand-in for the HostCoreServer framework, not the framework itself.

using System.Collections.Generic;

namespace torneTec.HostCoreServer.HWSystem.Frame
{
    /// <summary>
    ///     The hardware objects of the system.
    /// </summary>
    public interface ITopology
    {
        /// <summary>
        ///     Gets the hardware objects that the constraint matches; all for null.
        /// </summary>
        IEnumerable<IHardwareObject> GetElements(IHardwareObjectConstraint constraint);
    }
}
