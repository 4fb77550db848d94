namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     How the checks of an element report.
    /// </summary>
    public enum CheckMode
    {
        /// <summary>
        ///     The checks report with their default messages.
        /// </summary>
        UseDefaultMessages
    }
}
