using System;
using System.Collections.Generic;
using torneTec.HostCoreServer.DataModelActions;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     The base of the nodes and values of the consistent data model: name, parent, checks, check mode and
    ///     action event.
    /// </summary>
    public abstract class ConsistentElement : IConsistentElement
    {
        private List<ICheck> checks = new List<ICheck>();

        /// <summary>
        ///     Initializes an element without parent.
        /// </summary>
        protected ConsistentElement(string name)
        {
            Name = name;
        }

        /// <summary>
        ///     Raised when a value is set or changed, and when a check of this element refused a set.
        /// </summary>
        public event EventHandler<ActionEventArgs> ActionEvent;

        /// <summary>
        ///     Returns the name of the element.
        /// </summary>
        public string Name { get; }

        /// <summary>
        ///     The node holding the element, or null.
        /// </summary>
        internal ConsistentNode Parent { get; set; }

        /// <summary>
        ///     Returns the topmost node above the element; a node without parent is its own root.
        /// </summary>
        public IConsistentNode Root
        {
            get { return Parent is null ? this as IConsistentNode : Parent.Root; }
        }

        /// <summary>
        ///     Returns the checks that run on each set of a value at or below this element.
        /// </summary>
        public ICollection<ICheck> Checks
        {
            get { return checks; }
        }

        /// <summary>
        ///     Gets or sets how the checks of this element report.
        /// </summary>
        public CheckMode CheckMode { get; set; }

        /// <summary>
        ///     Adds a check.
        /// </summary>
        public void AddCheck(ICheck check)
        {
            checks.Add(check);
        }

        /// <summary>
        ///     Returns the names from below <paramref name="root" /> down to the element, joined by a backslash.
        /// </summary>
        public string GetPath(IConsistentNode root)
        {
            return Parent is null || Parent == root ? Name : Parent.GetPath(root) + "\\" + Name;
        }

        /// <summary>
        ///     Raises <see cref="ActionEvent" />.
        /// </summary>
        internal void OnActionEvent(object sender, ActionEventArgs e)
        {
            ActionEvent?.Invoke(sender, e);
        }

        /// <summary>
        ///     Returns a copy of the element without parent, handlers or checks.
        /// </summary>
        internal virtual ConsistentElement CloneElement()
        {
            var clone = (ConsistentElement) MemberwiseClone();
            clone.Parent = null;
            clone.ActionEvent = null;
            clone.checks = new List<ICheck>();
            return clone;
        }
    }
}
