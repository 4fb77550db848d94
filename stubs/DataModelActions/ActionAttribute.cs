// Stand-in for the HostCoreServer framework, not the framework itself.

using System;

namespace torneTec.HostCoreServer.DataModelActions
{
    /// <summary>
    ///     Marks a method as the handler of the action events of a target.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ActionAttribute : Attribute
    {
        /// <summary>
        ///     Holds the target.
        /// </summary>
        public ActionAttribute(ActionTarget target)
        {
            Target = target;
        }

        /// <summary>
        ///     The target handled.
        /// </summary>
        public ActionTarget Target { get; }
    }
}
