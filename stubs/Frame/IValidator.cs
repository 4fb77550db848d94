// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.HostCoreServer.HWSystem.Frame
{
    /// <summary>
    ///     Validates the values of the system after a set.
    /// </summary>
    public interface IValidator
    {
        /// <summary>
        ///     Checks the values; errors in the result refuse the set.
        /// </summary>
        ValidationResult Check();
    }
}
