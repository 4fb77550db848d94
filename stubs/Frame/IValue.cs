// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.HostCoreServer.HWSystem.Frame
{
    /// <summary>
    ///     A value of a hardware object's properties.
    /// </summary>
    public interface IValue
    {
        /// <summary>
        ///     The description of the hardware behind the value.
        /// </summary>
        IHardwareDescription HardwareDescription { get; set; }

        /// <summary>
        ///     The name of the value.
        /// </summary>
        string Name { get; }

        /// <summary>
        ///     The unit of the value.
        /// </summary>
        string Unit { get; }

        /// <summary>
        ///     The value content.
        /// </summary>
        object Value { get; }

        /// <summary>
        ///     Sets the value content.
        /// </summary>
        void SetValue(object o);
    }
}
