namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     A value of the consistent data model.
    /// </summary>
    public interface IConsistentValue : IConsistentElement
    {
        /// <summary>
        ///     Returns the unit of the value.
        /// </summary>
        string Unit { get; }

        /// <summary>
        ///     Returns the value content.
        /// </summary>
        object Value { get; }

        /// <summary>
        ///     Returns whether the value is read-only.
        /// </summary>
        bool ReadOnly { get; }

        /// <summary>
        ///     Gets or sets the range of the value, stored as given.
        /// </summary>
        object Range { get; set; }
    }
}
