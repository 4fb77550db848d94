namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     The result of a check.
    /// </summary>
    public enum CheckResultCode
    {
        /// <summary>
        ///     The set may go on.
        /// </summary>
        CheckOk,

        /// <summary>
        ///     The set is refused.
        /// </summary>
        Error
    }
}
