using torneTec.HostCoreServer.DataModelActions;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     A measured value, set by the system: a set runs no check and tells the change.
    /// </summary>
    public class ReadOnlyValue : ConsistentValue
    {
        /// <summary>
        ///     Initializes a read-only value.
        /// </summary>
        public ReadOnlyValue(string name, string unit, bool valid, object value)
            : base(name, unit, valid, true, value, null)
        {
        }

        /// <summary>
        ///     Initializes a valid read-only value.
        /// </summary>
        public ReadOnlyValue(string name, string unit, object value)
            : this(name, unit, true, value)
        {
        }

        /// <summary>
        ///     Stores the content and raises <see cref="ActionTarget.ValueChanged" /> with the old and new content.
        /// </summary>
        public override void SetValue(object o)
        {
            var oldValue = Value;
            Value = o;
            OnActionEvent(this, new ValueSetActionEventArgs(oldValue, o));
        }
    }
}
