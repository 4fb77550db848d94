using System;
using System.Collections.Generic;
using torneTec.HostCoreServer.DataModelActions;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     A node or value of the consistent data model.
    /// </summary>
    public interface IConsistentElement
    {
        /// <summary>
        ///     Returns the name of the element.
        /// </summary>
        string Name { get; }

        /// <summary>
        ///     Returns the topmost node above the element.
        /// </summary>
        IConsistentNode Root { get; }

        /// <summary>
        ///     Returns the names from below <paramref name="root" /> down to the element, joined by a backslash.
        /// </summary>
        string GetPath(IConsistentNode root);

        /// <summary>
        ///     Raised when a value is set or changed, and when a check of this element refused a set.
        /// </summary>
        event EventHandler<ActionEventArgs> ActionEvent;

        /// <summary>
        ///     Returns the checks that run on each set of a value at or below this element.
        /// </summary>
        ICollection<ICheck> Checks { get; }

        /// <summary>
        ///     Adds a check.
        /// </summary>
        void AddCheck(ICheck check);

        /// <summary>
        ///     Gets or sets how the checks of this element report.
        /// </summary>
        CheckMode CheckMode { get; set; }
    }
}
