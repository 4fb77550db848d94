// Stand-in for the HostCoreServer framework, not the framework itself.

using System;

namespace torneTec.HostCoreServer.DataModelActions
{
    /// <summary>
    ///     An action event of the data model.
    /// </summary>
    public class ActionEventArgs : EventArgs
    {
        /// <summary>
        ///     What the event tells.
        /// </summary>
        public ActionTarget Target { get; set; }
    }
}
