namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     Sets the content of a consistent value.
    /// </summary>
    internal interface IConsistentValueInternal
    {
        /// <summary>
        ///     Sets the value content.
        /// </summary>
        void SetValue(object o);
    }
}
