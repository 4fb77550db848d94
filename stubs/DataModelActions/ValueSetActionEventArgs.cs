// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.HostCoreServer.DataModelActions
{
    /// <summary>
    ///     Tells that a value changed, with its old and new content.
    /// </summary>
    public class ValueSetActionEventArgs : ActionEventArgs
    {
        /// <summary>
        ///     Holds both contents; the target is <see cref="ActionTarget.ValueChanged" />.
        /// </summary>
        public ValueSetActionEventArgs(object oldValue, object newValue)
        {
            Target = ActionTarget.ValueChanged;
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        ///     The content before the change.
        /// </summary>
        public object OldValue { get; }

        /// <summary>
        ///     The content after the change.
        /// </summary>
        public object NewValue { get; }
    }
}
