// Stand-in for the HostCoreServer framework, not the framework itself.
// It is the host's topology, for the example and the tests.

using System.Collections.Generic;

namespace torneTec.HostCoreServer.HWSystem.Frame
{
    /// <summary>
    ///     The hardware objects of the system, in the order added.
    /// </summary>
    public class Topology : ITopology
    {
        private readonly List<IHardwareObject> elements = new List<IHardwareObject>();

        /// <summary>
        ///     Adds a hardware object.
        /// </summary>
        public void Add(IHardwareObject element)
        {
            elements.Add(element);
        }

        /// <summary>
        ///     Gets the hardware objects that the constraint matches; all for null.
        /// </summary>
        public IEnumerable<IHardwareObject> GetElements(IHardwareObjectConstraint constraint)
        {
            return elements.FindAll(element => constraint is null || constraint.Match(element));
        }
    }
}
