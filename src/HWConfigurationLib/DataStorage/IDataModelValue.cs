using torneTec.HostCoreServer.HWSystem.Frame;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     The framework uses the
    ///     <see cref="torneTec.HostCoreServer.HWSystem.Frame.IValue" />
    ///     object as representation for the Node values.
    /// </summary>
    public interface IDataModelValue : IValue
    {
        /// <summary>
        ///     Returns the
        ///     <see cref="IConsistentValue" />
        ///     object contained in this value object.
        /// </summary>
        IConsistentValue ConsistentValue { get; }
    }
}
