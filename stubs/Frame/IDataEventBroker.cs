// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.HostCoreServer.HWSystem.Frame
{
    /// <summary>
    ///     Tells registered receivers of changed values and runs registered validators.
    /// </summary>
    public interface IDataEventBroker
    {
        /// <summary>
        ///     Registers a receiver of all changes.
        /// </summary>
        void Register(ValuesEventDelegate receiver);

        /// <summary>
        ///     Registers a receiver of the changes the constraint selects.
        /// </summary>
        void Register(ValuesEventDelegate receiver, IDataEventConstraint constraint);

        /// <summary>
        ///     Registers a receiver of the changes both constraints select.
        /// </summary>
        void Register(ValuesEventDelegate receiver, IDataEventConstraint constraint, IHardwareObjectConstraint hwObject);

        /// <summary>
        ///     Unregisters a receiver.
        /// </summary>
        void Unregister(ValuesEventDelegate receiver);

        /// <summary>
        ///     Registers a validator.
        /// </summary>
        void Register(IValidator validator);

        /// <summary>
        ///     Unregisters a validator.
        /// </summary>
        void Unregister(IValidator validator);
    }
}
