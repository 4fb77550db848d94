// Stand-in for the HostCoreServer framework, not the framework itself.

using System;
using System.Collections.Generic;

namespace torneTec.HostCoreServer.HWSystem.Frame
{
    /// <summary>
    ///     The values that changed.
    /// </summary>
    public class ValuesModifiedEventArgs : EventArgs
    {
        /// <summary>
        ///     Holds the changed values.
        /// </summary>
        public ValuesModifiedEventArgs(ICollection<IValue> values)
        {
            Values = values;
        }

        /// <summary>
        ///     The changed values.
        /// </summary>
        public ICollection<IValue> Values { get; }
    }
}
