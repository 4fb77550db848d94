namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     A set in progress on a consistent value.
    /// </summary>
    public interface IWorkingElement
    {
        /// <summary>
        ///     Returns the value being set.
        /// </summary>
        IConsistentElement ConsistentElement { get; }
    }
}
