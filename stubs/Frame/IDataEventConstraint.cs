// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.HostCoreServer.HWSystem.Frame
{
    /// <summary>
    ///     Selects the values whose changes a receiver is told.
    /// </summary>
    public interface IDataEventConstraint
    {
        /// <summary>
        ///     Tells whether the constraint equals this one.
        /// </summary>
        bool Match(IDataEventConstraint constraint);

        /// <summary>
        ///     Tells whether the value is selected.
        /// </summary>
        bool Match(IValue value);
    }
}
