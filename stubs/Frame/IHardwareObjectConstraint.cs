// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.HostCoreServer.HWSystem.Frame
{
    /// <summary>
    ///     Selects hardware objects.
    /// </summary>
    public interface IHardwareObjectConstraint
    {
        /// <summary>
        ///     Tells whether the constraint equals this one.
        /// </summary>
        bool Match(IHardwareObjectConstraint constraint);

        /// <summary>
        ///     Tells whether the hardware object is selected.
        /// </summary>
        bool Match(IHardwareObject value);
    }
}
