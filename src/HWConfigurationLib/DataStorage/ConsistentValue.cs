using torneTec.HostCoreServer.DataModelActions;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     A configured value of the consistent data model; each set runs the checks above it.
    /// </summary>
    public class ConsistentValue : ConsistentElement, IConsistentValue, IConsistentValueInternal
    {
        /// <summary>
        ///     Initializes a value without parent.
        /// </summary>
        public ConsistentValue(string name, string unit, bool valid, bool readOnly, object value, object range)
            : base(name)
        {
            Unit = unit;
            Valid = valid;
            ReadOnly = readOnly;
            Value = value;
            Range = range;
        }

        /// <summary>
        ///     Returns the unit of the value.
        /// </summary>
        public string Unit { get; }

        /// <summary>
        ///     Returns whether the value is valid.
        /// </summary>
        public bool Valid { get; }

        /// <summary>
        ///     Returns whether the value is read-only.
        /// </summary>
        public bool ReadOnly { get; }

        /// <summary>
        ///     Returns the value content.
        /// </summary>
        public object Value { get; protected set; }

        /// <summary>
        ///     Gets or sets the range of the value, stored as given.
        /// </summary>
        public object Range { get; set; }

        /// <summary>
        ///     Sets the value content in one transaction: start, then the checks of this value and of every node
        ///     above it, nearest first; finish when all pass, else the old value back, abort, and a rollback raised
        ///     on the element holding the refusing check.
        /// </summary>
        public virtual void SetValue(object o)
        {
            var working = new WorkingElement(this);
            OnActionEvent(working, new ActionEventArgs { Target = ActionTarget.ValueSetStart });
            var oldValue = Value;
            Value = o;
            for (ConsistentElement element = this; !(element is null); element = element.Parent)
            {
                foreach (var check in element.Checks)
                {
                    if (check.Check(working) == CheckResultCode.Error)
                    {
                        Value = oldValue;
                        OnActionEvent(working, new ActionEventArgs { Target = ActionTarget.ValueSetAbort });
                        element.OnActionEvent(element, new RollbackEventArgs { Target = ActionTarget.RolledBack });
                        return;
                    }
                }
            }

            OnActionEvent(working, new ActionEventArgs { Target = ActionTarget.ValueSetFinish });
        }
    }
}
