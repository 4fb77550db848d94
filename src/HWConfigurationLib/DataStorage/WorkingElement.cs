namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     A set in progress on a consistent value; the sender of the set's action events.
    /// </summary>
    internal class WorkingElement : IWorkingElement
    {
        /// <summary>
        ///     Internal constructor.
        /// </summary>
        internal WorkingElement(IConsistentElement element)
        {
            ConsistentElement = element;
        }

        /// <summary>
        ///     Returns the value being set.
        /// </summary>
        public IConsistentElement ConsistentElement { get; }
    }
}
