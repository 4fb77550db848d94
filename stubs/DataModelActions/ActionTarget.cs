// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.HostCoreServer.DataModelActions
{
    /// <summary>
    ///     What an action event tells.
    /// </summary>
    public enum ActionTarget
    {
        /// <summary>
        ///     A measured value changed.
        /// </summary>
        ValueChanged,

        /// <summary>
        ///     A set of a configured value starts.
        /// </summary>
        ValueSetStart,

        /// <summary>
        ///     A set of a configured value passed its checks.
        /// </summary>
        ValueSetFinish,

        /// <summary>
        ///     A set of a configured value was refused.
        /// </summary>
        ValueSetAbort,

        /// <summary>
        ///     The element whose check refused a set rolled it back.
        /// </summary>
        RolledBack
    }
}
